/*
 * Setup dialog window, plus a static helper that shows it modally over an owner window.
 */
using System.Windows;
using Sytemex.V1.Controls;

namespace Sytemex.V1 {
    public partial class SetupWindow: Window {
        public SetupWindow() {
            this.InitializeComponent();
            // Insert code required on object creation below this point.
            AllowsTransparency = true;
        }
        /// <summary>
        /// Visibility-change handler: once xSettingPanel is no longer visible, the window closes.
        /// </summary>
        private void CloseWindow(object sender, DependencyPropertyChangedEventArgs e) {
            if (!xSettingPanel.IsVisible) Close();
        }
    }
    public static class xSetupWindow {
        public static void Show(Window own) {
            SetupWindow window = new SetupWindow();
            // Any exception from setting the owner or showing the dialog is swallowed, so the
            // caller never sees an error.
            try {
                window.Owner = own;
                window.ShowDialog();
                
            } catch { }
        }

        
    }
}
