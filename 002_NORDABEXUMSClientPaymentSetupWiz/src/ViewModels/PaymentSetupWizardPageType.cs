/*
 * Names the wizard's three sections, Gateway, Client and Test, numbered 0 to 2.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels
{
    public enum PaymentSetupWizardPageType
    {
        Gateway = 0,
        Client = 1,
        Test = 2,
    }
}
