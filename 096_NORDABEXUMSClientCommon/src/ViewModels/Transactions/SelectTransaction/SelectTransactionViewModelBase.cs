/*
 * Lists approved reversal or NSF transactions for a selection screen, where the user picks a
 * filter type and either text or a date, then refreshes, adds, edits, deletes or prints. The
 * constructor loads the filter types through a remote call and selects the transaction-date
 * filter. Every command and every load first checks TransactionsType, so nothing loads until it is
 * set. Loading runs on a background thread under PopulateLock and refills FilterConditions, which
 * holds the loaded rows, the displayed subset and the selection that edit, delete and print act
 * on. Derived classes decide what add and edit actually do.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.ViewModels.Collections;

using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Interfaces;
using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction
{
    /// <summary>
    /// Subclasses must supply DoAddCommandCore and DoEditCommandCore; the base class runs the
    /// permission checks before either is called.
    /// </summary>
    public abstract class SelectTransactionViewModelBase : FormViewModelBase
    {
        /// <summary>
        /// Raised at the end of each load unless the filter type is All, so the view can return
        /// focus to the filter box.
        /// </summary>
        public event EventHandler RequestFilterTextFocus;
        /// <summary>
        /// Held for the whole of each load, from the remote query to the list rebuild, so loads
        /// never interleave; derived classes take it too before clearing items.
        /// </summary>
        protected readonly object PopulateLock = new object();

        private TransactionsType _TransactionsType;
        private readonly BindingListFilterConditionsViewModel<PaymentReversalViewModel> _FilterConditions;
		
		private readonly SyncObservableCollection<SetupFilterTypeViewModel> _AllSetupFilterTypes;
		private readonly SyncListCollectionView _AllSetupFilterTypesView;
		private string _FilterText;
		private DateTime _FilterDate;
        /// <summary>
        /// A counter rather than a flag, changed with Interlocked, so overlapping loads keep
        /// IsRefreshing true until the last one finishes.
        /// </summary>
        private int _IsRefreshing;
        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _AddCommand;
        private readonly DelegateCommand _EditCommand;
        private readonly DelegateCommand _DeleteCommand;

        private readonly DelegateCommand _PrintCommand;

        public SelectTransactionViewModelBase ()
		{
            // Runs synchronously during construction, so a failure of the remote call escapes the
            // constructor.
            var _AllSetupFilterTypeList = RemoteObjects.Invoke((ITransactionUtils r) => r.ListSetupFilterTypes());
			
			_AllSetupFilterTypes = new SyncObservableCollection<SetupFilterTypeViewModel>();
			_AllSetupFilterTypes.AddRange(_AllSetupFilterTypeList.Select(o=> new SetupFilterTypeViewModel(o)));
			_AllSetupFilterTypesView = new SyncListCollectionView(_AllSetupFilterTypes);
			// Subscribed before the default is set, so setting it raises the property change
			// notifications; TransactionDate is not All, so no load starts here.
			_AllSetupFilterTypesView.CurrentChanged += AllSetupFilterTypesView_CurrentChanged;
			// If the remote list has no TransactionDate entry, the setter leaves the view's
			// current item unchanged.
			SelectedSetupFilterTypeType = SetupFilterType.TransactionDate;
			
			_FilterDate = DateTime.Today;
			
            _FilterConditions = new BindingListFilterConditionsViewModel<PaymentReversalViewModel>();
            // Passes selection changes on, so bindings to SelectedTransactionRecord and the
            // command states can refresh.
            _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;
			
            _RefreshCommand	= new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _AddCommand 	= new DelegateCommand(DoAddCommand, CanDoAddCommand);
            _EditCommand	= new DelegateCommand(DoEditCommand, CanDoEditCommand);
            _DeleteCommand	= new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);
            _PrintCommand	= new DelegateCommand(DoPrintCommand, CanDoPrintCommand);
		}
		private void AllSetupFilterTypesView_CurrentChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedSetupFilterType);
            OnPropertyChanged(() => SelectedSetupFilterTypeType);
            // Only All loads on its own, because the other filter types need text or a date
            // entered first.
            if (SelectedSetupFilterTypeType == SetupFilterType.All)
            {
                PopulateTransactionRecords();
            }
        }
        private void FilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedTransactionRecord);
        }
		
        private void DoRefreshCommand ()
		{
            // Rechecked here because Execute can be called without CanExecute having been
            // consulted.
            if (!CanDoRefreshCommand())
            {
                return;
            }
			PopulateTransactionRecords();
		}
        private bool CanDoRefreshCommand()
        {
            return TransactionsType != TransactionsType.NotSpecified;
        }
        private void DoAddCommand()
        {
            if (!CanDoAddCommand())
            {
                return;
            }
            DoAddCommandCore();
        }
        protected abstract void DoAddCommandCore();
        /// <summary>
        /// Allowed only for Reversal or NSF, only while no load is running, and only with the
        /// matching edit view model's static add permission; any other type returns false.
        /// </summary>
        protected virtual bool CanDoAddCommand()
        {
            if (TransactionsType == TransactionsType.Reversal)
            {
                return !IsRefreshing && 
                       EditReversalViewModelBase.HasAddPermission;
            }
            if (TransactionsType == TransactionsType.NSF)
            {
                return !IsRefreshing && 
                       EditNSFViewModelBase.HasAddPermission;
            }
            return false;
        }
        private void DoEditCommand()
        {
            if (!CanDoEditCommand())
            {
                return;
            }
            DoEditCommandCore();
        }
        protected abstract void DoEditCommandCore();
        /// <summary>
        /// Same rules as add, but a row must also be selected.
        /// </summary>
        protected virtual bool CanDoEditCommand()
        {
            if (TransactionsType == TransactionsType.Reversal)
            {
                return !IsRefreshing &&
                       SelectedTransactionRecord != null && 
                       EditReversalViewModelBase.HasEditPermission;
            }
            if (TransactionsType == TransactionsType.NSF)
            {
                return !IsRefreshing &&
                       SelectedTransactionRecord != null && 
                       EditNSFViewModelBase.HasEditPermission;
            }
            return false;
        }

        private void DoDeleteCommand()
        {
            if (!CanDoDeleteCommand())
            {
                return;
            }
            // The row is captured before the confirmation prompt, so the delete lambda uses the
            // row chosen when the command ran.
            var SelectedRecord = SelectedTransactionRecord;
			// Both transaction types use the reversal confirmation message.
			var DeleteMessage = ResourceHolder.GetMessage(ClientExceptionName.REVERSAL_DELETE_CONFIRM);
            if (this.ShowMessageBox(DeleteMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }
            try
            {
                switch (TransactionsType)
                {
                    case TransactionsType.Reversal:
                        RemoteObjects.Invoke((ITransaction r) => r.DeleteReversal(SelectedRecord.Model));
                        break;
					
                    case TransactionsType.NSF:
                        // The as cast gives null when the selected model is not an NsfFee.
                        RemoteObjects.Invoke((ITransaction r) => r.DeleteNsf(SelectedRecord.Model as NsfFee));
                        break;
					
                    default: 
                        throw new NotSupportedException (TransactionsType.ToString());
                }
				
                // The list reloads only after a successful delete; if the call throws, the current
                // rows are left in place.
                PopulateTransactionRecords();
            }
            catch (ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }
        private bool CanDoDeleteCommand()
        {
            // On top of the type-specific delete permission, the user's permission for the
            // UMS_Disabled activity must be above ReadOnly. The default branch covers any other
            // type except NotSpecified and has no type-specific check.
            var NoYN =NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(UMSActivity.UMS_Disabled, NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo);
			switch(TransactionsType)
			{
                case TransactionsType.Reversal:
                    return !IsRefreshing &&
                           EditReversalViewModelBase.HasDeletePermission && 
                           SelectedTransactionRecord != null &&
                           NoYN > AccessPermission.ReadOnly;
                case TransactionsType.NSF:
                    return !IsRefreshing &&
                           EditNSFViewModelBase.HasDeletePermission && 
                           SelectedTransactionRecord != null &&
                           NoYN > AccessPermission.ReadOnly;
                default:
                    return !IsRefreshing &&
                           TransactionsType != TransactionsType.NotSpecified &&
                           SelectedTransactionRecord != null &&
                           NoYN > AccessPermission.ReadOnly;
			}
        }

        private void DoPrintCommand()
        {
            if (!CanDoPrintCommand())
            {
                return;
            }

            var SelectedRecord = SelectedTransactionRecord;
            // A PayMasterID of zero or less makes printing do nothing, with no message.
            if (SelectedRecord == null || 
                SelectedRecord.PayMasterID <= 0)
            {
                return;
            }

            // Reset in finally, so the cursor returns to normal even when printing throws.
            UseWaitCursor = true;
            try
            {
                TransactionsWizardFormViewModel.PrintNsfNotice(SelectedRecord.PayMasterID, OwnerHandle);
            }
            catch (ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }
        private bool CanDoPrintCommand()
        {
            return !IsRefreshing &&
                   TransactionsType == TransactionsType.NSF && 
                   SelectedTransactionRecord != null;
        }

        protected void PopulateTransactionRecords ()
		{
           // The caller returns at once; the end of the load shows as IsRefreshing turning false
           // and RequestFilterTextFocus being raised.
           new Thread(PopulateTransactionRecordsCore) {IsBackground = true}.Start();
		}
        protected void PopulateTransactionRecordsCore()
        {
            if (!CanDoRefreshCommand())
            {
                return;
            }
            // Concurrent calls wait here and run one after another rather than being skipped.
            lock (PopulateLock)
            {
                // Setting this disables add, edit, delete and print until the finally block clears
                // it.
                IsRefreshing = true;
                UseWaitCursor = true;
                try
                {
                    var SelectedFilter = SelectedSetupFilterTypeType;
                    switch (SelectedFilter)
                    {
                        // Returning inside try still runs finally, so the cursor, counter and
                        // focus request are reset; the old rows remain because nothing has been
                        // cleared yet.
                        case SetupFilterType.NotSpecified:
                            return;

                        case SetupFilterType.LicenseNumber:
                        case SetupFilterType.LastName:
                        case SetupFilterType.FirstName:
                            // Name and license filters need non-empty text; without it the
                            // previous results stay on screen.
                            if (string.IsNullOrEmpty(FilterText))
                            {
                                return;
                            }
                            break;
                    }
                    // Rows and selection are cleared only after the filter has passed the checks
                    // above.
                    FilterConditions.ClearItems();
                    SelectedTransactionRecord = null;
					
                    var Parameters = new ListTransactionsParameters();
                    Parameters.CompanyID = AccessManager.CompanyID;
                    Parameters.FilterTypeID = (int)SelectedFilter;
					switch (SelectedFilter)
					{
                        case SetupFilterType.LicenseNumber:
                        case SetupFilterType.LastName:
                        case SetupFilterType.FirstName:
                            Parameters.FilterText = FilterText;
							break;
							
						case SetupFilterType.TransactionDate:
						    // Only the date is sent, as a four-digit year, two-digit month and
						    // two-digit day joined by hyphens; the time of day is dropped.
						    Parameters.FilterText = FilterDate.ToString("yyyy-MM-dd");
						    break;
							
						// All, and any other filter type, sends empty filter text.
						default:
                            Parameters.FilterText = string.Empty;
							break;
					}
					
                    // Reversal asks for the Reversal and DOR_Reversal ids, and NSF asks for the
                    // NSF id.
                    Parameters.TranTypes = RelatedTransactionTypes.Select(o => (int) o).ToArray();
                    Parameters.TranStatus = TransactionStatus.Approved;
					
					ModelCollection<PaymentReversal> TransactionsList;
					
					switch (TransactionsType)
					{
                        case TransactionsType.Reversal:
                            Parameters.ReversalFilter = ReversalTypes.AlcoholContributionReversed;
							break;
							
						case TransactionsType.NSF:
                            Parameters.ReversalFilter = ReversalTypes.NSF;
							break;
							
                        default:
                            // NotSpecified never gets here because of the check at the start; any
                            // other unlisted type throws and ends in the catch blocks, which show
                            // the error.
                            throw new NotSupportedException(TransactionsType.ToString());
					}
					TransactionsList = RemoteObjects.Invoke((ITransaction r) => r.ListReversals(Parameters));

                    // Additions are batched inside DeferUpdate, and ApplyFilter afterwards
                    // rebuilds the displayed subset from all the loaded rows.
                    using (FilterConditions.DeferUpdate())
                    {
                        foreach (var Transaction in TransactionsList)
                        {
                            // NsfFee models are wrapped in NsfFeeViewModel, and all other models
                            // in the generic reversal view model.
                            if (Transaction is NsfFee)
                            {
                                FilterConditions.AllItems.Add(new NsfFeeViewModel((NsfFee)Transaction));
                            }
                            else
                            {
                                FilterConditions.AllItems.Add(new PaymentReversalViewModel(Transaction));
                            }
                        }
                    }
                    FilterConditions.ApplyFilter();
                }
                catch (ExceptionManager.FacadeException ex)
                {
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                    // Raised after every load, including the early returns above, except when the
                    // filter type is All.
                    if (SelectedSetupFilterTypeType != SetupFilterType.All)
                    {
                        this.RaiseEvent(RequestFilterTextFocus);
                    }
                }
            }
        }
		
		protected override string GetFormText()
		{
			// Gives the title for the current type, or an empty string when the type is not
			// Reversal or NSF.
			switch (TransactionsType)
            {
                case TransactionsType.Reversal:
                    return ResourceHolder.GetString("TransactionsWizard.TransactionsPage.Reversal.Title");
				
                case TransactionsType.NSF:
                    return ResourceHolder.GetString("TransactionsWizard.TransactionsPage.NSF.Title");
				
                default:
                    return string.Empty;
            }
		}

        public TransactionsType TransactionsType
        {
            get { return _TransactionsType; }
            set
            {
                // Setting the same value raises no notification; setting a new one does not start
                // a load, so the caller must refresh afterwards.
                if (_TransactionsType == value)
                {
                    return;
                }
                _TransactionsType = value; 
                OnPropertyChanged(() => TransactionsType);
            }
        }
        public IEnumerable<TransactionType> RelatedTransactionTypes
        {
            get
            {
                return GetRelatedTransactionTypes(TransactionsType);
            }
        }
        /// <summary>
        /// Evaluated lazily as an iterator; an unlisted type yields nothing, which leaves TranTypes
        /// empty in the query.
        /// </summary>
        public static IEnumerable<TransactionType> GetRelatedTransactionTypes(TransactionsType TransactionsType)
        {
            switch (TransactionsType)
            {
                case TransactionsType.Reversal:
                    yield return TransactionType.Reversal;
                    yield return TransactionType.DOR_Reversal;
                    yield break;
				
                case TransactionsType.NSF:
                    yield return TransactionType.NSF;
                    yield break;
				
                default:
                    yield break;
            }
        }

		public BindingListFilterConditionsViewModel<PaymentReversalViewModel> FilterConditions
		{
			get { return _FilterConditions; }
		}
		
        public IEnumerable<PaymentReversalViewModel> AllTransactionRecords
        {
            get
            {
                return FilterConditions.AllItems;
            }
        }
        public IEnumerable<PaymentReversalViewModel> DisplayTransactionRecords
        {
            get
            {
                return FilterConditions.DisplayItems;
            }
        }
        /// <summary>
        /// Has no field of its own; the selection lives in FilterConditions, which the commands
        /// read.
        /// </summary>
        public PaymentReversalViewModel SelectedTransactionRecord
        {
            get
            {
                return FilterConditions.SelectedItem;
            }
            set
            {
                FilterConditions.SelectedItem = value;
            }
        }

		public IEnumerable<SetupFilterTypeViewModel> AllSetupFilterTypes
		{
			get { return _AllSetupFilterTypes; } 
		}
		public ICollectionView AllSetupFilterTypesView
		{
			get { return _AllSetupFilterTypesView; }
		}
        public SetupFilterTypeViewModel SelectedSetupFilterType
        {
            get
            {
                return AllSetupFilterTypesView.CurrentItem as SetupFilterTypeViewModel;
            }
            set
            {
                AllSetupFilterTypesView.MoveCurrentTo(value);
            }
        }
        /// <summary>
        /// Maps the current view item to its enum value, and returns NotSpecified when nothing is
        /// selected, which makes a load return early. The setter ignores values that have no
        /// matching entry.
        /// </summary>
        public SetupFilterType SelectedSetupFilterTypeType
        {
            get
            {
                return SelectedSetupFilterType == null ? SetupFilterType.NotSpecified : SelectedSetupFilterType.SetupFilterType;
            }
            set
            {
                var Selected = AllSetupFilterTypes.Where(o => o.SetupFilterType == value).FirstOrDefault();
                if (Selected != null)
                {
                    SelectedSetupFilterType = Selected;
                }
            }
        }

        public string FilterText
		{
			get { return _FilterText; }
			set
			{
				if(_FilterText==value)
					return;
				_FilterText=value;
				OnPropertyChanged(()=>FilterText);
			}
		}
		public DateTime FilterDate
		{
			get { return _FilterDate; }
			set
			{
				if(_FilterDate==value)
					return;
				_FilterDate=value;
				OnPropertyChanged(()=>FilterDate);
			}
		}
        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }
        public ICommand AddCommand
        {
            get { return _AddCommand; }
        }
        public ICommand EditCommand
        {
            get { return _EditCommand; }
        }
        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
        }
        public ICommand PrintCommand
        {
            get { return _PrintCommand; }
        }
        public bool IsRefreshing
        {
            // True while the counter is above zero, so every true assignment must be paired with
            // one false assignment.
            get { return _IsRefreshing > 0; }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                } 
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                OnPropertyChanged(() => IsRefreshing);
            }
        }
    }
}
