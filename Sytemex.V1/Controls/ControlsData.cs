/*
 * Defines two enums for the menus and command buttons: ActiveMenuKind lists the entries of the
 * circle menu, each with a TitleAttribute text, and CompactModeCommandButtonKind lists the command
 * buttons of the compact mode window.
 */
using Sytemex.V1.Utils;

namespace Sytemex.V1.Controls {
    /// <summary>
    /// <code>ActiveMenuKind</code> - this set of possible active menus in the circle menu
    /// </summary>
    public enum ActiveMenuKind {
        /// <summary>
        /// None has the value zero, so it is the default of any unassigned ActiveMenuKind field;
        /// its title is empty.
        /// </summary>
        [TitleAttribute("")]
        None = 0,
        [TitleAttribute("Create new BlueRay, DVD, CD or Image disk")]
        DataCdDvd =1,
        /// <summary>
        /// MediaStudio and Backup carry the same title text.
        /// </summary>
        [TitleAttribute("This feature is not available in this version")]
        MediaStudio=2,
        [TitleAttribute("Copy your BlueRay, DVD, CD disk or Image file")]
        CopyCdDvd=3,
        [TitleAttribute("This feature is not available in this version")]
        Backup=4,
        [TitleAttribute("Click to run mini-mode")]
        MiniMode=5,
        [TitleAttribute("Collect files and Burn new BlueRay, DVD or CD")]
        NewProject = 6,
        [TitleAttribute("Choose ISO image to burn it on BlueRay, DVD or CD")]
        FromImage = 7,
        [TitleAttribute("Clone source disk into target disk (or image)")]
        CopyCdDvdPanel = 8,
        [TitleAttribute("It will create new clone of chosen data")]
        Create = 9,
        [TitleAttribute("Downloading...")]
        Download = 10,
        [TitleAttribute("Choose where and for which disc images are made")]
        Options = 11,
    }
    /// <summary>
    /// <code>CompactModeCommandButtonKind</code> - this set of possible command buttons of the compact mode window
    /// </summary>
    public enum CompactModeCommandButtonKind {
        /// <summary>
        /// These members have no explicit values, so they are numbered from 0 in declaration order;
        /// NoDisk is the default, and reordering the members changes their numbers.
        /// </summary>
        NoDisk,
        StartBirn,
        StartCopy,
        Stop,
        EjectDisk,
        Error
    }
}
