/*
 * Runs the usage minimum tab of a rate form. Initialize loads the minimum, which is a copy of
 * another rate's, an existing rate's, or a new one, and wraps it in the view model; it also
 * fetches the power types for a lookup. The view's data context is this controller, so it binds to
 * PowerTypes and MeasurementTypes here and to the data through ViewModel. Each view model property
 * change calls FormsView.NotifyStateChange. Saving goes through the rate form.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System.Collections.ObjectModel;
using System.Linq;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Services;
using ViewModelExtensions = NORDABEX.UMS.Client.ViewModels.ViewModelExtensions;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class RateUsageMinimumController : UmsFormControllerBase<RateUsageMinimumViewModel>
    {
        /// <summary>
        /// Set by the constructor; a value above zero selects which rate's minimum Initialize
        /// fetches, with the clone ID checked first.
        /// </summary>
        private int _rateID;
        private int _cloneRateID;

        private ObservableCollection<PowerTypeViewModel> _powerTypes;
        private ObservableCollection<ReadMeasurementTypeViewModel> _measurmentTypes;

        public RateUsageMinimumController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int rateID,  int cloneRateID) : base(uView, uMsgSvc, uErrSvc)
        {
            _rateID = rateID;
            _cloneRateID = cloneRateID;
        }

        public override bool Initialize()
        {
            RateUsageMinimum rateUsageMinimum = null;
            // A cloned minimum loses its RateID and RowVersion and takes the current user as
            // UserAltered, so it is not tied to the source rate's record.
            if (_cloneRateID > 0)
            {
                rateUsageMinimum = WcfFactoryController.Invoke<IRates2, RateUsageMinimum>(r => r.FetchRateUsageMinimum(_cloneRateID));
                rateUsageMinimum.RateID = 0;
                rateUsageMinimum.UserAltered = AccessManager.UserIDNo;
                rateUsageMinimum.RowVersion = new byte[] { };
            }
            else if (_rateID > 0)
            {
                rateUsageMinimum = WcfFactoryController.Invoke<IRates2, RateUsageMinimum>(r => r.FetchRateUsageMinimum(_rateID));
            }
            else
            {
                rateUsageMinimum = new RateUsageMinimum();
            }

            // Each power type is wrapped in its own view model. The field is assigned directly, so
            // no PowerTypes notification is raised; the view reads the list once DataContext is
            // set below.
            _powerTypes = WcfFactoryController.Invoke<IRates2, ModelCollection<PowerType>>(r => r.ListPowerTypes()).Select(p => new PowerTypeViewModel(p)).ToObservableCollection();

            var rateUsageMinimumViewModel = new RateUsageMinimumViewModel(rateUsageMinimum);

            ViewModel = rateUsageMinimumViewModel;
            View.DataContext = this;
            ViewModel.PropertyChanged += (o, pe) => { FormsView.NotifyStateChange(); };

            return true;
        }

        /// <summary>
        /// The usage minimum is saved with its rate: the tab page hands the model to the rate form.
        /// </summary>
        public override bool Save()
        {
            throw new System.NotSupportedException();
        }

        public override bool CanSave
        {
            get
            {
                // If the base check fails, all view model properties are re-announced so bound
                // controls refresh before false is returned.
                if (base.CanSave)
                    return true;
                ViewModel.NotifyAllPropertiesChanged();
                return false;
            }
        }

        public ObservableCollection<PowerTypeViewModel> PowerTypes
        {
            get
            {
                return _powerTypes;
            }
            set
            {
                // Notifies only when a different collection instance is assigned; changes inside
                // the collection are reported by the ObservableCollection itself.
                if (_powerTypes != value)
                {
                    _powerTypes = value;

                    OnPropertyChanged("PowerTypes");
                }
            }
        }

        public ObservableCollection<ReadMeasurementTypeViewModel> MeasurementTypes
        {
            get
            {
                return _measurmentTypes;
            }
            set
            {
                // Same rule as PowerTypes: only replacing the collection instance raises
                // MeasurementTypes.
                if (_measurmentTypes != value)
                {
                    _measurmentTypes = value;

                    OnPropertyChanged("MeasurementTypes");
                }
            }
        }
    }
}
