/*
 * Code-behind for the limit-options page of MassAddUDCWizard. It adds no behaviour of its own
 * beyond building the content declared in its XAML through InitializeComponent.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Wizards.MassAddUDCWizard
{
    /// <summary>
    /// Interaction logic for MassAddUDCWizardLimitOptionsPageControl.xaml
    /// </summary>
    public partial class MassAddUDCWizardLimitOptionsPageControl : NordabexUserControl
    {
        public MassAddUDCWizardLimitOptionsPageControl()
        {
            this.InitializeComponent();
        }
    }
}
