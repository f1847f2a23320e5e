/*
 * Window that closes itself once xISO_OptionsPanel is no longer visible, plus a static helper that
 * shows it modally over an owner.
 */
using System.Windows;
using System.Windows.Controls;

namespace Sytemex.V1
{
    public partial class ISOOptionsWindow : Window
    {
        public ISOOptionsWindow()
        {
            this.InitializeComponent();
            this.AllowsTransparency = true;
        }

        /// <summary>
        /// Closes the window only when called while xISO_OptionsPanel is not visible; the signature
        /// fits an IsVisibleChanged handler.
        /// </summary>
        private void CloseWindow(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!xISO_OptionsPanel.IsVisible)
                this.Close();
        }
    }

    public static class xISOOptionsWindow
    {
        /// <summary>
        /// Безопасно показывает окно
        /// </summary>
        public static void Show(Window own)
        {
            ISOOptionsWindow w = new ISOOptionsWindow();

            // Any exception from setting the owner or showing the dialog is swallowed, so the
            // caller sees no error.
            try { w.Owner = own; w.ShowDialog(); }
            catch { }
        }
    }
}
