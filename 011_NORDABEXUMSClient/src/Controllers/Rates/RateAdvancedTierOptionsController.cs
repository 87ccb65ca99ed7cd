using System;
using System.Windows;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Client.Common;
using FormMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    /// <summary>
    /// Dialog controller for tier multiplier and proration options. It edits a copy, and the caller
    /// takes the results only when the dialog is confirmed.
    /// </summary>
    public class RateAdvancedTierOptionsController : UmsPersistController<RateAdvancedTierOptionsViewModel>
    {
        /// <summary>
        /// Controller constructor.
        /// </summary>
        public RateAdvancedTierOptionsController(IUmsView uView,
            IUmsMessageService uMsgSvc,
            IUmsErrorService uErrSvc,
            RateAdvancedTierOptionsViewModel viewModel,
            int serviceID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ViewModel = viewModel;
            ServiceID = serviceID;
        }

        /// <summary>
        /// Collection of ProrateOptions the user can choose from in the pop-up window.
        /// </summary>
        public ProrateOptionViewModelCollection AvailableProrateOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Collection of BasedOn options the user can choose from when doing calculations for TierMultipliers in the pop-up window.
        /// </summary>
        public TierMultiplierBasedOnViewModelCollection AvailableTierMultiplierTypes
        {
            get;
            set;
        }

        /// <summary>
        /// Collection of Services the user can choose from when setting the TierMutipliers value per RDType in the pop-up window.
        /// </summary>
        public ServiceViewModelCollection AvailableServices
        {
            get;
            set;
        }

        /// <summary>
        /// ServiceID of the current RateDetail.
        /// </summary>
        public int ServiceID
        {
            get;
            protected set;
        }

        /// <summary>
        /// Persisting is handled in the parent window.
        /// </summary>
        /// <returns> Always true.</returns>
        protected override bool PersistCore()
        {
            return true;
        }

        /// <summary>
        /// This RefreshCore should never be called, the Service should return success before
        /// reaching the parent window.  Any refreshing should happen in the parent window.
        /// </summary>
        protected override bool RefreshCore()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Called when initializing, this is used to populate preliminary information
        /// needed by lookup controls and tables in the UI.
        /// </summary>
        /// <returns> True if successful, false if not and an exception occurs.</returns>
        public override bool Initialize()
        {
            // A failure shows an error and returns false. The caller ignores that result and opens
            // the window anyway, with the Available collections left null.
            try
            {
                // One service call brings back all three lookup lists for this company and
                // service.
                var result = Client.Utils.RemoteObjects.Invoke<IRates2, RateAdvancedTierOptionsPrerequisiteWrapper>(r => r.PreLoadRateAdvancedTierOptions(FWK.UI.AccessManager.CompanyID, this.ServiceID));

                AvailableProrateOptions = new ProrateOptionViewModelCollection(result.ProrateOptions);
                AvailableTierMultiplierTypes = new TierMultiplierBasedOnViewModelCollection(result.TierMultiplierTypes);
                AvailableServices = new ServiceViewModelCollection(result.Services);

                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("RateAdvancedTierOptions");

                //Enable Controller validation
                ValidationEnabled = true;

                return true;
            }
            catch (FacadeException fEx)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(fEx));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }

            return false;
        }

        /// <summary>
        /// Static member responsible for creating the Controller, instantiating the View, and opening the Window.
        /// </summary>
        /// <param name="owner"> Because we are modal, we set our owner to the parent, and set ourselves as the child.</param>
        /// <param name="rateUsage"> The parent DataTable's FormRateUsage.</param>
        /// <param name="rateTierMultiplier"> The RateUsage's rateTierMultiplier; replaced with the edited copy when confirmed.</param>
        /// <param name="formMode"> The FormMode the parent currently has.</param>
        /// <param name="serviceID"> The parent DataTable's current selected ServiceID.</param>
        public static bool ShowRateAdvancedTierOptions(IWin32Window owner, FormRateUsage rateUsage, ref RateTierMultiplier rateTierMultiplier, FormMode formMode, int serviceID)
        {
            // The dialog edits a deep copy. Cancelling then leaves the caller's multiplier
            // untouched, and the ref parameter is replaced only on OK.
            var rateTierMultiplierDeepCopy = ObjectSerializer.CopyEx(rateTierMultiplier);

            // An empty ProrateID falls back to 1. Text that is not a number makes Convert.ToInt32
            // throw a FormatException before the window opens.
            var prorateOption = new ProrateOption
            {
                ProrateID = (!String.IsNullOrEmpty(rateUsage.ProrateID) ? Convert.ToInt32(rateUsage.ProrateID) : 1),
                Description = rateUsage.ProrateDesc
            };

            var view = new RateAdvancedTierOptionsWindow();
            // The error service gets no parent form, so error dialogs are not owned by the caller.
            var controller = new RateAdvancedTierOptionsController(view.View, new UmsMessageService(view), new UmsErrorService(null), new RateAdvancedTierOptionsViewModel(rateTierMultiplierDeepCopy, prorateOption, formMode), serviceID);
            view.OwnerForm = owner;

            controller.Initialize();

            if (view.ShowDialog() == true)
            {
                // The caller's reference is swapped for the edited model. Other code that still
                // holds the old object will not see the changes.
                rateTierMultiplier = controller.ViewModel.RateTierMultiplier.Model;

                // The prorate choice is written back to rateUsage as a string, the same form that
                // is parsed above.
                rateUsage.ProrateID = controller.ViewModel.ProrateOption.ProrateID.ToString();
                rateUsage.ProrateDesc = controller.ViewModel.ProrateOption.Description;

                return true;
            }

            return false;
        }
    }
}
