/*
 * Runs the compact window of the disc burning application. It has a tray icon, a text log, and
 * buttons that start, stop and eject operations on the application's active device and project.
 * Three dispatcher timers drive it. IconTimer animates the tray icon during burning or erasing,
 * DiscPollTimer checks every two seconds whether a disc appeared or vanished, and Timer runs a
 * single refresh or import check when something starts it. Progress of device threads arrives as
 * window messages, which WndProc decodes through the active device and turns into
 * ApplicationState, ProgressRate and log lines. ApplicationState is copied to and from the shared
 * application object, and the value LastState marks the window as being left, which changes what
 * closing does.
 */
namespace Sytemex.V1
{
    using Sytemex.V1.Base;
    using Sytemex.V1.Controls;
    using Sytemex.V1.Domain;
    using Sytemex.V1.Properties;
    using Sytemex.V1.View;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Threading;
    using WinForm = System.Windows.Forms;

    /// <summary> Класс "Компактный режим". </summary>
    public partial class CompactModeWindow : Window, ICompactModeWindow
    {
        #region Fields (16) 

        /// <summary> Основное окно приложения. </summary>
        private readonly ISytemexFreeBurningStudio SytemexApplication;

        /// <summary>
        /// Polls every two seconds for a newly chosen import drive or a change of disc presence on
        /// the active device; FullMode_Click stops it before handing over to another mode.
        /// </summary>
        private readonly DispatcherTimer DiscPollTimer;

        /// <summary> Таймер. </summary>
        private readonly DispatcherTimer IconTimer;

        /// <summary>Значок приложения, который отображается в области уведомлений.</summary>
        private readonly WinForm::NotifyIcon trayIcon;

        /// <summary> анимированный gif. </summary>
        private readonly System.Drawing.Image gifImage;

        /// <summary> анимационная картинка. </summary>
        private readonly FrameDimension dimension;

        /// <summary> Номер кадра. </summary>
        private int frameIdx;
        /// <summary> Состояние диска. </summary>
        /// В диске есть сессия? (запущен BD Empty то и это основное)
        private bool disk_state;

        /// <summary>
        /// Status text of the previous device message; a repeat of the same text extends the
        /// progress bar in the log instead of adding a new line.
        /// </summary>
        private string _lastMessage;
        /// <summary>
        /// Count of error messages received during the current operation; zero at completion means
        /// success, and WndProc resets it once the operation's final state is set.
        /// </summary>
        private int _errors;
        /// <summary>
        /// Set when a device error equals the canceled-exception text, so the run counts as ended
        /// even though the rate never reached 100.
        /// </summary>
        private bool is_cancel;
        /// <summary>
        /// Tray menu item that shows the window; it is enabled only while the window has been
        /// hidden by the minimize button.
        /// </summary>
        private WinForm::ToolStripMenuItem mnTrayShow;
        private WinForm::ToolStripMenuItem mnTrayHelp;
        /// <summary>
        /// Closes the window; through OnClosing this also ends the application unless the state is
        /// LastState.
        /// </summary>
        private WinForm::ToolStripMenuItem mnTrayClose; 
        #endregion Fields 

        #region Properties (8) 

        #region Timer (get/set)
        /// <summary> Таймер, который обновляет информацию по диску. </summary>
        public DispatcherTimer Timer { get; set; }
        #endregion Timer (get/set) 

        #region ApplicationState (get/set)
        /// <summary> Состояние приложения. </summary>
        public ApplicationStateKind ApplicationState
        {
            // Backed by ApplicationStateProperty; WndProc, the timers and the refresh methods
            // write it, and the tray animation and info panel read it.
            get { return (ApplicationStateKind)GetValue(ApplicationStateProperty); }
            set { SetValue(ApplicationStateProperty, value); }
        }
        #endregion ApplicationState (get/set)

        #region IsOpenInformationPanel (get/set)
        /// <summary> Информационная панель открыта/закрыта. </summary>
        public bool IsOpenInformationPanel
        {
            get { return (bool)GetValue(IsOpenInformationPanelProperty); }
            set { SetValue(IsOpenInformationPanelProperty, value); }
        }
        #endregion IsOpenInformationPanel (get/set)

        #region DiscCanWrite (get/set)
        /// <summary> Диск выбранного привода может быть записан (возможно запись). </summary>
        public bool DiscCanWrite
        {
            // Copied from the active device's CanWriteDisc in RefreshDriveInfo.
            get { return (bool)GetValue(DiscCanWriteProperty); }
            set { SetValue(DiscCanWriteProperty, value); }
        }
        #endregion DiscCanWrite (get/set)

        #region DiscType (get/set)
        /// <summary> Тип диска выбранного привода. </summary>
        public DiscKind DiscType
        {
            // Copied from the active device's MediaType; the value None makes RefreshDriveInfo
            // switch ApplicationState to ExploreMedia.
            get { return (DiscKind)GetValue(DiscTypeProperty); }
            set { SetValue(DiscTypeProperty, value); }
        }
        #endregion DiscType (get/set) 

        #region ProgressRate (get/set)
        /// <summary> Прогресс. </summary>
        public int ProgressRate
        {
            // Percent of the running operation as set by WndProc or taken from the project; 100
            // with no running process ends the operation.
            get { return (int)GetValue(ProgressRateProperty); }
            set { SetValue(ProgressRateProperty, value); }
        }

        #endregion ProgressRate (get/set)

