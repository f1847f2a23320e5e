/*
 * A start window that lets the user pick a task and then hands control to the application object
 * passed to its constructor, either as a full-mode project, a compact-mode burn or copy, or a
 * loaded project file. Two dependency properties carry its state: ApplicationState selects the
 * current panel and is set to Exit once control has been handed off, and ActiveMenuType tracks the
 * button under the mouse. For disc copying, CopyCdDvdCommand_Click preselects the devices and
 * Create_Click checks the source and target. Create_Click then fills the active project's paths
 * and DeviceForImport and starts a read or write thread. The constructor can open the copy panel
 * at once and schedules a one-shot update check when the application starts in the CheckUpdates
 * state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Sytemex.V1.Base;
using Sytemex.V1.Controls;
using Sytemex.V1.Domain;
using Sytemex.V1.Properties;
using Sytemex.V1.View;

namespace Sytemex.V1
{
	public partial class QuickStartWindow : Window, IQuickStartWindow, IWindow
	{
		#region Fields / Properties

		public static readonly DependencyProperty IsOpenSettingPanelProperty = DependencyProperty.Register("IsOpenSettingPanel",
				typeof (bool), typeof (QuickStartWindow), new PropertyMetadata(false));

		/// <summary>
		/// The window's own state, kept apart from SytemexApplication.ApplicationState; several
		/// handlers set both, and the value Exit is what IsShow and OnClosing test.
		/// </summary>
		public static readonly DependencyProperty ApplicationStateProperty =
			DependencyProperty.Register("ApplicationState", typeof (ApplicationStateKind), typeof (QuickStartWindow), new PropertyMetadata());

		public static readonly DependencyProperty SelectedSourceDeviceProperty =
			DependencyProperty.Register("SelectedSourceDevice", typeof (IDevice), typeof (QuickStartWindow), new PropertyMetadata());

		public static readonly DependencyProperty SelectedTargetDeviceProperty =
			DependencyProperty.Register("SelectedTargetDevice", typeof (IDevice), typeof (QuickStartWindow), new PropertyMetadata());

		/// <summary>
		/// Filled once in the constructor from the device manager; CopyCdDvdCommand_Click reads
		/// Count and First from it.
		/// </summary>
		public static readonly DependencyProperty DevicesProperty = DependencyProperty.Register("Devices",
				typeof (IEnumerable<IDevice>), typeof (QuickStartWindow), new PropertyMetadata());

		/// <summary>
		/// CreateFromIso_Click asks for a file only while this is null or empty, so a path already
		/// set is reused without a dialog.
		/// </summary>
		public static readonly DependencyProperty PathToIsoFileProperty = DependencyProperty.Register("PathToIsoFile",
				typeof (string), typeof (QuickStartWindow), new PropertyMetadata());

		/// <summary>
		/// A single WebManager created in the constructor, used for the update check and the home
		/// page; the social-link and help handlers each build a fresh instance instead.
		/// </summary>
		public static readonly DependencyProperty WebProperty = DependencyProperty.Register("Web",
				typeof (IWebManager), typeof (QuickStartWindow), new PropertyMetadata());

		/// <summary>
		/// The application object this window drives: handlers write its ActiveProject,
		/// ActiveCommand, ActiveDevice and ApplicationState before switching it to full or compact
		/// mode.
		/// </summary>
		private readonly ISytemexFreeBurningStudio SytemexApplication;

		/// <summary>
		/// Defaults to None; the MouseEnter handlers set it to the hovered button's kind, and
		/// CopyCdDvdPanel stays in place when CommandButton_MouseLeave runs.
		/// </summary>
		public static readonly DependencyProperty ActiveMenuTypeProperty =
			DependencyProperty.Register("ActiveMenuType", typeof (ActiveMenuKind), typeof (QuickStartWindow),
				new FrameworkPropertyMetadata(ActiveMenuKind.None));

		/// <summary>
		/// Bubbling routed event exposed through ActiveMenuTypeChanged and raised by
		/// OnActiveMenuTypeChanged.
		/// </summary>
		public static readonly RoutedEvent ActiveMenuTypeChangedEvent = EventManager.RegisterRoutedEvent("ActiveMenuTypeChanged",
			RoutingStrategy.Bubble, typeof (RoutedPropertyChangedEventHandler<ActiveMenuKind>), typeof (QuickStartWindow));

		/// <summary>
		/// Created only when the application starts in the CheckUpdates state; CheckUpdates_Tick
		/// stops it on its first tick.
		/// </summary>
		public DispatcherTimer Timer { get; set; }

		public bool IsOpenSettingPanel
		{
			get { return (bool) GetValue(IsOpenSettingPanelProperty); }
			set { SetValue(IsOpenSettingPanelProperty, value); }
		}

		public ApplicationStateKind ApplicationState
		{
			get { return (ApplicationStateKind) GetValue(ApplicationStateProperty); }
			set { SetValue(ApplicationStateProperty, value); }
		}

		public IEnumerable<IDevice> Devices
		{
			get { return (IEnumerable<IDevice>) GetValue(DevicesProperty); }
			set { SetValue(DevicesProperty, value); }
		}

		public IDevice SelectedSourceDevice
		{
			get { return (IDevice) GetValue(SelectedSourceDeviceProperty); }
			set { SetValue(SelectedSourceDeviceProperty, value); }
		}

		public IDevice SelectedTargetDevice
		{
			get { return (IDevice) GetValue(SelectedTargetDeviceProperty); }
			set { SetValue(SelectedTargetDeviceProperty, value); }
		}

		public string PathToIsoFile
		{
			get { return (string) GetValue(PathToIsoFileProperty); }
			set { SetValue(PathToIsoFileProperty, value); }
		}

		public IWebManager Web
		{
			get { return (IWebManager) GetValue(WebProperty); }
			set { SetValue(WebProperty, value); }
		}

		public ActiveMenuKind ActiveMenuType
		{
			get { return (ActiveMenuKind) GetValue(ActiveMenuTypeProperty); }
			set { SetValue(ActiveMenuTypeProperty, value); }
		}

		/// <summary>
		/// True only while the window is visible and has not handed off; after Exit_Click, for
		/// example, the window may still be Visible but this returns false.
		/// </summary>
		public bool IsShow
		{
			get { return (Visibility == Visibility.Visible && ApplicationState != ApplicationStateKind.Exit); }
		}

		#endregion

		public QuickStartWindow(ISytemexFreeBurningStudio sytemexApplication)
		{
			AllowsTransparency = true;
			SytemexApplication = sytemexApplication;
			// Assigned before InitializeComponent so the device list is already present when the
			// component tree is built.
			Devices = SytemexApplication.DeviceManager.Devices;
			InitializeComponent();
			VersLabel.Text = string.Format(Properties.Resources.ver, Assembly.GetExecutingAssembly().GetName().Version);
			// Four navigation commands are reused as routes: GoToPage, FirstPage and LastPage open
			// the social links, and Favorites opens the ISO options window.
			CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, OnTwitterButtonClick));
			CommandBindings.Add(new CommandBinding(NavigationCommands.FirstPage, OnFaceBookButtonClick));
			CommandBindings.Add(new CommandBinding(NavigationCommands.LastPage, OnYouTubeButtonClick));
			CommandBindings.Add(new CommandBinding(NavigationCommands.Favorites, OnISO_OptionsClick));
			ApplicationState = ApplicationStateKind.Startup;
			Web = new WebManager(Application.ResourceAssembly.GetName());
			// When the application was started with a pending CopyCd command, the copy panel opens
			// straight away with the first device preselected.
			if ((SytemexApplication.ActiveCommand != null) && (SytemexApplication.ActiveCommand.Type == CommandKind.CopyCd))
			{
				CopyCdDvdCommand_Click(null, null);
			}
			// The application state is reset to Startup so the check is requested once. The 100 ms
			// timer runs it on the dispatcher after the constructor has returned rather than
			// inside it.
			if (SytemexApplication.ApplicationState == ApplicationStateKind.CheckUpdates)
			{
				SytemexApplication.ApplicationState = ApplicationStateKind.Startup;
				Timer = new DispatcherTimer();
				Timer.Tick += CheckUpdates_Tick;
				Timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
				Timer.Start();
			}
		}

		/// <summary>
		/// Stopping first makes the timer fire once. The null sender marks the check as automatic,
		/// so CheckForUpdate_Click shows nothing unless a new version exists.
		/// </summary>
		private void CheckUpdates_Tick(object sender, EventArgs e)
		{
			Timer.Stop();
			CheckForUpdate_Click(null, null);
		}

		private void Settings_Click(object sender, RoutedEventArgs e)
		{
			xSetupWindow.Show(this);
		}

		private static void OnTwitterButtonClick(object sender, ExecutedRoutedEventArgs e)
		{
			var webManager = new WebManager(Application.ResourceAssembly.GetName());
			webManager.OpenTwitter();
		}

		private static void OnFaceBookButtonClick(object sender, ExecutedRoutedEventArgs e)
		{
			var webManager = new WebManager(Application.ResourceAssembly.GetName());
			webManager.OpenFaceBook();
		}

		private static void OnYouTubeButtonClick(object sender, ExecutedRoutedEventArgs e)
		{
			var webManager = new WebManager(Application.ResourceAssembly.GetName());
			webManager.OpenYouTube();
		}

		private void OnISO_OptionsClick(object sender, ExecutedRoutedEventArgs e)
		{
			xISOOptionsWindow.Show(this);
		}

		private void Exit_Click(object sender, RoutedEventArgs e)
		{
			// Set before SytemexApplication.Exit so that if that call closes this window,
			// OnClosing takes the Exit branch instead of calling Exit_Click again.
			ApplicationState = ApplicationStateKind.Exit;
			SytemexApplication.Exit();
		}

		/// <summary>
		/// Closing a window that has not handed off shuts down the whole application through
		/// Exit_Click; in that path base.OnClosing is not called, so the Closing event is not
		/// raised from here.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (ApplicationState == ApplicationStateKind.Exit)
			{
				base.OnClosing(e);
				return;
			}
			Exit_Click(null, null);
		}

		private void Minimize_Click(object sender, RoutedEventArgs e)
		{
			WindowState = WindowState.Minimized;
		}

		private void Help_Click(object sender, RoutedEventArgs e)
		{
			var webManager = new WebManager(Application.ResourceAssembly.GetName());
			if (!webManager.OpenHelpUrl())
			{
				WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.ErrorOpenWebService, this, WPFUIHelper.OkOrCancel.OK);
			}
		}

		private void OpenProject_Click(object sender, RoutedEventArgs e)
		{
			string[] pathToOpenProject = WPFUIHelper.SelectFile(Properties.Resources.ProjectFilter, false);
			// Only the first selected path is used; a cancelled dialog returns null or an empty
			// array and nothing changes.
			if (pathToOpenProject != null && pathToOpenProject.Length > 0)
			{
				// Items are cleared before Load, so a failed load leaves the active project empty.
				SytemexApplication.ActiveProject.Items.Clear();
				if (SytemexApplication.ActiveProject.Load(pathToOpenProject[0]))
				{
					ApplicationState = ApplicationStateKind.Exit;
					SytemexApplication.ShowFullMode();
				}
				else
				{
					WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.ErrorLoadingProject, this, WPFUIHelper.OkOrCancel.OK);
				}
			}
		}

		/// <summary>
		/// Stays in this window: clears the hover state and switches to the project selection
		/// panel.
		/// </summary>
		private void DataCdDvdCommand_Click(object sender, RoutedEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.None;
			ApplicationState = ApplicationStateKind.ProjectSelect;
		}

		private void MediaStudioCommand_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Source and target both default to the first device, which Create_Click handles as a copy
		/// through a temporary image on one drive. With no devices, the selections keep whatever
		/// values they held.
		/// </summary>
		private void CopyCdDvdCommand_Click(object sender, RoutedEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.CopyCdDvdPanel;
			if (Devices.Count() > 0)
			{
				SelectedSourceDevice = Devices.First();
				SelectedTargetDevice = Devices.First();
			}
			ApplicationState = ApplicationStateKind.CopyCdDvd;
		}

		private void BackupCommand_Click(object sender, RoutedEventArgs e)
		{
		}

		private void MiniModeCommand_Click(object sender, RoutedEventArgs e)
		{
			// Command Id 1 of kind Burn is recorded before the switch, and the application enters
			// the Burning state before its compact mode is shown.
			SytemexApplication.ActiveCommand = new Command
			                                   {
			                                   	Id = 1,
			                                   	Type = CommandKind.Burn
			                                   };
			ApplicationState = ApplicationStateKind.Exit;
			SytemexApplication.ApplicationState = ApplicationStateKind.Burning;
			SytemexApplication.ShowCompactMode();
		}

		private void AboutCommand_Click(object sender, RoutedEventArgs e)
		{
			// Only changes the window's panel state; no update check is started here.
			ApplicationState = ApplicationStateKind.CheckUpdates;
		}

		private void SuccessResult()
		{
			WPFUIHelper.ShowMessage(Properties.Resources.Message, Properties.Resources.SuccessfulWrite, this, WPFUIHelper.OkOrCancel.Information);
		}

		/// <summary>
		/// Picks one of four flows from whether source and target are image files: disc to disc
		/// through a temporary image, file to file as a plain copy, file to disc as a burn, and
		/// disc to file as a read. The three project fields are reset first so paths from an
		/// earlier run are not reused; the prompting loops below run only while a path is empty.
		/// </summary>
		private void Create_Click(object sender, RoutedEventArgs e)
		{
			if (SelectedSourceDevice != null)
			{
				SytemexApplication.ActiveProject.PathToWriteIso = "";
				SytemexApplication.ActiveProject.PathToCreateIso = "";
				SytemexApplication.ActiveProject.DeviceForImport = null;
				if (SelectedSourceDevice.Type == DiscKind.File)
				{
					// Repeats the open dialog until a non-empty path is chosen; cancelling returns
					// with nothing started.
					while (string.IsNullOrEmpty(SytemexApplication.ActiveProject.PathToWriteIso))
					{
						bool saveFileResult = false;
						string[] pathToExportIso = WPFUIHelper.SelectFile(Properties.Resources.ISOFileSelect, Properties.Resources.IsoFilter, false, ref saveFileResult);
						if (!saveFileResult)
						{
							return;
						}
						SytemexApplication.ActiveProject.PathToWriteIso = pathToExportIso[0];
					}
				}
				else
				{
					while (true)
					{
						// Asks again for as long as no disc is inserted; cancelling the warning
						// ends the whole operation.
						while (!SelectedSourceDevice.DiscInserted && SelectedSourceDevice.Type != DiscKind.File)
						{
							if (!WPFUIHelper.ShowDialog(Properties.Resources.Warning, Properties.Resources.NeedInsertDisk, this, WPFUIHelper.OkOrCancel.Warning))
							{
								return;
							}
						}
						SelectedSourceDevice.DetectMedia();
						// A size of zero or less skips the blank-disc check and continues with the
						// target.
						if (SelectedSourceDevice.SizeInt <= 0)
						{
							break;
						}
						// Equal total and available size means nothing is written on the source,
						// for example 700 and 700. OK repeats the loop, so the disc can be swapped
						// and detected again; cancel returns.
						if (SelectedSourceDevice.SizeInt == SelectedSourceDevice.AvailableSizeInt)
						{
							if (WPFUIHelper.ShowDialog(Properties.Resources.Warning, Properties.Resources.DiscNotBeEmpty, this, WPFUIHelper.OkOrCancel.Warning))
							{
								continue;
							}
							return;
						}
						break;
					}
				}
				if (SelectedTargetDevice.Type == DiscKind.File)
				{
					while (string.IsNullOrEmpty(SytemexApplication.ActiveProject.PathToCreateIso))
					{
						bool saveFileResult = false;
						string pathToExportIso = WPFUIHelper.SaveFile(Properties.Resources.toISOFileSave, Properties.Resources.IsoFilter, out saveFileResult);
						if (!saveFileResult)
						{
							return;
						}
						SytemexApplication.ActiveProject.PathToCreateIso = pathToExportIso;
						// Compares free space at the chosen path with the source's occupied space
						// and stops before any read starts if it is smaller.
						if ((long)Convector.getFreeSpace(pathToExportIso) < SelectedSourceDevice.OccupiedSpaceInt)
						{
							WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.NoHDDSpace, this, WPFUIHelper.OkOrCancel.OK);
							return;
						}
					}
				}
				else
				{
					// These checks run only for a separate target drive; when source and target
					// are the same drive the target disc is not yet inserted.
					if (SelectedTargetDevice != SelectedSourceDevice)
					{
						while (!SelectedTargetDevice.DiscInserted && SelectedTargetDevice.Type != DiscKind.File)
						{
							if (!WPFUIHelper.ShowDialog(Properties.Resources.Warning, Properties.Resources.NeedInsertDisk2, this, WPFUIHelper.OkOrCancel.Warning))
							{
								return;
							}
						}
						SelectedTargetDevice.DetectMedia();
						// A non-erasable target must be blank.
						if (!SelectedTargetDevice.Erasable && (SelectedTargetDevice.AvailableSizeInt != SelectedTargetDevice.SizeInt))
						{
							WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.TargetDiscNotEmpty, this, WPFUIHelper.OkOrCancel.Warning);
							return;
						}
						// The target's total size must hold the source's used data; for example a
						// target SizeInt of 700 against OccupiedSpaceInt 4000 is refused.
						if (SelectedTargetDevice.SizeInt < SelectedSourceDevice.OccupiedSpaceInt)
						{
							WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.TargetDiscNotEnoughSpace, this, WPFUIHelper.OkOrCancel.Warning);
							return;
						}
						// An erasable target with data on it is used only after the user confirms.
						if (SelectedTargetDevice.Erasable && (SelectedTargetDevice.AvailableSizeInt != SelectedTargetDevice.SizeInt))
						{
							if (!WPFUIHelper.ShowDialog(Properties.Resources.Warning, Properties.Resources.DiscIsNotEmptyErase, this, WPFUIHelper.OkOrCancel.Warning))
							{
								return;
							}
						}
					}
					// An image as the source is burned as it is, with no copy in the temporary folder.
					string dir = Config.Instance.tempDir;
					// Every pass ends in break or return, so this runs at most once and not at all
					// for an image source. An unset temp folder opens the ISO options window, and
					// the value is read again afterwards.
					while (SelectedSourceDevice.Type != DiscKind.File)
					{
						if (string.IsNullOrEmpty(Config.Instance.tempDir))
						{
							xISOOptionsWindow.Show(this);
						}
						dir = Config.Instance.tempDir;
						if (string.IsNullOrEmpty(dir))
						{
							return;
						}
						// Needed space is the used part of the source, for example SizeInt 700
						// minus AvailableSizeInt 100 gives 600 that the folder must have free.
						long minSize = (SelectedSourceDevice.SizeInt) - (SelectedSourceDevice.AvailableSizeInt);
						if ((long)Convector.getFreeSpace(dir) < minSize)
						{
							WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.NotEnoughSpace, this, WPFUIHelper.OkOrCancel.OK);
							return;
						}
						else
						{
							break;
						}
					}
					Config.Instance.tempDir = dir;
				}
				if (SelectedSourceDevice.Type != DiscKind.File && SelectedTargetDevice.Type != DiscKind.File)
				{
					// Disc to disc: a randomly named temporary image in the temp folder is created
					// and its handle closed at once, so the file exists before the read thread
					// starts. The same path serves as both the file written by the read and the
					// file later burned.
					SytemexApplication.ActiveProject.PathToCreateIso = Config.Instance.tempDir + "\\" + Path.GetRandomFileName();
					File.Create(SytemexApplication.ActiveProject.PathToCreateIso).Dispose();
					SytemexApplication.ActiveProject.PathToWriteIso = SytemexApplication.ActiveProject.PathToCreateIso;
					SytemexApplication.ActiveDevice = SelectedSourceDevice;
					SytemexApplication.ActiveProject.DeviceForImport = SelectedTargetDevice;
					// With one drive for both ends the disc is ejected when finished.
					if (SelectedSourceDevice == SelectedTargetDevice)
					{
						SytemexApplication.ActiveProject.EjectWhenFinished = true;
					}
					// Id 3 with kind CopyCd, the same command the constructor checks to reopen the
					// copy panel; all three copy flows set it.
					SytemexApplication.ActiveCommand = new Command
					                                   {
					                                   	Id = 3,
					                                   	Type = CommandKind.CopyCd
					                                   };
					SytemexApplication.ApplicationState = ApplicationStateKind.Copying;
					ApplicationState = ApplicationStateKind.Exit;
					SytemexApplication.ActiveDevice.Disc2ISO_Thread(SytemexApplication.ActiveProject);
					SytemexApplication.ShowCompactMode();
				}
				else if (SelectedSourceDevice.Type == DiscKind.File && SelectedTargetDevice.Type == DiscKind.File)
				{
					try
					{
						// File to file is a direct copy that overwrites the target; any
						// exception's message is shown instead of a success note.
						File.Copy(SytemexApplication.ActiveProject.PathToWriteIso, SytemexApplication.ActiveProject.PathToCreateIso,
						          true);
						SuccessResult();
					}
					catch (Exception ex)
					{
						WPFUIHelper.ShowMessage(Properties.Resources.Error, ex.Message, this, WPFUIHelper.OkOrCancel.OK);
					}
				}
				else
				{
					// File to disc: the target drive becomes the active device and burns the image
					// named by PathToWriteIso.
					if (SelectedSourceDevice.Type == DiscKind.File && SelectedTargetDevice.Type != DiscKind.File)
					{
						SytemexApplication.ActiveCommand = new Command
						                                   {
						                                   	Id = 3,
						                                   	Type = CommandKind.CopyCd
						                                   };
						SytemexApplication.ApplicationState = ApplicationStateKind.Copying;
						ApplicationState = ApplicationStateKind.Exit;
						SytemexApplication.ActiveDevice = SelectedTargetDevice;
						SytemexApplication.ActiveProject.DeviceForImport = null;
						SytemexApplication.ActiveDevice.ISO2Disc_Thread(SytemexApplication.ActiveProject);
						SytemexApplication.ShowCompactMode();
					}
					else if (SelectedSourceDevice.Type != DiscKind.File && SelectedTargetDevice.Type == DiscKind.File)
					{
						SytemexApplication.ActiveCommand = new Command
						                                   {
						                                   	Id = 3,
						                                   	Type = CommandKind.CopyCd
						                                   };
						SytemexApplication.ApplicationState = ApplicationStateKind.Copying;
						ApplicationState = ApplicationStateKind.Exit;
						SytemexApplication.ActiveDevice = SelectedSourceDevice;
						SytemexApplication.ActiveProject.DeviceForImport = null;
						SytemexApplication.ActiveDevice.Disc2ISO_Thread(SytemexApplication.ActiveProject);
						SytemexApplication.ShowCompactMode();
					}
				}
			}
		}

		private void NewProjectCommand_Click(object sender, RoutedEventArgs e)
		{
			// Hands the window's current panel state, such as Video, Audio, Photo or
			// ProjectSelect, to the application before it switches to full mode.
			SytemexApplication.ApplicationState = ApplicationState;
			ApplicationState = ApplicationStateKind.Exit;
			SytemexApplication.ShowFullMode();
		}

		private void FromImageCommand_Click(object sender, RoutedEventArgs e)
		{
			ApplicationState = ApplicationStateKind.ImageSelect;
		}

		private void CreateFromIso_Click(object sender, RoutedEventArgs e)
		{
			// Asks only while no image path is set and returns if the dialog is cancelled; only
			// the first selected path is kept.
			while (string.IsNullOrEmpty(PathToIsoFile))
			{
				bool saveFileResult = false;
				string[] pathToIso = WPFUIHelper.SelectFile(Properties.Resources.ISOFileSelect, Properties.Resources.IsoFilter, false, ref saveFileResult);
				if (!saveFileResult)
				{
					return;
				}
				PathToIsoFile = pathToIso[0];
			}
			SytemexApplication.ApplicationState = ApplicationStateKind.ImageSelect;
			SytemexApplication.ActiveProject.PathToWriteIso = PathToIsoFile;
			ApplicationState = ApplicationStateKind.Exit;
			SytemexApplication.ShowFullMode();
		}

		/// <summary>
		/// A null sender marks an automatic check: the new-version prompt appears either way, but
		/// the other status messages appear only for a check started from the user interface.
		/// </summary>
		private void CheckForUpdate_Click(object sender, RoutedEventArgs e)
		{
			UpdateCheckStatus updateStatus = Web.CheckUpdates();
			if (updateStatus == UpdateCheckStatus.HasNewVersion)
			{
				string resultText = Properties.Resources.DownloadNewVersionAsk + string.Format("<{0}>", Web.NewExeVersion);
				if (WPFUIHelper.ShowDialog(Properties.Resources.NewVersionAvailable, resultText, this, WPFUIHelper.OkOrCancel.Question))
				{
					// After a successful download the application exits and the downloaded file is
					// started; on failure the home page address is shown so the user can get it by
					// hand.
					if (Web.DownloadNewVersion())
					{
						SytemexApplication.Exit();
						System.Diagnostics.Process.Start(Web.DownloadLocation);
					}
					else
					{
						WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.ExceptResult + "\r\n" + Web.HomeUrl, this, WPFUIHelper.OkOrCancel.OK);
					}
				}
			}
			if ((updateStatus == UpdateCheckStatus.IsLastAvailableVersion) && (sender != null))
			{
				WPFUIHelper.ShowMessage(Properties.Resources.Message, Properties.Resources.YouHaveAvailableVersion, this, WPFUIHelper.OkOrCancel.Question);
			}
			else if ((updateStatus == UpdateCheckStatus.Unknown) && (sender != null))
			{
				WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.UnknownResult, this, WPFUIHelper.OkOrCancel.OK);
			}
			else if ((updateStatus == UpdateCheckStatus.CheckError) && (sender != null))
			{
				WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.ExceptResultCheck, this, WPFUIHelper.OkOrCancel.OK);
			}
		}

		private void GoToWebsite_Click(object sender, RoutedEventArgs e)
		{
			if (!Web.OpenHomeUrl())
			{
				WPFUIHelper.ShowMessage(Properties.Resources.Error, Properties.Resources.ErrorOpenWebService, this, WPFUIHelper.OkOrCancel.OK);
			}
		}

		private void VideoCommand_Click(object sender, RoutedEventArgs e)
		{
			ApplicationState = ApplicationStateKind.Video;
		}

		private void AudioCommand_Click(object sender, RoutedEventArgs e)
		{
			ApplicationState = ApplicationStateKind.Audio;
		}

		private void PhotoCommand_Click(object sender, RoutedEventArgs e)
		{
			ApplicationState = ApplicationStateKind.Photo;
		}

		private void DVDCommand_Click(object sender, RoutedEventArgs e)
		{
		}

		private void CDCommand_Click(object sender, RoutedEventArgs e)
		{
		}

		private void AudioCDCommand_Click(object sender, RoutedEventArgs e)
		{
		}

		private void GrabAudioCommand_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// With AllowsTransparency set the window has no system title bar, so a left press within
		/// the top 60 device-independent pixels drags the window.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			double y = e.GetPosition(this).Y;
			if (y <= 60)
			{
				DragMove();
			}
		}

		private void DataCdDvdCommandButton_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.DataCdDvd;
		}

		private void MediaStudioCommandButton_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.MediaStudio;
		}

		private void CopyCdDvdCommandButton_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.CopyCdDvd;
		}

		private void BackupCommandButton_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.Backup;
		}

		private void MiniModeCommandButton_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.MiniMode;
		}

		private void NewProjectCommand_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.NewProject;
		}

		private void FromImageCommand_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.FromImage;
		}

		private void Create_MouseEnter(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.Create;
		}

		/// <summary>
		/// Leaving the Create button returns to the copy panel state instead of None, so the panel
		/// stays open.
		/// </summary>
		private void Create_MouseLeave(object sender, MouseEventArgs e)
		{
			ActiveMenuType = ActiveMenuKind.CopyCdDvdPanel;
		}

		/// <summary>
		/// Keeps the copy panel open when the mouse leaves another button; in any other state the
		/// hover is cleared.
		/// </summary>
		private void CommandButton_MouseLeave(object sender, MouseEventArgs e)
		{
			if (ActiveMenuType == ActiveMenuKind.CopyCdDvdPanel)
			{
				return;
			}
			ActiveMenuType = ActiveMenuKind.None;
		}

		public event RoutedPropertyChangedEventHandler<ActiveMenuKind> ActiveMenuTypeChanged
		{
			add { AddHandler(ActiveMenuTypeChangedEvent, value); }
			remove { RemoveHandler(ActiveMenuTypeChangedEvent, value); }
		}

		/// <summary>
		/// Raising goes through the routed event, so handlers added on this window or its ancestors
		/// receive it.
		/// </summary>
		protected virtual void OnActiveMenuTypeChanged(RoutedPropertyChangedEventArgs<ActiveMenuKind> args)
		{
			RaiseEvent(args);
		}

		/// <summary>
		/// The explicit IWindow members forward to the Window methods, so callers that hold only
		/// the interface can close or show this window.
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
