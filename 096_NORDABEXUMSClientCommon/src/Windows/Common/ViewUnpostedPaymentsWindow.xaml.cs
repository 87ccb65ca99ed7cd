/*
 * Code-behind for the unposted-payments window: a NordabexWindow whose constructor only builds the
 * XAML-defined content and adds no logic of its own.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Common;


namespace NORDABEX.UMS.Client.Common.Windows.Common
{
  /// <summary>
  /// Interaction logic for ViewUnpostedPaymentsWindow.xaml
  /// </summary>
  public partial class ViewUnpostedPaymentsWindow : NordabexWindow
  {


    public ViewUnpostedPaymentsWindow()
    {
      this.InitializeComponent();
    }

 
  }
}
