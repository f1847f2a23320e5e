using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;
using Sytemex.V1.View;

namespace Sytemex.V1
{
    /// <summary>
    /// The program: applies the language and theme of the settings, finds the devices and shows
    /// the compact or the quick start window, one window at a time.
    /// </summary>
    public partial class SytemexFreeBurningStudio : Application, ISytemexFreeBurningStudio
    {
        #region Fields / Properties

        private IWindow activeWindow;

        public IDeviceManager DeviceManager { get; private set; }
        public ProjectViewP ActiveProject { get; set; }
        public IDevice ActiveDevice { get; set; }
        public ICommand ActiveCommand { get; set; }
        public ApplicationStateKind ApplicationState { get; set; }

        #endregion

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            LangKind lang = LangList.Languages.Find(element => element.ISOCode == Config.Instance.langISO) ?? LangList.Languages[0];
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang.Culture);
            Device.currLang = lang.Culture;
            setTheme(Config.Instance.theme_idx);

            DeviceManager = new DeviceManager();
            ActiveProject = new ProjectViewP();
            // The first burner, or the image drive when there is none.
            ActiveDevice = DeviceManager.Devices[DeviceManager.Devices.Count > 1 ? 1 : 0];
            if (Config.Instance.lastCheckDate.Date != DateTime.Today)
            {
                ApplicationState = ApplicationStateKind.CheckUpdates;
            }

            if (Config.Instance.startCompactMode)
            {
                ShowCompactMode();
            }
            else
            {
                ShowQuickStartMode();
            }
        }

        /// <summary>
        /// Puts the theme of ThemeList at idx first among the application's resources, where the
        /// windows read their brushes.
        /// </summary>
        public static void setTheme(int idx)
        {
            var theme = new ResourceDictionary
                        {
                            Source = new Uri(string.Format("/Sytemex.V1;component/Themes/{0}.xaml", ThemeList.Themes[idx].Path), UriKind.Relative)
                        };
            var dictionaries = Current.Resources.MergedDictionaries;
            if (dictionaries.Count == 0)
            {
                dictionaries.Add(theme);
            }
            else
            {
                dictionaries[0] = theme;
            }
        }

        public void ShowFullMode()
        {
            Show(new FullModeWindow(this));
        }

        public void ShowCompactMode()
        {
            Show(new CompactModeWindow(this));
        }

        public void ShowQuickStartMode()
        {
            Show(new QuickStartWindow(this));
        }

        public new void Exit()
        {
            Shutdown();
        }

        /// <summary>
        /// Shows the window, then closes the one shown before.
        /// </summary>
        private void Show(IWindow window)
        {
            IWindow last = activeWindow;
            activeWindow = window;
            window.Show();
            if (last != null)
            {
                last.Close();
            }
        }
    }
}
