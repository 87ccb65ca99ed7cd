/*
 * Wizard page where the user picks an account and one of its payment records for a reversal or NSF
 * transaction. It wraps a SelectTransactionAccountWizardViewModel and listens to its lookup,
 * filter and refresh events, so that whether Next is enabled is worked out again whenever one of
 * the conditions behind it changes. On forward activation it pushes the chosen transaction type
 * and any account already held by the shared form model into that child. On forward deactivation
 * it writes the account back, and stores the selected payment record in the form-model field that
 * matches the type. The transaction type also picks the title and the next page.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectAccount;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages;

public class TransactionsWizardSelectAccountPaymentPageViewModel : WizardPageViewModel
{
	/// <summary>
	/// Created once in the constructor and kept for the page's lifetime, so lookup and filter state
	/// survive Back and Next round trips.
	/// </summary>
	private readonly SelectTransactionAccountWizardViewModel _SelectTransactionAccountWizardViewModel;

	public SelectTransactionAccountWizardViewModel SelectTransactionAccountWizardViewModel => _SelectTransactionAccountWizardViewModel;

	public TransactionsWizardFormViewModel FormModel => base.FormModel as TransactionsWizardFormViewModel;

	public TransactionsType SelectedTransactionsWizardType => FormModel.SelectedTransactionsWizardType;

	public override IWin32Window Owner
	{
		get
		{
			return base.Owner;
		}
		set
		{
			base.Owner = value;
			// Forwarding the owner lets windows shown by the child view model use the same owner
			// as this page.
			SelectTransactionAccountWizardViewModel.OwnerForm = value;
		}
	}

	public TransactionsWizardSelectAccountPaymentPageViewModel()
	{
		_SelectTransactionAccountWizardViewModel = new SelectTransactionAccountWizardViewModel();
		// Each subscribed event can change one of the conditions checked in GetCanMoveNextCore, so
		// every handler ends by re-raising CanMoveNext.
		_SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.PropertyChanged += SelectTransactionAccountWizardViewModel_AccountLookupViewModelEx_PropertyChanged;
		_SelectTransactionAccountWizardViewModel.FilterConditions.SelectedItemChanged += SelectTransactionAccountWizardViewModel_FilterConditions_SelectedItemChanged;
		_SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.SelectedAccountChanged += SelectTransactionAccountWizardViewModel_AccountLookupViewModelEx_SelectedAccountChanged;
		_SelectTransactionAccountWizardViewModel.IsRefreshingChanged += SelectTransactionAccountWizardViewModel_IsRefreshingChanged;
		_SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.Cleared += SelectTransactionAccountWizardViewModel_AccountLookupViewModelEx_Cleared;
	}

	private void SelectTransactionAccountWizardViewModel_AccountLookupViewModelEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Other property changes on the lookup are ignored; only a start or end of an account
		// lookup affects navigation.
		if (e.PropertyName == "IsLookingUpAccount")
		{
			RaiseWizardButtonEvents();
		}
	}

	private void SelectTransactionAccountWizardViewModel_AccountLookupViewModelEx_Cleared(object sender, EventArgs e)
	{
		// Clearing the lookup also clears the form model's account, so the next forward activation
		// has no account to restore into the lookup.
		FormModel.SelectedAccount = null;
	}

	private void SelectTransactionAccountWizardViewModel_AccountLookupViewModelEx_SelectedAccountChanged(object sender, EventArgs e)
	{
		RaiseWizardButtonEvents();
	}

	private void SelectTransactionAccountWizardViewModel_FilterConditions_SelectedItemChanged(object sender, EventArgs e)
	{
		RaiseWizardButtonEvents();
	}

	private void SelectTransactionAccountWizardViewModel_IsRefreshingChanged(object sender, EventArgs e)
	{
		RaiseWizardButtonEvents();
	}

	/// <summary>
	/// Checks run in order: refreshing, lookup in progress, no type, no account. Next is enabled
	/// only if all four pass, e.g. a selected account while a refresh runs still gives false.
	/// </summary>
	protected override bool GetCanMoveNextCore()
	{
		if (SelectTransactionAccountWizardViewModel.IsRefreshing)
		{
			return false;
		}
		if (SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.IsLookingUpAccount)
		{
			return false;
		}
		if (SelectTransactionAccountWizardViewModel.TransactionsType == TransactionsType.None)
		{
			return false;
		}
		if (SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.SelectedAccount == null)
		{
			return false;
		}
		return true;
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

	protected override void OnActivated(MoveDirection Direction)
	{
		switch (Direction)
		{
		case MoveDirection.Next:
			// SetPageTitle throws NotSupportedException for any type other than Reversal or NSF,
			// before the child is touched.
			SetPageTitle();
			SelectTransactionAccountWizardViewModel.TransactionsType = SelectedTransactionsWizardType;
			{
				Account selectedAccount = FormModel.SelectedAccount;
				if (selectedAccount != null)
				{
					// A null Customer or Location shows as an empty string rather than null.
					SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.DisplayAccountNumber = ((selectedAccount.Customer != null) ? selectedAccount.Customer.AccountNo : string.Empty);
					SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.DisplayLocationNumber = ((selectedAccount.Location != null) ? selectedAccount.Location.LocationNo : string.Empty);
					SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.SelectedAccount = FormModel.SelectedAccount;
				}
			}
			// Runs only after the type and any restored account have been assigned.
			SelectTransactionAccountWizardViewModel.ActivateNextPopulate();
			RaiseWizardButtonEvents();
			SelectTransactionAccountWizardViewModel.RaiseSearchButtonEvents();
			break;
		// Returning from a later page leaves the child's state as it was.
		case MoveDirection.Back:
			break;
		}
	}

	protected override void OnDeactivated(MoveDirection Direction)
	{
		switch (Direction)
		{
		case MoveDirection.Next:
			FormModel.SelectedAccount = SelectTransactionAccountWizardViewModel.AccountLookupViewModelEx.SelectedAccount;
			// Only Reversal and NSF store the payment record, each in its own form-model field.
			switch (SelectedTransactionsWizardType)
			{
			case TransactionsType.Reversal:
				FormModel.SelectedReversalPaymentRecord = SelectTransactionAccountWizardViewModel.SelectedPaymentRecord;
				break;
			case TransactionsType.NSF:
				FormModel.SelectedNSFPaymentRecord = SelectTransactionAccountWizardViewModel.SelectedPaymentRecord;
				break;
			}
			break;
		case MoveDirection.Back:
			// With the type set to None, GetCanMoveNextCore returns false until a forward
			// activation assigns the type again.
			SelectTransactionAccountWizardViewModel.TransactionsType = TransactionsType.None;
			break;
		}
	}

	private void SetPageTitle()
	{
		TransactionsType selectedTransactionsWizardType = SelectedTransactionsWizardType;
		switch (selectedTransactionsWizardType)
		{
		case TransactionsType.Reversal:
			base.Name = ResourceHolder.GetString("TransactionsWizard.SelectAccountPaymentPage.Reversal.Title");
			base.Description = ResourceHolder.GetString("TransactionsWizard.SelectAccountPaymentPage.Reversal.Description");
			break;
		case TransactionsType.NSF:
			base.Name = ResourceHolder.GetString("TransactionsWizard.SelectAccountPaymentPage.NSF.Title");
			base.Description = ResourceHolder.GetString("TransactionsWizard.SelectAccountPaymentPage.NSF.Description");
			break;
		default:
			throw new NotSupportedException(SelectedTransactionsWizardType.ToString());
		}
	}

	/// <summary>
	/// Only CanMoveNext is raised, because the Back, Finish and Cancel checks return constants.
	/// </summary>
	private void RaiseWizardButtonEvents()
	{
		RaiseCanMoveNextChanged();
	}

	protected override bool ValidateMoveNextCore()
	{
		return true;
	}

	protected override bool ValidateMoveBackCore()
	{
		return true;
	}

	/// <summary>
	/// Reversal leads to the reversal edit page and NSF to the NSF pay-method page; any other type
	/// throws.
	/// </summary>
	protected override Type GetNextPageModelCore()
	{
		TransactionsType selectedTransactionsWizardType = SelectedTransactionsWizardType;
		Type result = selectedTransactionsWizardType switch
		{
			TransactionsType.Reversal => typeof(TransactionsWizardEditReversalPageViewModel), 
			TransactionsType.NSF => typeof(TransactionsWizardSelectNSFPayMethodsPageViewModel), 
			_ => throw new NotSupportedException(SelectedTransactionsWizardType.ToString()), 
		};
		return result;
	}
}
