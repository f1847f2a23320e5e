/*
 * Holds a fixed list of five ThemeKind entries, built once by the static constructor the first
 * time ThemeList is used.
 */
using System.Collections.Generic;
using Sytemex.V1.Domain;

namespace Sytemex.V1
{
    public static class ThemeList
    {
        #region Static field
        /// <summary>
        /// A public, writable field, so adding or removing entries anywhere changes the list every
        /// reader sees.
        /// </summary>
        public static List<ThemeKind> Themes;
        #endregion

        #region Static constructor
        static ThemeList()
        {
            Themes = new List<ThemeKind>();
            // Insertion order is list order; the entry passed "Default" is at index 0 for any
            // caller that indexes the list.
            Themes.Add(new ThemeKind(Sytemex.V1.Properties.Resources.DarkTheme, "Default", "dark"));
            Themes.Add(new ThemeKind(Sytemex.V1.Properties.Resources.YellowTheme, "Autumn", "yellow"));
            Themes.Add(new ThemeKind(Sytemex.V1.Properties.Resources.LilacTheme, "Lilac", "lilac"));
            Themes.Add(new ThemeKind(Sytemex.V1.Properties.Resources.BlueTheme, "Sea", "blue"));
            Themes.Add(new ThemeKind(Sytemex.V1.Properties.Resources.GreenTheme, "Spring", "green"));

        }
        #endregion
    }


}
