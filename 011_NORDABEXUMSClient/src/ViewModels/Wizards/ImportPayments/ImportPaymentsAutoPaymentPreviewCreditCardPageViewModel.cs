using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
  /// <summary>
  /// This will handle processing the recurring payments for credit cards
  /// </summary>
  public class ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel : WizardPageViewModel
  {
    /// <summary>
    /// Creates a instance of ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel class.
    /// </summary>
    public ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel()
    {
      Name = ResourceHolder.GetString("PaymentWizard_PreviewPayment_ProcessCreditCard_Title");
      Description = ResourceHolder.GetString("PaymentWizard_PreviewPayment_ProcessCreditCard_Description");
      DeleteCommand = new DelegateCommand(Delete, CanDelete);
    }

    /// <summary>
    /// Gets a delete command.
    /// </summary>
    public ICommand DeleteCommand { get; private set; }

    private int taskCount;

    /// <summary>
    /// Gets a value indicating whether any tasks are in progress.
    /// </summary>
    public bool IsProcessing {
      get { return taskCount > 0; }
    }

    private ModelCollection<CreditCardPaymentEntry> paymentInfos;

    /// <summary>
    /// Gets or sets the list of payment info for each property
    /// </summary>
    public ModelCollection<CreditCardPaymentEntry> PaymentInfos {
      get { return paymentInfos; }
      set {
        // Assigning the same collection instance raises no notifications, so the view keeps its
        // current binding.
        if (paymentInfos != value) {
          OnPropertyChanging(() => PaymentInfos);
          paymentInfos = value;
          OnPropertyChanged(() => PaymentInfos);
        }
      }
    }

    /// <summary>
    /// Selected payment.
    /// </summary>
    private object selectedPayment;

    /// <summary>
    /// Gets or sets selected payment.
    /// </summary>
    public object SelectedPayment {
      get {
        return selectedPayment;
      }
      set {
        // The comparison is by reference, so selecting an equal but different entry still raises
        // the change notification.
        if (selectedPayment != value) {
          selectedPayment = value;
          OnPropertyChanged(() => SelectedPayment);
        }
      }
    }

    /// <summary>
    /// Gets the view model from the previous page
    /// </summary>
    public ImportPaymentsAutoPaymentLimitOptionsPageViewModel PreviousViewModel {
      // Null when the page before this one is not the limit options page; SelectedBatch and
      // BaseLimitOptions pass that null on.
      get { return base.PreviousViewModel as ImportPaymentsAutoPaymentLimitOptionsPageViewModel; }
    }

    /// <summary>
    /// Gets the selected batch.
    /// </summary>
    public BatchInformationViewModel SelectedBatch {
      get {
        if (PreviousViewModel == null)
          return null;

        return PreviousViewModel.SelectedBatch;
      }
    }

    /// <summary>
    /// Gets the limit options.
    /// </summary>
    public BaseLimitOptionsViewModel BaseLimitOptions {
      get {
        if (PreviousViewModel == null)
          return null;

        return PreviousViewModel.BaseLimitOptionsViewModel;
      }
    }

    /// <summary>
    /// Increments the task count.
    /// </summary>
    private void IncrementProcessCount() {
      // Interlocked keeps the count correct when several previews overlap, for example when the
      // page is activated again before an earlier load finishes. IsProcessing stays true until
      // every queued load has decremented.
      Interlocked.Increment(ref taskCount);
      OnPropertyChanged(() => IsProcessing);
    }

    /// <summary>
    /// Decrements the task count.
    /// </summary>
    private void DecrementProcessCount() {
      Interlocked.Decrement(ref taskCount);
      OnPropertyChanged(() => IsProcessing);
    }

    #region Overrides

    /// <summary>
    /// Gets a value indicating if the cancel operation can be performed.
    /// </summary>
    /// <returns>true if cancel operation can be performed; otherwise false</returns>
    protected override bool GetCanCancelCore() {
      return true;
    }

    /// <summary>
    /// Gets a value indicating if the finish operation can be performed.
    /// </summary>
    /// <returns>true if finish operation can be performed; otherwise false</returns>
    protected override bool GetCanFinishCore() {
      // This page never finishes the wizard; the user must move next to reach card processing.
      return false;
    }

    /// <summary>
    /// Gets a value indicating if the move back operation can be performed.
    /// </summary>
    /// <returns>true if move back operation can be performed; otherwise false</returns>
    protected override bool GetCanMoveBackCore() {
      return true;
    }

    /// <summary>
    /// Gets a value indicating if the move next operation can be performed.
    /// </summary>
    /// <returns>
    /// true if move next operation can be performed; otherwise false
    /// </returns>
    protected override bool GetCanMoveNextCore() {
      return true;
    }

    /// <summary>
    /// This columns are  called before displaying the view for this view model.
    /// </summary>
    /// <param name="direction">Direction where navigation started</param>
    protected override void OnActivated(MoveDirection direction) {

      // Parameters are built on the calling thread before the work is queued, so the batch and
      // limit options are read once per activation. SelectedBatch and BaseLimitOptions return null
      // when the previous page is not the limit options page, which makes this throw.
      CreditCardParameters Parameters = new CreditCardParameters
      {
        LimitOptionsXML = BaseLimitOptions.Export().GetXml(),
        UserAltered = AccessManager.UserIDNo,
        BatchID = SelectedBatch.BatchID,
        UserID = AccessManager.UserID,
        SendEmailNotification = CompanyOptions.Instance.SendCardDraftNotification
      };
      // The preview call runs off the UI thread; the counter drives IsProcessing so the view can
      // show a busy state while the remote call is pending.
      ThreadingHelper.QueueWork(() => {
        IncrementProcessCount();
        // DecrementProcessCount runs even if the remote call throws, so IsProcessing is cleared.
        try {
          PaymentInfos = RemoteObjects.Invoke<IPayment, ModelCollection<CreditCardPaymentEntry>>(server => server.PreviewCreditCardRecurringPayments(Parameters));
        }
        finally {
          DecrementProcessCount();
        }
      });
    }

    /// <summary>
    /// This columns are  called before unloading the view for this view model.
    /// </summary>
    /// <param name="direction">Direction where navigation ends</param>
    protected override void OnDeactivated(MoveDirection direction) {

    }

    /// <summary>
    /// Validates the moving back from this page.
    /// </summary>
    /// <returns>
    /// True if validation succeeds; otherwise false
    /// </returns>
    protected override bool ValidateMoveBackCore() {
      return true;
    }

    /// <summary>
    /// Validates the moving next from this page.
    /// </summary>
    /// <returns>
    /// True if validation succeeds; otherwise false
    /// </returns>
    protected override bool ValidateMoveNextCore() {
      return true;
    }

    /// <summary>
    /// Gets the next page to move from this page.
    /// </summary>
    /// <returns>Next page</returns>
    protected override System.Type GetNextPageModelCore() {
      System.Type lastPage;
      if (PreviousViewModel == null)
      {
        // Without a limit options page before this one, the wizard falls back to the draft setup
        // page.
        lastPage = typeof(ImportPaymentsAutoPaymentSetupDraftPageViewModel);
      }
      else
      {
        // The null-conditional applies only to PreviousViewModel, which is already known to be
        // non-null here; a null PreviousViewModel.PreviousViewModel still throws.
        if (PreviousViewModel?.PreviousViewModel.SelectedFormat != null &&
          PreviousViewModel.PreviousViewModel.SelectedFormat.PaymentWizardType == ControlEnumerations.PaymentWizardType.CreditCard)
        {
          // Only a credit card format continues to card processing; any other format, or no
          // format, returns to the start page.
          lastPage = typeof(ImportPaymentsAutoPaymentProcessCreditCardPageViewModel);
        }
        else
        {
          lastPage = typeof(ImportPaymentsStartPageViewModel);
        }
      }
      return lastPage;
    }

    /// <summary>
    /// Gets the previous page to move from this page.
    /// </summary>
    /// <returns>Previous page</returns>
    protected override System.Type GetBackPageModelCore() {
      return typeof(ImportPaymentsAutoPaymentLimitOptionsPageViewModel);
    }

    #endregion

    #region Commands Body

    private void Delete() {

      if (selectedPayment != null) {
        // The cast assumes the selection is always a CreditCardPaymentEntry from PaymentInfos;
        // removing an item that is not in the list leaves the list unchanged.
        PaymentInfos.Remove((CreditCardPaymentEntry)selectedPayment);
      }
    }

    private bool CanDelete() {
      // Delete is enabled only while something is selected, so Delete itself only needs to guard
      // against the selection clearing between the check and the call.
      return SelectedPayment != null;
    }

    #endregion
  }
}