        #region SelectedCommandType (get/set)
        /// <summary> Выбранный тип команды исполнения. </summary>
        public CommandKind SelectedCommandType
        {
            // Set from the active command in RefreshProjectInfo; CreateIsoFile selects the import
            // handling in WndProc and the quick start mode in FullMode_Click.
            get { return (CommandKind)GetValue(SelectedCommandTypeProperty); }
            set { SetValue(SelectedCommandTypeProperty, value); }
        }
        #endregion SelectedCommandType (get/set)

        #region ProgressSize (get/set)
        /// <summary> Размер файлов на выполнение. </summary>
        public string ProgressSize
        {
            // Size text from the project or, for CreateIsoFile, from the ISO file or the disc
            // size.
            get { return (string)GetValue(ProgressSizeProperty); }
            set { SetValue(ProgressSizeProperty, value); }
        }
        #endregion ProgressSize (get/set)

        #region IsShow (get)
        /// <summary> Окно показано? </summary>
        public bool IsShow
        {
            // False while hidden and also once ApplicationState is LastState, so a window being
            // handed over counts as not shown even while still visible.
            get { return Visibility == Visibility.Visible && ApplicationState != ApplicationStateKind.LastState; }
        }
        #endregion IsShow (get) 
        #endregion Properties 

        // https://codeclimbers.net.ru/questions/22433/%D0%BA%D0%B0%D0%BA-%D1%81%D0%BA%D1%80%D1%8B%D1%82%D1%8C-%D0%BE%D0%BA%D0%BD%D0%BE-wpf-%D1%81-%D0%BF%D1%80%D0%BE%D0%B7%D1%80%D0%B0%D1%87%D0%BD%D1%8B%D0%BC%D0%B8-%D0%B3%D80%D0%B0%D0%BD%D0%B8%D1%86%D0%B0%D0%BC%D0%B8-allowstransparency-false
        // Анимация иконки в трее
        public CompactModeWindow(ISytemexFreeBurningStudio sytemexApplication)
        {
            // WPF accepts a change of AllowsTransparency only before the window is shown, so it is
            // set first.
            AllowsTransparency = true;

            SytemexApplication = sytemexApplication;

            // Creates the XAML elements such as btFullMode and LogView, which later steps of the
            // constructor use.
            InitializeComponent();

            // The window is reached through the tray icon instead of the taskbar.
            ShowInTaskbar = false;

            // The tray icon stays invisible until the first IconTimer tick has given it an image.
            trayIcon = new WinForm::NotifyIcon();
            trayIcon.Text = Sytemex.V1.Properties.Resources.SytemexFreeBurningStudio;
            trayIcon.DoubleClick += delegate(object sender, EventArgs args)
                                    {
                                        // Switching Topmost on and back off brings the restored
                                        // window in front of other windows without keeping it on
                                        // top.
                                        Topmost = true;
                                        Show();
                                        WindowState = System.Windows.WindowState.Normal;
                                        mnTrayShow.Enabled = false;
                                        Topmost = false;
                                    };
            // Must run after trayIcon exists, since it attaches the menu to it; it also creates
            // mnTrayShow, which the double-click handler above uses.
            CreateTrayMenu();
            // Animated image whose frames become the tray icon; when it is null the dimension
            // stays unset and the first IconTimer tick stops the timer without ever showing the
            // icon.
            gifImage = Sytemex.V1.Properties.Resources.tpro;
            if (gifImage != null)
            {
                dimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
            }
            
            // A 100 ms interval gives ten animation frames per second.
            IconTimer = new DispatcherTimer();
            IconTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            IconTimer.Tick += IconTimer_Tick;

            // Also 100 ms, but not started here; it acts as a one-shot started by
            // DiscPollTimer_Tick and WndProc.
            Timer = new DispatcherTimer();
            Timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            Timer.Tick += TimerRefreshDiscInfo_Tick;

            DiscPollTimer = new DispatcherTimer();
            DiscPollTimer.Interval = new TimeSpan(0, 0, 2);
            DiscPollTimer.Tick += DiscPollTimer_Tick;

            // Size and progress are taken from the project only in the Default state; otherwise
            // they keep their defaults unless RefreshAll below sets them.
            if (SytemexApplication.ApplicationState == ApplicationStateKind.Default)
            {
                ProgressSize = SytemexApplication.ActiveProject.Size;
                ProgressRate = SytemexApplication.ActiveProject.Rate;
            }

            // ISO creation cannot be handed over to full mode from here, so the button is disabled
            // until WndProc sees the operation end, and its tooltip gets the StartMode text.
            if (SytemexApplication.ActiveCommand != null && SytemexApplication.ActiveCommand.Type == CommandKind.CreateIsoFile)
            {
                btFullMode.IsEnabled = false;
                btFullMode.ToolTip = Sytemex.V1.Properties.Resources.StartMode; // "Компактный режим не поддерживает данный тип операции";
            }

            // Routes the GoToPage, FirstPage and LastPage navigation commands to the handlers that
            // open the web pages.
            CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, OnTwitterButtonClick));
            CommandBindings.Add(new CommandBinding(NavigationCommands.FirstPage, OnFaceBookButtonClick));
            CommandBindings.Add(new CommandBinding(NavigationCommands.LastPage, OnYouTubeButtonClick));

            // Loads device, drive and project data and fills the info panel before polling starts,
            // so the first poll compares against a current disk_state.
            RefreshAll();

