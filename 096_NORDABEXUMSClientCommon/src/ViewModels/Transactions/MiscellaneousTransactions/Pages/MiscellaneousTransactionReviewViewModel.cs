/*
 * Drives the wizard's review page for miscellaneous transactions. On forward activation it empties
 * the list and queues work that refills it, either from a remote transaction service (mass add) or
 * from the wizard's form model (import). It then subscribes to the resulting collection so that
 * the count, the total and the Next state refresh as rows are removed. Leaving forward writes the
 * list back into the form model, and leaving backward clears it. Next is enabled only once loading
 * has finished and at least one transaction remains.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
	public class MiscellaneousTransactionReviewViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
	{
		#region Fields
		
		private bool _renderImportTable;
		private bool _renderMassAddTable;
		private ObservableCollection<MiscellaneousTransaction> _miscTrans;
		private bool _isLoading;
		/// <summary>
		/// When true, mass-add records are requested by passing strLimitOptionXML directly, instead
		/// of building a limit from the form model.
		/// </summary>
		public bool IsLaunchedFromShutoff;
		public string strLimitOptionXML;
		#endregion

		#region Constructor

		public MiscellaneousTransactionReviewViewModel(bool isLaunchedFromShutoff, string strLimitOptionXML)
		{
			IsLaunchedFromShutoff = isLaunchedFromShutoff;
			this.strLimitOptionXML = strLimitOptionXML;
			this.Name = "Review Transactions";
			this.Description = "Please review the miscellaneous transactions that will be created. \nSelect a transaction and press the delete key to remove it from the list.";

			// Starts with an empty collection so that the count and the Clear call in
			// PopulateTranRecords work before the first load.
			_miscTrans = new ObservableCollection<MiscellaneousTransaction>();
		}


		/// <summary>
		/// Subscribed only after a load completes, so deleting a row updates the total and count
		/// and may disable Next.
		/// </summary>
		void _miscTrans_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnPropertyChanged(() => TotalAmount);
			OnPropertyChanged(() => TransactionCount);
			this.RaiseCanMoveNextChanged();
		}
		#endregion

		#region ViewModel Properties

		public bool IsLoading
		{
			get { return _isLoading; }
			set
			{
				if (_isLoading != value)
				{
					OnPropertyChanging(() => IsLoading);
					_isLoading = value;
					OnPropertyChanged(() => IsLoading);
					// The page cannot move next while records are loading, so the Next state must
					// be re-evaluated whenever this flag changes.
					this.RaiseCanMoveNextChanged();
				}
			}
		}

		public bool RenderImportTable
		{
			get { return _renderImportTable; }
			set
			{
				if (_renderImportTable != value)
				{
					OnPropertyChanging(() => RenderImportTable);
					_renderImportTable = value;
					OnPropertyChanged(() => RenderImportTable);
				}
			}
		}

		public bool RenderMassAddTable
		{
			get { return _renderMassAddTable; }
			set
			{
				if (_renderMassAddTable != value)
				{
					OnPropertyChanging(() => RenderMassAddTable);
					_renderMassAddTable = value;
					OnPropertyChanged(() => RenderMassAddTable);
				}
			}
		}

		protected override Type GetBackPageModelCore()
		{
			// With no option selected, or any other option, the back target is this page's own
			// type.
			switch (this.FormModel?.SelectedActivityOption)
			{
				case MiscTranWizardType.MassAdd:
					return typeof(MiscellaneousTransactionDetailsViewModel);

				case MiscTranWizardType.Import:
					return typeof(MiscellaneousTransactionImportViewModel);

				default:
					return this.GetType();
			}
		}

		protected override bool GetCanMoveNextCore()
		{
			// For example, with loading finished and 3 rows, Next is allowed; with 0 rows, or
			// while loading, it is not.
			return !IsLoading && TransactionCount > 0;
		}

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		public int TransactionCount
		{
			get { return _miscTrans?.Count ?? 0; }
		}

		public decimal TotalAmount
		{
			get { return ComputeTotalAmount(); }
		}

		public ObservableCollection<MiscellaneousTransaction> MiscTrans
		{
			get { return _miscTrans; }
			private set
			{
				// TotalAmount and TransactionCount are derived from the collection, so replacing
				// it raises both as well.
				OnPropertyChanging(() => MiscTrans);
				_miscTrans = value;
				OnPropertyChanged(() => MiscTrans);
				OnPropertyChanged(() => TotalAmount);
				OnPropertyChanged(() => TransactionCount);
			}
		}
		#endregion

		private decimal ComputeTotalAmount()
		{
			switch (this.FormModel?.SelectedActivityOption)
			{
				case MiscTranWizardType.MassAdd:
					return ComputeTotalAmountForMassAdd();

				case MiscTranWizardType.Import:
					return ComputeTotalAmountForImport();

				default:
					return 0;
			}
		}

		private decimal ComputeTotalAmountForImport()
		{
			// Import rows carry their own amounts, which are summed here; a null collection gives
			// 0.
			return _miscTrans?.Select(mt => mt.Amount).Sum() ?? 0;
		}

		private decimal ComputeTotalAmountForMassAdd()
		{
			// Multiplication binds before ??, so 4 rows at an amount of 25.00 give 100.00; if the
			// option amount is null, the product is null and the result is 0.
			return TransactionCount * FormModel?.MiscellaneousTransactionOptions?.Amount ?? 0;
		}

		#region Method Overrides

		protected override void OnActivated(MoveDirection Direction)
		{
			// Populates only when arriving forward, so returning here from a later page keeps the
			// current list.
			if (Direction == MoveDirection.Next)
			{
				PopulateTranRecords();
				SetTableColumnRenderings();
			}
		}

		private void PopulateTranRecords()
		{
			// Set before the work is queued so that Next stays disabled until the queued work
			// resets it.
			IsLoading = true;
			_miscTrans.Clear();
			ThreadingHelper.QueueWork(() =>
			{
				switch (FormModel?.SelectedActivityOption)
				{
					case MiscTranWizardType.MassAdd:
						PopulateTranRecordsForMassAdd();
						break;

					case MiscTranWizardType.Import:
						PopulateTranRecordsForImport();
						break;
				}
				IsLoading = false;
			// Attached after population because population may replace MiscTrans, and the handler
			// must sit on the final collection.
			if(_miscTrans != null)
            {
				_miscTrans.CollectionChanged += new NotifyCollectionChangedEventHandler(_miscTrans_AllItemsCollectionChanged);
			}
				return;
			});
		}

		private void PopulateTranRecordsForImport()
		{
			MiscTrans = FormModel.MiscTransactions;
		}

		private void PopulateTranRecordsForMassAdd()
		{
			try
			{
                    if (IsLaunchedFromShutoff)
                    {
						// Both branches sort by ApplicationID; the shutoff branch sends the raw
						// limit XML, and the other branch asks the form model for a limit.
						var miscTrans = RemoteObjects.Invoke<ITransaction, ModelCollection<MiscellaneousTransaction>>(objTransaction => objTransaction.ListReviewTransactionsForMiscellaneousTransactionFromShutoff(strLimitOptionXML, TransactionsSortType.ApplicationID, false));
						MiscTrans = new ObservableCollection<MiscellaneousTransaction>(miscTrans);
					}
					else
					{
						var miscTrans = RemoteObjects.Invoke<ITransaction, ModelCollection<MiscellaneousTransaction>>(objTransaction => objTransaction.ListReviewTransactionsForMiscellaneousTransaction(FormModel.GetLimit(IsLaunchedFromShutoff), TransactionsSortType.ApplicationID, false));
						MiscTrans = new ObservableCollection<MiscellaneousTransaction>(miscTrans);
				}
			}
			catch (Exception ex)
			{
				// On failure MiscTrans is not reassigned, so the list stays as the cleared
				// collection, the count is 0 and Next stays disabled.
				ex.Publish();
			}
		}

		private void SetTableColumnRenderings()
		{
			// Only the table matching the selected option is shown; with no option selected,
			// neither is.
			RenderMassAddTable = SetColumnRendering(MiscTranWizardType.MassAdd);
			RenderImportTable = SetColumnRendering(MiscTranWizardType.Import);
		}

		private bool SetColumnRendering(MiscTranWizardType miscTranWizardType)
		{
			return miscTranWizardType == FormModel?.SelectedActivityOption;
		}

		protected override void OnDeactivated(MoveDirection direction)
		{
			if(_miscTrans != null)
            {
				// A new delegate for the same instance method compares equal, so this removes the
				// handler attached after loading.
				_miscTrans.CollectionChanged -= new NotifyCollectionChangedEventHandler(_miscTrans_AllItemsCollectionChanged);
			}

			switch (direction)
			{
				case MoveDirection.Next:
					StoreFormModelInfo();
					break;

				case MoveDirection.Back:
					// Going back discards the list so that the next forward visit reloads it from
					// the changed settings.
					ClearTranRecords();
					break;
			}
		}

		private void ClearTranRecords()
		{
			// When the list is null or already empty, no change notifications are raised.
			if (_miscTrans?.Count > 0)
			{
				_miscTrans.Clear();
				OnPropertyChanged(() => TransactionCount);
				OnPropertyChanged(() => TotalAmount);
			}
		}

		private void StoreFormModelInfo()
		{
			// Saves any deletions made on this page into the form model for later steps.
			FormModel.MiscTransactions = MiscTrans.ToModelCollection();
		}
		#endregion

		protected override bool ValidateMoveNextCore()
		{
			return true;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}
	}
}
