/*
 * Drives the modal dialog that adds, edits or clones one usage variance. The three static entry
 * points all call ShowUsageVarianceCore, which builds the window and controller, runs Initialize
 * and shows the dialog, returning true only when both succeed. Initialize fetches the factor,
 * comparison, service and revenue-class lookups, exposes them as bindable lists and views, then
 * either loads the stored variance or starts a blank one. For a clone it zeroes the id and clears
 * the default flag before building the view model. PersistCore sends the view model's model to the
 * service and maps a facade error's columns back onto the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;

namespace NORDABEX.UMS.Client.Common.Controllers.Companies
{
    public class UsageVarianceController : UmsPersistController<UsageVarianceViewModel>
    {
        #region Private fields
        /// <summary>
        /// Null or 0 puts the controller in add mode (see _IsAdd); any other value is loaded in
        /// Initialize.
        /// </summary>
        private readonly int? _varianceId;
        /// <summary>
        /// The flag matters only when an id is given, because _IsClone also requires that this is
        /// not an add.
        /// </summary>
        private readonly bool _cloneIfVarianceIdGiven;
        private ICollectionView _highFactors;
        private ICollectionView _lowFactors;
        private ICollectionView _highComparisons;
        private ICollectionView _lowComparisons;
        private ICollectionView _IsDefault;
        private ObservableCollection<ServiceViewModel> _services;
        private ObservableCollection<RevenueClassViewModel> _revenueClasses;

        /// <summary>
        /// For example, id 5 with clone true gives a clone, while a null id with clone true is
        /// treated as a plain add.
        /// </summary>
        private bool _IsClone
        {
            get { return _cloneIfVarianceIdGiven && !_IsAdd; }
        }

        private bool _IsAdd
        {
            // A null id is coalesced to 0, so null and 0 both mean add.
            get { return (_varianceId ?? 0) == 0; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The setter raises a change notification only when the reference changes, so the lists
        /// assigned in Initialize reach the bindings once.
        /// </summary>
        public ObservableCollection<ServiceViewModel> Services
        {
            get { return _services; }
            set
            {
                if (_services != value)
                {
                    _services = value;
                    OnPropertyChanged("Services");
                }
            }
        }

        public ObservableCollection<RevenueClassViewModel> RevenueClasses
        {
            get { return _revenueClasses; }
            set
            {
                if (_revenueClasses != value)
                {
                    _revenueClasses = value;
                    OnPropertyChanged("RevenueClasses");
                }
            }
        }

        public ICollectionView HighFactors
        {
            get { return _highFactors; }
            private set
            {
                if (_highFactors != value)
                {
                    _highFactors = value;
                    OnPropertyChanged("HighFactors");
                }
            }
        }

        public ICollectionView LowFactors
        {
            get { return _lowFactors; }
            private set
            {
                if (_lowFactors != value)
                {
                    _lowFactors = value;
                    OnPropertyChanged("LowFactors");
                }
            }
        }

        public ICollectionView HighComparisons
        {
            get
            {
                return _highComparisons;
            }
            set
            {
                if (_highComparisons != value)
                {
                    _highComparisons = value;
                    OnPropertyChanged("HighComparisons");
                }
            }
        }

        public ICollectionView LowComparisons
        {
            get { return _lowComparisons; }
            set
            {
                if (_lowComparisons != value)
                {
                    _lowComparisons = value;
                    OnPropertyChanged("LowComparisons");
                }
            }
        }

        public ICollectionView IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                if (_IsDefault != value)
                {
                    _IsDefault = value;

                    OnPropertyChanged("IsDefault");
                }
            }
        }

        #endregion

        #region Constructors
        public UsageVarianceController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int? varianceId = null, bool clone = false)
            : base(uView, uMsgSvc, uErrSvc)
        {
            _varianceId = varianceId;
            _cloneIfVarianceIdGiven = clone;
        }

        #endregion

        #region Inherited methods

        #region Public virtual methods
        public override bool Initialize()
        {
            return TryExecute(() => {

                var variances = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany, ModelCollection<VarianceFactor>>(c => c.ListVarianceFactors()).Select(p => new VarianceFactorViewModel(p)).ToObservableCollection();
                var varianceCompare = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany, ModelCollection<VarianceComparison>>(c => c.ListVarianceComparisons()).Select(p => new VarianceComparisonViewModel(p)).ToObservableCollection();
                Services = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany, ModelCollection<Service>>(c => c.ListServiceDetails(AccessManager.CompanyID)).Select(p => new ServiceViewModel(p)).ToObservableCollection();
                RevenueClasses = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompanyUtils, ModelCollection<RevenueClass>>(cu => cu.ListAllRevenueClasses()).Select(p => new RevenueClassViewModel(p)).ToObservableCollection();

                // Each selector gets its own CollectionViewSource over the same factor list, so
                // the high and low selectors bind to separate views of one set of items.
                HighFactors = new CollectionViewSource() { Source = variances }.View;
                LowFactors = new CollectionViewSource() { Source = variances }.View;

                // Comparisons follow the same pattern as factors: two views over one shared list.
                HighComparisons = new CollectionViewSource() { Source = varianceCompare }.View;
                LowComparisons = new CollectionViewSource() { Source = varianceCompare }.View;

                if (!_IsAdd) { 
                    // Both edit and clone start from the stored record fetched by id.
                    Variance variance = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany, Variance>(c => c.GetVariance(_varianceId.Value));
                
                    if (_IsClone)
                    {
                        // Zeroing the id and clearing the default flag happens before the view
                        // model is built, so the dialog shows a new, non-default copy.
                        variance.VarianceID = 0;
                        variance.IsDefault = false;
                    }
                    ViewModel = new UsageVarianceViewModel(variance);
                    // Each Single needs exactly one lookup entry matching the stored id; a missing
                    // or repeated entry throws out of the TryExecute body, and Initialize does not
                    // reach its return true.
                    using (ViewModel.DeferUpdate())
                    {

                        // The stored ids are swapped for instances from the lookup lists, so
                        // selectors bound to Services, RevenueClasses and the factor and
                        // comparison views can show the current choice.
                        ViewModel.Service = Services.Single(s => s.ServiceID == ViewModel.ServiceID);
                        ViewModel.RevenueClass = RevenueClasses.Single(rc => rc.RevenueClassID == ViewModel.RevenueClassID);
                        ViewModel.HighVarianceFactor = variances.Single(f => f.VarianceFactorID == ViewModel.HighVarianceFactorID);
                        ViewModel.LowVarianceFactor = variances.Single(f => f.VarianceFactorID == ViewModel.LowVarianceFactorID);
                        ViewModel.HighVarianceComparison = varianceCompare.Single(m => m.VarianceComparisonID == ViewModel.HighVarianceComparisonID);
                        ViewModel.LowVarianceComparison = varianceCompare.Single(m => m.VarianceComparisonID == ViewModel.LowVarianceComparisonID);
                    }
                }
                else
                {
                    // In add mode the lookup selections stay unset, and validation stays off until
                    // it is enabled elsewhere.
                    ViewModel = new UsageVarianceViewModel(new Variance());
                }
                // The controller, not the view model, becomes the data context, so the view
                // reaches the lookup lists directly and the record through ViewModel.
                View.DataContext = this;

                //If this isn't an add then we want validation enabled.
                ValidationEnabled = !_IsAdd;

                if (_IsClone)
                {
                    //when cloning, refresh all properties right away so the controls show the cloned values
                    if (ViewModel.IsValid)
                    {
                        ViewModel.NotifyAllPropertiesChanged();
                    }
                }


                // The resource holds two titles separated by '^'. Add and clone use the first
                // part, edit uses the second, so editing needs at least two parts.
                var strings = ResourceHolder.GetString("EditUsageVariance").Split('^');
                View.Presenter.Text = strings[(_IsAdd || _IsClone) ? 0 : 1];
                return true;
            });
        }

        #endregion
        #region Protected virtual methods
        protected override bool PersistCore()
        {
            try
            {
                // The int the service returns is ignored; on success, true lets the dialog close.
                Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany, int>(c => c.SaveUsageVariance(ViewModel.Model, AccessManager.User));
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facEx)
            {
                // ListColumns is handed to the view model so the offending fields can be marked
                // before the message is shown. Both catch paths fall through to return false,
                // which keeps the dialog open.
                ViewModel.NotifyExceptions(facEx.ListColumns);
                MessageService.ShowError(ErrorService.GetErrorMessage(facEx));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        /// <summary>
        /// Nothing is reloaded here; all lookups and the record are loaded once in Initialize.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }

        #endregion

        #endregion

        #region Static methods

        #region Internal Static methods
        /// <summary>
        /// Passing true makes Initialize copy the fetched variance instead of editing it.
        /// </summary>
        internal static bool CloneUsageVariance(IWin32Window owner, int varianceId)
        {
            return ShowUsageVarianceCore(owner, varianceId, true);
        }

        internal static bool NewUsageVariance(IWin32Window owner)
        {
            // A null id selects add mode, so no record is fetched.
            return ShowUsageVarianceCore(owner, null, false);
        }
        internal static bool EditUsageVariance(IWin32Window owner, int varianceId)
        {
            return ShowUsageVarianceCore(owner, varianceId, false);
        }

        #endregion

        #region Private

        private static bool ShowUsageVarianceCore(IWin32Window owner, int? varianceId = null, bool clone = false)
        {
            UsageVarianceWindow view = new UsageVarianceWindow();
            // The message service is tied to the window, while the error service is built with
            // null.
            UsageVarianceController c = new UsageVarianceController(view.View, new UmsMessageService(view), new UmsErrorService(null), varianceId, clone);
            view.OwnerForm = owner;
            // The && short-circuits, so the dialog is not shown when Initialize fails. The result
            // tells SetupUsageVarianceController whether to refresh its list.
            return (c.Initialize() && view.ShowDialog() == true);
        }
        #endregion
        #endregion
    }
}
