using System.Windows;
using System.Windows.Controls;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// A folder picker: the path and a button that opens the folder dialog.
    /// </summary>
    public partial class PathSelector : UserControl
    {
        public static readonly DependencyProperty PathToFolderProperty = DependencyProperty.Register(
            "PathToFolder", typeof(string), typeof(PathSelector), new PropertyMetadata());

        public string PathToFolder
        {
            get { return (string)GetValue(PathToFolderProperty); }
            set { SetValue(PathToFolderProperty, value); }
        }

        public PathSelector()
        {
            this.InitializeComponent();
        }

        private void SelectFolder_Click(object sender, RoutedEventArgs e)
        {
            string folder = WPFUIHelper.SelectFolder(Properties.Resources.SelectTmpFolder, PathToFolder);

            // A null result means no folder was chosen, so the previous path is kept.
            if (folder != null)
            {
                PathToFolder = folder;
            }
        }
    }
}
