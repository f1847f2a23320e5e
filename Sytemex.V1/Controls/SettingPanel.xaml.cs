/*
 * Backs a settings panel that previews themes live, lets the user pick a language and the compact
 * start mode, and writes these choices to Config.Instance only when OK is pressed. The constructor
 * fills in the version and about texts, builds the language and theme lists exposed through two
 * dependency properties, records the starting language and theme indices, and binds three
 * navigation commands to social links. A theme selection change applies that theme at once;
 * old_theme keeps the committed index, so closing without OK restores it. OK and Cancel both end
 * in Close_Click, and the OK button stays disabled after the panel is shown until something is
 * edited.
 */
namespace Sytemex.V1.Controls {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Sytemex.V1.Domain;
    using Sytemex.V1.Properties;
    using System.Reflection;

    /// <summary>
    /// Interaction logic for SettingPanel.xaml
    /// </summary>
    public partial class SettingPanel : UserControl {
        /// <summary>
        /// Languages dependency property
        /// </summary>
        public static readonly DependencyProperty LanguagesProperty =
            DependencyProperty.Register("LanguagesList", typeof(IEnumerable<ILanguages>), typeof(SettingPanel), new PropertyMetadata());

        public SettingPanel() {
            this.InitializeComponent();
            // The ver resource is a format string whose first placeholder receives the executing
            // assembly's version.
            VersLabel.Text = string.Format(Sytemex.V1.Properties.Resources.ver, Assembly.GetExecutingAssembly().GetName().Version);
            string s = Sytemex.V1.Properties.Resources.AboutText;
            if (Config.Instance.langISO != "th") {
                // For languages other than Thai, the about text is cut after its second period
                // searched from index 1; for example "Ab. Cd. Ef." has periods at 2 and 6, so
                // Substring(0, 7) keeps "Ab. Cd.".
                int i = s.IndexOf('.', 1);
                if (i > 0) {
                    i = s.IndexOf('.', i + 1);
                    }
                // With fewer than two periods, i becomes s.Length, Substring(0, Length + 1)
                // throws, and the catch leaves the full text in place.
                if (i <= 0) { i = s.Length; }
                try { s = s.Substring(0,i+1);}
                catch { }
                }
            AboutMemo.Text = s;
            // A caption longer than 32 characters gets 16 more units of height.
            if (cbStartInMiniMode.Content.ToString().Length > 32) {
                cbStartInMiniMode.Height = cbStartInMiniMode.Height + 16;
                }
            {
            // Each LangKind is copied into a Languages object, so the combo binds to the
            // ILanguages view of the list.
            List<ILanguages> list = new List<ILanguages>();
            foreach (LangKind o in LangList.Languages) {
                list.Add(new Languages {
                    Name = o.Name,
                    NativeName = o.NativeName,
                    ISOCode = o.ISOCode
                    });
                }
            this.LanguagesList = list;
            // FindIndex returns -1 when the configured code is not listed, which leaves the combo
            // with no selection; old_lang keeps this starting index for the change check in OK.
            LangCombo.SelectedIndex = LangList.Languages.FindIndex(element => element.ISOCode == Config.Instance.langISO);
            old_lang = LangCombo.SelectedIndex;
            }  
             {
            List<IThemes> list = new List<IThemes>();
            foreach (ThemeKind o in ThemeList.Themes) {
                list.Add(new Themes {
                    Name = o.Name,
                    Path = o.Path,
                    imName = o.imName
                    });
                }
            this.ThemesList = list;
            ThemeCombo.SelectedIndex = Config.Instance.theme_idx;
            // old_theme is the committed theme, previewTheme the last one applied as a preview.
            old_theme = previewTheme = ThemeCombo.SelectedIndex;
            }

            // The GoToPage, FirstPage and LastPage commands stand in for the Twitter, Facebook and
            // YouTube links; the handlers are static and ignore the sender.
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, OnTwitterButtonClick));
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.FirstPage, OnFaceBookButtonClick));
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.LastPage, OnYouTubeButtonClick));
            if (Config.Instance.langISO == "vi") ThemeCombo.FontSize = 10;
            }

        private int old_theme;
        private int previewTheme;
        /// <summary>
        /// The language index at construction time; OK does not update it, so every later OK with a
        /// different selection shows the message again.
        /// </summary>
        private int old_lang;
        /// <summary>
        /// Languages property
        /// </summary>
        public IEnumerable<ILanguages> LanguagesList
            {
            get { return (IEnumerable<ILanguages>)this.GetValue(LanguagesProperty); }
            set { this.SetValue(LanguagesProperty, value); }
            }

        public static readonly DependencyProperty ThemesProperty =
                    DependencyProperty.Register("ThemesList", typeof(IEnumerable<IThemes>), typeof(SettingPanel), new PropertyMetadata());
        /// <summary>
        /// Themes property
        /// </summary>
        public IEnumerable<IThemes> ThemesList
            {
            get { return (IEnumerable<IThemes>)this.GetValue(ThemesProperty); }
            set { this.SetValue(ThemesProperty, value); }
            }

        /// <summary>
        /// Command to close panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Click(object sender, RoutedEventArgs e) {
            // After OK, old_theme equals the selection and this is skipped; it runs only when
            // closing with a previewed selection, which goes back to the committed theme (the
            // selection change applies it).
            if (old_theme != ThemeCombo.SelectedIndex) {
                ThemeCombo.SelectedIndex = old_theme;
                }
            this.Visibility = Visibility.Collapsed;
            }

        /// <summary>
        /// Command when User click Ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e) {
            // IsChecked is a bool?, read with .Value, so the checkbox must hold a definite state
            // here.
            Config.Instance.startCompactMode = cbStartInMiniMode.IsChecked.Value;
            // When no language is selected (index -1), the stored code falls back to "en".
            Config.Instance.langISO = LangCombo.SelectedIndex >= 0 ? LangList.Languages[LangCombo.SelectedIndex].ISOCode : "en";
            Config.Instance.theme_idx = ThemeCombo.SelectedIndex;
            // Committing old_theme first makes the Close_Click call below keep the previewed theme
            // instead of reverting it.
            old_theme = ThemeCombo.SelectedIndex;
            // Unlike the theme, the language is not applied here; a changed index only triggers an
            // information message.
            if (old_lang != LangCombo.SelectedIndex) {
                WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Information, Sytemex.V1.Properties.Resources.xLangChanges);
                }
            Config.Instance.Save();
            Close_Click(null, null);
            }

        /// <summary>
        /// Command when User click Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            // Cancel only closes, so the language and compact-mode choices are dropped and a
            // previewed theme is reverted.
            Close_Click(null, null);
            }

        private void xSettingPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Each time the panel is shown, OK starts disabled and the checkbox is reloaded from
            // Config, discarding an unsaved tick from a cancelled visit.
            if ((bool)(e.NewValue)) {
                btOk.IsEnabled = false;
                cbStartInMiniMode.IsChecked = Config.Instance.startCompactMode;
                }
            }

        private void cbStartCM_Click(object sender, RoutedEventArgs e) {
            btOk.IsEnabled = true;
            }

        private void GoToWebsite_Click(object sender, RoutedEventArgs e) {
            // Each link handler builds a fresh WebManager from the application's resource assembly
            // name.
            var webManager = new WebManager(Application.ResourceAssembly.GetName());
            webManager.OpenHomeUrl();
            }

        private void Help_Click(object sender, RoutedEventArgs e) {
            var webManager = new WebManager(Application.ResourceAssembly.GetName());
            // OpenHelpUrl reports failure through its bool result, which leads to an error
            // message.
            if (!webManager.OpenHelpUrl()) {
                WPFUIHelper.ShowMessage(Sytemex.V1.Properties.Resources.Error, Sytemex.V1.Properties.Resources.ErrorOpenWebService, null, 1);
                }
            }

        private static void OnTwitterButtonClick(object sender, ExecutedRoutedEventArgs e) {
            var webManager = new WebManager(Application.ResourceAssembly.GetName());
            webManager.OpenTwitter();
            }

        private static void OnFaceBookButtonClick(object sender, ExecutedRoutedEventArgs e) {
            var webManager = new WebManager(Application.ResourceAssembly.GetName());
            webManager.OpenFaceBook();
            }

        private static void OnYouTubeButtonClick(object sender, ExecutedRoutedEventArgs e) {
            var webManager = new WebManager(Application.ResourceAssembly.GetName());
            webManager.OpenYouTube();
            }

        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            btOk.IsEnabled = true;
            // The guard skips reapplying the theme already shown and ignores a null selection; for
            // example, with 0 committed, picking 2 applies theme 2, and a later Cancel sets index
            // 0, which differs from 2, so theme 0 is applied again.
            if(ThemeCombo.SelectedIndex != previewTheme&&ThemeCombo.SelectedItem != null){
                previewTheme = ThemeCombo.SelectedIndex;
                SytemexFreeBurningStudio.setTheme(ThemeCombo.SelectedIndex);
                // Forces a synchronous layout pass so the panel reflects the new theme at once.
                xSettingPanel.UpdateLayout();
                }
            }
        }
    }
