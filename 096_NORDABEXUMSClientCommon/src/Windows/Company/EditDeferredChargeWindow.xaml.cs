/*
 * Code-behind for the deferred-charge editor; it adds nothing to NordabexWindow beyond building
 * its XAML content.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;


namespace NORDABEX.UMS.Client.Common.Windows.Company
{
  /// <summary>
  /// Interaction logic for EditDeferredChargeWindow.xaml
  /// </summary>
  public partial class EditDeferredChargeWindow : NordabexWindow
  {
    public EditDeferredChargeWindow()
    {
      this.InitializeComponent();
    }
  }
}
