/*
 * Draws a circular progress display whose geometry follows the control's explicit Width and
 * Height. A change to either runs UpdateData, which derives Square, MaxRadius, Center and
 * CenterRect from the smaller side so the markup can bind to them. Setting ProgressRate moves
 * ActiveTransform vertically by an offset computed from the rate and the current Square, and
 * refreshes the rate text. UpdateData does not recompute that offset, so the size should be set
 * before the rate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Sytemex.V1.Controls.Visual
{
    /// <summary>
    /// CircleHorizontProcessBar.xaml 的交互逻辑
    /// </summary>
    public partial class CircleHorizontProcessBar : UserControl
    {

        public Brush ProgressColor
        {
            get { return (Brush)GetValue(ProgressColorProperty); }
            set { SetValue(ProgressColorProperty, value); }
        }

        public Brush RateTextColor
        {
            get { return (Brush)GetValue(RateTextColorProperty); }
            set { SetValue(RateTextColorProperty, value); }
        }

        public Brush SizeTextColor
        {
            get { return (Brush)GetValue(SizeTextColorProperty); }
            set { SetValue(SizeTextColorProperty, value); }
        }

        /// <summary>
        /// The three brush defaults are black rate text, black size text and an aqua progress fill,
        /// used when nothing is bound or set.
        /// </summary>
        public static readonly DependencyProperty RateTextColorProperty = DependencyProperty.Register("RateTextColor", typeof(Brush), typeof(CircleHorizontProcessBar), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        public static readonly DependencyProperty SizeTextColorProperty = DependencyProperty.Register("SizeTextColor", typeof(Brush), typeof(CircleHorizontProcessBar), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        public static readonly DependencyProperty ProgressColorProperty = DependencyProperty.Register("ProgressColor", typeof(Brush), typeof(CircleHorizontProcessBar), new PropertyMetadata(new SolidColorBrush(Colors.Aqua)));


        public double MinRadius
        {
            get { return (double)GetValue(MinRadiusProperty); }
            set { SetValue(MinRadiusProperty, value); }
        }
        /// <summary>
        /// Defaults to 27. Setting it calls MinRadius_PropertyChanged, which rejects values above
        /// the current MaxRadius.
        /// </summary>
        public static readonly DependencyProperty MinRadiusProperty = DependencyProperty.Register("MinRadius",
                              typeof(Double), typeof(CircleHorizontProcessBar), new UIPropertyMetadata(27.0, MinRadius_PropertyChanged));

        protected double MaxRadius
        {
            get { return (double)GetValue(MaxRadiusProperty); }
            set { SetValue(MaxRadiusProperty, value); }
        }
        /// <summary>
        /// Holds 50 until the first Width or Height change replaces it with half of Square.
        /// </summary>
        protected static readonly DependencyProperty MaxRadiusProperty = DependencyProperty.Register("MaxRadius",
                             typeof(Double), typeof(CircleHorizontProcessBar), new PropertyMetadata(50.0));

        /// <summary>
        /// Set only by UpdateData to (MaxRadius, MaxRadius), the middle of the square drawing area.
        /// </summary>
        protected Point Center
        {

            get { return (Point)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }
        protected static readonly DependencyProperty CenterProperty = DependencyProperty.Register("Center",
                            typeof(Point), typeof(CircleHorizontProcessBar), new PropertyMetadata());

        /// <summary>
        /// Set only by UpdateData to the square area anchored at the top-left corner.
        /// </summary>
        protected Rect CenterRect
        {

            get { return (Rect)GetValue(CenterRectProperty); }
            set { SetValue(CenterRectProperty, value); }
        }
        protected static readonly DependencyProperty CenterRectProperty = DependencyProperty.Register("CenterRect",
                            typeof(Rect), typeof(CircleHorizontProcessBar), new PropertyMetadata());

        /// <summary>
        /// Shown as plain text through ProcessRateText. Changes also reposition ActiveTransform
        /// through ProgressRate_PropertyChanged.
        /// </summary>
        public int ProgressRate
        {
            get { return (int)GetValue(ProgressRateProperty); }
            set { SetValue(ProgressRateProperty, value); }
        }
        public static readonly DependencyProperty ProgressRateProperty = DependencyProperty.Register("ProgressRate",
                            typeof(int), typeof(CircleHorizontProcessBar), new UIPropertyMetadata(0, ProgressRate_PropertyChanged));

        /// <summary>
        /// Set only by UpdateData to the smaller of Width and Height. It is read as the converter
        /// parameter when the rate changes.
        /// </summary>
        public double Square
        {
            get { return (double)GetValue(SquareProperty); }
            set { SetValue(SquareProperty, value); }
        }
        protected static readonly DependencyProperty SquareProperty = DependencyProperty.Register("Square",
                            typeof(Double), typeof(CircleHorizontProcessBar), new PropertyMetadata());

        /// <summary>
        /// Has no change callback, so it is only stored for binding.
        /// </summary>
        public string ProcessSize
        {
            get { return (string)GetValue(ProcessSizeProperty); }
            set { SetValue(ProcessSizeProperty, value); }
        }
        public static readonly DependencyProperty ProcessSizeProperty = DependencyProperty.Register("ProcessSize",
                            typeof(string), typeof(CircleHorizontProcessBar), new PropertyMetadata());

        protected string ProcessRateText
        {
            get { return (string)GetValue(ProcessRateTextProperty); }
            set { SetValue(ProcessRateTextProperty, value); }
        }
        protected static readonly DependencyProperty ProcessRateTextProperty = DependencyProperty.Register("ProcessRateText",
                            typeof(string), typeof(CircleHorizontProcessBar), new PropertyMetadata());


        public CircleHorizontProcessBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Width and Height are handled separately, so setting both runs UpdateData twice. The
        /// second run holds the final size.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == WidthProperty)
            {
                UpdateData();
            }
            if (e.Property == HeightProperty)
            {
                UpdateData();
            }
        }

        private void UpdateData()
        {
            // For Width 80 and Height 60, Square is 60, MaxRadius is 30, Center is (30,30) and
            // CenterRect is (0,0,60,60).
            Square = this.Width > this.Height ? this.Height : this.Width;
            MaxRadius = Square / 2;
            Center = new Point(MaxRadius, MaxRadius);
            CenterRect = new Rect(0, 0, Square, Square);
        }
        private static void ProgressRate_PropertyChanged(DependencyObject source,
                              DependencyPropertyChangedEventArgs e)
        {
            var control = (CircleHorizontProcessBar)source;
            var newProgressRate = e.NewValue;
            // The converter's result is unboxed to double and negated before it becomes the Y
            // translation. Square is passed as the converter parameter, so the offset depends on
            // the size at the moment the rate changes.
            control.ActiveTransform.Y = -(double)new Converter.ProgressRateConverters.ProgressRateToYOffsetDiscConverter().Convert(newProgressRate, typeof(int), control.Square, null);
            // Formats the boxed integer as text, so 42 becomes "42".
            control.ProcessRateText = string.Format("{0}", newProgressRate);
        }

        private static void MinRadius_PropertyChanged(DependencyObject source,
                                 DependencyPropertyChangedEventArgs e)
        {
            // The check compares against MaxRadius as it is at that moment: 50 before any resize,
            // or half of Square afterwards.
            if ((double)e.NewValue > ((CircleHorizontProcessBar)source).MaxRadius)
            {
                throw new ArgumentException("MinRadius must be less MaxRadius");
            }
        }

    }
}
