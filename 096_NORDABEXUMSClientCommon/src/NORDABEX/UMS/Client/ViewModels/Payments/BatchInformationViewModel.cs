/*
 * Wraps a BatchViewModel fetched by batch id and exposes its fields for binding, and it loads the
 * batch's actual payment count and amount in queued work. Create returns null when the id is 0 or
 * the fetch returns null, and otherwise starts a totals load. Refresh fetches the batch again,
 * swaps it in, which raises change notifications for the dependent properties, and reloads the
 * totals. During a load, LoadingBatchTotals is true and the totals are reset to zero. Failures are
 * logged, and the flag is cleared in every case.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class BatchInformationViewModel : ViewModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every pass-through property reads through this field without a null check. The private
        /// constructor is only reached from Create after the fetched view model has been checked
        /// for null.
        /// </summary>
        private BatchViewModel _BatchViewModel;

        public BatchViewModel BatchViewModel
        {
            get { return _BatchViewModel; }
            // Only Refresh replaces the wrapped batch. The setter raises PropertyChanged for each
            // property listed here, because they read from the old object until it is swapped.
            private set
            {
                if (_BatchViewModel != value)
                {
                    _BatchViewModel = value;
                    OnPropertyChanged(() => BatchViewModel);
                    OnPropertyChanged(() => BatchID);
                    OnPropertyChanged(() => BatchNumber);
                    OnPropertyChanged(() => BatchDate);
                    OnPropertyChanged(() => ActualAmount);
                    OnPropertyChanged(() => ActualCount);
                    OnPropertyChanged(() => ReceiptOptions);
                    OnPropertyChanged(() => PayMethods);
                    OnPropertyChanged(() => BatchNumberAndReference);
                }
            }
        }


        public int BatchID
        {
            get { return BatchViewModel.BatchID; }
        }

        public string BatchNumber
        {
            get { return BatchViewModel.BatchNumber; }
        }

        public string Reference
        {
            get { return BatchViewModel.Reference; }
        }

        public DateTime BatchDate
        {
            get { return BatchViewModel.BatchDate; }
        }

        public decimal ActualAmount
        {
            get { return BatchViewModel.ActualAmount; }
            // Writes into the wrapped BatchViewModel. PropertyChanging is raised before the write
            // and PropertyChanged after it, and an equal value raises neither.
            internal set
            {
                if (BatchViewModel.ActualAmount != value)
                {
                    OnPropertyChanging(() => ActualAmount);
                    BatchViewModel.ActualAmount = value;
                    OnPropertyChanged(() => ActualAmount);
                }
            }
        }

        public int ActualCount
        {
            get { return BatchViewModel.ActualCount; }
            internal set
            {
                if (BatchViewModel.ActualCount != value)
                {
                    OnPropertyChanging(() => ActualCount);
                    BatchViewModel.ActualCount = value;
                    OnPropertyChanged(() => ActualCount);
                }
            }
        }

        public ReceiptOptionsType ReceiptOptions
        {
            get { return BatchViewModel.ReceiptOptionsType; }
        }

        public System.Collections.Generic.IEnumerable<PaymentMethod> PayMethods
        {
            get { return BatchViewModel.PayMethodModels; }
        }

        /// <summary>
        /// Example: BatchNumber "B12" with Reference "ACH" gives "B12 / ACH". A null or empty
        /// Reference gives just "B12".
        /// </summary>
        public string BatchNumberAndReference
        {
            get
            {
                if (String.IsNullOrEmpty(BatchViewModel.Reference))
                    return BatchViewModel.BatchNumber;
                return String.Join(" / ", BatchViewModel.BatchNumber, BatchViewModel.Reference);
            }
        }

        /// <summary>
        /// True only while UpdateBatchTotalsAsync is running its queued work.
        /// </summary>
        private bool loadingBatchTotals;
        public bool LoadingBatchTotals
        {
            get { return loadingBatchTotals; }
            set
            {
                if (loadingBatchTotals != value)
                {
                    OnPropertyChanging(() => LoadingBatchTotals);
                    loadingBatchTotals = value;
                    OnPropertyChanged(() => LoadingBatchTotals);
                }
            }
        }

        #region Constructor and Factory Methods

        private BatchInformationViewModel(BatchViewModel BatchViewModel)
        {
            _BatchViewModel = BatchViewModel;
        }

        /// <summary>
        /// Returns null for id 0 or when the remote fetch returns null. The totals load is queued
        /// and not waited on, so the returned object may still show the fetched batch's own count
        /// and amount until the queued work resets them.
        /// </summary>
        public static BatchInformationViewModel Create(int batchId)
        {
            BatchViewModel newBatchViewModel = CreateBatchViewModel(batchId);
            if (newBatchViewModel == null)
                return null;

            BatchInformationViewModel paymentViewModel = new BatchInformationViewModel(newBatchViewModel);
            paymentViewModel.UpdateBatchTotalsAsync();

            return paymentViewModel;
        }

        private static BatchViewModel CreateBatchViewModel(int batchId)
        {
            Batch newBatch = CreateBatch(batchId);

            return newBatch == null
                ? null : new BatchViewModel(newBatch);
        }

        private static Batch CreateBatch(int batchId)
        {
            // Id 0 skips the remote call, but any other value, including a negative one, is still
            // sent.
            if (batchId == 0)
                return null;

            return RemoteObjects.Invoke<IPayment, Batch>(r => r.FetchBatchModel(batchId));
        }

        #endregion

        public void Refresh()
        {
            // Non-positive ids are ignored, so nothing is fetched for them.
            if (BatchID <= 0)
                return;

            // If the fetch returns null, the current batch is kept and nothing is reloaded.
            BatchViewModel newBatchViewModel = CreateBatchViewModel(BatchID);
            if (newBatchViewModel == null)
                return;
            BatchViewModel = newBatchViewModel;
            UpdateBatchTotalsAsync();
        }

        /// <summary>
        /// Clears the totals first so stale figures are not shown. It then fetches BatchTotals for
        /// the current BatchID and copies the actual count and total into the wrapped batch.
        /// </summary>
        private void UpdateBatchTotalsAsync()
        {
            ThreadingHelper.QueueWork(() =>
            {
                try
                {
                    LoadingBatchTotals = true;
                    ActualCount = 0;
                    ActualAmount = 0;

                    BatchTotals batchTotals;
                    // The remote totals request runs inside a MinimumSeconds(1) scope, which is
                    // disposed as soon as the call returns.
                    using (new MinimumSeconds(1))
                        batchTotals = RemoteObjects.Invoke<ITransaction, BatchTotals>(t => t.GetBatchTotals(BatchID));

                    // A null result leaves both totals at the zero set above.
                    if (batchTotals != null)
                    {
                        ActualCount = batchTotals.ActualPaymentCount;
                        ActualAmount = batchTotals.ActualPaymentTotal;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so a failed load leaves the count
                    // and amount at zero or at whatever was set before the failure.
                    logger.Error(ex);
                }
                finally
                {
                    // Runs after both success and failure, so the loading indicator is always
                    // cleared.
                    LoadingBatchTotals = false;
                }
            });
        }
    }
}
