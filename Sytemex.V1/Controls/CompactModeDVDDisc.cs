using System.Windows;
using System.Windows.Controls;

namespace Sytemex.V1.Controls {
    /// <summary>
    /// Disc image control of the compact mode window
    /// </summary>
    public class CompactModeDVDDisc: Control {
        /// <summary>
        /// Makes the control look up its default style by its own type instead of the base Control
        /// style.
        /// </summary>
        static CompactModeDVDDisc() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompactModeDVDDisc), new FrameworkPropertyMetadata(typeof(CompactModeDVDDisc)));
        }
    }
}
