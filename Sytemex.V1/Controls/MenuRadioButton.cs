/*
 * Radio button that switches its Background among brushes looked up by key in the first merged
 * dictionary of the application resources. Checking it starts a 150 ms DispatcherTimer that steps
 * through three highlight brushes and then settles on the current-button brush. While the timer
 * runs, the mouse handlers leave Background alone, so hovering or pressing does not cut the
 * sequence short. Unchecking stops the timer and restores the not-current brush.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Threading;

namespace Sytemex.V1.Controls {
    /// <summary>
    /// Radio button of the command panel that animates its background when checked
    /// </summary>
    public class MenuRadioButton: RadioButton {
        /// <summary>
        /// Drives the check animation. It is enabled only from OnChecked until the tick that ends
        /// the sequence, or until OnUnchecked.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Animation step: OnChecked sets it to 1, each tick advances it, and it returns to 0 once
        /// the final brush is applied.
        /// </summary>
        private Int32 state;

        public MenuRadioButton()
            : base() {
            state = 0;
            timer=new DispatcherTimer();
            timer.Interval=TimeSpan.FromMilliseconds(150);
            timer.Tick+=timer_Tick;
        }
        protected override void OnChecked(RoutedEventArgs e) {
            base.OnChecked(e);
            // The explicit casts here and below require each of these resources to be a
            // LinearGradientBrush.
            Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["State1CurrentCommandPanelButtonBackground"];
            state=1;
            timer.Start();
        }
        /// <summary>
        /// The timer is stopped first, so that a pending tick cannot paint a checked-state brush
        /// over the unchecked one.
        /// </summary>
        protected override void OnUnchecked(RoutedEventArgs e) {
            base.OnUnchecked(e);
            timer.Stop();
            Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["NotCurrentCommandPanelButtonBackground"];
        }
        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e) {
            base.OnMouseEnter(e);
            // While the animation runs, the hover brush is not applied; after it ends, the next
            // mouse event applies the normal brush for the checked state.
            if(timer.IsEnabled) return;

            if(IsChecked==true) Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["CurrentCommandPanelActiveButtonBackground"];
            else Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["NotCurrentCommandPanelActiveButtonBackground"];
        }
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e) {
            base.OnMouseLeave(e);
            if(timer.IsEnabled) return;

            if(IsChecked==true) Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["CurrentCommandPanelButtonBackground"];
            else Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["NotCurrentCommandPanelButtonBackground"];
        }
        /// <summary>
        /// A press shows the press brush for the current checked state; a release in OnMouseUp goes
        /// back to the hover brush, since the pointer is still over the button.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e) {
            base.OnMouseDown(e);
            if(timer.IsEnabled) return;
            if(IsChecked==true) Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["CurrentCommandPanelPressButtonBackground"];
            else Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["NotCurrentCommandPanelPressButtonBackground"];
        }
        protected override void OnMouseUp(MouseButtonEventArgs e) {
            base.OnMouseUp(e);
            if(timer.IsEnabled) return;
            if(IsChecked==true) Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["CurrentCommandPanelActiveButtonBackground"];
            else Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["NotCurrentCommandPanelActiveButtonBackground"];
        }
        /// <summary>
        /// Each 150 ms tick advances one step: the first tick moves state 1 to 2, the second moves
        /// 2 to 3, and the third stops the timer, so the whole sequence lasts about 450 ms.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e) {
            if(state==3) {
                timer.Stop();
                Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["CurrentCommandPanelButtonBackground"];
                state=0;
                return;
            }
            if(state==1) {
                Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["State2CurrentCommandPanelButtonBackground"];
                state++;
                return;
            }
            if(state==2) {
                Background=(LinearGradientBrush)Application.Current.Resources.MergedDictionaries[0]["State3CurrentCommandPanelButtonBackground"];
                state++;
            }

        }

        /// <summary>
        /// Makes the control use a default style keyed by its own type instead of the RadioButton
        /// style.
        /// </summary>
        static MenuRadioButton() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuRadioButton), new FrameworkPropertyMetadata(typeof(MenuRadioButton)));
        }
    }
}
