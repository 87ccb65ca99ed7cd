/*
 * Names client page identifiers with fixed values 0 through 5, where Home is the default.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client
{
    public enum ClientPageType
    {
        Home = 0,
        EnableIIS = 1,
        HistorySettings = 2,
        TrustedSites = 3,
        InstallDriver = 4,
        Finished = 5,
    }
}
