/*
 * Keeps the payment screen's current batch in step with the active payment. One BatchInformation
 * value holds the chosen batch, and the batch mode, multi-payment and receipt flags are all
 * computed from it. Setting that value raises change notifications for those flags and pushes the
 * batch onto the active payment. SelectBatch and ChangeBatch open the BatchManagement dialog and
 * send the chosen ID through SetBatchCore, which clears, refreshes or loads the batch. Attaching a
 * saved payment loads that payment's own batch, while an unsaved one takes on the current batch.
 */
using NORDABEX.UMS.Client.Common.Forms.Payments;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class NewPaymentBatchViewModel : ActivePaymentHostViewModel
    {
        private BatchInformationViewModel _BatchInformation;

        public BatchInformationViewModel BatchInformation
        {
            get { return _BatchInformation; }
            set
            {
                // Assigning the same instance again does nothing: no notifications are raised and
                // the active payment is not touched. For a batch with the same ID, SetBatchCore
                // calls Refresh instead of reassigning.
                if (_BatchInformation != value)
                {
                    _BatchInformation = value;
                    OnPropertyChanged(() => BatchInformation);
                    OnPropertyChanged(() => ActiveBatchID);
                    OnPropertyChanged(() => IsBatchPaymentMode);
                    OnPropertyChanged(() => CanUseMultiplePaymentMethods);
                    OnPropertyChanged(() => CanBatchPrintReceipt);
                    OnPropertyChanged(() => IsReceiptPrintOnSave);
                    OnPropertyChanged(() => IsReceiptDoNotPrint);

                    // Pushes the new batch, or null when the batch is cleared, onto the active
                    // payment so that its batch follows the screen's selection.
                    UpdateActivePaymentBatch();
                }
            }
        }

        private BatchViewModel BatchViewModel
        {
            get
            {
                return BatchInformation?.BatchViewModel;
            }
        }
        
        /// <summary>
        /// Zero means no batch is selected. IsBatchPaymentMode treats any positive ID as batch
        /// mode.
        /// </summary>
        public int ActiveBatchID
        {
            get
            {
                return BatchInformation != null ? BatchInformation.BatchID : 0;
            }
        }

        public bool IsBatchPaymentMode
        {
            get
            {
                return ActiveBatchID > 0;
            }
        }

        /// <summary>
        /// With no batch, multiple payment methods are allowed. With a batch, they are allowed only
        /// if one of the batch's pay methods is MultiPayment.
        /// </summary>
        public bool CanUseMultiplePaymentMethods
        {
            get
            {
                return BatchInformation != null ? 
                    BatchInformation.PayMethods.Any(o => o.CorePayMethod == CorePayMethod.MultiPayment) :
                    true;
            }
        }

        public bool AllowBatchSelection
        {
            get
            {
                return !CompanyOptions.Instance.RequireBatchForPayments;
            }
        }

        /// <summary>
        /// Printing is allowed when there is no batch. A batch blocks printing only when its
        /// receipt option is PromptNoPrint or NoPrint.
        /// </summary>
        public bool CanBatchPrintReceipt
        {
            get
            {
                return BatchInformation == null || 
                    (BatchInformation.ReceiptOptions != ReceiptOptionsType.PromptNoPrint &&
                     BatchInformation.ReceiptOptions != ReceiptOptionsType.NoPrint);
            }
        }

        public bool IsReceiptPrintOnSave
        {
            get
            {
                // ActiveBatchID above zero implies BatchInformation is set, so this guard keeps
                // the ReceiptOptions read below from hitting a null.
                if (!IsBatchPaymentMode)
                {
                    return false;
                }
                else
                {
                    return BatchInformation.ReceiptOptions == ReceiptOptionsType.AutoPrint;
                }
            }
        }

        public bool IsReceiptDoNotPrint
        {
            get
            {
                if (!IsBatchPaymentMode)
                {
                    return false;
                }
                else
                {
                    return BatchInformation.ReceiptOptions == ReceiptOptionsType.NoPrint;
                }
            }
        }


        public NewPaymentBatchViewModel()
            : base()
        {
        }

        /// <summary>
        /// An unsaved payment in batch mode is given the current batch. A saved payment instead
        /// drives the screen to its own batch. For example, reopening a payment with BatchID 42
        /// loads batch 42, and one with BatchID 0 clears the batch through SetBatchCore.
        /// </summary>
        protected override void AttachActivePayment(PaymentViewModel PaymentViewModel)
        {
            base.AttachActivePayment(PaymentViewModel);

            if (!PaymentViewModel.IsSaved && IsBatchPaymentMode)
            {
                PaymentViewModel.BatchViewModel = BatchInformation.BatchViewModel;
            }
            else if (PaymentViewModel.IsSaved)
            {
                SetBatchCore(PaymentViewModel.BatchID);
            }
        }

        protected override void DetachActivePayment(PaymentViewModel PaymentViewModel)
        {
            base.DetachActivePayment(PaymentViewModel);
        }

        /// <summary>
        /// Reassigns only when the payment's batch differs from the screen's. For example, if the
        /// payment is in batch 7 and the screen is cleared to 0, the payment's BatchViewModel is
        /// set to null.
        /// </summary>
        private void UpdateActivePaymentBatch()
        {
            PaymentViewModel p = ActivePayment;
            if (p == null) { return; }

            if (p.BatchID != ActiveBatchID)
            {
                ActivePayment.BatchViewModel = BatchViewModel;
            }
        }

        public void RefreshBatchInformation()
        {
            if (!IsBatchPaymentMode) { return; }
            BatchInformation.Refresh();
        }

        /// <summary>
        /// If the dialog returns 0, the current batch ID is used instead, so SetBatchCore only
        /// refreshes that batch. If there is no current batch either, nothing changes.
        /// </summary>
        public void SelectBatch()
        {
            try
            {
                int BatchId = 0;
                var BatchManagementForm = new BatchManagement();
                BatchManagementForm.FormID = 164;
                BatchManagementForm.DisplayOnlyUserBatch = true;

                if (OwnerForm != null)
                {
                    BatchManagementForm.StartPosition = FormStartPosition.CenterParent;
                    BatchManagementForm.ShowDialog(OwnerForm);
                }
                else
                {
                    BatchManagementForm.StartPosition = FormStartPosition.CenterScreen;
                    BatchManagementForm.ShowDialog();
                }

                // A zero BatchID from the dialog is taken to mean no batch was picked.
                if (BatchManagementForm.BatchID != 0)
                {
                    BatchId = BatchManagementForm.BatchID;
                }
                else if (BatchInformation != null)
                {
                    BatchId = BatchInformation.BatchID;
                }

                if (BatchId == 0)
                {
                    return;
                }

                SetBatchCore(BatchId);
            }
            catch (Exception ex)
            {
                MessageBox.Show(OwnerForm, ex.Message);
            }
        }

        public void ChangeBatch()
        {
            try
            {
                int BatchId = 0;
                BatchManagement BatchManagementForm = new BatchManagement();
                BatchManagementForm.FormID = 164;
                BatchManagementForm.DisplayOnlyUserBatch = true;

                // For card, online, advance pay and auto pay deduction payments, the dialog is
                // limited to today's batches through BatchFilterDate.
                if (ActivePayment.PayMethodDetails.Any(x => x.PayMethod.CorePayMethod == CorePayMethod.Card ||
                                                         x.PayMethod.CorePayMethod == CorePayMethod.Online ||
                                                         x.PayMethod.CorePayMethod == CorePayMethod.AdvancePay ||
                                                         x.PayMethod.CorePayMethod == CorePayMethod.AutoPayDeduction))
                {
                    BatchManagementForm.BatchFilterDate = DateTime.Today;
                }
                if (OwnerForm != null)
                {
                    BatchManagementForm.StartPosition = FormStartPosition.CenterParent;
                    BatchManagementForm.ShowDialog(OwnerForm);
                }
                else
                {
                    BatchManagementForm.StartPosition = FormStartPosition.CenterScreen;
                    BatchManagementForm.ShowDialog();
                }
                
                // Unlike SelectBatch, a zero result here leaves the current batch as it is and
                // does not refresh it.
                if (BatchManagementForm.BatchID != 0)
                {
                    BatchId = BatchManagementForm.BatchID;

                    // A PayMasterID of zero or less lets the batch switch straight away. Otherwise
                    // the service check runs first, and an exception from it goes to the catch
                    // below, so SetBatchCore is not reached.
                    if (ActivePayment.PayMasterID <= 0)
                    {
                        SetBatchCore(BatchId);
                    }
                    else
                    {
                        WcfFactoryController.Invoke<IPayment, bool>(p => p.CheckBatchForUnpostedPayment(
                           ActivePayment.Model,
                           BatchId,
                           AccessManager.UserIDNo));
                        SetBatchCore(BatchId);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // CustomMessage builds the text from the exception, shown under the form's title
                // with an error icon.
                MessageBox.Show(OwnerForm, CustomMessage.Get(ex), FormText,MessageBoxButtons.OK,MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Has three outcomes. An ID of zero or less clears the batch. The same ID as the current
        /// batch refreshes it in place without raising property notifications. Any other ID loads
        /// new details; if Create returns null, a message is shown and the previous batch is kept.
        /// </summary>
        private void SetBatchCore(int BatchID)
        {
            if (BatchID <= 0)
            {
                BatchInformation = null;
                return;
            }

            if (BatchInformation != null && BatchInformation.BatchID == BatchID)
            {
                RefreshBatchInformation();
                return;
            }

            var NewBatchInfo = BatchInformationViewModel.Create(BatchID);
            if (NewBatchInfo == null)
            {
                MessageBox.Show("Could not retrieve batch details for ID " + BatchID.ToString(),FormText,MessageBoxButtons.OK,MessageBoxIcon.Stop);
                return;
            }
            
            BatchInformation = NewBatchInfo;
        }

        /// <summary>
        /// Setting null notifies the dependent flags and, through UpdateActivePaymentBatch, removes
        /// the batch from an active payment that still carries one.
        /// </summary>
        public void ClearBatch()
        {
            BatchInformation = null;
        }
    }
}
