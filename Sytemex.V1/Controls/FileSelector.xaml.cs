/*
 * User control exposing a bindable file path, which its click handler sets to the first path
 * returned by WPFUIHelper.SelectFile using the IsoFilter resource.
 */
using System.Windows;
using System.Windows.Controls;
using Sytemex.V1.Utils;
using Sytemex.V1.Properties;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Логика взаимодействия для FileSelector.xaml
    /// </summary>
    public partial class FileSelector : UserControl
    {
        /// <summary>
        /// Default metadata leaves the path null until a binding or the click handler sets it.
        /// </summary>
        public static readonly DependencyProperty PathToFileProperty = DependencyProperty.Register(
            "PathToFile", typeof(string), typeof(FileSelector), new PropertyMetadata());

        public string PathToFile
        {
            get { return (string)GetValue(PathToFileProperty); }
            set { SetValue(PathToFileProperty, value); }
        }

        public FileSelector()
        {
            this.InitializeComponent();
        }

        private void SelectFile_Click(object sender, RoutedEventArgs e)
        {
            string[] filePath = WPFUIHelper.SelectFile(Properties.Resources.IsoFilter, false);

            // A null result leaves the current path unchanged; otherwise only the first entry is
            // kept.
            if (filePath != null)
            {
                PathToFile = filePath[0];
            }
        }
    }
}
