using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Utilities;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.Controllers.Utilities
{
    /// <summary>
    /// Loads one utility's tax exemptions for display and passes the current state controller on to
    /// each new view model.
    /// </summary>
    public class UtilityController : UmsPersistController<UtilityViewModel>
    {
        /// <summary>
        /// Gets the utility identifier.
        /// </summary>
        /// <value>The utility identifier.</value>
        public int UtilityID { get; private set; }

        private IStateController _stateController;
        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityController" /> class.
        /// </summary>
        /// <param name="uView">The <see cref="IUmsView"/></param>
        /// <param name="uMsgSvc">The <see cref="IUmsMessageService"/></param>
        /// <param name="uErrSvc">The <see cref="IUmsErrorService"/></param>
        /// <param name="utilityID">The utility identifier.</param>
        public UtilityController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int? utilityID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // A null utilityID leaves UtilityID at 0, and exemptions are then requested for
            // utility 0.
            if (utilityID is int id)
            {
                UtilityID = id;
            }
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override bool Initialize()
        {
            var response = Refresh();

            // The view binds to this controller, not to the view model, and only after the first
            // refresh has run.
            View.DataContext = this;

            return response;
        }

        /// <summary>
        /// The hosting form saves the exemptions together with the utility (CreateUtility2 /
        /// EditUtility2), so this controller has nothing of its own to persist.
        /// </summary>
        protected override bool PersistCore() => true;

        protected override bool RefreshCore() =>
            TryExecute(() =>
            {
                var utility = new Utility
                {
                    UtilityID = UtilityID,
                    TaxExemptions = WcfFactoryController.Invoke((ICustomerUtils c) => c.ListTaxExemptions(AccessManager.CompanyID, UtilityID)),
                };
                // Each refresh replaces the view model, so the change flag is reset and the stored
                // state controller is passed to the new one.
                ViewModel = new UtilityViewModel(utility);
                ResetHasChanges();
                NotifyStateChange(_stateController);
                return true;
            });

        public void NotifyStateChange(IStateController c)
        {
            // Stored so a later refresh can hand the same controller to the view model it creates.
            _stateController = c;
            ViewModel?.NotifyStateChange(c);
        }
    }
}
