/*
 * A window that pans myScrollViewer by dragging anywhere in it. Mouse down records the pointer
 * position and both scroll offsets and captures the mouse. While captured, each move scrolls to
 * the start offset minus the pointer's displacement, and mouse up releases capture to end the
 * drag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Sytemex.V1
{
	/// <summary>
	/// Interaction logic for DragToScroll.xaml
	/// </summary>
	public partial class DragToScroll : Window
	{
		/// <summary>
		/// Both points are fixed for the whole drag, so each move is measured from the press and
		/// offsets never accumulate.
		/// </summary>
		Point mouseDragStartPoint;
		Point scrollStartOffset;

		public DragToScroll()
		{
			this.InitializeComponent();
		}

		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			this.mouseDragStartPoint = e.GetPosition(this);
			this.scrollStartOffset.X = this.myScrollViewer.HorizontalOffset;
			this.scrollStartOffset.Y = this.myScrollViewer.VerticalOffset;
			// Capture keeps move and up events coming even when the pointer leaves the window.
			this.CaptureMouse();

			base.OnPreviewMouseDown(e);
		}

		protected override void OnPreviewMouseMove(MouseEventArgs e)
		{
			if (this.IsMouseCaptured)
			{
				Point currentPosition = e.GetPosition(this);

				// Both branches equal start minus current; e.g. start X 100, current 130 gives
				// -30, scrolling left so content follows the pointer.
				Point dragOffset = new Point(
					currentPosition.X > this.mouseDragStartPoint.X ?
					-(currentPosition.X - this.mouseDragStartPoint.X) : (this.mouseDragStartPoint.X - currentPosition.X),
					currentPosition.Y > this.mouseDragStartPoint.Y ?
					-(currentPosition.Y - this.mouseDragStartPoint.Y) : (this.mouseDragStartPoint.Y - currentPosition.Y));

				this.myScrollViewer.ScrollToHorizontalOffset(this.scrollStartOffset.X + dragOffset.X);
				this.myScrollViewer.ScrollToVerticalOffset(this.scrollStartOffset.Y + dragOffset.Y);
			}

			base.OnPreviewMouseMove(e);
		}

		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			if (this.IsMouseCaptured)
			{
				this.ReleaseMouseCapture();
			}

			base.OnPreviewMouseUp(e);
		}
	}

}
