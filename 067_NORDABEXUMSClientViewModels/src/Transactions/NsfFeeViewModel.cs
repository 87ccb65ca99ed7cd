/*
 * Holds an NSF fee entered against a payment reversal: the fee and tax amounts, their sum, and the
 * list of pay method details used to settle it. The inherited reversal model is read here as an
 * NsfFee. A CollectionChanged handler keeps the model's list of pay method details in step with
 * the view list, then raises the tendered total and forwards the change through its own event. The
 * amount setters raise both their own name and NsfAmount, so bound totals refresh.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    public class NsfFeeViewModel : PaymentReversalViewModel
    {
        private readonly SyncObservableCollection<PayMethodDetailViewModel> _NsfPayMethodDetails;
        private readonly SyncObservableCollection<PayMethodDetailViewModel> _AllPaymentPayMethodDetails;

        /// <summary>
        /// Hides the base Model with the NsfFee type; the cast holds because the constructor only
        /// accepts an NsfFee.
        /// </summary>
        public NsfFee Model
        {
            get { return (NsfFee) base.Model; }
        }

        public int NsfID
        {
            get { return Model.NsfId; }
        }

        public string NsfCode
        {
            get { return Model.NsfCode; }
        }

        [NordabexRange(0, double.MaxValue, ControlEnumerations.ClientExceptionName.INVALID_DECIMAL_AMOUNT, "Fee amount", "0")]
        public decimal FeeAmount
        {
            get { return Model.FeeAmount; }
            set
            {
                if (Model.FeeAmount == value) return;
                Model.FeeAmount = value;
                // NsfAmount is derived from this value, so it is raised as well; an equal value
                // returns early and raises nothing.
                OnPropertyChanged(() => FeeAmount);
                OnPropertyChanged(() => NsfAmount);
            }
        }

        [NordabexRange(0, double.MaxValue, ControlEnumerations.ClientExceptionName.INVALID_DECIMAL_AMOUNT, "Fee amount", "0")]
        public decimal TaxAmount
        {
            get { return Model.TaxAmount; }
            set
            {
                if (Model.TaxAmount == value) return;
                Model.TaxAmount = value;
                OnPropertyChanged(() => TaxAmount);
                OnPropertyChanged(() => NsfAmount);
            }
        }

        public decimal NsfAmount
        {
            // Computed on each read: a fee of 25.00 and tax of 3.25 give 28.25.
            get { return FeeAmount + TaxAmount; }
        }

        public override decimal DisplayAmount
        {
            get { return base.DisplayAmount; }
        }

        public ICollection<PayMethodDetailViewModel> NsfPayMethodDetails
        {
            get { return _NsfPayMethodDetails; }
        }

        public decimal TotalAmountTendered
        {
            // Sums AmountTendered over the view list, and an empty list gives 0. Only
            // RaiseTotalEvents announces a change to this total, so editing an amount inside an
            // item does not raise it from this class.
            get { return NsfPayMethodDetails.Sum(o => o.AmountTendered); }
        }

        public ICollection<PayMethodDetailViewModel> AllPaymentPayMethodDetails
        {
            get { return _AllPaymentPayMethodDetails; }
        }

        public NsfFeeViewModel(NsfFee NsfFee)
            : base(NsfFee)
        {
            // Ensures a model list exists, so the wrapping below and later handler calls have a
            // list to read and change.
            if (Model.NsfPayMethodDetails == null)
                Model.NsfPayMethodDetails = new ModelCollection<PayMethodDetail>();

            _NsfPayMethodDetails = new SyncObservableCollection<PayMethodDetailViewModel>();
            _NsfPayMethodDetails.AddRange(Model.NsfPayMethodDetails.Select(o => new PayMethodDetailViewModel(o)));
            // The handler is attached after the initial fill, so the existing models are not
            // passed through it and added to the model list a second time.
            _NsfPayMethodDetails.CollectionChanged += NsfPayMethodDetails_CollectionChanged;

            // Starts empty and is not linked to the model.
            _AllPaymentPayMethodDetails = new SyncObservableCollection<PayMethodDetailViewModel>();
        }

        public event NotifyCollectionChangedEventHandler NsfPayMethodDetailsCollectionChanged;
        /// <summary>
        /// Keeps the model list matching the view-model list for adds, removes, replaces and resets;
        /// Move changes nothing in the model and does not refresh the total.
        /// </summary>
        private void NsfPayMethodDetails_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (PayMethodDetailViewModel payMethodDetail in e.NewItems)
                    {
                        Model.NsfPayMethodDetails.Add(payMethodDetail.Model);
                    }
                    RaiseTotalEvents();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (PayMethodDetailViewModel payMethodDetail in e.OldItems)
                    {
                        Model.NsfPayMethodDetails.Remove(payMethodDetail.Model);
                    }
                    RaiseTotalEvents();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // A replace removes the old models and then appends the new ones, so a
                    // replaced item ends up at the end of the model list rather than at its old
                    // position.
                    foreach (PayMethodDetailViewModel payMethodDetail in e.OldItems)
                    {
                        Model.NsfPayMethodDetails.Remove(payMethodDetail.Model);
                    }
                    foreach (PayMethodDetailViewModel payMethodDetail in e.NewItems)
                    {
                        Model.NsfPayMethodDetails.Add(payMethodDetail.Model);
                    }
                    RaiseTotalEvents();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // A reset rebuilds the model list from the current view list instead of
                    // reading the event's items.
                    Model.NsfPayMethodDetails.Clear();
                    foreach (PayMethodDetailViewModel payMethodDetail in _NsfPayMethodDetails)
                    {
                        Model.NsfPayMethodDetails.Add(payMethodDetail.Model);
                    }
                    RaiseTotalEvents();
                    break;
            }

            // Listeners are called after the model list has been updated, so they see both lists
            // in step. The handler is copied first, so it cannot turn null between the check and
            // the call.
            var handler = NsfPayMethodDetailsCollectionChanged;
            if (handler != null) handler(this, e);
        }

        private void RaiseTotalEvents()
        {
            OnPropertyChanged(() => TotalAmountTendered);
        }
    }
}
