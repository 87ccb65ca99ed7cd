/*
 * Wizard page for an NSF transaction, where the user selects pay-method details of the NSF payment
 * record chosen on the previous page. On forward activation the child
 * SelectNSFPayMethodsWizardViewModel gets that payment record, and Next follows the child's
 * CanContinue property. Validating Next asks the remote transaction service for the NSF fee and
 * stores the built NsfFeeViewModel in the shared form model. When the user comes back from the
 * next page, that fee is kept in LastNsfFee, so its reversal date and comment return if the same
 * payment is used again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages;

public class TransactionsWizardSelectNSFPayMethodsPageViewModel : WizardPageViewModel
{
	private readonly SelectNSFPayMethodsWizardViewModel _SelectNSFPayMethodsWizardViewModel;

	/// <summary>
	/// Set when the page is re-entered from the next page; CreateNsfFee reuses its ReversalDate and
	/// Comment when the PayMasterID matches.
	/// </summary>
	private NsfFeeViewModel LastNsfFee;

	public TransactionsWizardFormViewModel FormModel => base.FormModel as TransactionsWizardFormViewModel;

	public TransactionsType SelectedTransactionsWizardType => FormModel.SelectedTransactionsWizardType;

	public SelectNSFPayMethodsWizardViewModel SelectNSFPayMethodsWizardViewModel => _SelectNSFPayMethodsWizardViewModel;

	public override IWin32Window Owner
	{
		get
		{
			return base.Owner;
		}
		set
		{
			base.Owner = value;
			SelectNSFPayMethodsWizardViewModel.OwnerForm = value;
		}
	}

	public TransactionsWizardSelectNSFPayMethodsPageViewModel()
	{
		base.Name = ResourceHolder.GetString("TransactionsWizard.SelectNSFPayMethodsPage.Title");
		base.Description = ResourceHolder.GetString("TransactionsWizard.SelectNSFPayMethodsPage.Description");
		_SelectNSFPayMethodsWizardViewModel = new SelectNSFPayMethodsWizardViewModel();
		_SelectNSFPayMethodsWizardViewModel.PropertyChanged += SelectNSFPayMethodsWizardViewModel_PropertyChanged;
	}

	private void SelectNSFPayMethodsWizardViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Only a change of CanContinue affects whether Next is enabled.
		if (e.PropertyName == "CanContinue")
		{
			RaiseCanMoveNextChanged();
		}
	}

	/// <summary>
	/// Next needs the NSF type and a child view model that reports it can continue.
	/// </summary>
	protected override bool GetCanMoveNextCore()
	{
		if (SelectedTransactionsWizardType != TransactionsType.NSF)
		{
			return false;
		}
		if (!SelectNSFPayMethodsWizardViewModel.CanContinue)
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
			// The payment record is assigned before ActivateNextPopulate runs.
			SelectNSFPayMethodsWizardViewModel.ActivePaymentRecord = FormModel.SelectedNSFPaymentRecord;
			SelectNSFPayMethodsWizardViewModel.ActivateNextPopulate();
			RaiseCanMoveNextChanged();
			break;
		case MoveDirection.Back:
			// The fee built for the next page is kept in LastNsfFee and removed from the form
			// model; ValidateMoveNextCore builds a new one.
			LastNsfFee = FormModel.SelectedAddNSFFee;
			FormModel.SelectedAddNSFFee = null;
			break;
		}
	}

	protected override void OnDeactivated(MoveDirection Direction)
	{
		// The condition holds only for Back. Clearing the record makes CreateNsfFee return null
		// until a forward activation sets it again.
		if (Direction != MoveDirection.Next && Direction == MoveDirection.Back)
		{
			SelectNSFPayMethodsWizardViewModel.ActivePaymentRecord = null;
		}
	}

	protected override bool ValidateMoveNextCore()
	{
		// A null fee blocks navigation. Any remote or other failure has already been shown in a
		// message box.
		NsfFeeViewModel nsfFee = CreateNsfFee();
		if (nsfFee != null)
		{
			FormModel.SelectedAddNSFFee = nsfFee;
			return true;
		}
		return false;
	}

	protected override bool ValidateMoveBackCore()
	{
		return true;
	}

	private NsfFeeViewModel CreateNsfFee()
	{
		try
		{
			PaymentRecordViewModel activePaymentRecord = SelectNSFPayMethodsWizardViewModel.ActivePaymentRecord;
			// A missing payment record or account returns null without any message.
			if (activePaymentRecord == null)
			{
				return null;
			}
			if (FormModel.SelectedAccount == null)
			{
				return null;
			}
			IEnumerable<PayMethodDetail> selectedDetails = SelectNSFPayMethodsWizardViewModel.SelectedPayMethodDetails.Select((SelectablePayMethodDetailViewModel o) => o.Model);
			NsfFeeParameters Parameters = new NsfFeeParameters
			{
				NsfAccount = FormModel.SelectedAccount,
				NsfDetails = new ModelCollection<PayMethodDetail>(selectedDetails)
			};
			// The fee amount comes from the remote FetchNsfFee call. Payment date, details and
			// PayMasterID are then copied from the local selection.
			NsfFee nsfFee = RemoteObjects.Invoke((ITransaction r) => r.FetchNsfFee(Parameters));
			nsfFee.PaymentDate = activePaymentRecord.PaymentDate;
			nsfFee.NsfPayMethodDetails = new ModelCollection<PayMethodDetail>();
			nsfFee.NsfPayMethodDetails.AddRange(selectedDetails);
			nsfFee.PayMasterID = activePaymentRecord.PayMasterID;
			// Example: LastNsfFee has PayMasterID 42 and the active record has 42, so the earlier
			// date and comment are kept. With 43, the date becomes today and the comment becomes
			// empty.
			if (LastNsfFee != null && activePaymentRecord.PayMasterID == LastNsfFee.PayMasterID)
			{
				nsfFee.ReversalDate = LastNsfFee.ReversalDate;
				nsfFee.Comment = LastNsfFee.Comment;
			}
			else
			{
				nsfFee.ReversalDate = DateTime.Today;
				nsfFee.Comment = string.Empty;
			}
			NsfFeeViewModel nsfFeeViewModel = new NsfFeeViewModel(nsfFee);
			nsfFeeViewModel.AllPaymentPayMethodDetails.AddRange(SelectNSFPayMethodsWizardViewModel.AllPayMethodDetails.Cast<PayMethodDetailViewModel>());
			return nsfFeeViewModel;
		}
		catch (FacadeException ex)
		{
			MessageBox.Show(Owner, CustomMessage.Get(ex), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}
		catch (Exception ex)
		{
			MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.Technical), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}
	}

	protected override Type GetNextPageModelCore()
	{
		return typeof(TransactionsWizardEditNSFPageViewModel);
	}

	protected override Type GetBackPageModelCore()
	{
		// Back always goes to the account and payment selection page.
		return typeof(TransactionsWizardSelectAccountPaymentPageViewModel);
	}
}
