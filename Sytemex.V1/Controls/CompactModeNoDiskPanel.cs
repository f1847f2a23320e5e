using System.Windows;
using System.Windows.Controls;

namespace Sytemex.V1.Controls {
    /// <summary>
    /// Panel of the compact mode window shown when there is no disk
    /// </summary>
    public class CompactModeNoDiskPanel: Control {
        /// <summary>
        /// Makes the panel look up its default style by its own type.
        /// </summary>
        static CompactModeNoDiskPanel() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompactModeNoDiskPanel), new FrameworkPropertyMetadata(typeof(CompactModeNoDiskPanel)));
        }
    }
}
