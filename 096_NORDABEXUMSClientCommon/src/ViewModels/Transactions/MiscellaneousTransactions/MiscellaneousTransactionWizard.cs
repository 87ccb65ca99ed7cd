/*
 * Holds the shared state of the miscellaneous transaction wizard: lookup lists of misc codes,
 * adjustment reason codes and services loaded through remote calls, the filter and activity
 * selections, and data that later pages fill in. The constructor loads the lookups and sets
 * defaults. It then picks one of two page sequences. When launched from shutoff, the first three
 * pages are skipped and the review page receives the supplied limit option XML. GetLimit turns
 * BaseLimitOptionsViewModel's state into a limit object and stamps it with the filter option
 * chosen here, or with Both for shutoff launches.
 */
using System.Collections.Generic;
using System.Data;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.MiscCode;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions
{
    public class MiscellaneousTransactionWizard : WizardFormViewModel
    {
        #region Fields

        private List<WizardAdjReasonCode> _adjReasonCodes;
        private List<WizardMiscCode> _miscCodes;
        private List<Service> _services;
        private MiscellaneousTransactionOption _selectedFilterOption;
        private MiscTranWizardType _selectedActivityOption;

        #endregion Fields

        #region Properties

        public long FilterId { get; set; }
        public string ImportFileName { get; set; }
        public ModelCollection<MiscellaneousTransaction> MiscTransactions { get; set; }
        public MiscellaneousTransactionOptions MiscellaneousTransactionOptions { get; set; }
        public ModelCollection<MiscellaneousTransactionErrorRecord> ErrorRecords { get; set; }
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }
        /// <summary>
        /// Both option lists are set once in the constructor from the enum-based builders; their
        /// setters are private.
        /// </summary>
        public IEnumerable<MiscellaneousTransactionFilterOption> FilterOptions { get; private set; }
        public IEnumerable<MiscellaneousTransactionActivityOption> ActivityOptions { get; private set; }

        /// <summary>
        /// The setter raises change notifications on every assignment, even when the value is the
        /// same; the initial limits page watches this property to refresh IsCredit.
        /// </summary>
        public MiscellaneousTransactionOption SelectedFilterOption
        {
            get
            {
                return _selectedFilterOption;
            }
            set
            {
                OnPropertyChanging(() => SelectedFilterOption);
                _selectedFilterOption = value;
                OnPropertyChanged(() => SelectedFilterOption);
            }
        }

        /// <summary>
        /// This uses the same notification pattern; the initial limits page watches it to refresh
        /// ActivityIsMassAdd and reads it to choose its next page.
        /// </summary>
        public MiscTranWizardType SelectedActivityOption
        {
            get
            {
                return _selectedActivityOption;
            }
            set
            {
                OnPropertyChanging(() => SelectedActivityOption);
                _selectedActivityOption = value;
                OnPropertyChanged(() => SelectedActivityOption);
            }
        }

        /// <summary>
        /// Each lookup list is replaced as a whole; notifications fire only on reassignment, not on
        /// changes made inside the list.
        /// </summary>
        public List<WizardAdjReasonCode> AdjReasonCodes
        {
            get { return _adjReasonCodes; }
            set
            {
                OnPropertyChanging(() => AdjReasonCodes);
                _adjReasonCodes = value;
                OnPropertyChanged(() => AdjReasonCodes);
            }
        }

        public List<WizardMiscCode> MiscCodes
        {
            get { return _miscCodes; }
            set
            {
                OnPropertyChanging(() => MiscCodes);
                _miscCodes = value;
                OnPropertyChanged(() => MiscCodes);
            }
        }

        public List<Service> Services
        {
            get { return _services; }
            set
            {
                OnPropertyChanging(() => Services);
                _services = value;
                OnPropertyChanged(() => Services);
            }
        }

        #endregion Properties

        public MiscellaneousTransactionWizard(bool isLaunchFromShutoff, string strLimitOptionXML)
            : base()
        {
            // The lookups are loaded through remote calls before any page model is created, so
            // pages built below can find them already filled.
            PopulateMiscCodes();
            PopulateAdjReasonCodes();
            PopulateServices();


            // CompanyID and UserID are copied from AccessManager once, at construction.
            CompanyID = AccessManager.CompanyID;
            UserID = AccessManager.UserIDNo;
            FormText = ResourceHolder.GetString("Miscellaneous-Transaction-Wizard");

            FilterOptions = MiscellaneousTransactionFilterOption.GetOptions();
            ActivityOptions = MiscellaneousTransactionActivityOption.GetOptions();

            // With the defaults Both and ByApplyStatement, a user who changes nothing goes from
            // the first page to the limit options page. These assignments notify before any page
            // has subscribed.
            SelectedFilterOption = MiscellaneousTransactionOption.Both;
            SelectedActivityOption = MiscTranWizardType.ByApplyStatement;

            //Check if Launched from Shutoff
            if (isLaunchFromShutoff)
            {
                // The shutoff sequence starts at the details page and passes the limit option XML
                // to the review page; both branches then create BaseLimitOptionsViewModel the same
                // way.
                SetShutoffPageModels(strLimitOptionXML);
                BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            }
            else
            {
                SetPageModels();
                BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            }
        }

        /// <summary>
        /// This is the default order. The initial limits page jumps by type to either the import
        /// page or the limit options page, and the review page here gets false and an empty XML
        /// string.
        /// </summary>
        private void SetPageModels()
        {
            PageModels.Add(new MiscellaneousTransactionInitialLimitsViewModel());
            PageModels.Add(new MiscellaneousTransactionImportViewModel());
            PageModels.Add(new MiscellaneousTransactionLimitOptionsViewModel());
            PageModels.Add(new MiscellaneousTransactionDetailsViewModel());
            PageModels.Add(new MiscellaneousTransactionReviewViewModel(false, ""));
            PageModels.Add(new MiscellaneousTransactionReviewTransactionsViewModel());
            PageModels.Add(new MiscellaneousTransactionResultViewModel());
        }

        private void SetShutoffPageModels(string strLimitOptionXML)
        {
            PageModels.Add(new MiscellaneousTransactionDetailsViewModel());
            PageModels.Add(new MiscellaneousTransactionReviewViewModel(true, strLimitOptionXML));
            PageModels.Add(new MiscellaneousTransactionReviewTransactionsViewModel());
            PageModels.Add(new MiscellaneousTransactionResultViewModel());
        }

        /// <summary>
        /// Reads community reason codes for the current company, passing 0 as the second argument,
        /// and maps the AdjReason, AdjReasonID and AdjReasonCode columns of each row.
        /// Convert.ToInt32 throws if AdjReasonID holds DBNull or text that is not a number.
        /// </summary>
        private void PopulateAdjReasonCodes()
        {
            #region Method: RemoteSvc
            DataTable dtbyAdjReasons = RemoteObjects.Invoke((IPropertyUtils objPropertyUtil) =>
                 objPropertyUtil.ListCommunityReasonCodes(AccessManager.CompanyID, 0));
            #endregion Method: RemoteSvc

            List<WizardAdjReasonCode> lstWizardAdjReasonCodes = new List<WizardAdjReasonCode>();
            // Rows are copied in table order; an empty table gives an empty list, not null.
            for (int intCount = 0; intCount < dtbyAdjReasons.Rows.Count; intCount++)
            {
                WizardAdjReasonCode wizardAdjReasonCodes = new WizardAdjReasonCode();
                wizardAdjReasonCodes.AdjReason = dtbyAdjReasons.Rows[intCount]["AdjReason"].ToString();
                wizardAdjReasonCodes.AdjReasonID = System.Convert.ToInt32(dtbyAdjReasons.Rows[intCount]["AdjReasonID"]);
                wizardAdjReasonCodes.AdjReasonCode = dtbyAdjReasons.Rows[intCount]["AdjReasonCode"].ToString();
                lstWizardAdjReasonCodes.Add(wizardAdjReasonCodes);
            }

            AdjReasonCodes = lstWizardAdjReasonCodes;
        }

        /// <summary>
        /// Follows the same pattern for misc fee codes, but with the argument order reversed: 0
        /// first and the company second. MiscCost is converted with Convert.ToDecimal.
        /// </summary>
        private void PopulateMiscCodes()
        {
            #region Method: RemoteSvc
            DataTable dtbyMiscCodes = RemoteObjects.Invoke((IPropertyUtils objPropertyUtil) =>
                  objPropertyUtil.ListAssocMiscFeeCodeAmount(0, AccessManager.CompanyID));
            #endregion Method: RemoteSvc

            List<WizardMiscCode> lstWizardMiscCodes = new List<WizardMiscCode>();
            for (int intCount = 0; intCount < dtbyMiscCodes.Rows.Count; intCount++)
            {
                WizardMiscCode wizardMiscCode = new WizardMiscCode();
                wizardMiscCode.Misc = dtbyMiscCodes.Rows[intCount]["Misc"].ToString();
                wizardMiscCode.MiscCodeID = System.Convert.ToInt32(dtbyMiscCodes.Rows[intCount]["MiscCodeID"]);
                wizardMiscCode.MiscCode = dtbyMiscCodes.Rows[intCount]["MiscCode"].ToString();
                wizardMiscCode.MiscCost = System.Convert.ToDecimal(dtbyMiscCodes.Rows[intCount]["MiscCost"]);

                lstWizardMiscCodes.Add(wizardMiscCode);
            }
            MiscCodes = lstWizardMiscCodes;
        }

        /// <summary>
        /// Services come from the ICompany service for the current company; the "Service" column
        /// fills ServiceName.
        /// </summary>
        private void PopulateServices()
        {
            #region Method: RemoteSvc
            DataTable dtbyServices = RemoteObjects.Invoke((ICompany objServices) => objServices.ListServices(AccessManager.CompanyID));
            #endregion Method: RemoteSvc
            List<Service> lstWizardServices = new List<Service>();
            for (int intCount = 0; intCount < dtbyServices.Rows.Count; intCount++)
            {
                Service service = new Service();
                service.ServiceID = System.Convert.ToInt32(dtbyServices.Rows[intCount]["ServiceID"]);
                service.ServiceAbv = dtbyServices.Rows[intCount]["ServiceAbv"].ToString();
                service.ServiceName = dtbyServices.Rows[intCount]["Service"].ToString();
                lstWizardServices.Add(service);
            }
            Services = lstWizardServices;
        }

        /// <summary>
        /// Both branches take the limit options from BaseLimitOptionsViewModel and overwrite their
        /// MiscellaneousTransactionOption. A shutoff launch ignores SelectedFilterOption; otherwise
        /// the user's choice is used, so selecting Credit gives Credit.
        /// </summary>
        public MiscellaneousTransactionLimitOption GetLimit(bool isLaunchedFromShutoff)
        {
            if (isLaunchedFromShutoff)
            {
                // Get the limit options but force the filter to Both
                var limitOptions = BaseLimitOptionsViewModel.GetLimitOptions<MiscellaneousTransactionLimitOption>();
                limitOptions.MiscellaneousTransactionOption = MiscellaneousTransactionOption.Both;
                return limitOptions;
            }

            var miscTransLimitOptions = BaseLimitOptionsViewModel.GetLimitOptions<MiscellaneousTransactionLimitOption>();
            miscTransLimitOptions.MiscellaneousTransactionOption = SelectedFilterOption;
            return miscTransLimitOptions;
        }
    }
}
