/*
 * Edits the ISO settings: the device type, the temporary directory path and whether the default
 * path is used. The constructor loads these values from Config.Instance, and OK writes all three
 * back and saves them. The visibility handler disables OK each time the panel is shown. A path
 * change, a checkbox click or a combo selection enables it again. OK, Cancel and Close only hide
 * the panel, so the same instance keeps its state between openings.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Sytemex.V1.Domain;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Панель настроек ISO.
    /// </summary>
    public partial class ISO_OptionsPanel : UserControl
    {
        public static readonly DependencyProperty TypeDevicesProperty =
			DependencyProperty.Register("TypesList", typeof(IEnumerable<ITypeDevice>), typeof(ISO_OptionsPanel), new PropertyMetadata());

		public IEnumerable<ITypeDevice> TypesList
		{
			get { return (IEnumerable<ITypeDevice>)GetValue(TypeDevicesProperty); }
			set { SetValue(TypeDevicesProperty, value); }
		}
        public static readonly DependencyProperty PathToIsoFileProperty =
          DependencyProperty.Register("PathToIsoFile", typeof(string), typeof(ISO_OptionsPanel), new PropertyMetadata(string.Empty, OnPathChanged));

        public string PathToIsoFile
        {
            get { return (string)GetValue(PathToIsoFileProperty); }
            set { SetValue(PathToIsoFileProperty, value); }
        }

		public ISO_OptionsPanel()
		{
			InitializeComponent();
			
			// Builds new TypeDevice objects, copying the name, id and length of each entry in
			// TypeDeviceList.ListTypes.
			var newList = new List<ITypeDevice>();
			foreach(TypeDeviceKind dev in TypeDeviceList.ListTypes)
			{
				newList.Add(new TypeDevice() { Name = dev.Name, id = dev.id, Length = dev.Length });
			}

			this.TypesList = newList;

            // Binds three navigation commands to handlers that open social pages.
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, OnTwitterButtonClick));
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.FirstPage, OnFaceBookButtonClick));
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.LastPage, OnYouTubeButtonClick));

		    this.cbDefaultPathISO.IsChecked = Config.Instance.useDefPath;
            // A path other than the empty default fires OnPathChanged and enables OK. The
            // visibility handler turns it off again when the panel is shown.
            this.PathToIsoFile = Config.Instance.tempDir;

            this.TypeDeviceCombo.SelectedIndex = Config.Instance.devTypeIdx;
        }

		private void Close_Click(object sender, RoutedEventArgs e)
		{
            Visibility = Visibility.Hidden;
		}

        /// <summary>
        /// Dependency property callbacks run only when the value actually changes, so setting the
        /// same path leaves OK as it is.
        /// </summary>
        private static void OnPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ISO_OptionsPanel)d).btOk.IsEnabled = true;
        }

	    private void OKButton_Click(object sender, RoutedEventArgs e)
	    {
            Config.Instance.tempDir = PathToIsoFile;
            // IsChecked is a nullable bool, and .Value throws if the checkbox is in the
            // indeterminate state.
            Config.Instance.useDefPath = cbDefaultPathISO.IsChecked.Value;
            Config.Instance.devTypeIdx = TypeDeviceCombo.SelectedIndex;
            // Save runs after all three fields have been copied, so the stored configuration holds
            // the complete set.
            Config.Instance.Save();

            Close_Click(null, null); // Hide Buttons
	    }

	    private void CancelButton_Click(object sender, RoutedEventArgs e)
	    {
            Close_Click(null, null); // Hide Buttons
	    }

		private void xISO_OptionsPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
            // OK is disabled only on showing, not on hiding, so it starts off on each opening
            // until something is edited.
            if ((bool)e.NewValue)
            {
                this.btOk.IsEnabled = false;
            }
		}

        private void cbDefaultPath_Click(object sender, RoutedEventArgs e)
        {
            this.btOk.IsEnabled = true;
        }

        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.btOk.IsEnabled = true;
        }

        private static void OnTwitterButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Each social command creates a fresh WebManager from the application's resource
            // assembly name.
            var manager = new WebManager(Application.ResourceAssembly.GetName());
            manager.OpenTwitter();
        }

        private static void OnFaceBookButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            var manager = new WebManager(Application.ResourceAssembly.GetName());
            manager.OpenFaceBook();
        }

        private static void OnYouTubeButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            var manager = new WebManager(Application.ResourceAssembly.GetName());
            manager.OpenYouTube();
        }
    }
}