            DiscPollTimer.Start();
            IconTimer.Start();
        }

        #region Methods (4) 

        /// <summary> Создаёт контекстное меню значка в области уведомлений. </summary>
        private void CreateTrayMenu()
        {
            // Builds the menu Show, Help, separator, Close; Show begins disabled because the
            // window starts visible.
            var trayMenu = new WinForm::ContextMenuStrip();

            mnTrayShow = new WinForm::ToolStripMenuItem(Sytemex.V1.Properties.Resources.xMenuTrayShow);
            mnTrayShow.Enabled = false;
            mnTrayShow.Click += delegate(object sender, EventArgs args)
                                {
                                    Show();
                                    WindowState = System.Windows.WindowState.Normal;
                                    mnTrayShow.Enabled = false;
                                };
            trayMenu.Items.Add(mnTrayShow);

            mnTrayHelp = new WinForm::ToolStripMenuItem(Sytemex.V1.Properties.Resources.xMenuTrayHelp);
            mnTrayHelp.Click += delegate(object sender, EventArgs args)
                                {
                                    // Help goes through a WebManager built from the application
                                    // assembly's name; a false result shows an error message.
                                    var webManager = new WebManager(System.Windows.Application.ResourceAssembly.GetName());
                                    if (!webManager.OpenHelpUrl())
                                    {
                                        WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.ErrorOpenWebService, this);
                                    }
                                };
            trayMenu.Items.Add(mnTrayHelp);

            trayMenu.Items.Add(new WinForm::ToolStripSeparator());

            mnTrayClose = new WinForm::ToolStripMenuItem(Sytemex.V1.Properties.Resources.xMenuTrayClose);
            mnTrayClose.Click += delegate(object sender, EventArgs args)
                                 {
                                     // Close goes through OnClosing, which decides whether the
                                     // whole application exits.
                                     Close();
                                 };
            trayMenu.Items.Add(mnTrayClose);

            trayIcon.ContextMenuStrip = trayMenu;
        }

        // анимации при проигрывании диска
        private bool isAnimate = true;

        /// <summary> Выполняется при тике таймера анимации. </summary>
        public void IconTimer_Tick(object sender, EventArgs e)
        {
            // Without an image there is nothing to animate, so the timer stops for good and the
            // tray icon is never made visible.
            if (gifImage == null)
            {
                IconTimer.Stop();
                return;
            }
            // Frames advance only while burning or erasing; with a 4-frame image the ticks show
            // frames 0, 1, 2, 3, then frameIdx reaches 4 and is wrapped back to 0.
            if (ApplicationState == ApplicationStateKind.BurningIsStarted || ApplicationState == ApplicationStateKind.ErasingIsStarted)
            {
                // reset the frame index to 0 if it's more than the total
                if (frameIdx >= gifImage.GetFrameCount(dimension))
                {
                    frameIdx = 0;
                }
                gifImage.SelectActiveFrame(dimension, frameIdx);
                ++frameIdx;

                SetTrayIcon(new Bitmap(gifImage)); // create an icon out of a frame to show on the notifyicon
                // Marks that the icon may now show a mid-animation frame, so the next idle tick
                // puts frame 0 back.
                isAnimate = true;
            }
            else if (isAnimate)
            {
                // Runs once after an animation stops, and once at startup since isAnimate starts
                // true; it shows frame 0, and later idle ticks skip this block.
                isAnimate = false;
                frameIdx = 0;
                gifImage.SelectActiveFrame(dimension, frameIdx);
                SetTrayIcon(new Bitmap(gifImage)); // create an icon out of a frame to show on the notifyicon
            }

            // Making the icon visible only after it was set ensures it has an image the first time
            // it appears.
            if (!trayIcon.Visible)
            {
                trayIcon.Visible = true;
            }
        }

        /// <summary>
        /// DestroyIcon frees the icon handles that Bitmap.GetHicon creates, which Icon.FromHandle
        /// does not take ownership of.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary> Shows a frame as the tray icon, then frees the frame and the icon shown before. </summary>
        private void SetTrayIcon(Bitmap frame)
        {
            // The old icon is kept until the new one is assigned, so the tray never refers to a
            // destroyed handle.
            var last = trayIcon.Icon;
            trayIcon.Icon = System.Drawing.Icon.FromHandle(frame.GetHicon());
            // The bitmap can be disposed once GetHicon has produced its own icon handle.
            frame.Dispose();
            if (last != null)
            {
                // Each tick creates a new handle, so releasing the previous one keeps the GDI
                // handle count from growing with every frame.
                DestroyIcon(last.Handle);
            }
        }

        /// <summary>
        /// Handler for GoToPage; opens the page through WebManager.OpenTwitter and shows an error
        /// message if that returns false.
        /// </summary>
        private void OnTwitterButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            var webManager = new WebManager(System.Windows.Application.ResourceAssembly.GetName());
            if (!webManager.OpenTwitter())
            {
                WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.ErrorOpenWebService, this); // ""Ошибка открытия веб-сервиса"
            }
        }

        /// <summary>
        /// Handler for FirstPage; same pattern with OpenFaceBook.
        /// </summary>
        private void OnFaceBookButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            var webManager = new WebManager(System.Windows.Application.ResourceAssembly.GetName());
            if (!webManager.OpenFaceBook())
            {
                WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.ErrorOpenWebService, this); // ""Ошибка открытия веб-сервиса"
            }
        }

        /// <summary>
        /// Handler for LastPage; same pattern with OpenYouTube.
        /// </summary>
        private void OnYouTubeButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            var webManager = new WebManager(System.Windows.Application.ResourceAssembly.GetName());
            if (!webManager.OpenYouTube())
            {
                WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.ErrorOpenWebService, this); // ""Ошибка открытия веб-сервиса"
            }
        }
        /// <summary>
        /// Hands the operation over to another window: LastState makes IsShow false and keeps a
        /// later OnClosing from exiting the application, and the disc poll stops so this window no
        /// longer polls the drive.
        /// </summary>
        private void FullMode_Click(object sender, RoutedEventArgs e)
        {
            IsOpenInformationPanel = false;
            ApplicationState = ApplicationStateKind.LastState;
            DiscPollTimer.Stop();

            // ISO creation returns to the quick start mode; every other command goes to full mode.
            if (SelectedCommandType == CommandKind.CreateIsoFile)
            {
                if (string.IsNullOrEmpty(SytemexApplication.ActiveProject.PathToCreateIso) && File.Exists(SytemexApplication.ActiveProject.PathToCreateIso))
                {
                    File.Delete(SytemexApplication.ActiveProject.PathToCreateIso);
                }
                SytemexApplication.ShowQuickStartMode();
            }
            else
            {
                SytemexApplication.ShowFullMode();
            }
        }

        /// <summary>
        /// Both branches run the base handler and release the tray icon and its menu; they differ
        /// only in whether the whole application exits.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // LastState means another mode has taken over, so only this window's timers and tray
            // icon are cleaned up.
            if (ApplicationState == ApplicationStateKind.LastState)
            {
                base.OnClosing(e);
                DiscPollTimer.Stop();
                IconTimer.Stop();
                trayIcon.Visible = false;
                trayIcon.ContextMenuStrip.Dispose();
                trayIcon.Dispose();
            }
            else
            {
                // Any other close ends the application; LastState is set first so IsShow reports
                // false while Exit runs.
                base.OnClosing(e);
                IconTimer.Stop();
                trayIcon.Visible = false;
                trayIcon.ContextMenuStrip.Dispose();
                trayIcon.Dispose();
                ApplicationState = ApplicationStateKind.LastState;
                SytemexApplication.Exit();
            }
        }

        /// <summary>
        /// Minimizing hides the window entirely and leaves the tray icon as the way back, by
        /// double-click or by the Show item enabled here.
        /// </summary>
        private void btMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
            Hide();
            mnTrayShow.Enabled = true;
        }

        // Была добавлена кнопка запуска с трея "Записать"
        private void CompactModeBurnButton_Click(object sender, RoutedEventArgs e)
        {
            // Without an active device the button does nothing.
            if (SytemexApplication.ActiveDevice != null)
            {
                // When the active device is a Reader, the user must first choose where the ISO
                // image goes; cancelling the dialog aborts the whole click.
                if (SytemexApplication.ActiveDevice.Type == DiscKind.Reader)
                {
                    bool flagOk;
                    string isoFilePath;

                    // The dialog starts in tempDir when useDefPath is set or tempDir is not empty;
                    // only an empty tempDir with useDefPath off opens it without a start folder.
                    if (Config.Instance.useDefPath)
                        isoFilePath = WPFUIHelper.SaveFile(Sytemex.V1.Properties.Resources.toISOFileSave, Sytemex.V1.Properties.Resources.IsoFilter, Config.Instance.tempDir, out flagOk);
                    else
                        if (string.IsNullOrEmpty(Config.Instance.tempDir))
                            isoFilePath = WPFUIHelper.SaveFile(Sytemex.V1.Properties.Resources.toISOFileSave, Sytemex.V1.Properties.Resources.IsoFilter, out flagOk);
                        else
                            isoFilePath = WPFUIHelper.SaveFile(Sytemex.V1.Properties.Resources.toISOFileSave, Sytemex.V1.Properties.Resources.IsoFilter, Config.Instance.tempDir, out flagOk);

                    if (!flagOk)
                    {
                        return;
                    }
                    // The chosen file goes to the project and its folder to the device's ISOPath.
                    SytemexApplication.ActiveProject.PathToCreateIso = isoFilePath;
                    SytemexApplication.ActiveDevice.ISOPath = Path.GetDirectoryName(SytemexApplication.ActiveProject.PathToCreateIso);
                }
                // Every path below needs a disc, so a missing one stops here with a message.
                if (!SytemexApplication.ActiveDevice.DiscInserted)
                {
                    WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.DiscNotInserted, this);
                    return;
                }
                // Projects that need an ISO keep asking until a non-empty path is chosen or the
                // dialog is cancelled; the device then copies the disc to that file on its own
                // thread.
                if (SytemexApplication.ActiveProject.isNeedCreateISO)
                {
                    while (string.IsNullOrEmpty(SytemexApplication.ActiveProject.PathToCreateIso))
                    {
                        bool flagOk;
                        string isoFilePath = WPFUIHelper.SaveFile(Sytemex.V1.Properties.Resources.toISOFileSave, Sytemex.V1.Properties.Resources.IsoFilter, out flagOk);
                        if (!flagOk)
                        {
                            return;
                        }
                        SytemexApplication.ActiveProject.PathToCreateIso = isoFilePath;
                    }
                    // State and progress are reset before the thread starts, so the window shows
                    // the new operation before the first status message arrives.
                    ApplicationState = ApplicationStateKind.Disc2ISO;
                    ProgressRate = 0;
                    SytemexApplication.ActiveDevice.Disc2ISO_Thread(SytemexApplication.ActiveProject);
                }
                else if (SytemexApplication.ActiveProject.SizeInt <= SytemexApplication.ActiveProject.MaxSizeInt)
                {
                    // Reached only when the project's SizeInt is at most MaxSizeInt, the free
                    // space copied in by RefreshDriveInfo; a SizeInt of 700 against a MaxSizeInt
                    // of 650 shows the DiscIsFull message instead.
                    ApplicationState = ApplicationStateKind.BurningIsStarted;
                    ProgressRate = 0;
                    // A read-only project is written as an ISO image with ISO2Disc_Thread; other
                    // projects use Write_Thread.
                    if (SytemexApplication.ActiveProject.ReadOnly)
                    {
                        SytemexApplication.ActiveDevice.ISO2Disc_Thread(SytemexApplication.ActiveProject);
                    }
                    else
                    {
                        SytemexApplication.ActiveDevice.Write_Thread(SytemexApplication.ActiveProject);
                    }
                }
                else
                {
                    WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.DiscIsFull, this);
                }
            }
        }

        private void CompactModeStopButton_Click(object sender, RoutedEventArgs e)
        {
            if (SytemexApplication.ActiveDevice != null)
            {
                // Only asks the device to cancel; the outcome arrives later in WndProc as the
                // canceled error, which sets is_cancel.
                SytemexApplication.ActiveDevice.Cancel();
            }
        }

        private void CompactModeEjectButton_Click(object sender, RoutedEventArgs e)
        {
            if (SytemexApplication.ActiveDevice != null)
            {
                // Asks the active device to eject the disc through Pull.
                SytemexApplication.ActiveDevice.Pull();
            }
        }

        /// <summary>
        /// Adds the dropped files to the active project, skipping any that FindItem already
        /// reports, then updates size, progress and the info panel.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            // Any exception while reading or adding the files ends the handler without a message;
            // items added before it stay in the project.
            try
            {
                var filenames = WPFUIHelper.GetFilename(e);
                foreach (var filename in filenames)
                {
                    if (!SytemexApplication.ActiveProject.FindItem(filename))
                    {
                        SytemexApplication.ActiveProject.Items.Add(new ProjectView(filename));
                    }
                }
                ProgressSize = SytemexApplication.ActiveProject.Size;
                ProgressRate = SytemexApplication.ActiveProject.Rate;
                RefreshInfoPanel();
                // A drop while only a device is inserted moves the window back to Default.
                if (ApplicationState == ApplicationStateKind.DeviceInserted)
                {
                    ApplicationState = ApplicationStateKind.Default;
                }
            }
            catch
            {
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // Hooks WndProc into this window's message handling once the native handle exists.
            var window = (HwndSource)PresentationSource.FromVisual(this);
            window.AddHook(WndProc); // activate Processing of Windows messages

            // The project receives this window's handle, the same handle whose messages WndProc
            // inspects.
            SytemexApplication.ActiveProject.Handle = window.Handle;
        }
        private void DiscPollTimer_Tick(object sender, EventArgs e)
        {
            // DiscPollTimer polls every 2 seconds. When an import target drive is chosen, it becomes
            // the active drive and Timer runs the import check.
            if (SytemexApplication.ApplicationState == ApplicationStateKind.ReadyToImport && SytemexApplication.ActiveProject.DeviceForImport != null && SytemexApplication.ActiveProject.DeviceForImport != SytemexApplication.ActiveDevice)
            {
                // Switching the active device makes later polls and WndProc work with the import
                // drive.
                SytemexApplication.ActiveDevice = SytemexApplication.ActiveProject.DeviceForImport;
                ProgressRate = 0;
                Timer.Start();
            }
            else
                if ((SytemexApplication.ApplicationState != ApplicationStateKind.BurningIsStarted) && (SytemexApplication.ApplicationState != ApplicationStateKind.Disc2ISO) && (SytemexApplication.ApplicationState != ApplicationStateKind.ErasingIsStarted) && (SytemexApplication.ActiveDevice != null) && (disk_state != SytemexApplication.ActiveDevice.HasDisc()))
                {

                    // DiscPollTimer is paused during the handling so a slow media check cannot
                    // overlap the next tick. It is restarted on every path.
                    DiscPollTimer.Stop();
                    // A newly seen disc is first only marked ReadyForWriting; disk_state stays
                    // false, so the tick two seconds later sees the same change, takes the else
                    // branch and runs RefreshAll, which records the disc.
                    if ((!disk_state) && (ApplicationState != ApplicationStateKind.ReadyForWriting))
                    {
                        ApplicationState = ApplicationStateKind.ReadyForWriting;
                        DiscPollTimer.Start();
                        disk_state = false;
                    }
                    else
                    {
                        // A removed disc, or the second tick after an insert, reloads drive,
                        // project and panel data and stores the new disk_state.
                        RefreshAll();
                        
                        DiscPollTimer.Start();
                        // In import mode the one-shot Timer then checks the disc just detected
                        // against the ISO to write.
                        if (SytemexApplication.ApplicationState == ApplicationStateKind.ReadyToImport)
                        {
                            ProgressRate = 0;
                            Timer.Start();
                        }
                    }
                }
        }

        private void RefreshAll()
        {
            // Media are detected first, then disc presence is stored in disk_state, the value
            // DiscPollTimer_Tick compares against.
            if (SytemexApplication.ActiveDevice != null)
            {
                SytemexApplication.ActiveDevice.DetectMedia();
                disk_state = SytemexApplication.ActiveDevice.HasDisc();
                // After a finished operation, an empty drive returns both this window and the
                // application to DeviceInserted.
                if ((!disk_state) && (ApplicationState == ApplicationStateKind.Finished))
                {
                    ApplicationState = ApplicationStateKind.DeviceInserted;
                    SytemexApplication.ApplicationState = ApplicationStateKind.DeviceInserted;
                }
            }
            // RefreshDriveInfo runs before RefreshInfoPanel because the panel's session count and
            // project line depend on the ApplicationState it sets.
            RefreshDriveInfo();
            RefreshProjectInfo();
            RefreshInfoPanel();
        }


        /// <summary> Выполняется при тике таймера, обновляет информацию о приводе. </summary>
        private void TimerRefreshDiscInfo_Tick(object sender, EventArgs e)
        {
            // Timer works as a one-shot: each tick stops it, and it is started again only by
            // DiscPollTimer_Tick or by WndProc after an erase.
            Timer.Stop();

            // Outside the import and finished states the tick only refreshes everything.
            if (SytemexApplication.ApplicationState != ApplicationStateKind.ReadyToImport && SytemexApplication.ApplicationState != ApplicationStateKind.Finished)
            {
                RefreshAll();
            }
            else
            {
                if (SytemexApplication.ApplicationState == ApplicationStateKind.ReadyToImport)
                {
                    // Without an import device holding a disc, the checks are skipped and the
                    // state is set back to ReadyToImport.
                    if (SytemexApplication.ActiveProject.DeviceForImport != null && SytemexApplication.ActiveProject.DeviceForImport.DiscInserted)
                    {
                        // Size of the ISO to write, compared with the disc's free space below.
                        long fileLength = new FileInfo(SytemexApplication.ActiveProject.PathToWriteIso).Length;
                        SytemexApplication.ActiveProject.DeviceForImport.DetectMedia();
                        // An erasable disc whose free size differs from its total holds data; the
                        // user may erase it with EjectWhenFinishedErase cleared, or have it
                        // ejected, and after an erase WndProc restarts Timer so this check runs
                        // again.
                        if (SytemexApplication.ActiveProject.DeviceForImport.Erasable && SytemexApplication.ActiveProject.DeviceForImport.SizeInt != SytemexApplication.ActiveProject.DeviceForImport.AvailableSizeInt)
                        {
                            if (WPFUIHelper.ShowDialog(Sytemex.V1.Properties.Resources.Warning, Sytemex.V1.Properties.Resources.DiscIsNotEmptyErase, this, messageBoxButton:2))
                            {
                                SytemexApplication.ActiveProject.EjectWhenFinishedErase = false;
                                SytemexApplication.ActiveProject.DeviceForImport.Erase_Thread(SytemexApplication.ActiveProject);
                                return;
                            }
                            else
                            {
                                SytemexApplication.ActiveProject.DeviceForImport.Pull();
                                return;
                            }
                        }
                        else 
                            if ((SytemexApplication.ActiveProject.DeviceForImport.CanWriteDisc) && (SytemexApplication.ActiveProject.DeviceForImport.AvailableSizeInt >= fileLength))
                            {
                                // A writable disc with room for the ISO must also be blank: a disc
                                // with 100 total and 100 free starts ISO2Disc_Thread, while 100
                                // total and 60 free is ejected with the NeedEmptyDisc warning.
                                if (SytemexApplication.ActiveProject.DeviceForImport.AvailableSizeInt != SytemexApplication.ActiveProject.DeviceForImport.SizeInt)
                                {
                                    SytemexApplication.ActiveProject.DeviceForImport.Pull();
                                    WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Warning, Sytemex.V1.Properties.Resources.NeedEmptyDisc, this, messageBoxButton: 2);
                                    return;
                                }
                                else
                                {
                                    ApplicationState = ApplicationStateKind.BurningIsStarted;
                                    SytemexApplication.ActiveProject.DeviceForImport.ISO2Disc_Thread(SytemexApplication.ActiveProject);
                                    return;
                                }
                            }
                            else
                            {
                                // Discs that cannot be written or are too small for the ISO are
                                // ejected.
                                SytemexApplication.ActiveProject.DeviceForImport.Pull();
                            }
                    }
                    // Reached after such an eject or when no import disc is present, so the window
                    // keeps waiting for the next disc.
                    ApplicationState = ApplicationStateKind.ReadyToImport;
                }
                else
                {
                    // In the Finished state the window adopts the application's state.
                    ApplicationState = SytemexApplication.ApplicationState;
                }
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero for every message; handled is set only for messages the active
        /// device recognises as status reports.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (SytemexApplication.ActiveDevice != null)
            {
                string message = string.Empty;
                string error = string.Empty;
                int rate = 0;
                ProcessKind processKind = ProcessKind.None; 
                // The device decodes the message and fills the process kind, percent rate, status
                // text and error text; a false result means the message is not a status report and
                // is left to WPF.
                if (SytemexApplication.ActiveDevice.OnWinMessageProcessStatus(msg, wParam, lParam, ref processKind, ref rate, ref message, ref error))
                {
                    // The process kind sets ApplicationState, which the tray animation follows for
                    // burning and erasing.
                    if (processKind == ProcessKind.Burning)
                    {
                        ApplicationState = ApplicationStateKind.BurningIsStarted;
                    }
                    else
                        if (processKind == ProcessKind.Erasing)
                        {
                            ApplicationState = ApplicationStateKind.ErasingIsStarted;
                        }
                        else
                            if (processKind == ProcessKind.Burn2Iso)
                            {
                                ApplicationState = ApplicationStateKind.Burn2Iso;
                    }
                    // Every error is logged in red and counted; the canceled-exception text also
                    // marks a cancel and forces the rate to 0.
                    if (!string.IsNullOrEmpty(error))
                    {
                        AppendRedLine(error);
                        _errors++;
                        if (error == Convector.GetExceptionCanceled())
                        {
                            is_cancel = true;
                            rate = 0;
                        }
                    }

                    ProgressRate = rate;

                    // Completion is recognised only when no process is running and the rate is 100
                    // or a cancel was seen.
                    if (processKind == ProcessKind.None)
                    {
                        if (ProgressRate == 100 || is_cancel)
                        {
                            // Re-enables full mode, which the constructor disables for ISO
                            // creation.
                            btFullMode.IsEnabled = true;
                            if (_errors == 0)
                            {
                                AppendGreenLine(Sytemex.V1.Properties.Resources.Completed); // "Операция успешно завершена";
                            }
                            // ISO creation ends as Finished or Aborted when there is no import
                            // device or an import burn just ended; any other step, such as an
                            // erase, returns to ReadyToImport.
                            if (SelectedCommandType == CommandKind.CreateIsoFile)
                            {
                                if (SytemexApplication.ActiveProject.DeviceForImport == null)
                                {
                                    ApplicationState = (_errors == 0) ? ApplicationStateKind.Finished : ApplicationStateKind.Aborted;
                                }
                                else
                                    if (ApplicationState == ApplicationStateKind.BurningIsStarted)
                                    {

                                        ApplicationState = (_errors == 0) ? ApplicationStateKind.Finished : ApplicationStateKind.Aborted;
                                    }
                                    else
                                    {
                                        // When the import drive is the active device,
                                        // EjectWhenFinished is cleared after a 100 ms pause.
                                        if (SytemexApplication.ActiveDevice == SytemexApplication.ActiveProject.DeviceForImport)
                                        {
                                            System.Threading.Thread.Sleep(100);
                                            SytemexApplication.ActiveProject.EjectWhenFinished = false;
                                        }

                                        var refreshMode = false;

                                        // An erase that ended restarts the one-shot Timer, so
                                        // TimerRefreshDiscInfo_Tick checks the erased disc and can
                                        // start the ISO burn.
                                        if (ApplicationState == ApplicationStateKind.ErasingIsStarted)
                                        {
                                            refreshMode = true;
                                        }

                                        ApplicationState = (_errors == 0) ? ApplicationStateKind.ReadyToImport : ApplicationStateKind.Aborted;


                                        if (refreshMode)
                                        {
                                            Timer.Start();
                                        }
                                    }
                            }
                            else
                            {
                                // Other commands end as Cancelled, as Finished without errors, or
                                // as Aborted when any error was counted.
                                if (is_cancel)
                                {
                                    ApplicationState = ApplicationStateKind.Cancelled;
                                }
                                else
                                {
                                    ApplicationState = (_errors == 0) ? ApplicationStateKind.Finished : ApplicationStateKind.Aborted;
                                }
                            }
                            // The finished state is copied to the application, so other windows
                            // and DiscPollTimer_Tick see it. The counters are reset for the next
                            // run.
                            SytemexApplication.ApplicationState = ApplicationState;
                            _errors = 0;
                            is_cancel = false;
                        }
                    }

                    // A new status text starts a log line; the same text repeated extends that
                    // line as a progress bar through AppendProgress.
                    if (!string.IsNullOrEmpty(message))
                    {
                        if (message != _lastMessage)
                        {
                            AppendLine(message);
                        }
                        else
                        {
                            AppendProgress(message);
                        }
                    }
                    // Stored even when empty, so an empty status makes the next non-empty text
                    // start a new line.
                    _lastMessage = message;
                    handled = true;
                }

            }
            return IntPtr.Zero;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Only presses at an X position of 295 or more, in the window's device-independent
            // units, start moving the window.
            double mousePosition = e.GetPosition(this).X;
            if (mousePosition >= 295)
            {
                DragMove();
            }
        }
        #endregion Methods 

        #region Other (1) 

        // Refresh Info

        private void RefreshProjectInfo()
        {
            // Without an active command nothing is updated.
            if (SytemexApplication.ActiveCommand != null)
            {
                SelectedCommandType = SytemexApplication.ActiveCommand.Type;
                if (SytemexApplication.ApplicationState == ApplicationStateKind.DeviceInserted)
                {
                    ProgressRate = SytemexApplication.ActiveProject.Rate;
                }
                if (SelectedCommandType == CommandKind.CreateIsoFile)
                {
                    // For ISO creation the size shown is the ISO file's length when PathToWriteIso
                    // is set, otherwise the device's total SizeInt, both formatted by
                    // Convector.Size2String.
                    if (!string.IsNullOrEmpty(SytemexApplication.ActiveProject.PathToWriteIso))
	                {
                        ProgressSize = Convector.Size2String(new FileInfo(SytemexApplication.ActiveProject.PathToWriteIso).Length);
	                }
                    else
                    {
                        ProgressSize = Convector.Size2String(SytemexApplication.ActiveDevice.SizeInt);
                }
                }
                else
                {
                    ProgressSize = SytemexApplication.ActiveProject.Size;
                }
            }
        }

        private void RefreshInfoPanel()
        {
            // The panel and the operation log share LogView, so each refresh replaces the log
            // lines that WndProc wrote.
            Clear();

            AppendLine(SytemexApplication.ActiveDevice.Name);
            AppendLine(string.Format("{0}, {1}", SytemexApplication.ActiveDevice.MediaType, SytemexApplication.ActiveDevice.Size));

            // During a burn the count shown is one higher than the device reports; 2 reported
            // sessions appear as 3.
            int sessions = SytemexApplication.ActiveDevice.Sessions;
            if (ApplicationState == ApplicationStateKind.BurningIsStarted)
            {
                ++sessions;
            }

            AppendLine(string.Format(Sytemex.V1.Properties.Resources.Sessions + " {0}", sessions));
            // The project line is left out while erasing or exploring media.
            if (ApplicationState != ApplicationStateKind.ErasingIsStarted && ApplicationState != ApplicationStateKind.ExploreMedia)
            {
                AppendLine(string.Format(Sytemex.V1.Properties.Resources.Project + " {0}", SytemexApplication.ActiveProject.InfoCompact));
                // "Проект:"
            }
        }

        private void RefreshDriveInfo()
        {
            // The window state is first copied from the application; ExploreMedia below overrides
            // it when no media type is known.
            ApplicationState = SytemexApplication.ApplicationState;
            if (SytemexApplication.ActiveDevice != null)
            {
                // Free and total disc size are copied into the project, where the burn button
                // compares MaxSizeInt with the project size.
                SytemexApplication.ActiveProject.MaxSizeInt = SytemexApplication.ActiveDevice.AvailableSizeInt;
                SytemexApplication.ActiveProject.TotalSizeInt = SytemexApplication.ActiveDevice.SizeInt;
                DiscCanWrite = SytemexApplication.ActiveDevice.CanWriteDisc;
                DiscType = SytemexApplication.ActiveDevice.MediaType;
            }
            // Uses DiscType as last stored, so without an active device the previous media type
            // decides.
            if (DiscType == DiscKind.None)
            {
                ApplicationState = ApplicationStateKind.ExploreMedia;
            }
        }

        #endregion Other (1) 

        #region ITextLogView Members

        public void Append(string text)
        {
            // Plain log text uses the DefaultLogTextForeground brush from the first merged
            // resource dictionary; the red and green variants differ only in the key.
            AppendColorText(text, (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["DefaultLogTextForeground"]);
        }

        public void AppendLine()
        {
            // Line breaks are separate inlines, which is why AppendProgress looks at the inline
            // before the last.
            LogView.Inlines.Add(new LineBreak());
        }

        public void AppendProgress(string txt)
        {
            // If the log does not end in a run and a break, the lookup or cast throws and the
            // update is dropped.
            try
            {
                // Expects the log to end with a text run and a line break, as AppendLine leaves
                // it; a run under 40 characters gets one more bar, otherwise it is reset to txt,
                // so "Writing" (7 chars) grows by 33 repeats to 40 and the next repeat resets it.
                if (((Run)LogView.Inlines.LastInline.PreviousInline).Text.Length < 40)
                {
                    ((Run)LogView.Inlines.LastInline.PreviousInline).Text += "|";
                }
                else
                {
                    ((Run)LogView.Inlines.LastInline.PreviousInline).Text = txt;
                }
            }
            catch
            {
            }
        }

        public void AppendLine(string text)
        {
            Append(text);
            AppendLine();
        }

        public void Clear()
        {
            // RefreshInfoPanel calls this before rewriting the panel, which also drops earlier
            // operation messages.
            LogView.Inlines.Clear();
        }

        public void AppendRedText(string text)
        {
            AppendColorText(text, (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["RedLogTextForeground"]);
        }

        public void AppendRedLine(string text)
        {
            AppendColorLine(text, (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["RedLogTextForeground"]);
        }

        public void AppendGreenText(string text)
        {
            AppendColorText(text, (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["GreenLogTextForeground"]);
        }

        public void AppendGreenLine(string text)
        {
            AppendColorLine(text, (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["GreenLogTextForeground"]);
        }

        public void AppendColorText(string text, System.Windows.Media.Brush foreground)
        {
            // Each piece of text becomes its own Run so it keeps its own brush.
            var run = new Run(text) { Foreground = foreground};
            LogView.Inlines.Add(run);
        }

        public void AppendColorLine(string text, System.Windows.Media.Brush foreground)
        {
            AppendColorText(text, foreground);
            AppendLine();
        }
        #endregion

        #region IWindow Members

        /// <summary>
        /// The explicit IWindow members forward to Window.Close and Window.Show, so a close through
        /// the interface still runs OnClosing.
        /// </summary>
        void IWindow.Close()
        {
            Close();
        }

        void IWindow.Show()
        {
            Show();
        }

        #endregion

        #region DependencyProperty

        /// <summary>
        /// Dependency properties backing the public wrappers above; ApplicationState, DiscType and
        /// SelectedCommandType start at the zero value of their enum.
        /// </summary>
        public static readonly DependencyProperty ApplicationStateProperty =
            DependencyProperty.Register("ApplicationState", typeof(ApplicationStateKind), typeof(CompactModeWindow), new PropertyMetadata());

        public static readonly DependencyProperty IsOpenInformationPanelProperty =
            DependencyProperty.Register("IsOpenInformationPanel", typeof(bool), typeof(CompactModeWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty DiscCanWriteProperty =
            DependencyProperty.Register("DiscCanWrite", typeof(bool), typeof(CompactModeWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty DiscTypeProperty =
            DependencyProperty.Register("DiscType", typeof(DiscKind), typeof(CompactModeWindow), new PropertyMetadata());

        /// <summary>
        /// Starts at 0; later values come from device messages and the project rate.
        /// </summary>
        public static readonly DependencyProperty ProgressRateProperty =
            DependencyProperty.Register("ProgressRate", typeof(int), typeof(CompactModeWindow), new PropertyMetadata(0));

        public static readonly DependencyProperty SelectedCommandTypeProperty =
            DependencyProperty.Register("SelectedCommandType", typeof(CommandKind), typeof(CompactModeWindow), new FrameworkPropertyMetadata());

        /// <summary>
        /// Starts as an empty string until a size is loaded.
        /// </summary>
        public static readonly DependencyProperty ProgressSizeProperty =
            DependencyProperty.Register("ProgressSize", typeof(string), typeof(CompactModeWindow), new FrameworkPropertyMetadata(string.Empty));
        #endregion
    }
}
