using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Common
{
    /// <summary>
    /// <see cref="RoutedEventHandler"/>(object , RoutedEventArgs) 를 재정의 한다.
    /// </summary>
    public delegate void RoutedEventHandler<T>(object sender, T e) where T : RoutedEventArgs;
}
