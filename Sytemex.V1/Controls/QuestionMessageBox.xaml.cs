/*
 * A dialog window with a caption, message text and an icon number as dependency properties. Enter
 * or the OK button close it with DialogResult true. Escape or Cancel close it with false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Sytemex.V1.Controls
{
	/// <summary>
	/// Interaction logic for QuestionMessageBox.xaml
	/// </summary>
	public partial class QuestionMessageBox : Window
	{
		#region Dependency Properties

		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(QuestionMessageBox), new PropertyMetadata());

		public static readonly DependencyProperty CaptionProperty =
			DependencyProperty.Register("Caption", typeof(string), typeof(QuestionMessageBox), new PropertyMetadata());

		/// <summary>
		/// A plain int with no range check here.
		/// </summary>
		public static readonly DependencyProperty IconTypeProperty =
			DependencyProperty.Register("IconType", typeof(int), typeof(QuestionMessageBox), new PropertyMetadata());

		#endregion

		#region Properties

		/// <summary>
		/// The wrappers have only setters; the stored values can be read only through the
		/// dependency properties themselves.
		/// </summary>
		public string Text
		{
			set
			{
				SetValue(TextProperty, value);
			}
		}

		public string Caption
		{
			set
			{
				SetValue(CaptionProperty, value);
			}
		}

		public int IconType
		{
			set
			{
				SetValue(IconTypeProperty, value);
			}
		}

		#endregion

		public QuestionMessageBox()
		{
			// Set before InitializeComponent and before showing, since WPF rejects changing
			// AllowsTransparency once the window is shown.
			this.AllowsTransparency = true;

			this.InitializeComponent();

			this.PreviewKeyDown += new KeyEventHandler(InputBox_PreviewKeyDown);
		}

		/// <summary>
		/// As a preview handler, it sees Enter and Escape before focused child controls can handle
		/// them; other keys pass through untouched.
		/// </summary>
		private void InputBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
				this.DialogResult = true;

			if (e.Key == Key.Escape)
				this.DialogResult = false;
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}


	}
}
