using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Attached settings of an element that drags its window: where the left button went down, and
    /// whether the mouse must first move the system drag distance (DoDragMove listeners).
    /// </summary>
    public static class DragMoveExtensions
    {
        public static readonly DependencyProperty DoDragMoveStartPointProperty = DependencyProperty.RegisterAttached("DoDragMoveStartPoint", typeof(Point), typeof(DragMoveExtensions),
            new FrameworkPropertyMetadata(default(Point)));

        public static readonly DependencyProperty UseDoDragMoveDragDistanceProperty = DependencyProperty.RegisterAttached("UseDoDragMoveDragDistance", typeof(bool), typeof(DragMoveExtensions),
            new FrameworkPropertyMetadata(false));

        public static Point GetDoDragMoveStartPoint(this FrameworkElement element)
        {
            return (Point)element.GetValue(DoDragMoveStartPointProperty);
        }

        public static void SetDoDragMoveStartPoint(this FrameworkElement element, Point value)
        {
            element.SetValue(DoDragMoveStartPointProperty, value);
        }

        public static bool GetUseDoDragMoveDragDistance(this FrameworkElement element)
        {
            return (bool)element.GetValue(UseDoDragMoveDragDistanceProperty);
        }
    }
}
