/*
 * Names test pages; Home, with value 0, is the only member.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Test
{
    public enum TestPageType
    {
        Home = 0
    }
}
