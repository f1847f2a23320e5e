using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Popup that plays a short stepped opening animation driven by a 60 ms DispatcherTimer.
    /// OnOpened finds three Border elements in the child Grid, shows the first one and starts the
    /// timer. Each tick advances the state field: first it swaps the two button borders, then it
    /// grows the popup border in steps while taking background brushes from the first merged
    /// resource dictionary. At the last step the timer stops and the popup's content is shown.
    /// OnClosed resets heights and visibility, so the next open replays the sequence.
    /// </summary>
    public class ComboBoxPopup: Popup
    {
        /// <summary>
        /// Points the default style key at this type so that a style keyed to ComboBoxPopup in the
        /// resources applies to it.
        /// </summary>
        static ComboBoxPopup()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxPopup), new FrameworkPropertyMetadata(typeof(ComboBoxPopup)));
        }

        public ComboBoxPopup()
        {
            state = 0;

            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(60);
            timer.Tick += new EventHandler(timer_Tick);
        }

        #region Overrides Methods

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            // Requires Child to be a Grid whose first three children are Borders in this order:
            // first button, second button, popup body. Otherwise the casts give null, or the
            // indexer throws.
            buttonBorder = (this.Child as Grid).Children[0] as Border;
            buttonBorder2 = (this.Child as Grid).Children[1] as Border;
            popupBorder = (this.Child as Grid).Children[2] as Border;

            buttonBorder.Visibility = System.Windows.Visibility.Visible;

            // The height above the fixed first step of 27.632 is split into three equal
            // increments. For MaxHeight 150 each increment is about 40.79, so after state 5 the
            // border reaches exactly MaxHeight.
            heightRate = (popupBorder.MaxHeight - 27.632) / 3;
            state = 1;

            timer.Start();
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // The animation stops where it is, and the next open starts it again.
            timer.Stop();
            state = 0;
            // Height 0 and collapsed content undo what the ticks did, so a reopen starts from an
            // empty border.
            popupBorder.Height = 0;
            popupBorder.Child.Visibility = System.Windows.Visibility.Collapsed;
            buttonBorder.Visibility = System.Windows.Visibility.Collapsed;
            buttonBorder2.Visibility = System.Windows.Visibility.Collapsed;
        }

        #endregion

        #region Methods

        private void timer_Tick(object sender, EventArgs e)
        {

            if (state == 1)
            {
                buttonBorder.Visibility = System.Windows.Visibility.Collapsed;
                buttonBorder2.Visibility = System.Windows.Visibility.Visible;

                state++;
            }
            else if (state == 2)
            {
                popupBorder.Height = 27.632;
                popupBorder.Background = (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["State1Background"];
                state++;
            }
            else if (state == 3)
            {
                buttonBorder2.Visibility = System.Windows.Visibility.Collapsed;

                popupBorder.Height += heightRate;
                popupBorder.Background = (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["State2Background"];
                state++;
            }
            else if (state == 4)
            {
                popupBorder.Height += heightRate;
                popupBorder.Background = (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["State3Background"];
                state++;
            }
            else if (state == 5)
            {
                popupBorder.Height += heightRate;
                popupBorder.Background = (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["State4Background"];
                state++;
            }
            else if (state == 6)
            {
                // The content is revealed only once the border has reached full height, which
                // keeps it from showing in a half-grown box.
                timer.Stop();
                popupBorder.Child.Visibility = System.Windows.Visibility.Visible;
                state = 0;
            }
        }

        #endregion

        #region Fields

        private Border popupBorder;
        private Border buttonBorder;
        private Border buttonBorder2;
        private DispatcherTimer timer;
        /// <summary>
        /// 0 means idle; 1 to 6 are the animation steps handled in timer_Tick, and OnOpened sets it
        /// to 1.
        /// </summary>
        private int state;
        private double heightRate;

        #endregion
    }
}
