/*
 * Loads the XAML layout for the limit options page of the customer contact wizard; this
 * code-behind adds no behaviour of its own.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard;

/// <summary>
/// Interaction logic for CustomerContactWizardLimitOptionsPageControl.xaml
/// </summary>
public partial class CustomerContactWizardLimitOptionsPageControl
{
    #region Constructors

    public CustomerContactWizardLimitOptionsPageControl()
    {
        InitializeComponent();
    }

    #endregion Constructors
}
