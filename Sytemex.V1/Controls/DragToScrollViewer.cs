using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Мышью можно перемещать полосы скроллинга.
    /// </summary>
    public class DragToScrollViewer : ScrollViewer
    {
        /// <summary>
        /// Запрешаем скроллинг при помощи колесика мыши.
        /// Это необходимо для того чтобы кликать над скроллвьвером прямо во время перетаскивания курсором
        /// что бы колесико не срабатывало а работало только перетаскивание.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        { }
        /// <summary>
        /// Если вверх или вниз то ничего не делаем. 
        /// В этом случае со стрелками не будет работать скроллинг.
        /// И только в этом случает. Так как со стрелками он устанавливает фокус.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Up and Down stop here; every other key still reaches the base ScrollViewer handling.
            if (e.Key == Key.Up || e.Key == Key.Down)
                return;

            base.OnKeyDown(e);
        }
        /// <summary>
        /// Every mouse button press, not only the left one, records the start point and captures
        /// the mouse, so any click inside the viewer begins a drag.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            // The press point and both offsets are stored together; every later move is measured
            // from this pair, not from the previous move.
            mouseDragStartPoint = e.GetPosition(this);
            scrollStartOffset.X = this.HorizontalOffset;
            scrollStartOffset.Y = this.VerticalOffset;
            this.CaptureMouse();

            base.OnPreviewMouseDown(e);
        }
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (this.IsMouseCaptured)
            {
                Point currentPoint = e.GetPosition(this);
                // Each axis reduces to start minus current, so the content follows the cursor.
                // Example: start X 100, current X 130 gives delta -30, and the horizontal offset
                // goes 30 lower.
                Point delta = new Point(
                    (currentPoint.X > this.mouseDragStartPoint.X) ?
                            -(currentPoint.X - this.mouseDragStartPoint.X) :
                            (this.mouseDragStartPoint.X - currentPoint.X),
                    (currentPoint.Y > this.mouseDragStartPoint.Y) ?
                            -(currentPoint.Y - this.mouseDragStartPoint.Y) :
                            (this.mouseDragStartPoint.Y - currentPoint.Y));

                // Offsets out of range are clamped by ScrollViewer, so a drag past the edge just
                // stops at the end of the content.
                this.ScrollToHorizontalOffset(this.scrollStartOffset.X + delta.X);
                this.ScrollToVerticalOffset(this.scrollStartOffset.Y + delta.Y);
            }

            base.OnPreviewMouseMove(e);
        }
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            // Capture is released only if held, so a mouse up with no drag before it does nothing
            // extra.
            if (this.IsMouseCaptured)
            {
                this.ReleaseMouseCapture();
            }

            base.OnPreviewMouseUp(e);
        }

        Point mouseDragStartPoint;
        Point scrollStartOffset;
    }
}
