/*
 * Holds a DataContext value in a Freezable so XAML can declare it as a resource and bind or read a
 * data context through it. It shares FrameworkElement's DataContext property through AddOwner.
 */
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation
{
    public class DataContextProvider : Freezable
    {
        public static readonly DependencyProperty DataContextProperty =
            FrameworkElement.DataContextProperty.AddOwner(typeof(DataContextProvider), new PropertyMetadata(null, null, null));

        public object DataContext
        {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new DataContextProvider();
        }
    }
}
