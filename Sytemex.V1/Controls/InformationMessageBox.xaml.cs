/*
 * Code-behind for a message dialog whose Text, Caption and IconType are registered as dependency
 * properties and assigned by the caller before the dialog is shown. Return, the OK button and the
 * close button all set DialogResult to true; Escape sets it to false.
 */
using System.Windows.Input;
using System.Windows;

namespace Sytemex.V1.Controls
{
    public partial class InformationMessageBox
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(InformationMessageBox));
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(InformationMessageBox));

        public static readonly DependencyProperty IconTypeProperty = DependencyProperty.Register(
            "IconType", typeof(int), typeof(InformationMessageBox));

        /// <summary>
        /// Only setters exist; reading the value means calling GetValue on the registered property.
        /// </summary>
        public string Text
        {
            set { SetValue(TextProperty, value); }
        }
        public string Caption
        {
            set {SetValue(CaptionProperty, value); }
        }
        public int IconType
        {
            set { SetValue(IconTypeProperty, value); }
        }
        
        public InformationMessageBox()
        {
            // AllowsTransparency is set before InitializeComponent, and WPF accepts this setting
            // only before the window is shown.
            AllowsTransparency = true;

            InitializeComponent();
        }
        private void InputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog; keys other than Return
            // and Escape pass through untouched.
            if (e.Key == Key.Return)
                DialogResult = true;

            if (e.Key == Key.Escape)
                DialogResult = false;
            
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
