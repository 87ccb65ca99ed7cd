using System.Windows;
using System.Windows.Documents;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// The content adorner attached to an element; ContentAdornerDataContextWeakEventListener hands
    /// it the element's data context.
    /// </summary>
    public static class AdornerExtensions
    {
        public static readonly DependencyProperty ContentAdornerProperty = DependencyProperty.RegisterAttached("ContentAdorner", typeof(Adorner), typeof(AdornerExtensions),
            new FrameworkPropertyMetadata(null));

        public static Adorner GetContentAdorner(FrameworkElement element)
        {
            return (Adorner)element.GetValue(ContentAdornerProperty);
        }
    }
}
