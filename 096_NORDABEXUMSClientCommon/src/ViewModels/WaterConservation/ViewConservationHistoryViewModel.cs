/*
 * Shows the conservation history for the customer and service location set through Customer and
 * ServiceLocation. Changing either one does not reload the data; Refresh must be called. Refresh
 * starts a background thread that runs RefreshCore under a lock. RefreshCore clears the filterable
 * list, fetches records from the remote IWaterConservation service by CustomerID and
 * ServiceLocationID, adds them in one deferred batch and reapplies the current filter. The
 * IsRefreshing counter disables the Refresh command while a load runs. The constructor registers
 * five filter fields, and RequestFilterFocus lets the view move focus to the filter input.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.ViewModels.ServiceLocation;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared;

namespace NORDABEX.UMS.Client.Common.ViewModels.WaterConservation
{
    public class ViewConservationHistoryViewModel : FormViewModelBase
    {
        #region Private Member Variables

        /// <summary>
        /// Counter behind IsRefreshing; the property reads true while the count is above 0.
        /// </summary>
        private Int32 _IsRefreshing;
        private CustomerViewModel _Customer;
        private ServiceLocationViewModel _ServiceLocation;
        private BindingListFilterConditionsViewModel<ConservationHistoryViewModel> _ConservationHistory;

        private readonly DelegateCommand _CloseCommand;
        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _RequestFilterFocusCommand;

        #endregion

        #region Public Properties

        public Boolean IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            // Private, so only RefreshCore changes it; each true is paired with a false in a
            // finally block.
            private set
            {
                if (value)
                    Interlocked.Increment(ref _IsRefreshing);
                else
                    Interlocked.Decrement(ref _IsRefreshing);

                OnPropertyChanged(() => IsRefreshing);
            }
        }

        public CustomerViewModel Customer
        {
            get { return _Customer; }
            set
            {
                if (_Customer == value)
                    return;

                _Customer = value;

                OnPropertyChanged(() => Customer);
                OnPropertyChanged(() => CustomerID);
            }
        }
        public Int32 CustomerID
        {
            // 0 when no customer is set, and that 0 is what the remote query receives.
            get { return Customer != null ? Customer.CustomerID : 0; }
        }

        public ServiceLocationViewModel ServiceLocation
        {
            get
            {
                return _ServiceLocation;
            }
            set
            {
                if (_ServiceLocation == value)
                    return;
                
                _ServiceLocation = value;

                OnPropertyChanged(() => ServiceLocation);
                OnPropertyChanged(() => ServiceLocationID);
            }
        }

        public Int32 ServiceLocationID
        {
            // 0 when no service location is set, passed to the remote query the same way.
            get { return ServiceLocation != null ? ServiceLocation.ServiceLocationID : 0; }
        }

        public BindingListFilterConditionsViewModel<ConservationHistoryViewModel> ConservationHistory
        {
            get { return _ConservationHistory; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }

        public ICommand RequestFilterFocusCommand
        {
            get { return _RequestFilterFocusCommand; }
        }

        #endregion

        #region Events

        public event EventHandler RequestFilterFocus;

        #endregion

        #region Constructors

        public ViewConservationHistoryViewModel()
        {
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _RequestFilterFocusCommand = new DelegateCommand(DoRequestFilterFocusCommand, CanDoRequestFilterFocusCommand);

            _ConservationHistory = new BindingListFilterConditionsViewModel<ConservationHistoryViewModel>();
            // Each field pairs a localized grid header with the item member, named as a string,
            // that the filter matches. Renaming that member on ConservationHistoryViewModel needs
            // the string here changed too. Fields without a compare type use the default
            // comparison.
            _ConservationHistory.AddFilterField(ResourceHolder.GetGridHeaders("ConservationHistory.grdConservationHistory.AllocationDetail"), "AllocationDetailDescription");
            // BillPeriod is matched as a date, and the amount and demographic value columns are
            // matched as numbers.
            _ConservationHistory.AddFilterField(ResourceHolder.GetGridHeaders("ConservationHistory.grdConservationHistory.BillPeriod"), "BillPeriod", FieldPropertyCompareType.EqualDate);
            _ConservationHistory.AddFilterField(ResourceHolder.GetGridHeaders("ConservationHistory.grdConservationHistory.AllocationAmount"), "AllocationAmount", FieldPropertyCompareType.EqualNumeric);
            _ConservationHistory.AddFilterField(ResourceHolder.GetGridHeaders("ConservationHistory.grdConservationHistory.DemographicItem"), "DemographicItemDescription");
            _ConservationHistory.AddFilterField(ResourceHolder.GetGridHeaders("ConservationHistory.grdConservationHistory.DemographicValue"), "DemographicValue", FieldPropertyCompareType.EqualNumeric);
        }

        #endregion

        #region Public Methods

        public void Refresh()
        {
            // Run on a new Background Thread
            Thread Thread = new Thread(TryRefresh) { IsBackground = true };
            // Returns at once; the load runs on the background thread and does not keep the
            // process alive on exit.
            Thread.Start();
        }
        private void TryRefresh()
        {
            // Exceptions are caught here because an unhandled exception on this background thread
            // would end the process.
            try
            {
                RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        private readonly object RefreshLock = new object();
        private void RefreshCore()
        {
            // A second Refresh started while one is loading waits here, then runs a full reload of
            // its own.
            lock (RefreshLock)
            {
                IsRefreshing = true;
                this.UseWaitCursor = true;
                try
                {
                    // Cleared before the fetch, so a failed call leaves the list empty rather than
                    // stale.
                    ConservationHistory.ClearItems();

                    // Blocks only this background thread; CustomerID and ServiceLocationID are
                    // read at the moment the call is made.
                    var Data = RemoteObjects.Invoke<IWaterConservation, NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.WaterConservation.ConservationHistory>>(r => r.ListConservationHistory(CustomerID, ServiceLocationID));
                    // Items are added inside DeferUpdate as one batch instead of one update per
                    // item.
                    using (ConservationHistory.DeferUpdate())
                        ConservationHistory.AllItems.AddRange(Data.Select(o => new ConservationHistoryViewModel(o)));
                    // Reapplies the current filter conditions so the new items are filtered the
                    // same way as the old ones.
                    ConservationHistory.ApplyFilter();
                }
                finally
                {
                    this.UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
        }

        #endregion

        #region Private Methods

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;
            
            RaiseRequestClose(false);
        }
        private Boolean CanDoCloseCommand()
        {
            return true;
        }

        private void DoRefreshCommand()
        {
            if (!CanDoRefreshCommand())
                return;

            Refresh();
        }
        private Boolean CanDoRefreshCommand()
        {
            // Disables the command while loading; Refresh itself has no such guard and relies on
            // the lock to serialize loads.
            return !IsRefreshing;
        }

        private void DoRequestFilterFocusCommand()
        {
            if (!CanDoRequestFilterFocusCommand())
                return;

            this.RaiseEvent(RequestFilterFocus);
        }
        private Boolean CanDoRequestFilterFocusCommand()
        {
            return true;
        }

        protected override String GetFormText()
        {
            // The title comes from a resource string.
            return ResourceHolder.GetString("ConservationHistory");
        }

        #endregion
    }
}
