/*
 * Gives reports a flat, read-only view of an AccountViewModel. Every property reads through the
 * wrapped view model each time it is accessed, so values follow that model's current state and
 * nothing is copied here.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Accounts
{
    public class AccountReportViewModel
    {
        #region fields

        private NORDABEX.UMS.Client.ViewModels.Common.AccountViewModel _AccountViewModel;

        #endregion

        #region constructors

        public AccountReportViewModel(
            NORDABEX.UMS.Client.ViewModels.Common.AccountViewModel AccountViewModel)
        {
            // Only the reference is kept; every getter below reads through it.
            _AccountViewModel = AccountViewModel;
        }

        #endregion

        #region properties

        public string CustomerNo
        {
            get { return _AccountViewModel.Customer.AccountNo; }
        }

        public string CustomerName
        {
            get { return _AccountViewModel.Customer.Name; }
        }

        public string LocationNo
        {
            get { return _AccountViewModel.Location.LocationNo; }
        }

        public string ServiceAddress
        {
            // The service address is the location's first address line, separate from the
            // customer's primary address below.
            get { return _AccountViewModel.Location.Model.Address.Address1; }
        }

        public decimal PastDue
        {
            // PastDue and TotalDue both come from the account summary on the wrapped model.
            get { return _AccountViewModel.Model.AccountSummary.PastDue; }
        }

        public decimal TotalDue
        {
            get { return _AccountViewModel.Model.AccountSummary.TotalDue; }
        }

        public string AccountStatus
        {
            // This returns the status description text, not a code.
            get { return _AccountViewModel.AccountStatus.AccountStatusDescription; }
        }

        public string CustomerAddress1
        {
            // All customer address properties come from the primary address; other customer
            // addresses are not exposed.
            get { return _AccountViewModel.Customer.Model.PrimaryAddress.Address1; }
        }

        public string CustomerAddress2
        {
            get { return _AccountViewModel.Customer.Model.PrimaryAddress.Address2; }
        }

        public string CustomerAddress3
        {
            get { return _AccountViewModel.Customer.Model.PrimaryAddress.Address3; }
        }

        public string CustomerAddressCity
        {
            get { return _AccountViewModel.Customer.Model.PrimaryAddress.City; }
        }

        public string CustomerAddressZIP
        {
            get { return _AccountViewModel.Customer.Model.PrimaryAddress.ZIPCode; }
        }

        public string CustomerAddressStateAbbreviation
        {
            // The state is reported only by its abbreviation.
            get { return _AccountViewModel.Customer.Model.PrimaryAddress.State.StateAbv; }
        }

        #endregion
    }
}
