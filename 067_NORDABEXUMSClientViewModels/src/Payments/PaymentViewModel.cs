/*
 * Wraps a Payment model for the UI and keeps two observable collections of child view models, pay
 * transactions and pay method details, mirrored into the model's own lists through their
 * CollectionChanged handlers. The constructor fills every missing sub-object with an empty
 * instance, builds the child view models, and only then hooks the handlers, so the initial load is
 * not copied into the model twice. Each pay transaction is tied to its payment through
 * OwningPayment and a PropertyChanged subscription. A transaction switching to bill-group
 * treatment marks the payment as a bill-group payment and removes every other transaction.
 * Attaching a batch copies its model and date into the payment, and the payment date is clamped to
 * the Min/Max window whenever it is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using PayDistribution = NORDABEX.UMS.Shared.Models.PayDistribution;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class PaymentViewModel : ModelViewModelBase<Payment>
	{
		public ICollection<PayTranViewModel> PayTrans
		{
			get { return _PayTrans; }
		}

		public ICollection<PayMethodDetailViewModel> PayMethodDetails
		{
			get { return _PayMethodDetails; }
		}

		public DateTime MinPaymentDate
		{
			get { return _MinPaymentDate; }
			set
			{
				if (_MinPaymentDate == value)
				{
					return;
				}

				_MinPaymentDate = value;
				OnPropertyChanged(() => MinPaymentDate);
			}
		}

		public DateTime MaxPaymentDate
		{
			get { return _MaxPaymentDate; }
			set
			{
				if (_MaxPaymentDate == value)
				{
					return;
				}

				_MaxPaymentDate = value;
				OnPropertyChanged(() => MaxPaymentDate);
			}
		}

		public BatchViewModel BatchViewModel
		{
			get { return _BatchViewModel; }
			// A non-null batch replaces Model.Batch and pushes the batch date through PaymentDate,
			// which clamps it. A null batch clears the current Batch object's fields in place, so
			// Model.Batch never becomes null, though that object may be shared with the batch view
			// model that was just detached.
			set
			{
				if (_BatchViewModel != value)
				{
					_BatchViewModel = value;

					if (value != null)
					{
						Model.Batch = value.Model;
						this.PaymentDate = value.BatchDate;
					}
					else
					{
						Model.Batch.BatchID = 0;
						Model.Batch.BatchNo = string.Empty;
						Model.Batch.BatchDate = DateTime.MinValue;
						Model.Batch.PayMethods = new ModelCollection<PaymentMethod>();
					}

					// BatchID, HasAssignedBatch, PaymentDate and Distribution are derived from or
					// affected by the batch, so they are raised as well, even when the date did
					// not actually change.
					OnPropertyChanged(() => BatchViewModel);
					OnPropertyChanged(() => BatchID);
					OnPropertyChanged(() => HasAssignedBatch);

					OnPropertyChanged(() => PaymentDate);
					OnPropertyChanged(() => Distribution);
				}
			}
		}

		public int BatchID
		{
			get
			{
				if (BatchViewModel == null)
				{
					return 0;
				}

				return BatchViewModel.BatchID;
			}
		}

		public IEnumerable<PaymentMethod> BatchPayMethods
		{
			get
			{
				// Without an assigned batch an empty array is returned instead of null, so callers
				// can enumerate the result directly.
				if (BatchID <= 0)
				{
					return new PaymentMethod[0];
				}

				return BatchViewModel.PayMethodModels;
			}
		}

		public bool HasAssignedBatch
		{
			get { return BatchID > 0; }
		}

		[NordabexRange(0.0, double.MaxValue, ClientExceptionName.ValueMustNotBeNegative, "Amount", "zero")]
		public decimal PaymentAmount
		{
			get { return Model.Amount; }
			set
			{
				if (Model.Amount != value)
				{
					Model.Amount = value;
					OnPropertyChanged(() => PaymentAmount);
				}
			}
		}

		public DateTime PaymentDate
		{
			get { return Model.PaymentDate; }
			set
			{
				if (Model.PaymentDate != value)
				{
					// The new date is stored first and then clamped on the model itself. With
					// MaxPaymentDate set to some day, assigning a later date stores that day, and
					// only one PaymentDate notification is raised for the clamped result.
					Model.PaymentDate = value;

					ValidateDateRange();

					OnPropertyChanged(() => PaymentDate);
				}
			}
		}

		public PayDistribution Distribution
		{
			get { return Model.Distribution; }
			set
			{
				if (Model.Distribution != value)
				{
					Model.Distribution = value;
					OnPropertyChanged(() => Distribution);
				}
			}
		}

		/// <summary>
		/// Set as the final step of the constructor; until then PayTran_PropertyChanged ignores
		/// events from the transactions being loaded.
		/// </summary>
		bool IsCreated { get; set; }

		bool IsSyncingCustomerSource { get; set; }

		public bool IsMultipleAccountPayment
		{
			get { return PayTrans.Count > 1; }
		}

		public int SourceCustomerID
		{
			get { return Model.CustomerSource.CustomerID; }
			set
			{
				if (Model.CustomerSource.CustomerID != value)
				{
					Model.CustomerSource.CustomerID = value;
					OnPropertyChanged(() => SourceCustomerID);

					// Each transaction is told to re-raise its source-customer flag, because that
					// flag is judged against this payment's source customer.
					foreach (PayTranViewModel pt in PayTrans)
					{
						pt.RaiseIsPaymentCustomerSourceChanged();
					}
				}
			}
		}

		public bool IsBillGroupPayment
		{
			get { return Model.IsBillGroupPayment; }
			private set
			{
				if (Model.IsBillGroupPayment != value)
				{
					Model.IsBillGroupPayment = value;
					OnPropertyChanged(() => IsBillGroupPayment);
				}
			}
		}

		public long PayMasterID
		{
			get { return Model.PayMasterID; }
			set
			{
				if (Model.PayMasterID == value)
				{
					return;
				}

				Model.PayMasterID = value;
				OnPropertyChanged(() => PayMasterID);
			}
		}

		public bool IsSaved
		{
			// A payment counts as saved once it has a positive PayMasterID or has been flagged
			// through TreatAsSaved.
			get { return Model.PayMasterID > 0 || _TreatAsSaved; }
		}

		bool _TreatAsSaved;

		public bool TreatAsSaved
		{
			get { return _TreatAsSaved; }
			set
			{
				if (_TreatAsSaved == value)
				{
					return;
				}

				_TreatAsSaved = value;
				OnPropertyChanged(() => TreatAsSaved);
				// IsSaved depends on this flag, so its notification is raised here too.
				OnPropertyChanged(() => IsSaved);
			}
		}

		public bool ContinueClicked { get; set; }

		#region PayTrans

		public event NotifyCollectionChangedEventHandler PayTransCollectionChanged;

		BatchViewModel _BatchViewModel;
		readonly SyncObservableCollection<PayTranViewModel> _PayTrans;
		readonly SyncObservableCollection<PayMethodDetailViewModel> _PayMethodDetails;
		/// <summary>
		/// Lists every transaction this payment has subscribed to. A Reset event carries no old
		/// items, so this list is the only way to find which ones to detach.
		/// </summary>
		readonly List<PayTranViewModel> _AttachedPayTrans = new List<PayTranViewModel>();
		DateTime _MinPaymentDate;
		DateTime _MaxPaymentDate;

		#endregion

		#region PayMethodDetails

		public event NotifyCollectionChangedEventHandler PayMethodDetailsCollectionChanged;

		#endregion

		#region Constructors

		public PaymentViewModel()
			: this(new Payment())
		{}

		public PaymentViewModel(Payment Payment)
			: base(Payment)
		{
			if (Model.PayMethodDetails == null)
			{
				Model.PayMethodDetails = new ModelCollection<PayMethodDetail>();
			}

			if (Model.PayTrans == null)
			{
				Model.PayTrans = new ModelCollection<PayTran>();
			}

			if (Model.Receipt == null)
			{
				Model.Receipt = new PaymentReceipt();
			}

			if (Model.Machine == null)
			{
				Model.Machine = new Machine();
			}

			if (Model.Batch == null)
			{
				Model.Batch = new Batch();
			}
			// Wraps the batch that is guaranteed non-null above, so BatchViewModel starts out
			// non-null and BatchID reflects the loaded batch.
			_BatchViewModel = new BatchViewModel(Model.Batch);

			if (Model.CustomerSource == null)
			{
				Model.CustomerSource = new Customer();
			}

			if (Model.UserAltered == null)
			{
				Model.UserAltered = new User();
			}

			if (Model.UserCreated == null)
			{
				Model.UserCreated = new User();
			}
			Model.UserAltered.UserIDNo = AccessManager.UserIDNo;

			_PayTrans = new SyncObservableCollection<PayTranViewModel>();
			foreach (PayTran m in Model.PayTrans)
			{
				PayTranViewModel pt = new PayTranViewModel(m);

				// Only a transaction for the payment's source customer takes over the stored
				// bill-group setting and is marked as already checked; a source customer ID of 0
				// matches none.
				if (Model.CustomerSource.CustomerID > 0
				    && pt.CustomerID == Model.CustomerSource.CustomerID)
				{
					pt.IsTreatedAsBillGroup = Model.IsBillGroupPayment;
					pt.HasCheckedBillGroupTreatment = true;
				}

				pt.OwningPayment = this;
				pt.PropertyChanged += PayTran_PropertyChanged;
				_AttachedPayTrans.Add(pt);

				_PayTrans.Add(pt);
			}
			// Hooked after the loop, so the Add calls above do not re-add the models that
			// Model.PayTrans already contains.
			_PayTrans.CollectionChanged += PayTrans_CollectionChanged;

			_PayMethodDetails = new SyncObservableCollection<PayMethodDetailViewModel>();
			foreach (PayMethodDetail m in Model.PayMethodDetails)
			{
				_PayMethodDetails.Add(new PayMethodDetailViewModel(m));
			}
			_PayMethodDetails.CollectionChanged += PayMethodDetails_CollectionChanged;

			_MinPaymentDate = DateTime.MinValue;
			_MaxPaymentDate = DateTime.MaxValue;

			IsCreated = true;

		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Keeps Model.PayMethodDetails in step with the view-model collection. Add and Remove
		/// mirror the affected items, while Replace and Reset rebuild the model list from the
		/// current view models. Move is not mirrored, since it changes only order.
		/// </summary>
		void PayMethodDetails_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (PayMethodDetailViewModel pd in e.NewItems)
					{
						Model.PayMethodDetails.Add(pd.Model);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (PayMethodDetailViewModel pd in e.OldItems)
					{
						Model.PayMethodDetails.Remove(pd.Model);
					}
					break;
				case NotifyCollectionChangedAction.Replace:
				case NotifyCollectionChangedAction.Reset:
					foreach (PayMethodDetail m in Model.PayMethodDetails.ToArray())
					{
						Model.PayMethodDetails.Remove(m);
					}
					foreach (PayMethodDetailViewModel pd in _PayMethodDetails)
					{
						Model.PayMethodDetails.Add(pd.Model);
					}
					break;
			}

			if (PayMethodDetailsCollectionChanged != null)
			{
				PayMethodDetailsCollectionChanged(this, e);
			}
		}

		void PayTrans_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// A transaction owned by another payment makes the add throw. One with no
					// owner, or already owned by this payment, is wired up and its model appended.
					foreach (PayTranViewModel pt in e.NewItems)
					{
						if (pt.OwningPayment != null
						    && pt.OwningPayment != this)
						{
							throw new InvalidOperationException(
								"Cannot add PayTran to another Payment");
						}

						Model.PayTrans.Add(pt.Model);
						pt.OwningPayment = this;
						pt.PropertyChanged += PayTran_PropertyChanged;
						_AttachedPayTrans.Add(pt);

						// Counted after the add, so a single added transaction in an empty payment
						// becomes the source customer; with the count at 1 the first item is that
						// transaction.
						if (_PayTrans.Count == 1)
						{
							SourceCustomerID = _PayTrans.First().CustomerID;
						}
					}
					OnPropertyChanged(() => IsMultipleAccountPayment);
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (PayTranViewModel pt in e.OldItems)
					{
						// The count is read after removal. Emptying the payment clears the source
						// customer and the bill-group flag; otherwise, if the removed item was the
						// source, the first surviving item takes the role.
						if (_PayTrans.Count == 0)
						{
							SourceCustomerID = 0;
							Model.IsBillGroupPayment = false;
						}
						else if (pt.IsPaymentCustomerSource)
						{
							// Reassign IsPaymentCustomerSource
							PayTranViewModel first =
								PayTrans.Where(p => !e.OldItems.Contains(p)).FirstOrDefault();

							if (first != null)
							{
								first.IsPaymentCustomerSource = true;
							}
						}

						pt.PropertyChanged -= PayTran_PropertyChanged;
						pt.OwningPayment = null;
						_AttachedPayTrans.Remove(pt);

						Model.PayTrans.Remove(pt.Model);
					}
					OnPropertyChanged(() => IsMultipleAccountPayment);
					break;
				case NotifyCollectionChangedAction.Reset:
					// Detaches only transactions that are no longer in the collection, so ones
					// that survive the reset keep their single subscription.
					foreach (PayTranViewModel pt in _AttachedPayTrans.Where(p => !_PayTrans.Contains(p)).ToArray())
					{
						pt.PropertyChanged -= PayTran_PropertyChanged;
						pt.OwningPayment = null;
						_AttachedPayTrans.Remove(pt);
					}
					foreach (PayTran m in Model.PayTrans.ToArray())
					{
						Model.PayTrans.Remove(m);
					}
					foreach (PayTranViewModel pt in _PayTrans)
					{
						Model.PayTrans.Add(pt.Model);
					}
					if (_PayTrans.Count == 0)
					{
						SourceCustomerID = 0;
						Model.IsBillGroupPayment = false;
					}
					OnPropertyChanged(() => IsMultipleAccountPayment);
					break;
			}

			if (PayTransCollectionChanged != null)
			{
				PayTransCollectionChanged(this, e);
			}
		}

		void PayTran_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PayTranViewModel pt = sender as PayTranViewModel;

			if (pt == null)
			{
				return;
			}

			if (!IsCreated)
			{
				return;
			}

			// Only the bill-group flag matters here; other property changes on a transaction are
			// ignored.
			if (e.PropertyName == "IsTreatedAsBillGroup")
			{
				SyncBillGroupPayment(pt);
			}
		}

		protected override void OnModelPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnModelPropertyChanged(e);

			if (e.PropertyName == "LongModelID")
			{
				OnPropertyChanged(() => PayMasterID);
			}
		}

		#endregion

		#region Helpers

		void ValidateDateRange()
		{
			// Only the date is corrected; changing MinPaymentDate or MaxPaymentDate later does not
			// re-clamp a date already stored.
			if (Model.PaymentDate > MaxPaymentDate)
			{
				Model.PaymentDate = MaxPaymentDate;
			}
			else if (Model.PaymentDate < MinPaymentDate)
			{
				Model.PaymentDate = MinPaymentDate;
			}
		}

		void SyncBillGroupPayment(PayTranViewModel BillGroupPayTran)
		{
			if (BillGroupPayTran == null)
			{
				throw new ArgumentNullException("BillGroupPayTran");
			}

			// Clearing the flag on a transaction does nothing here and does not reset
			// IsBillGroupPayment.
			if (!BillGroupPayTran.IsTreatedAsBillGroup)
			{
				return;
			}

			IsBillGroupPayment = true;

			// Copied to an array because each Remove fires PayTrans_CollectionChanged, which
			// changes the collection. With three transactions and the second one flagged, the
			// first and third are removed and detached one by one, and IsMultipleAccountPayment
			// becomes false.
			foreach (PayTranViewModel pt in _PayTrans.Where(p => p != BillGroupPayTran).ToArray())
			{
				_PayTrans.Remove(pt);
			}
		}

		#endregion

		protected override void OnPropertyChanged(string PropertyName)
		{
			// Model.UserAltered is created in the constructor, so this stamp of the altering user
			// and the alteration time is applied before each notification sent through this
			// overload.
			Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
			Model.DateAltered = DateTime.Now;
			base.OnPropertyChanged(PropertyName);
		}
	}
}
