/*
 * Drives the transaction-selection step of a wizard for reversals and NSF fees, wrapping a
 * SelectTransactionWizardViewModel that lists records and raises Add and Edit events. The page
 * passes its wait cursor and owner window through to the nested model, and re-evaluates whether
 * Next is allowed when the filter selection or refresh state changes. Add stores FormMode.Add on
 * the shared form model and asks for the next page. Edit first loads the selected record through
 * the remote ITransaction service and stores a view model on the form model, and only then asks
 * for the next page. SelectedAction, cleared on forward activation and on Back, decides which page
 * follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Transactions;
using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages
{
	public class TransactionsWizardTransactionsPageViewModel :
		WizardPageViewModel
	{
		/// <summary>
		/// Created in the constructor and subscribed to there, so the page reacts to its selection,
		/// refresh and button events for as long as the page exists.
		/// </summary>
		private readonly SelectTransactionWizardViewModel _SelectTransactionWizardViewModel;

		public SelectTransactionWizardViewModel SelectTransactionWizardViewModel
		{
			get { return _SelectTransactionWizardViewModel; }
		}

		/// <summary>
		/// Uses an "as" cast, so it is null when the base form model is another type; the
		/// properties below would then throw NullReferenceException.
		/// </summary>
		public new TransactionsWizardFormViewModel FormModel
		{
			get { return base.FormModel as TransactionsWizardFormViewModel; }
		}

		public TransactionsType SelectedTransactionsWizardType
		{
			get { return FormModel.SelectedTransactionsWizardType; }
		}

		public IEnumerable<TransactionType> SelectedTransactionTypes
		{
			get { return FormModel.SelectedTransactionTypes; }
		}

		/// <summary>
		/// The nested model owns the wait cursor; its UseWaitCursor change notification is
		/// re-raised from this page in the PropertyChanged handler.
		/// </summary>
		public override bool UseWaitCursor
		{
			get { return SelectTransactionWizardViewModel.UseWaitCursor; }
			set { SelectTransactionWizardViewModel.UseWaitCursor = value; }
		}

		private FormMode SelectedAction { get; set; }

		public override IWin32Window Owner
		{
			get { return base.Owner; }
			// Also hands the window to the nested model so the dialogs it opens share this page's
			// owner.
			set
			{
				base.Owner = value;
				SelectTransactionWizardViewModel.OwnerForm = value;
			}
		}
		
		public TransactionsWizardTransactionsPageViewModel()
		{
			_SelectTransactionWizardViewModel = new SelectTransactionWizardViewModel();
			_SelectTransactionWizardViewModel.FilterConditions.SelectedItemChanged += SelectTransactionWizardViewModel_FilterConditions_SelectedItemChanged;
			_SelectTransactionWizardViewModel.PropertyChanged += SelectTransactionWizardViewModel_PropertyChanged;
			_SelectTransactionWizardViewModel.AddClicked += SelectTransactionWizardViewModel_AddClicked;
			_SelectTransactionWizardViewModel.EditClicked += SelectTransactionWizardViewModel_EditClicked;
		}

		#region Events

		private void SelectTransactionWizardViewModel_FilterConditions_SelectedItemChanged(object sender, EventArgs e)
		{
			RaiseCanMoveNextChanged();
		}

		private void SelectTransactionWizardViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				// IsRefreshing is one of the conditions in GetCanMoveNextCore, so Next is
				// re-checked when a refresh starts and when it ends.
				case "IsRefreshing":
					RaiseCanMoveNextChanged();
					break;
				case "UseWaitCursor":
					OnPropertyChanged(() => UseWaitCursor);
					break;
			}
		}

		private void SelectTransactionWizardViewModel_AddClicked(object sender, EventArgs e)
		{
			// Both copies are set before RaiseRequestNextPage so that GetNextPageModelCore sees
			// Add and the later pages can read it from the form model.
			SelectedAction = FormMode.Add;
			FormModel.SelectedAction = SelectedAction;
			RaiseRequestNextPage();
		}

		private void SelectTransactionWizardViewModel_EditClicked(object sender, EventArgs e)
		{
			// The next page is requested only when loading the record succeeds; any wizard type
			// other than Reversal or NSF throws.
			SelectedAction = FormMode.Modify;
			FormModel.SelectedAction = SelectedAction;
			switch (SelectedTransactionsWizardType)
			{
				case TransactionsType.Reversal:
					if (DoEditReversalCore()) RaiseRequestNextPage();
					break;
				case TransactionsType.NSF:
					if (DoEditNsfCore()) RaiseRequestNextPage();
					break;
				default:
					throw new NotSupportedException(SelectedTransactionsWizardType.ToString());
			}
		}

		#endregion Events

		/// <summary>
		/// Loads the reversal by the selected record's PayMasterID and returns true only when it
		/// exists. If the service returns null, it shows the NoLongerExists notice, refreshes the
		/// list and returns false. Any exception is shown in an error box and yields false: a
		/// FacadeException with its own message, anything else as ErrorType.Error.
		/// </summary>
		private Boolean DoEditReversalCore()
		{
			try
			{
				var Model = RemoteObjects.Invoke<ITransaction, PaymentReversal>(r => r.GetReversal(SelectTransactionWizardViewModel.SelectedTransactionRecord.PayMasterID));
				if (Model != null)
				{
					FormModel.SelectedEditPaymentReversal = new PaymentReversalViewModel(Model);
					return true;
				}
				var Message = ResourceHolder.GetMessage(ClientExceptionName.NoLongerExists);
				MessageBox.Show(Owner, Message, base.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
				SelectTransactionWizardViewModel.RefreshCommand.Execute();
			}
			catch (FacadeException Ex)
			{
				MessageBox.Show(Owner, CustomMessage.Get(Ex), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Owner, CustomMessage.Get(Ex, ErrorType.Error), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
			}
			return false;
		}

		/// <summary>
		/// Works like DoEditReversalCore, but also loads the NSF pay-method details for the fee's
		/// PayMasterID before storing the view model, so a failure in either call leaves
		/// SelectedEditNSFFee unchanged.
		/// </summary>
		private Boolean DoEditNsfCore()
		{
			try
			{
				var Model = RemoteObjects.Invoke<ITransaction, NsfFee>(r => r.GetNsfFee(SelectTransactionWizardViewModel.SelectedTransactionRecord.PayMasterID));
				if (Model != null)
				{
					var NsfFeeViewModel = new NsfFeeViewModel(Model);
					var AllPaymentPayMethodDetails = RemoteObjects.Invoke<ITransaction, ModelCollection<PayMethodDetail>>(r => r.ListPayMethodDetailsForNSF(Model.PayMasterID));
					// If the details call returns null, Select throws ArgumentNullException, which
					// the general catch below reports as an error.
					NsfFeeViewModel.AllPaymentPayMethodDetails.AddRange(AllPaymentPayMethodDetails.Select(o => new PayMethodDetailViewModel(o)));
					FormModel.SelectedEditNSFFee = NsfFeeViewModel;
					return true;
				}
				var Message = ResourceHolder.GetMessage(ClientExceptionName.NoLongerExists);
				MessageBox.Show(Owner, Message, base.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
				SelectTransactionWizardViewModel.RefreshCommand.Execute();
			}
			catch (FacadeException Ex)
			{
				MessageBox.Show(Owner, CustomMessage.Get(Ex), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Owner, CustomMessage.Get(Ex, ErrorType.Error), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
			}
			return false;
		}

		#region Wizard Operations

		protected override Boolean GetCanMoveNextCore()
		{
			// For example, a record can be selected while a refresh is still running, and Next
			// stays disabled until IsRefreshing turns false.
			return (SelectedTransactionsWizardType != TransactionsType.None)
				&& !SelectTransactionWizardViewModel.IsRefreshing
				&& SelectTransactionWizardViewModel.SelectedTransactionRecord != null;
		}

		protected override Boolean GetCanMoveBackCore()
		{
			return true;
		}

		protected override Boolean GetCanFinishCore()
		{
			// This page never finishes the wizard; Back and Cancel are always allowed.
			return false;
		}

		protected override Boolean GetCanCancelCore()
		{
			return true;
		}

		protected override PageVisibilityOverride GetShowNextButtonOverride()
		{
			return PageVisibilityOverride.Visible;
		}

		protected override void OnActivated(MoveDirection Direction)
		{
			// Only arriving from the previous page resets the action, sets the type, updates the
			// page text and repopulates the list; returning from a later page keeps the list and
			// the selection.
			if (Direction == MoveDirection.Next)
			{
				SelectedAction = FormMode.None;
				SelectTransactionWizardViewModel.TransactionsType = SelectedTransactionsWizardType;
				SetPageText();
				SelectTransactionWizardViewModel.ActivateNextPopulate();
				RaiseCanMoveNextChanged();
			}
		}

		protected override void OnDeactivated(MoveDirection Direction)
		{
			switch (Direction)
			{
				case MoveDirection.Next:
					break;
				case MoveDirection.Back:
					// Going back clears the action and the nested type so that the next forward
					// entry starts fresh; leaving by Next keeps this state for the later pages.
					SelectedAction = FormMode.None;
					SelectTransactionWizardViewModel.TransactionsType = TransactionsType.None;
					break;
			}
		}

		private void SetPageText()
		{
			// Name also serves as the caption of this page's message boxes. Any type other than
			// Reversal or NSF, None included, throws.
			switch (SelectedTransactionsWizardType)
			{
				case TransactionsType.Reversal:
					base.Name = ResourceHolder.GetString("TransactionsWizard.TransactionsPage.Reversal.Title");
					base.Description = ResourceHolder.GetString("TransactionsWizard.TransactionsPage.Reversal.Description");
					break;
				case TransactionsType.NSF:
					base.Name = ResourceHolder.GetString("TransactionsWizard.TransactionsPage.NSF.Title");
					base.Description = ResourceHolder.GetString("TransactionsWizard.TransactionsPage.NSF.Description");
					break;
				default:
					throw new NotSupportedException(SelectedTransactionsWizardType.ToString());
			}
		}

		/// <summary>
		/// Next taken without Add or Edit edits the selected record as the Edit button does; the
		/// Edit handler moves on itself once the record is loaded, so this move is not made.
		/// </summary>
		protected override Boolean ValidateMoveNextCore()
		{
			if (SelectedAction == FormMode.None)
			{
				SelectTransactionWizardViewModel.EditCommand.Execute();
				return false;
			}
			return true;
		}

		protected override Boolean ValidateMoveBackCore()
		{
			return true;
		}

		/// <summary>
		/// Which page follows depends on SelectedAction, set only by the Add or Edit handlers;
		/// None, after OnActivated resets it, is Next taken straight away, which edits the selected
		/// record (see ValidateMoveNextCore).
		/// </summary>
		protected override Type GetNextPageModelCore()
		{
			switch (SelectedAction)
			{
				// Add continues to choosing an account payment, while None and Modify go to the
				// edit page for the current wizard type.
				case FormMode.Add:
					return typeof(TransactionsWizardSelectAccountPaymentPageViewModel);
				case FormMode.None:
				case FormMode.Modify:
					switch (SelectedTransactionsWizardType)
					{
						case TransactionsType.Reversal:
							return typeof(TransactionsWizardEditReversalPageViewModel);
						case TransactionsType.NSF:
							return typeof(TransactionsWizardEditNSFPageViewModel);
						default:
							throw new NotSupportedException(SelectedTransactionsWizardType.ToString());
					}
				default:
					throw new NotSupportedException(SelectedAction.ToString());
			}
		}

		#endregion Wizard Operations
	}
}
