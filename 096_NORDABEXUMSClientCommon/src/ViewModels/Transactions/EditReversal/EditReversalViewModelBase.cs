namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


/// <summary>
/// Provides a foundation for managing reversal data.
/// </summary>
public abstract class EditReversalViewModelBase : FormViewModelBase
{
    //** Fields

    ///  Locking object for single access to PopultePayments.
    protected readonly object PopulateLock = new();

    /// <summary>Provides list of allowed related transaction types.</summary>
    private static readonly IEnumerable<TransactionType> relatedTransactionTypes = new[] { TransactionType.DepositReturned, TransactionType.DiversionAccountPayment };

    /// <summary>Payment details referring to this reversal</summary>
    private readonly BindingListFilterConditionsViewModel<ReversalPaymentDetailViewModel> _filterConditions;

    /// <summary>Shortcut reference to standard viewmodel resource labels</summary>
    private static readonly ResourceManager _labelResource = new("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));

    /// <summary>Active editing viewmodel.</summary>
    private PaymentReversalViewModel _activePaymentReversal;

    /// <summary> Indicates whether this instance is refreshing.</summary>
    private int _isRefreshing;

    /// <summary> Indicates whether this instance is saving.</summary>
    private int _isSaving;


    //** Constructors

    /// <summary>
    /// Initializes the related transaction control collections.
    /// </summary>
    protected EditReversalViewModelBase()
    {
        _filterConditions = new BindingListFilterConditionsViewModel<ReversalPaymentDetailViewModel>();
    }


    //** Properties

    /// <summary>
    /// Gets a value indicating whether the current user has permission to
    /// perform add operations on the form.
    /// </summary>
    public static bool HasAddPermission =>
        AccessHelper.CanAdd(UMSActivity.frmEditReversal);

    /// <summary>
    /// Gets a value indicating whether the current user has permission to
    /// perform edit operations on the form.
    /// </summary>
    public static bool HasEditPermission =>
        AccessHelper.CanModify(UMSActivity.frmEditReversal);

    /// <summary>
    /// Gets a value indicating whether the current user has permission to
    /// perform delete operations on the form.
    /// </summary>
    public static bool HasDeletePermission =>
        AccessHelper.CanDelete(UMSActivity.frmEditReversal);

    /// <summary>
    ///  Prvides list of allowed related transaction types.
    /// </summary>
    public static IEnumerable<TransactionType> RelatedTransactionTypes => relatedTransactionTypes;


    /// <summary>
    /// Transient store of the new PayMasterID of the newly inserted reversal 
    /// </summary>
    internal long ReversalPayMasterID { get; set; }


    /// <summary>
    /// Active editing viewmodel.
    /// </summary>
    public PaymentReversalViewModel ActivePaymentReversal
    {
        get => _activePaymentReversal;
        set
        {
            if (_activePaymentReversal == value) { return; }

            _activePaymentReversal = value;
            OnPropertyChanged(() => ActivePaymentReversal);
            RaiseSaveEvents();
        }
    }

    /// <summary>
    /// Payment details referring to this reversal
    /// </summary>
    public BindingListFilterConditionsViewModel<ReversalPaymentDetailViewModel> FilterConditions => _filterConditions;

    /// <summary>Show all payment detail record choices.</summary>
    public IEnumerable<ReversalPaymentDetailViewModel> AllPaymentDetails => FilterConditions.AllItems;

    /// <summary>Show filtered payment detail record choices.</summary>
    public IEnumerable<ReversalPaymentDetailViewModel> DisplayPaymentDetails => FilterConditions.DisplayItems;

    /// <summary>Returns sum of all in list.</summary>
    public decimal TotalAmount =>
        AllPaymentDetails.Sum(o => o.Amount);

    /// <summary>
    /// Indicates whether this instance is refreshing.
    /// </summary>
    public bool IsRefreshing
    {
        // A counter so overlapping refreshes keep the flag true until each has ended; true and
        // false must be set in pairs.
        get => _isRefreshing > 0;
        set
        {
            if (value) { Interlocked.Increment(ref _isRefreshing); }
            else { Interlocked.Decrement(ref _isRefreshing); }

            OnPropertyChanged(() => IsRefreshing);
            OnPropertyChanged(() => CanInteract);
            RaiseSaveEvents();
        }
    }

    /// <summary>
    /// Indicates whether this instance is saving.
    /// </summary>
    public bool IsSaving
    {
        get => _isSaving > 0;
        set
        {
            if (value) { Interlocked.Increment(ref _isSaving); }
            else { Interlocked.Decrement(ref _isSaving); }

            OnPropertyChanged(() => IsSaving);
            OnPropertyChanged(() => CanInteract);
            RaiseSaveEvents();
            RaiseCancelEvents();
        }
    }

    /// <summary>
    /// Indicates whether the user can use this instance.
    /// </summary>
    public bool CanInteract => !IsSaving && !IsRefreshing;

    /// <summary>
    /// Indicates whether an UpdateReversal action can be attempted in the
    /// current state.
    /// </summary>
    public bool CanDoSave => ActivePaymentReversal != null && CanInteract && AllPaymentDetails.Any();

    /// <summary>
    /// Indicates whether a Cancel action can be attempted in the
    /// current state.
    /// </summary>
    public bool CanDoCancel => !IsSaving;


    //** API

    /// <summary>
    /// Populates details linked to the active reversal on a method thread.
    /// </summary>
    public void PopulatePaymentDetails()
    {
        var thread = new Thread(PopulatePaymentDetailsCore) { IsBackground = true };
        thread.Start();
    }

    /// <summary>
    /// Worker for method to populate details linked to the active active
    /// reversal. Do not call this method from the UI thread. Calling this
    /// method instead of PopulatePaymentDetails() is not recommended.
    /// </summary>
    protected void PopulatePaymentDetailsCore()
    {
        lock (PopulateLock)
        {
            var activePaymentReversal = ActivePaymentReversal;
            // With no active reversal nothing is loaded and the refresh state is left untouched.
            if (activePaymentReversal == null) { return; }

            IsRefreshing = true;
            UseWaitCursor = true;

            try
            {
                // The stored reversal ID is reset before each load so a value from an earlier save
                // does not carry over.
                ReversalPayMasterID = 0;
                FilterConditions.ClearItems();

                var tranDetailsTable = RemoteObjects.Invoke<ITransaction, DataTable>(r => r.ListTranDetailsForReversal(activePaymentReversal.PayMasterID));

                //check if Transaction has been reversed
                if (tranDetailsTable.Select("CanReverse='False'").Length is not 0)
                {
                    var tranType = tranDetailsTable.Rows[0]["TranType"];
                    var date = Convert.ToDateTime(tranDetailsTable.Rows[0]["Service"]).ToShortDateString();
                    var amount = tranDetailsTable.Rows[0]["Amount"];
                    var tranMasterID = tranDetailsTable.Rows[0]["TranMasterID"];

                    var _tranReversedMsg = Globalization.GetMessage(nameof(ClientExceptionName.TranReversed)) + Environment.NewLine + Environment.NewLine +
                           _labelResource.GetString("lblTranType") + " " + tranType + Environment.NewLine +
                           _labelResource.GetString("ldpDate") + " " + date + Environment.NewLine +
                           _labelResource.GetString("ltgAmount") + " " + amount + Environment.NewLine +
                           _labelResource.GetString("SetupDeposit") + _labelResource.GetString("ltgTranMasterID") + " " + tranMasterID;

                    // WPF hosts get a WPF message box and a close request; Windows Forms hosts get
                    // a WinForms box and the owning form is closed directly.
                    if (OwnerWindow is not null)
                    {
                        this.ShowMessageBox(OwnerWindow, _tranReversedMsg, FormText, MessageBoxButton.OK, MessageBoxImage.Hand);
                        RaiseRequestClose(true);
                    }
                    else
                    {
                        this.ShowMessageBox(OwnerForm, _tranReversedMsg, FormText, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        var messageBoxOwnerForm = (OwnerForm as Control)?.FindForm();
                        if (messageBoxOwnerForm != null)
                        {
                            // This runs on a background thread, so closing the form is marshalled
                            // to its UI thread when required.
                            if (messageBoxOwnerForm.InvokeRequired)
                            {
                                _ = messageBoxOwnerForm.Invoke(new Action(() => messageBoxOwnerForm.Close()));
                            }
                            else
                            {
                                messageBoxOwnerForm.Close();
                            }
                        }
                    }
                }
                else
                {
                    using (FilterConditions.DeferUpdate())
                    {
                        FilterConditions.AllItems.AddRange(
                            ReversalPaymentDetailViewModel.ImportModels(tranDetailsTable)
                            .Select(o => new ReversalPaymentDetailViewModel(o))
                            );
                    }

                    FilterConditions.ApplyFilter();
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
            finally
            {
                // Total and save state are raised in every outcome, including an empty or failed
                // load.
                RaisePaymentDetailsEvents();

                UseWaitCursor = false;
                IsRefreshing = false;
            }
        }
    }

    private void RaisePaymentDetailsEvents()
    {
        OnPropertyChanged(() => TotalAmount);
        OnPropertyChanged(() => CanDoSave);
    }

    /// <summary>
    /// Provides a context-based title for the active form.
    /// </summary>
    /// <returns>Form text.</returns>
    protected override string GetFormText()
    {
        var _activePaymentReversal = ActivePaymentReversal;

        // With no active reversal the edit title is used; only a new reversal gets the add title.
        return _activePaymentReversal is null || !_activePaymentReversal.IsNew ?
            AccessManager.GetFormText(nameof(EditReversal), FormMode.Edit) :
            AccessManager.GetFormText(nameof(EditReversal), FormMode.Add);
    }

    public bool SaveReversal()
    {
        if (!CanDoSave) { return false; }

        var reversal = ActivePaymentReversal;

        // Validation is switched on for both this view model and the reversal so errors show even
        // if nothing was edited yet.
        IsValidating = true;
        reversal.IsValidating = true;
        if (!IsValid || !reversal.IsValid) { return false; }

        IsSaving = true;
        UseWaitCursor = true;

        try
        {
            //we may have a menu that cancels forms.  Note that we are running in SaveCommand as how we got here.
            if (RemoteObjects.Invoke<IPayment, bool>(r => r.FetchPayment(reversal.PayMasterID).PayMethodDetails.Any(o => o.IsGatewayVoidable())))
            {
                // No is the default button, so an accidental Enter keeps the card charges.
                var VerificationRequest = System.Windows.Forms.MessageBox.Show(FWK.UI.Properties.Resources.VoidTransactionsConfirmation,
                    FWK.UI.Properties.Resources.VoidCard, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2);

                reversal.VoidTransactions = VerificationRequest == DialogResult.Yes;
            }
            else
            {
                reversal.VoidTransactions = false;
            }

            if (reversal.IsNew)
            {
                // Only the edit path returns an ID; after creating a reversal ReversalPayMasterID
                // keeps its current value.
                RemoteObjects.Invoke<ITransaction>(r => r.CreateReversal(reversal.Model));
            }
            else
            {
                ReversalPayMasterID = RemoteObjects.Invoke<ITransaction, long>(r => r.EditReversal(reversal.Model));
            }

            return true;
        }
        catch (FacadeException ex)
        {
            this.ShowMessageBox(ex);
            return false;
        }
        catch (Exception ex)
        {
            this.ShowMessageBox(ex, ErrorType.Error);
            return false;
        }
        finally
        {
            // Always run so the save counter and cursor are restored after success,
            // validation-free errors or exceptions.
            UseWaitCursor = false;
            IsSaving = false;
        }
    }

    /// <summary>
    /// Raises an event indicting that some interactions with this object must
    /// be recomputed. This method is called in the event lifecycle.
    /// </summary>
    protected virtual void RaiseSaveEvents()
    {
        OnPropertyChanged(() => CanDoSave);
    }

    /// <summary>
    /// Raises an event indicting that some interactions with this object must
    /// be recomputed. This method is called in the event lifecycle.
    /// </summary>
    protected virtual void RaiseCancelEvents()
    {
        OnPropertyChanged(() => CanDoCancel);
    }
}
