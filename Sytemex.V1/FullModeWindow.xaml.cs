/*
 * Edits the application's active project: adding and removing files and folders, setting the
 * label, write speed and verification, choosing the drive, and saving. Every edit writes straight
 * into the shared ActiveProject and ActiveDevice, so the other windows see the same state.
 * Choosing a drive detects its media, rebuilds the write-speed list and refreshes the size line.
 * Before asking for another window, the window marks its own ApplicationState as Exit so that
 * OnClosing does not shut the program down.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Sytemex.V1.Base;
using Sytemex.V1.Controls;
using Sytemex.V1.Domain;
using Sytemex.V1.View;

namespace Sytemex.V1
{
	/// <summary>
	/// The full mode: the active project's items, the drive and the project's options.
	/// </summary>
	public partial class FullModeWindow : Window, IWindow
	{
		#region Fields / Properties

		/// <summary>
		/// Set to Exit once the window is being left. OnClosing checks it to decide whether to end
		/// the whole application.
		/// </summary>
		public static readonly DependencyProperty ApplicationStateProperty =
			DependencyProperty.Register("ApplicationState", typeof (ApplicationStateKind), typeof (FullModeWindow), new PropertyMetadata());

		/// <summary>
		/// Always given a new list rather than the same instance, because WPF raises no change when
		/// the same reference is set again.
		/// </summary>
		public static readonly DependencyProperty ProjectItemsProperty = DependencyProperty.Register("ProjectItems",
				typeof (IEnumerable<IProjectView>), typeof (FullModeWindow), new PropertyMetadata());

		public static readonly DependencyProperty ProjectInfoProperty = DependencyProperty.Register("ProjectInfo",
				typeof (string), typeof (FullModeWindow), new PropertyMetadata());

		public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable",
				typeof (bool), typeof (FullModeWindow), new PropertyMetadata(true));

		public static readonly DependencyProperty DevicesProperty = DependencyProperty.Register("Devices",
				typeof (IEnumerable<IDevice>), typeof (FullModeWindow), new PropertyMetadata());

		/// <summary>
		/// Any change runs OnSelectedDeviceChanged, including the first assignment in the
		/// constructor.
		/// </summary>
		public static readonly DependencyProperty SelectedDeviceProperty = DependencyProperty.Register("SelectedDevice",
				typeof (IDevice), typeof (FullModeWindow), new PropertyMetadata(OnSelectedDeviceChanged));

		public static readonly DependencyProperty WriteSpeedsProperty = DependencyProperty.Register("WriteSpeeds",
				typeof (IEnumerable<IWriteSpeed>), typeof (FullModeWindow), new PropertyMetadata());

		public static readonly DependencyProperty VerificationsProperty = DependencyProperty.Register("Verifications",
				typeof (IEnumerable<IVerificationOption>), typeof (FullModeWindow), new PropertyMetadata());

		private readonly ISytemexFreeBurningStudio SytemexApplication;

		public ApplicationStateKind ApplicationState
		{
			get { return (ApplicationStateKind) GetValue(ApplicationStateProperty); }
			set { SetValue(ApplicationStateProperty, value); }
		}

		public IEnumerable<IProjectView> ProjectItems
		{
			get { return (IEnumerable<IProjectView>) GetValue(ProjectItemsProperty); }
			set { SetValue(ProjectItemsProperty, value); }
		}

		public string ProjectInfo
		{
			get { return (string) GetValue(ProjectInfoProperty); }
			set { SetValue(ProjectInfoProperty, value); }
		}

		/// <summary>
		/// False for a project opened from an image, whose items cannot change.
		/// </summary>
		public bool IsEditable
		{
			get { return (bool) GetValue(IsEditableProperty); }
			set { SetValue(IsEditableProperty, value); }
		}

		public IEnumerable<IDevice> Devices
		{
			get { return (IEnumerable<IDevice>) GetValue(DevicesProperty); }
			set { SetValue(DevicesProperty, value); }
		}

		public IDevice SelectedDevice
		{
			get { return (IDevice) GetValue(SelectedDeviceProperty); }
			set { SetValue(SelectedDeviceProperty, value); }
		}

		public IEnumerable<IWriteSpeed> WriteSpeeds
		{
			get { return (IEnumerable<IWriteSpeed>) GetValue(WriteSpeedsProperty); }
			set { SetValue(WriteSpeedsProperty, value); }
		}

		public IEnumerable<IVerificationOption> Verifications
		{
			get { return (IEnumerable<IVerificationOption>) GetValue(VerificationsProperty); }
			set { SetValue(VerificationsProperty, value); }
		}

		#endregion

		public FullModeWindow(ISytemexFreeBurningStudio sytemexApplication)
		{
			SytemexApplication = sytemexApplication;
			// Must run before the lines below, which use LabelBox, VerificationCombo and, through
			// the SelectedDevice callback, WriteSpeedCombo.
			InitializeComponent();
			ProjectViewP project = SytemexApplication.ActiveProject;
			IsEditable = !project.ReadOnly;
			LabelBox.Text = project.Label;
			// Ids 1 to 3 are paired with the three kinds. The selection below is matched by Type,
			// not by Id.
			Verifications = new List<IVerificationOption>
			                {
			                	new VerificationOption { Id = 1, Type = VerificationKind.None },
			                	new VerificationOption { Id = 2, Type = VerificationKind.Quick },
			                	new VerificationOption { Id = 3, Type = VerificationKind.Full }
			                };
			// Shows the project's saved choice; for example, Quick selects the second option.
			VerificationCombo.SelectedItem = Verifications.First(option => option.Type == project.Verification);
			Devices = SytemexApplication.DeviceManager.Devices;
			// A non-null device here runs the callback, which fills the speeds and refreshes. The
			// RefreshProject below also covers the case where ActiveDevice is null.
			SelectedDevice = SytemexApplication.ActiveDevice;
			RefreshProject();
		}

		/// <summary>
		/// The chosen drive becomes the active one; its media give the write speeds and the free
		/// space.
		/// </summary>
		private static void OnSelectedDeviceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var window = (FullModeWindow) d;
			var device = (IDevice) e.NewValue;
			// Clearing the selection leaves the active device and the speed list as they were.
			if (device == null)
			{
				return;
			}
			window.SytemexApplication.ActiveDevice = device;
			// Captured before the speed list is replaced, so the project's saved speed is the one
			// matched below.
			int speed = window.SytemexApplication.ActiveProject.WriteSpeed;
			// Runs before WriteSpeeds and the sizes are read, because those come from the inserted
			// medium.
			device.DetectMedia();
			window.WriteSpeeds = device.WriteSpeeds.ToList();
			// Keeps the saved speed if the new media offers it, otherwise takes the last entry.
			// For example, a saved 16 with offers 4, 8 and 24 selects 24; an empty list selects
			// null.
			window.WriteSpeedCombo.SelectedItem = window.WriteSpeeds.FirstOrDefault(s => s.Speed == speed) ?? window.WriteSpeeds.LastOrDefault();
			window.RefreshProject();
		}

		/// <summary>
		/// Shows the items, and the project's size against the drive's free space.
		/// </summary>
		private void RefreshProject()
		{
			ProjectViewP project = SytemexApplication.ActiveProject;
			// A fresh copy, so the bound list updates after every add or remove.
			ProjectItems = project.Items.ToList();
			if (SytemexApplication.ActiveDevice != null)
			{
				// Capacity figures come from the active device; with no device, the project keeps
				// its earlier figures.
				project.MaxSizeInt = SytemexApplication.ActiveDevice.AvailableSizeInt;
				project.TotalSizeInt = SytemexApplication.ActiveDevice.SizeInt;
			}
			// Produces "<info>; <space remaining> <free space>", with Info and FreeSpace as the
			// project reports them.
			ProjectInfo = string.Format("{0}; {1} {2}", project.Info, Properties.Resources.SpaceRemaining, project.FreeSpace);
		}

		/// <summary>
		/// Adds files and folders as compact mode does, skipping those already in the project. A
		/// failure, such as a folder that cannot be read, stops the adding; what was added stays.
		/// </summary>
		private void AddItems(IEnumerable<string> paths)
		{
			// A read-only project ignores adds from the buttons and from drops alike.
			if (!IsEditable)
			{
				return;
			}
			try
			{
				foreach (var path in paths)
				{
					// Duplicates are matched by exact path among direct items, so the same file
					// dropped twice is added once, while a folder and a file inside it are both
					// kept.
					if (!SytemexApplication.ActiveProject.FindItem(path))
					{
						SytemexApplication.ActiveProject.Items.Add(new ProjectView(path));
					}
				}
			}
			catch
			{
			}
			// Runs even after a failure, so the items added before it are shown.
			RefreshProject();
		}

		private void Add_Click(object sender, RoutedEventArgs e)
		{
			// Null means the dialog was cancelled, and nothing is added.
			string[] files = WPFUIHelper.SelectFile(Properties.Resources.FileAddFilter, true);
			if (files != null)
			{
				AddItems(files);
			}
		}

		private void AddFolder_Click(object sender, RoutedEventArgs e)
		{
			// Opens with no initial folder; null means cancelled.
			string folder = WPFUIHelper.SelectFolder(Properties.Resources.AddFolder, null);
			if (folder != null)
			{
				AddItems(new[] { folder });
			}
		}

		protected override void OnDrop(DragEventArgs e)
		{
			base.OnDrop(e);
			// A drop without files gives an empty array, so AddItems then only refreshes.
			AddItems(WPFUIHelper.GetFilename(e));
		}

		private void Remove_Click(object sender, RoutedEventArgs e)
		{
			// The as cast yields null when nothing is selected, and the null check then skips the
			// removal.
			var item = ItemsList.SelectedItem as IProjectView;
			if (IsEditable && item != null)
			{
				SytemexApplication.ActiveProject.Items.Remove(item);
				RefreshProject();
			}
		}

		private void Label_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			// Every text change writes the label into the project at once.
			SytemexApplication.ActiveProject.Label = LabelBox.Text;
		}

		private void WriteSpeed_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			var speed = WriteSpeedCombo.SelectedItem as IWriteSpeed;
			// A null selection, as when the speed list is replaced, leaves the project's speed
			// unchanged.
			if (speed != null)
			{
				SytemexApplication.ActiveProject.WriteSpeed = speed.Speed;
			}
		}

		private void Verification_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			var option = VerificationCombo.SelectedItem as IVerificationOption;
			if (option != null)
			{
				SytemexApplication.ActiveProject.Verification = option.Type;
			}
		}

		private void SaveProject_Click(object sender, RoutedEventArgs e)
		{
			bool saveFileResult;
			string path = WPFUIHelper.SaveFile(Properties.Resources.SaveProject, Properties.Resources.ProjectFilter, out saveFileResult);
			// Save is only attempted after the dialog is confirmed; a false return shows the error
			// box.
			if (saveFileResult && !SytemexApplication.ActiveProject.Save(path))
			{
				WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.ErrorSavingProject, this, WPFUIHelper.OkOrCancel.OK);
			}
		}

		private void CompactMode_Click(object sender, RoutedEventArgs e)
		{
			// The compact window receives a burn command for the active project.
			SytemexApplication.ActiveCommand = new Command
			                                   {
			                                   	Id = 1,
			                                   	Type = CommandKind.Burn
			                                   };
			// Marked Exit first, because showing the next window closes this one, and OnClosing
			// would otherwise shut the program down.
			ApplicationState = ApplicationStateKind.Exit;
			SytemexApplication.ApplicationState = ApplicationStateKind.Burning;
			SytemexApplication.ShowCompactMode();
		}

		private void MainMenu_Click(object sender, RoutedEventArgs e)
		{
			// Same marking as in CompactMode_Click, so leaving for the quick start window does not
			// end the program.
			ApplicationState = ApplicationStateKind.Exit;
			SytemexApplication.ShowQuickStartMode();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// Only a close whose state is not yet Exit, such as the user closing the window, ends
			// the program. Exit is set before calling it, so a repeated close does not call it
			// again.
			if (ApplicationState != ApplicationStateKind.Exit)
			{
				ApplicationState = ApplicationStateKind.Exit;
				SytemexApplication.Exit();
			}
		}

		/// <summary>
		/// Forward to Window's own Close and Show, so the application can switch windows through
		/// IWindow alone.
		/// </summary>
		void IWindow.Close()
		{
			Close();
		}

		void IWindow.Show()
		{
			Show();
		}
	}
}
