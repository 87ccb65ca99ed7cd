/*
 * Presents one payment transaction row for editing and keeps a PayTran model in step with two
 * observable lists of child balance-entry view models. The constructor replaces missing nested
 * objects with empty ones, so the pass-through getters can walk the account chain without null
 * checks, and then copies the model's entry lists into the observable lists. Later adds and
 * removes on those lists are written back to the model and hook or unhook each child's change
 * events, and edits to a child re-raise the totals that read it. PayDistribution chooses which
 * list most totals read, and each notification raised by name also stamps the model's altering
 * user and time.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using PayDistribution = NORDABEX.UMS.Shared.Models.PayDistribution;
using CustomerType = NORDABEX.UMS.Shared.Models.CustomerType;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class PayTranViewModel : ModelViewModelBase<PayTran>
    {
        /// <summary>
        /// Kept one-to-one with Model.ServiceBalanceEntries by
        /// ServiceBalanceEntries_CollectionChanged, but only in that direction: changes made
        /// straight to the model list are not reflected here.
        /// </summary>
        private readonly DeepObservableCollection<ServiceBalanceEntryViewModel> _ServiceBalanceEntries;
        /// <summary>
        /// Kept one-to-one with Model.TranBalanceEntries in the same one-way manner as the service
        /// list.
        /// </summary>
        private readonly DeepObservableCollection<TranBalanceEntryViewModel> _TranBalanceEntries;
        /// <summary>
        /// Backs the PayDistribution property, not ServicesPayDistribution, which is stored on the
        /// model as Model.Distribution; the constructor sets it to Automatic.
        /// </summary>
        private PayDistribution _ServicesPayDistribution;

        private bool _IsTreatedAsBillGroup;
        private PaymentViewModel _OwningPayment;
        private bool _TreatAsSaved;
        /// <summary>
        /// Captured by the constructor only when the model's LocationID is above zero, and written
        /// back to the model when IsTreatedAsBillGroup is turned off; with no location at
        /// construction they stay 0 and null.
        /// </summary>
        private int _InitialLocationID;
        private string _InitialLocationNo;
        private PayDistribution _GeneralPayDistribution;

        /// <summary>
        /// Read live from the model; OnModelPropertyChanged re-raises it when the model's ID
        /// changes.
        /// </summary>
        public long PayTranID => Model.PayTranID;

        public PaymentViewModel OwningPayment
        {
            get
            {
                return _OwningPayment;
            }
            // Unhooks the previous payment before hooking the new one, so this row relays
            // IsMultipleAccountPayment only from its current owner and stays unsubscribed from a
            // payment it has left.
            internal set
            {
                if (_OwningPayment != value)
                {
                    if (_OwningPayment != null)
                    {
                        ClearOwningPayment(_OwningPayment);
                    }

                    _OwningPayment = value;

                    if (_OwningPayment != null)
                    {
                        SetOwningPayment(_OwningPayment);
                    }

                    OnPropertyChanged(() => OwningPayment);
                    // Raised because the value now comes from a different payment, or becomes
                    // false when the owner is cleared.
                    OnPropertyChanged(() => IsMultipleAccountPayment);
                }
            }
        }

        /// <summary>
        /// False with no owning payment; otherwise follows the payment, and
        /// OwningPayment_PropertyChanged re-raises it when the payment's value changes.
        /// </summary>
        public bool IsMultipleAccountPayment
        {
            get
            {
                if (OwningPayment == null)
                {
                    return false;
                }
                else
                {
                    return OwningPayment.IsMultipleAccountPayment;
                }
            }
        }

        /// <summary>
        /// A row counts as saved once it has a positive PayMasterID, or when TreatAsSaved has been
        /// set on a row that has none yet.
        /// </summary>
        public bool IsSavedPayTran => Model.PayMasterID > 0 || TreatAsSaved;

        public bool TreatAsSaved
        {
            get => _TreatAsSaved;
            set
            {
                if (_TreatAsSaved == value) return;

                _TreatAsSaved = value;
                // IsSavedPayTran depends on this flag, so both names are raised.
                OnPropertyChanged(() => IsSavedPayTran);
                OnPropertyChanged(() => TreatAsSaved);
            }
        }

        /// <summary>
        /// These pass-throughs rely on the constructor having replaced a null Account, Company,
        /// Customer and CustomerType with empty objects, so on a bare model they return default
        /// values.
        /// </summary>
        public int CompanyID => Model.Account.Company.CompanyID;

        public int CustomerID => Model.Account.Customer.CustomerID;

        public string AccountNo => Model.Account.Customer.AccountNo;

        public string CustomerAddress1
        {
            get
            {
                // Only the first address is used; with no addresses an empty string is returned.
                if (Model.Account.Customer.Addresses.Count > 0)
                {
                    var custAddress = Model.Account.Customer.Addresses.First();
                    return custAddress.Address1;
                }

                return string.Empty;
            }
        }

        public int CustomerTypeID => Model.Account.Customer.CustomerType.CustomerTypeID;

        public string CustomerName => Model.Account.Customer.CustomerName;

        /// <summary>
        /// A null IsBillGroup on the customer counts as false.
        /// </summary>
        public bool IsBillGroup => Model.Account.Customer.IsBillGroup ?? false;

        public int LocationID
        {
            get
            {
                // Reports no location while the row is treated as a bill group, matching what the
                // setter writes into the model.
                if (IsTreatedAsBillGroup)
                {
                    return 0;
                }
                else
                {
                    return Model.Account.Location.LocationID;
                }
            }
        }
        public string LocationNo
        {
            get
            {
                if (IsTreatedAsBillGroup)
                {
                    return string.Empty;
                }
                else
                {
                    return Model.Account.Location.LocationNo;
                }
            }
        }

        public int InitialLocationID => _InitialLocationID;

        public string InitialLocationNo => _InitialLocationNo;

        public string PhoneNumber => Model.Account.Customer.PhoneNumber;

        public bool HasCheckedBillGroupTreatment { get; set; }

        public bool IsTreatedAsBillGroup
        {
            get
            {
                return _IsTreatedAsBillGroup;
            }
            // Turning the treatment on writes 0 and an empty number into the model's location;
            // turning it off writes back the values captured at construction. A row built with
            // LocationID 42 goes to 0 and back to 42, while one built with 0 gets 0 and a null
            // LocationNo back.
            set
            {
                if (_IsTreatedAsBillGroup == value)
                {
                    return;
                }

                _IsTreatedAsBillGroup = value;

                if (value)
                {
                    Model.Account.Location.LocationID = 0;
                    Model.Account.Location.LocationNo = string.Empty;
                }
                else
                {
                    Model.Account.Location.LocationID = InitialLocationID;
                    Model.Account.Location.LocationNo = InitialLocationNo;
                }

                OnPropertyChanged(() => IsTreatedAsBillGroup);
                // LocationID and LocationNo read this flag, so they are raised along with it.
                OnPropertyChanged(() => LocationID);
                OnPropertyChanged(() => LocationNo);
            }
        }

        public PayDistribution PayDistribution
        {
            get
            {
                return _ServicesPayDistribution;
            }
            set
            {
                // Changing this mode changes which entry list the totals and balances read, so
                // each value that depends on it is re-raised.
                if (_ServicesPayDistribution != value)
                {
                    _ServicesPayDistribution = value;
                    OnPropertyChanged(() => PayDistribution);
                    OnPropertyChanged(() => IsManualPayDistribution);
                    OnPropertyChanged(() => TotalAppliedAmount);
                    OnPropertyChanged(() => UnappliedAmount);
                    OnPropertyChanged(() => AccountBalance);
                    OnPropertyChanged(() => PastDue);
                    OnPropertyChanged(() => IsBalanceEqualsDue);
                    OnPropertyChanged(() => IsPastDueEqualsDue);
                }
            }
        }

        /// <summary>
        /// PastDue counts as manual here as well, while IsManualServicesPayDistribution counts only
        /// Manual.
        /// </summary>
        public bool IsManualPayDistribution => PayDistribution == PayDistribution.Manual || PayDistribution == PayDistribution.PastDue;

        public PayDistribution GeneralPayDistribution
        {
            get
            {
                return _GeneralPayDistribution;
            }
            set
            {
                // Only the two derived flags depend on this value, so they are re-raised with it.
                if (value != _GeneralPayDistribution)
                {
                    _GeneralPayDistribution = value;
                    OnPropertyChanged(() => GeneralPayDistribution);
                    OnPropertyChanged(() => IsGeneralPayDistributionManual);
                    OnPropertyChanged(() => IsGeneralPayDistributionAccount);
                }
            }
        }

        public bool IsGeneralPayDistributionManual => GeneralPayDistribution == PayDistribution.Manual;

        public bool IsGeneralPayDistributionAccount => GeneralPayDistribution == PayDistribution.Account;

        public PayDistribution ServicesPayDistribution
        {
            // Unlike PayDistribution, this mode lives on the model and so is carried with it.
            get => Model.Distribution;
            set
            {
                if (Model.Distribution != value)
                {
                    Model.Distribution = value;
                    OnPropertyChanged(() => ServicesPayDistribution);
                    OnPropertyChanged(() => IsManualServicesPayDistribution);
                }
            }
        }

        public bool IsManualServicesPayDistribution => ServicesPayDistribution == PayDistribution.Manual;

        /// <summary>
        /// Exposed read-only, so adding and removing goes through AddServiceBalanceEntry and
        /// RemoveServiceBalanceEntry and therefore through the collection-changed handler.
        /// </summary>
        public IEnumerable<ServiceBalanceEntryViewModel> ServiceBalanceEntries => _ServiceBalanceEntries;

        /// <summary>
        /// Exposed as the collection itself, so callers can add or remove directly; the
        /// collection-changed handler still keeps the model list in step.
        /// </summary>
        public DeepObservableCollection<TranBalanceEntryViewModel> TranBalanceEntries => _TranBalanceEntries;

        public bool HasServiceBalanceEntries => _ServiceBalanceEntries.Count > 0;

        public bool HasTranBalanceEntries => _TranBalanceEntries.Count > 0;

        public decimal TotalAppliedAmount
        {
            get
            {
                // PastDue mode sums applied amounts over the transaction entries; every other mode
                // sums the service entries.
                if (PayDistribution == PayDistribution.PastDue)
                {
                    return TranBalanceEntries.Sum(o => o.AppliedAmount);
                }
                else
                {
                    return ServiceBalanceEntries.Sum(o => o.AppliedAmount);
                }
            }
        }

        /// <summary>
        /// Always sums the service entries' Balance, whatever the distribution mode.
        /// </summary>
        public decimal TotalBalanceAmount
        {
            get
            {
                var balanceSum = 0.0M;
                foreach (var item in ServiceBalanceEntries)
                {
                    balanceSum += item.Balance;
                }
                return balanceSum;
            }
        }

        /// <summary>
        /// Always sums the service entries, whatever the distribution mode.
        /// </summary>
        public decimal TotalCurrentDue
        {
            get
            {
                var currentDueSum = 0.0M;
                foreach (var item in ServiceBalanceEntries)
                {
                    currentDueSum += item.CurrentDue;
                }

                return currentDueSum;
            }
        }

        public decimal AccountBalance
        {
            get
            {
                // ServiceBalance over the service entries unless the mode is PastDue, in which
                // case TranBalance over the transaction entries.
                if (PayDistribution != PayDistribution.PastDue)
                {
                    return ServiceBalanceEntries.Sum(p => p.ServiceBalance);
                }
                else
                {
                    return TranBalanceEntries.Sum(p => p.TranBalance);
                }
            }
        }

        public decimal PastDue
        {
            get
            {
                // ServicePastDue over the service entries unless the mode is PastDue, in which
                // case PastDue over the transaction entries.
                if (PayDistribution != PayDistribution.PastDue)
                {
                    return ServiceBalanceEntries.Sum(p => p.ServicePastDue);
                }
                else
                {
                    return TranBalanceEntries.Sum(p => p.PastDue);
                }
            }
        }

        /// <summary>
        /// Compares the mode-dependent AccountBalance with TotalBalanceAmount, which always comes
        /// from the service entries; in PastDue mode the two sides come from different lists.
        /// </summary>
        public bool IsBalanceEqualsDue => AccountBalance == TotalBalanceAmount;

        public bool IsPastDueEqualsDue
        {
            get
            {
                // Same pairing as IsBalanceEqualsDue: a mode-dependent PastDue against the service
                // entries' balance total.
                return PastDue == TotalBalanceAmount;
            }
        }

        /// <summary>
        /// Payment amount minus the applied total: paying 100 with 60 applied gives 40, while
        /// applying 120 gives -20, below the attribute's declared minimum of zero.
        /// </summary>
        [NordabexRange(0, double.MaxValue, ClientExceptionName.FRM_25340, "Unapplied amount", "zero")]
        public decimal UnappliedAmount => PaymentAmount - TotalAppliedAmount;

        [NordabexRange(0, double.MaxValue, ClientExceptionName.FRM_25340, "Amount", "zero")]
        public decimal PaymentAmount
        {
            get => Model.Amount;
            set
            {
                // Among the derived values only UnappliedAmount reads the amount, so it is the one
                // re-raised.
                if (Model.Amount != value)
                {
                    Model.Amount = value;

                    OnPropertyChanged(() => PaymentAmount);
                    OnPropertyChanged(() => UnappliedAmount);
                }
            }
        }

        public bool IsPaymentCustomerSource
        {
            // True when the owning payment's source customer is this row's customer; false when
            // there is no owner.
            get
            {
                if (OwningPayment == null)
                {
                    return false;
                }

                return OwningPayment.SourceCustomerID == CustomerID;
            }
            set
            {
                // The assigned value is never read: with an owner present, any assignment, true or
                // false, makes this row's customer the source. Only this row is notified here;
                // RaiseIsPaymentCustomerSourceChanged lets other rows refresh.
                if (OwningPayment == null)
                {
                    return;
                }

                OwningPayment.SourceCustomerID = CustomerID;
                OnPropertyChanged(() => IsPaymentCustomerSource);
            }
        }

        public long PayMasterID => Model.PayMasterID;

        public PayTranViewModel(PayTran Model)
            : base(Model)
        {
            // Fills each null along the navigation chain with an empty object, down to the
            // location address state, so reads through this class meet no null.
            if(this.Model.TranMaster == null)
            {
                this.Model.TranMaster = new TranMaster();
            }

            if (this.Model.Account == null)
            {
                this.Model.Account = new Account();
            }

            if (this.Model.Account.Company == null)
            {
                this.Model.Account.Company = new Shared.Models.Company();
            }

            if (this.Model.Account.Customer == null)
            {
                this.Model.Account.Customer = new Customer();
            }

            if (this.Model.Account.Customer.CustomerType == null)
            {
                this.Model.Account.Customer.CustomerType = new CustomerType();
            }

            if (this.Model.Account.Customer.Addresses == null)
            {
                this.Model.Account.Customer.Addresses = new ModelCollection<Address>();
            }

            if (this.Model.Account.Location == null)
            {
                this.Model.Account.Location = new Location();
            }

            if (this.Model.Account.Location.Address == null)
            {
                this.Model.Account.Location.Address = new LocationAddress();
            }

            if (this.Model.Account.Location.Address.State == null)
            {
                this.Model.Account.Location.Address.State = new State();
            }

            if(this.Model.ServiceBalanceEntries == null)
            {
                this.Model.ServiceBalanceEntries = new ModelCollection<ServiceBalanceEntry>();
            }

            if(this.Model.TranBalanceEntries == null)
            {
                this.Model.TranBalanceEntries = new ModelCollection<TranBalanceEntry>();
            }

            if(this.Model.UserAltered == null)
            {
                this.Model.UserAltered = new User();
            }

            if (Model.Account.Customer.PhoneNumber == null)
            {
                // Replaced with an empty string so PhoneNumber never returns null to bindings.
                Model.Account.Customer.PhoneNumber = string.Empty;
            }

            if(Model.Account.Customer.EmailAdrs == null)
            {
                Model.Account.Customer.PrimaryEmailAddress = new Email();
            }

            // Only a positive LocationID is remembered for restoring after bill-group treatment.
            if(this.Model.Account.Location.LocationID > 0)
            {
                _InitialLocationID = this.Model.Account.Location.LocationID;
                _InitialLocationNo = this.Model.Account.Location.LocationNo;
            }

            // Stamps the altering user and time at construction, as OnPropertyChanged does for
            // each later notification.
            this.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
            this.Model.DateAltered = DateTime.Now;            

            _ServiceBalanceEntries = new DeepObservableCollection<ServiceBalanceEntryViewModel>();

            // Entries are copied before the CollectionChanged handler is hooked, so the handler
            // does not append their models to the model list a second time; that is also why each
            // one is attached by hand here.
            foreach (var item in this.Model.ServiceBalanceEntries)
            {
                var serviceBalanceEntryViewModel   = new ServiceBalanceEntryViewModel(item);
                AddServiceBalanceEntry(serviceBalanceEntryViewModel);
                AttachServiceBalanceEntry(serviceBalanceEntryViewModel);
            }
            // From here on, each add or remove on the list is written back to the model.
            _ServiceBalanceEntries.CollectionChanged += ServiceBalanceEntries_CollectionChanged;

            _TranBalanceEntries = new DeepObservableCollection<TranBalanceEntryViewModel>();

            // Same order as the service entries: copy and attach first, then hook the handler.
            foreach (var item in this.Model.TranBalanceEntries)
            {
                var tranBalanceEntryViewModel   = new TranBalanceEntryViewModel(item);
                AddTranBalanceEntry(tranBalanceEntryViewModel);
                AttachTranBalanceEntry(tranBalanceEntryViewModel);

            }
            _TranBalanceEntries.CollectionChanged += TranBalanceEntries_CollectionChanged;

            // Totals start in Automatic mode, which reads the service entries.
            _ServicesPayDistribution = PayDistribution.Automatic;
        }

        private void ServiceBalanceEntries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add hooks each new child and appends its model; Remove unhooks the children and
            // deletes their models. Other actions, such as a reset, touch neither the model nor
            // the subscriptions, yet every total is still re-raised below.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (ServiceBalanceEntryViewModel item in e.NewItems)
                    {
                        AttachServiceBalanceEntry(item);
                        Model.ServiceBalanceEntries.Add(item.Model);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveServiceBalanceEntries(e.OldItems);
                    break;
            }

            OnPropertyChanged("TotalCurrentDue");
            OnPropertyChanged("TotalBalanceAmount");
            OnPropertyChanged("TotalAppliedAmount");
            OnPropertyChanged("UnappliedAmount");
            OnPropertyChanged("HasServiceBalanceEntries");
            OnPropertyChanged("AccountBalance");
            OnPropertyChanged("PastDue");
            OnPropertyChanged("IsBalanceEqualsDue");
            OnPropertyChanged("IsPastDueEqualsDue");
        }

        /// <summary>
        /// Deletes each item's model from the model list and unhooks its handler;
        /// SetServiceBalanceEntries also calls this on the live list before clearing it.
        /// </summary>
        private void RemoveServiceBalanceEntries(IList items)
        {
            foreach (ServiceBalanceEntryViewModel item in items)
            {
                Model.ServiceBalanceEntries.Remove(item.Model);
                DetachServiceBalanceEntry(item);
            }
        }

        private void TranBalanceEntries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Mirrors the service handler for transaction entries, with the same treatment of
            // other actions.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (TranBalanceEntryViewModel item in e.NewItems)
                    {
                        AttachTranBalanceEntry(item);
                        Model.TranBalanceEntries.Add(item.Model);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveTranBalanceEntries(e.OldItems);
                    break;
            }

            // TotalCurrentDue and TotalBalanceAmount read only service entries but are re-raised
            // here as well.
            OnPropertyChanged("TotalCurrentDue");
            OnPropertyChanged("TotalBalanceAmount");
            OnPropertyChanged("TotalAppliedAmount");
            OnPropertyChanged("UnappliedAmount");
            OnPropertyChanged("HasTranBalanceEntries");
            OnPropertyChanged("AccountBalance");
            OnPropertyChanged("PastDue");
            OnPropertyChanged("IsBalanceEqualsDue");
            OnPropertyChanged("IsPastDueEqualsDue");
        }

        private void RemoveTranBalanceEntries(IList items)
        {
            foreach (TranBalanceEntryViewModel item in items)
            {
                Model.TranBalanceEntries.Remove(item.Model);
                DetachTranBalanceEntry(item);
            }
        }

        /// <summary>
        /// Maps a service entry's changed property to the totals that read it; names not listed are
        /// ignored.
        /// </summary>
        private void ServiceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A child's Balance feeds TotalBalanceAmount, which both equality flags compare
                // against.
                case "Balance":
                    OnPropertyChanged(() => TotalBalanceAmount);
                    OnPropertyChanged("IsBalanceEqualsDue");
                    OnPropertyChanged("IsPastDueEqualsDue");
                    break;
                case "CurrentDue":
                    OnPropertyChanged(() => TotalCurrentDue);
                    break;
                case "AppliedAmount":
                    OnPropertyChanged(() => TotalAppliedAmount);
                    OnPropertyChanged(() => UnappliedAmount);
                    break;
                case "ServiceBalance":
                    OnPropertyChanged("AccountBalance");
                    OnPropertyChanged("IsBalanceEqualsDue");
                    break;
                case "ServicePastDue":
                    OnPropertyChanged(() => PastDue);
                    OnPropertyChanged("IsPastDueEqualsDue");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Mirrors the service mapping for transaction entries: TranBalance feeds AccountBalance,
        /// and a child's PastDue feeds this row's PastDue.
        /// </summary>
        private void TranViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Balance":
                    OnPropertyChanged(() => TotalBalanceAmount);
                    OnPropertyChanged("IsBalanceEqualsDue");
                    OnPropertyChanged("IsPastDueEqualsDue");
                    break;
                case "CurrentDue":
                    OnPropertyChanged(() => TotalCurrentDue);
                    break;
                case "AppliedAmount":
                    OnPropertyChanged(() => TotalAppliedAmount);
                    OnPropertyChanged(() => UnappliedAmount);
                    break;
                case "TranBalance":
                    OnPropertyChanged("AccountBalance");
                    OnPropertyChanged("IsBalanceEqualsDue");
                    break;
                case "PastDue":
                    OnPropertyChanged("PastDue");
                    OnPropertyChanged("IsPastDueEqualsDue");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Relays only IsMultipleAccountPayment, under the same name, since this row exposes a
        /// property of that name.
        /// </summary>
        private void OwningPayment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsMultipleAccountPayment")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        protected override void OnModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(e);

            // The model's ID change is surfaced as PayTranID, which reads it.
            if(e.PropertyName == "LongModelID")
            {
                OnPropertyChanged(() => PayTranID);
            }
        }

        /// <summary>
        /// Lets other code in the assembly refresh this row's flag after the payment's source
        /// customer has changed elsewhere.
        /// </summary>
        internal void RaiseIsPaymentCustomerSourceChanged()
        {
            OnPropertyChanged(() => IsPaymentCustomerSource);
        }

        /// <summary>
        /// Adding through the observable list lets the collection-changed handler append the model
        /// and hook the child.
        /// </summary>
        public void AddServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
        {
            _ServiceBalanceEntries.Add(ServiceViewModel);
        }

        /// <summary>
        /// Removing through the observable list lets the handler delete the model and unhook the
        /// child.
        /// </summary>
        public void RemoveServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
        {
            _ServiceBalanceEntries.Remove(ServiceViewModel);
        }

        public void AddTranBalanceEntry(TranBalanceEntryViewModel tranBalance)
        {
            _TranBalanceEntries.Add(tranBalance);
        }

        public void RemoveTranBalanceEntry(TranBalanceEntryViewModel tranBalance)
        {
            _TranBalanceEntries.Remove(tranBalance);
        }

        private void AttachServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
        {
            ServiceViewModel.PropertyChanged += ServiceViewModel_PropertyChanged;
        }

        private void DetachServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
        {
            ServiceViewModel.PropertyChanged -= ServiceViewModel_PropertyChanged;
        }

        private void AttachTranBalanceEntry(TranBalanceEntryViewModel TranViewModel)
        {
            TranViewModel.PropertyChanged += TranViewModel_PropertyChanged;
        }

        private void DetachTranBalanceEntry(TranBalanceEntryViewModel TranViewModel)
        {
            TranViewModel.PropertyChanged -= TranViewModel_PropertyChanged;
        }

        private void SetOwningPayment(PaymentViewModel PaymentViewModel)
        {
            PaymentViewModel.PropertyChanged += OwningPayment_PropertyChanged;
        }

        private void ClearOwningPayment(PaymentViewModel PaymentViewModel)
        {
            PaymentViewModel.PropertyChanged -= OwningPayment_PropertyChanged;
        }

        /// <summary>
        /// Each notification raised by name restamps the model's altering user and time before it
        /// goes out, even when only a derived total changed.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
            Model.DateAltered = DateTime.Now;
            base.OnPropertyChanged(PropertyName);
        }

        /// <summary>
        /// The collection-changed handler acts only on Add and Remove, so the current entries'
        /// models and subscriptions are removed explicitly before Clear; the new entries are then
        /// added with AddRangeExplicit.
        /// </summary>
        public void SetServiceBalanceEntries(IEnumerable<ServiceBalanceEntryViewModel> entries)
        {
            RemoveServiceBalanceEntries(_ServiceBalanceEntries);
            _ServiceBalanceEntries.Clear();
            _ServiceBalanceEntries.AddRangeExplicit(entries);
        }

        /// <summary>
        /// Replaces the transaction entries the same way as SetServiceBalanceEntries does for
        /// service entries.
        /// </summary>
        public void SetTranBalanceEntries(IEnumerable<TranBalanceEntryViewModel> entries)
        {
            RemoveTranBalanceEntries(_TranBalanceEntries);
            _TranBalanceEntries.Clear();
            _TranBalanceEntries.AddRangeExplicit(entries);
        }
    }
}
