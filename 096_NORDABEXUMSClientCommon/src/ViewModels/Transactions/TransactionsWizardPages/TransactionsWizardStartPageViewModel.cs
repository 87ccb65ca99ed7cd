/*
 * First page of the transactions wizard, where the user picks a transaction type from the form
 * model's list. The Next button is force-hidden, so picking a type through
 * SelectTransactionsWizardTypeCommand sets the selection and asks the wizard to advance at once.
 * The page keeps its own selection and copies it to the shared form model on forward deactivation.
 * Coming back to this page clears both copies.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using System.Collections.Generic;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages;

public class TransactionsWizardStartPageViewModel : WizardPageViewModel
{
	private TransactionsWizardTypeViewModel _SelectedWizardType;

	private readonly DelegateCommand<TransactionsWizardTypeViewModel> _SelectTransactionsWizardTypeCommand;

	public TransactionsWizardFormViewModel FormModel => base.FormModel as TransactionsWizardFormViewModel;

	public IEnumerable<TransactionsWizardTypeViewModel> AllWizardTypes => FormModel.AllWizardTypes;

	public TransactionsWizardTypeViewModel SelectedWizardType
	{
		get
		{
			return _SelectedWizardType;
		}
		set
		{
			// Assigning the same value does nothing. A change raises both properties, because
			// SelectedTransactionWizardType is derived from this one, and then re-evaluates Next.
			if (_SelectedWizardType != value)
			{
				_SelectedWizardType = value;
				OnPropertyChanged(() => SelectedWizardType);
				OnPropertyChanged(() => SelectedTransactionWizardType);
				base.RaiseCanMoveNextChanged();
			}
		}
	}

	public TransactionsType SelectedTransactionWizardType
	{
		get
		{
			if (SelectedWizardType != null)
			{
				return SelectedWizardType.TransactionsWizardType;
			}
			// No selection maps to None, which disables Next.
			return TransactionsType.None;
		}
	}

	public ICommand SelectTransactionsWizardTypeCommand => _SelectTransactionsWizardTypeCommand;

	public TransactionsWizardStartPageViewModel()
	{
		base.Name = ResourceHolder.GetString("TransactionsWizard.StartPage.Title");
		base.Description = ResourceHolder.GetString("TransactionsWizard.StartPage.Description");
		_SelectTransactionsWizardTypeCommand = new DelegateCommand<TransactionsWizardTypeViewModel>(DoSelectTransactionsWizardTypeCommand, CanDoSelectTransactionsWizardTypeCommand);
	}

	private void DoSelectTransactionsWizardTypeCommand(TransactionsWizardTypeViewModel ItemViewModel)
	{
		// CanDoSelectTransactionsWizardTypeCommand always returns true, so the selection and the
		// page request always happen.
		if (CanDoSelectTransactionsWizardTypeCommand(ItemViewModel))
		{
			SelectedWizardType = ItemViewModel;
			// With the Next button hidden, this request is how the page moves forward after a
			// choice.
			base.RaiseRequestNextPage();
		}
	}

	private bool CanDoSelectTransactionsWizardTypeCommand(TransactionsWizardTypeViewModel ItemViewModel)
	{
		return true;
	}

	protected override bool GetCanMoveNextCore()
	{
		if (SelectedTransactionWizardType != TransactionsType.None)
		{
			return true;
		}
		return false;
	}

	protected override bool GetCanMoveBackCore()
	{
		return false;
	}

	protected override bool GetCanFinishCore()
	{
		return false;
	}

	protected override bool GetCanCancelCore()
	{
		return true;
	}

	protected override bool GetShowBackButton()
	{
		return false;
	}

	protected override PageVisibilityOverride GetShowNextButtonOverride()
	{
		return PageVisibilityOverride.ForceHide;
	}

	protected override void OnActivated(MoveDirection Direction)
	{
		switch (Direction)
		{
		case MoveDirection.Next:
			// Loads any type already held by the form model into the page.
			SelectedWizardType = FormModel.SelectedWizardType;
			break;
		case MoveDirection.Back:
			// Coming back to the start page clears both selections, so a new type must be chosen
			// before going on.
			FormModel.SelectedWizardType = null;
			SelectedWizardType = null;
			break;
		}
	}

	protected override void OnDeactivated(MoveDirection Direction)
	{
		if (Direction == MoveDirection.Next)
		{
			FormModel.SelectedWizardType = SelectedWizardType;
		}
	}

	protected override bool ValidateMoveNextCore()
	{
		return true;
	}

	protected override bool ValidateMoveBackCore()
	{
		// Back is also disabled and its button hidden, since this is the first page.
		return false;
	}
}
