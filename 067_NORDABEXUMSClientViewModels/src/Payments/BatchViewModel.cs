/*
 * Wraps a payment batch model for data binding, passing scalar properties straight through to the
 * model and raising a change notification only when a value actually differs. The constructor
 * replaces missing child objects on the model with empty ones, then builds child view models and
 * observable collections of users and pay methods over them. Adds and removals in those two
 * collections are copied back into the model's own lists, followed by notifications for the list
 * and its derived Has flag. Every notification that reaches the string overload of
 * OnPropertyChanged also stamps the model with the current time and the signed-in user's ID.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class BatchViewModel : ViewModelBase<Batch>
    {
        #region Fields


        /// <summary>
        /// Becomes true once BatchDate is set to a different value; in this class only the
        /// BatchDate setter writes it, through the private setter.
        /// </summary>
        private bool _HasBatchDateChanged;

        private Company.CompanyViewModel _Company;

        private ReceiptOptionsViewModel _ReceiptOptions;

        /// <summary>
        /// Wrappers over Model.AssignedUsers, kept in step with that list by
        /// AssignedUsers_CollectionChanged rather than rebuilt.
        /// </summary>
        private ObservableCollection<UserViewModel> _AssignedUsers;

        private ObservableCollection<PaymentMethodViewModel> _PayMethods;

        /// <summary>
        /// Backing flag for BatchNumberAlreadyExists; it lives only in the view model and is not
        /// stored on the Batch model.
        /// </summary>
        private bool batchExists;


        #endregion Fields


        #region Properties


        /// <summary>
        /// Gets the ID of the batch.
        /// </summary>
        public int BatchID
        {
            get { return this.Model.BatchID; }
        }

        /// <summary>
        /// Determines if this is a new batch; i.e. it does not have a batch ID.
        /// </summary>
        public bool IsNew
        {
            // Any ID of zero or below counts as unsaved, so a Batch with BatchID 0 is new while
            // one with ID 17 is not.
            get { return (this.BatchID <= 0); }
        }

        /// <summary>
        /// Gets if this batch is open for entry.
        /// </summary>
        public bool IsOpen
        {
            get { return this.Model.IsOpen; }
        }

        /// <summary>
        /// Gets the company of the batch.
        /// </summary>
        public Company.CompanyViewModel Company
        {
            get { return this._Company; }
        }

        /// <summary>
        /// Gets the company ID of the batch.
        /// </summary>
        public int CompanyID
        {
            // Falls back to 0 when there is no company view model; the constructor creates one, so
            // normally this reads the model company's ID.
            get { return (this.Company?.CompanyID ?? 0); }
        }

        /// <summary>
        /// Gets or sets the number of the batch.
        /// </summary>
        [NordabexRequired("Batch number")]
        [NordabexStringLength(35, ClientExceptionName.E_FieldValInvalidLength, "Batch number", "35")]
        public string BatchNumber
        {
            get { return this.Model.BatchNo; }
            set
            {
                // The early return on equal strings means a redundant set neither notifies nor,
                // through the OnPropertyChanged override, updates DateAltered.
                if (this.Model.BatchNo == value) return;
                this.Model.BatchNo = value;
                this.OnPropertyChanged(() => this.BatchNumber);
            }
        }

        /// <summary>
        /// Gets or sets whether the batch number already exists.
        /// </summary>
        public bool BatchNumberAlreadyExists
        {
            get
            {
                return this.batchExists;
            }
            set
            {
                if (this.batchExists != value)
                {
                    this.batchExists = value;
                    this.OnPropertyChanged(() => this.BatchNumberAlreadyExists);
                    // Also raising BatchNumber makes anything bound to the number re-read it
                    // whenever the duplicate flag flips, such as an error display next to the
                    // field.
                    this.OnPropertyChanged(() => this.BatchNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the reference of the batch.
        /// </summary>
        [NordabexStringLength(50, ClientExceptionName.E_FieldValInvalidLength, "Reference", "50")]
        public string Reference
        {
            get { return this.Model.Reference; }
            set
            {
                if (this.Model.Reference == value) return;
                this.Model.Reference = value;
                this.OnPropertyChanged(() => this.Reference);
            }
        }

        /// <summary>
        /// Gets or sets the date of the batch.
        /// </summary>
        public DateTime BatchDate
        {
            get { return this.Model.BatchDate; }
            set
            {
                if (this.Model.BatchDate == value) return;
                this.Model.BatchDate = value;
                this.OnPropertyChanged(() => this.BatchDate);
                // The flag is set only after a real change; assigning the current date returns
                // above and leaves HasBatchDateChanged as it was.
                this.HasBatchDateChanged = true;
            }
        }

        /// <summary>
        /// Gets whether the batch date has changed.
        /// </summary>
        public bool HasBatchDateChanged
        {
            get
            {
                return this._HasBatchDateChanged;
            }
            private set
            {
                if (this._HasBatchDateChanged == value) return;

                this._HasBatchDateChanged = value;
                this.OnPropertyChanged(() => this.HasBatchDateChanged);
            }
        }

        /// <summary>
        /// Gets or sets the estimated amount of the batch payments.
        /// </summary>
        [NordabexRange(0.00, double.MaxValue, ClientExceptionName.E_FieldValInvalidRange, "Estimated amount", "zero")]
        public decimal EstimatedAmount
        {
            // The estimated amount is the model's PaymentTotal, while ActualAmount below reads
            // ActualTotal; the range attribute starts at zero, so -1.00 is out of range and 0.00
            // is in range.
            get { return this.Model.PaymentTotal; }
            set
            {
                if (this.Model.PaymentTotal == value) return;
                this.Model.PaymentTotal = value;
                this.OnPropertyChanged(() => this.EstimatedAmount);
            }
        }

        /// <summary>
        /// Gets or sets the estimated number of the batch payments.
        /// </summary>
        [NordabexRange(0, int.MaxValue, ClientExceptionName.E_FieldValInvalidRange, "Estimated count", "zero")]
        public int EstimatedCount
        {
            get { return this.Model.PaymentCount; }
            set
            {
                if (this.Model.PaymentCount == value) return;
                this.Model.PaymentCount = value;
                this.OnPropertyChanged(() => this.EstimatedCount);
            }
        }

        /// <summary>
        /// Gets or sets the actual amount of the batch payments.
        /// </summary>
        public decimal ActualAmount
        {
            // The actual amount and count carry no validation attributes, unlike the estimated
            // pair.
            get { return this.Model.ActualTotal; }
            set
            {
                if (this.Model.ActualTotal != value)
                {
                    this.Model.ActualTotal = value;
                    this.OnPropertyChanged(() => this.ActualAmount);
                }
            }
        }

        /// <summary>
        /// Gets or sets the actual number of the batch payments.
        /// </summary>
        public int ActualCount
        {
            get { return this.Model.ActualCount; }
            set
            {
                if (this.Model.ActualCount != value)
                {
                    this.Model.ActualCount = value;
                    this.OnPropertyChanged(() => this.ActualCount);
                }
            }
        }

        /// <summary>
        /// Gets or sets the receipt options being used for the batch.
        /// </summary>
        [NordabexRangeProperty("ReceiptOptionsID", 1, int.MaxValue, ClientExceptionName.E_FieldValRequired, "receipt options")]
        public ReceiptOptionsViewModel ReceiptOptions
        {
            get { return this._ReceiptOptions; }
            set
            {
                if (this._ReceiptOptions == value) return;
                // The view-model field and the model's ReceiptOptions can differ: passing null
                // stores null here but gives the model a fresh empty ReceiptOptions.
                this._ReceiptOptions = value;

                if (value != null)
                {
                    this.Model.ReceiptOptions = value.Model;
                }
                else
                {
                    // Keeps Model.ReceiptOptions non-null, as the constructor also does, so code
                    // reading the model does not meet null.
                    this.Model.ReceiptOptions = new ReceiptOptions();
                }

                this.OnPropertyChanged(() => this.ReceiptOptions);
                // ReceiptOptionsID and ReceiptOptionsType are computed from this property, so they
                // get their own notifications; after a null assignment they read 0 and
                // ReceiptOptionsType.None.
                this.OnPropertyChanged(() => this.ReceiptOptionsID);
                this.OnPropertyChanged(() => this.ReceiptOptionsType);
            }
        }

        /// <summary>
        /// Gets the receipt options ID.
        /// </summary>
        public int ReceiptOptionsID
        {
            // The attribute on ReceiptOptions names this property with a range of 1 to
            // int.MaxValue, so the 0 produced by null options, or by options whose ID is 0, falls
            // outside it and is reported with E_FieldValRequired.
            get { return this.ReceiptOptions?.ReceiptOptionsID ?? 0; }
        }

        /// <summary>
        /// Gets the receipt options type.
        /// </summary>
        public ReceiptOptionsType ReceiptOptionsType
        {
            get { return this.ReceiptOptions?.ReceiptOptionsType ?? ReceiptOptionsType.None; }
        }

        /// <summary>
        /// Gets the assigned users of the batch.
        /// </summary>
        [NordabexIsTrueProperty("HasAssignedUsers", ClientExceptionName.E_NoUsersSelectedForBatch)]
        public System.Collections.Generic.IList<UserViewModel> AssignedUsers
        {
            get { return this._AssignedUsers; }
        }

        /// <summary>
        /// Determines if the batch has assigned users.
        /// </summary>
        public bool HasAssignedUsers
        {
            // The attribute on AssignedUsers names this property together with
            // E_NoUsersSelectedForBatch; an empty list gives false.
            get { return this.AssignedUsers.Any(); }
        }

        /// <summary>
        /// Gets the pay methods of the batch.
        /// </summary>
        [NordabexIsTrueProperty("HasPayMethods", ClientExceptionName.E_PayMethodNotSelected)]
        public System.Collections.Generic.IList<PaymentMethodViewModel> PayMethods
        {
            get { return this._PayMethods; }
        }

        /// <summary>
        /// Determines if the batch has pay methods of type other than charge.
        /// </summary>
        public bool HasPayMethods
        {
            // Charge entries do not count: a list holding only a Charge method gives false, as
            // does an empty list, and adding any non-Charge method makes it true.
            get { return this.PayMethods.Any(o => o.CorePayMethod != CorePayMethod.Charge); }
        }

        /// <summary>
        /// Gets the pay method models of the batch.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PaymentMethod> PayMethodModels
        {
            // ToArray copies the models into a new array on each read, so later collection edits
            // do not show up in an array already handed out.
            get { return this.PayMethods.Select(o => o.Model).ToArray(); }
        }


        #endregion Properties


        #region ClassConstructors


        /// <summary>
        /// Creates a new instance of a Batch View Model.
        /// </summary>
        /// <param name="Batch">The batch.</param>
        public BatchViewModel(Batch Batch)
            : base(Batch)
        {
            // Each missing child on the model is replaced with an empty instance before the
            // wrappers below are built, so the view model and later code can dereference them
            // without null checks.
            if (this.Model.ReceiptOptions == null)

                this.Model.ReceiptOptions = new ReceiptOptions();

            if (this.Model.AssignedUsers == null)

                this.Model.AssignedUsers = new ModelCollection<User>();

            if (this.Model.PayMethods == null)

                this.Model.PayMethods = new ModelCollection<PaymentMethod>();

            if (this.Model.DistTypes == null)

                this.Model.DistTypes = new ModelCollection<DistributionType>();

            if (this.Model.Company == null)

                this.Model.Company = new NORDABEX.UMS.Shared.Models.Company();

            // UserAltered must exist because OnPropertyChanged writes UserIDNo onto it on every
            // notification.
            if (this.Model.UserAltered == null)

                this.Model.UserAltered = new User();

            // The child view models are built over the model's own objects, so edits made through
            // them land in this batch's model.
            this._Company = new Company.CompanyViewModel(this.Model.Company);

            this._ReceiptOptions = new ReceiptOptionsViewModel(this.Model.ReceiptOptions);

            // ToArray materializes the wrappers before the ObservableCollection is created, and
            // the handler is attached only afterward, so this initial fill is not copied back into
            // Model.AssignedUsers a second time.
            this._AssignedUsers = new ObservableCollection<UserViewModel>(this.Model.AssignedUsers.Select(o => new UserViewModel(o)).ToArray());

            this._AssignedUsers.CollectionChanged += this.AssignedUsers_CollectionChanged;

            this._PayMethods = new ObservableCollection<PaymentMethodViewModel>(this.Model.PayMethods.Select(o => new PaymentMethodViewModel(o)).ToArray());

            this._PayMethods.CollectionChanged += this.PayMethods_CollectionChanged;
        }


        #endregion ClassConstructors


        #region Methods


        /// <summary>
        /// Mirrors edits to the observable user list into Model.AssignedUsers. Only Add and Remove
        /// are handled; any other action, such as Replace, Move or Reset, leaves the model list and
        /// notifications as they were.
        /// </summary>
        private void AssignedUsers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

                    foreach (UserViewModel user in e.NewItems)

                        this.Model.AssignedUsers.Add(user.Model);

                    this.RaiseAssignedUsersEvents();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                    foreach (UserViewModel user in e.OldItems)

                        this.Model.AssignedUsers.Remove(user.Model);

                    this.RaiseAssignedUsersEvents();
                    break;
            }
        }

        /// <summary>
        /// The same mirroring for pay methods into Model.PayMethods, after which HasPayMethods is
        /// re-announced so its validation refreshes.
        /// </summary>
        private void PayMethods_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

                    foreach (PaymentMethodViewModel paymentMethod in e.NewItems)

                        this.Model.PayMethods.Add(paymentMethod.Model);

                    this.RaisePayMethodsEvents();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                    foreach (PaymentMethodViewModel paymentMethod in e.OldItems)

                        this.Model.PayMethods.Remove(paymentMethod.Model);

                    this.RaisePayMethodsEvents();
                    break;
            }
        }


        #region NotificationMethods


        /// <summary>
        /// HasAssignedUsers is derived from the list, so it needs its own notification whenever the
        /// list changes.
        /// </summary>
        private void RaiseAssignedUsersEvents()
        {
            this.OnPropertyChanged(() => this.AssignedUsers);
            this.OnPropertyChanged(() => this.HasAssignedUsers);
        }

        private void RaisePayMethodsEvents()
        {
            this.OnPropertyChanged(() => this.PayMethods);
            this.OnPropertyChanged(() => this.HasPayMethods);
        }


        #endregion NotificationMethods


        /// <summary>
        /// Every notification passing through here first marks the model as altered now by the
        /// current AccessManager user, then forwards to the base. This includes notifications for
        /// computed properties such as HasPayMethods, so merely re-announcing them also updates
        /// DateAltered.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            // DateTime.Now gives local time, not UTC.
            this.Model.DateAltered = DateTime.Now;
            this.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;

            base.OnPropertyChanged(PropertyName);
        }


        #endregion Methods
    }
}
