/*
 * Code-behind for a wizard page control whose content and behaviour come from its XAML, with
 * nothing added in code.
 */
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard
{
  /// <summary>
  /// Interaction logic for CustomerContactWizardOptionsPageControl.xaml
  /// </summary>
  public partial class CustomerContactWizardOptionsPageControl : NordabexUserControl
  {
    public CustomerContactWizardOptionsPageControl()
    {
      // InitializeComponent is generated from the XAML and builds the control's visual tree.
      this.InitializeComponent();
    }
  }
}
