using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Person
{
    /// <summary>
    /// Represents a person VM.
    /// </summary>
    public class PersonViewModel : ViewModelBase<NORDABEX.UMS.Shared.Models.Person>
    {
        #region internal members

        AddressViewModel _PrimaryAddress;
        PhoneViewModel _PrimaryPhone;
        EmailViewModel _PrimaryEmail;
        StateViewModel _DriversLicenseState;
        TitleViewModel _Title;
        SyncObservableCollection<AddressViewModel> _Addresses;
        SyncObservableCollection<PhoneViewModel> _Phones;
        SyncObservableCollection<EmailViewModel> _Emails;
        bool _IsValidating;

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        /// <value>The primary key.</value>
        public int PersonID { get { return Model.PersonID; } set { Model.PersonID = value; } }
        /// <summary>
        /// Gets the person’s display name.
        /// </summary>
        /// <value>PersonFName, PersonMName and PersonLName separated by spaces.</value>
        public string DisplayName
        {
            get
            {
                // Builds the name with AppendInSpace for first, middle and last name in that
                // order; the name setters also notify DisplayName so bound views refresh.
                var Name = new StringBuilder();

                Name.AppendInSpace(PersonFName);
                Name.AppendInSpace(PersonMName);
                Name.AppendInSpace(PersonLName);

                return Name.ToString();
            }
        }
        /// <summary>
        /// Gets the primary address selected from <see cref="Addresses"/>.
        /// </summary>
        /// <value>Null, if the person has no primary address or is not found in the database because <see cref="PersonID"/> is 0.</value>
        public AddressViewModel PrimaryAddress { get { return _PrimaryAddress; } }
        /// <summary>
        /// Gets the primary phone selected from <see cref="Phones"/>.
        /// </summary>
        /// <value>
        /// Null, if the person has nu primary phone or is not found in the database because <see cref="PersonID"/> is 0.
        /// </value>
        public PhoneViewModel PrimaryPhone { get { return _PrimaryPhone; } }
        /// <summary>
        /// Gets the primary email address selected from <see cref="Emails"/>.
        /// </summary>
        /// <value>
        /// Null, if the person has no primary email address or is not found in the database because <see cref="PersonID"/> is 0.
        /// </value>
        public EmailViewModel PrimaryEmail { get { return _PrimaryEmail;} }
        /// <summary>
        /// Gets the person’s addresses.
        /// </summary>
        /// <value>Empty list of addresses, if the person ie not found in the database because <see cref="PersonID"/> is 0.</value>
        public SyncObservableCollection<AddressViewModel> Addresses { get { return _Addresses; } set { _Addresses = value; OnPropertyChanged(() => HasAddress); } }
        /// <summary>
        /// Gets the person’s phones.
        /// </summary>
        /// <value>Empty list of phones, if the person is not found in the database because <see cref="PersonID"/> is 0.</value>
        public SyncObservableCollection<PhoneViewModel> Phones { get { return _Phones; } set { _Phones = value; } }
        /// <summary>
        /// Gets the person’s email addresses.
        /// </summary>
        /// <value>Empty list of email address, if the person is not found in the database because <see cref="PersonID"/> is 0.</value>
        public SyncObservableCollection<EmailViewModel> Emails { get { return _Emails; } set { _Emails = value; OnPropertyChanged(() => HasEmail); } }
        /// <summary>
        /// Gets or sets the person’s first name.
        /// </summary>
        /// <value>The person’s first name.</value>
        [NordabexRequired("first name")]
        [NordabexStringLength(50, ClientExceptionName.TOKEN_COUNT_EXCEPTION, new[] { "first name", "50" })]
        public string PersonFName { get { return Model.PersonFName; } set { if (Model.PersonFName == value) { return; } Model.PersonFName = value; OnPropertyChanged(() => PersonFName); OnPropertyChanged(() => DisplayName); } }
        /// <summary>
        /// Gets or sets the person’s middle name.
        /// </summary>
        /// <value>The person’s middle name.</value>
        [NordabexStringLength(50, ClientExceptionName.TOKEN_COUNT_EXCEPTION, new[] { "middle name", "50" })]
        public string PersonMName { get { return Model.PersonMName; } set { if (Model.PersonMName == value) { return; } Model.PersonMName = value; OnPropertyChanged(() => PersonMName); OnPropertyChanged(() => DisplayName); } }
        /// <summary>
        /// Gets or sets the person’s last name.
        /// </summary>
        /// <value>The person’s last name.</value>
        [NordabexRequired("last name")]
        [NordabexStringLength(50, ClientExceptionName.TOKEN_COUNT_EXCEPTION, new[] { "last name", "50" })]
        public string PersonLName { get { return Model.PersonLName; } set { if (Model.PersonLName == value) { return; } Model.PersonLName = value; OnPropertyChanged(() => PersonLName); OnPropertyChanged(() => DisplayName); } }
        /// <summary>
        /// Gets or sets the person’s name suffix.
        /// </summary>
        /// <value>The person’s name suffix.</value>
        public string PersonSfx { get { return Model.PersonSfx; } set { if (Model.PersonSfx == value) { return; } Model.PersonSfx = value; OnPropertyChanged(()=>PersonSfx); } }
        /// <summary>
        /// Gets the person's <see cref="Title"/>.
        /// </summary>
        /// <value>Dr., Mr., Mrs., Ms., or other title.</value>
        public TitleViewModel Title { get { return _Title; } set { if (_Title == value) { return; } _Title = value; if (value != null) { Model.Title = value.Model; } else { Model.Title = new NORDABEX.UMS.Shared.Models.Title(); } OnPropertyChanged(() => Title); } }
        /// <summary>
        /// Gets or sets the person’s drivers license number.
        /// </summary>
        /// <value>The person’s drivers license number.</value>
        public byte[] PersonDriversLicenseNumber { get { return Model.PersonDLNo; } set { if (Model.PersonDLNo == value) { return; } Model.PersonDLNo = value; OnPropertyChanged(() => PersonDriversLicenseNumber); } }
        /// <summary>
        /// Gets or sets the <see cref="State"/> in which the person’s drivers license was issued.
        /// </summary>
        /// <value>The <see cref="State"/> in which the person’s drivers license was issued.</value>
        public StateViewModel PersonDriversLicenseState { get { return _DriversLicenseState; } set { if (_DriversLicenseState == value) { return; } _DriversLicenseState = value; if (value != null) { Model.PersonDLState = value.Model; } else { Model.PersonDLState = new State(); } OnPropertyChanged(() => PersonDriversLicenseState); } }
        /// <summary>
        /// Gets or sets the person’s social security number.
        /// </summary>
        /// <value>The person’s social security number.</value>
        public byte[] PersonSSN { get { return Model.PersonSSN; } set { if (Model.PersonSSN == value) { return; } Model.PersonSSN = value; OnPropertyChanged(() => PersonSSN); } }
        /// <summary>
        /// Gets or sets a value indicating whether the validation will run on all properties that are validateble.
        /// </summary>
        /// <value>True, if the validation will run on all properties that are validateble; otherwise false.</value>
        public bool IsValidating { get { return _IsValidating; } set { if (_IsValidating == value) { return; } _IsValidating = value; NotifyAllPropertiesChanged(); } }
        /// <summary>
        /// Gets or sets the person’s date of birth.
        /// </summary>
        /// <value>The person’s date of birth.</value>
        public DateTime PersonDOB { get { return Model.PersonDOB; } set { if (Model.PersonDOB == value) { return; } Model.PersonDOB = value; OnPropertyChanged(()  => PersonDOB); } }
        /// <summary>
        /// Returns no error for any column until IsValidating is true, so a new form shows no
        /// errors before validation is switched on. Setting IsValidating calls
        /// NotifyAllPropertiesChanged so bindings query this indexer again.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidating)
                {
                    return string.Empty;
                }

                return base[columnName];
            }
        }
        /// <summary>
        /// Valid only when the person and every address, e-mail and phone are valid. All returns
        /// true on an empty collection, so a person with no addresses, e-mails or phones depends
        /// only on its own rules.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (base.IsValid)
                {
                    if (Addresses.All(o => o.IsValid))
                    {
                        if (Emails.All(o => o.IsValid))
                        {
                            return Phones.All(o => o.IsValid);
                        }
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Reports changes when the person or any address, e-mail or phone has changes. Any returns
        /// false on an empty collection, so empty collections add nothing.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                if (!base.HasChanges)
                {
                    if (!Addresses.Any(o => o.HasChanges))
                    {
                        if (!Emails.Any(o => o.HasChanges))
                        {
                            return Phones.Any(o => o.HasChanges);
                        }
                    }
                }

                return true;
            }
        }
        /// <summary>
        /// True only when Addresses is set, a primary address exists and the list has at least one
        /// entry.
        /// </summary>
        public bool HasAddress { get { return Addresses != null && PrimaryAddress != null && Addresses.Count > 0; } }
        /// <summary>
        /// Same rule as HasAddress, applied to e-mails.
        /// </summary>
        public bool HasEmail { get { return Emails != null && PrimaryEmail != null && Emails.Count > 0; } }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonViewModel"/> class.
        /// </summary>
        /// <param name="Person">The model.</param>
        public PersonViewModel(NORDABEX.UMS.Shared.Models.Person Person) : base(Person)
        {
            // Every model object below is created and wrapped inside the DeferUpdate scope.
            using (DeferUpdate())
            {
                // Missing collections and references are replaced with empty objects, so the
                // wrappers and handlers below never receive a null model.
                if (Model.Addresses == null)
                    Model.Addresses = new ModelCollection<Address>();

                if (Model.Phones == null)
                    Model.Phones = new ModelCollection<Phone>();

                if (Model.EEmailAddresses == null)
                    Model.EEmailAddresses = new ModelCollection<Email>();

                if (Model.Title == null)
                    Model.Title = new NORDABEX.UMS.Shared.Models.Title();

                if (Model.PersonDLState == null)
                    Model.PersonDLState = new State();

                // Dates before 1900 are raised to 1 January 1900. For example, an unset DateTime
                // has year 1, so it becomes 1900-01-01.
                if (Model.PersonDOB.Year < 1900)
                    Model.PersonDOB = new DateTime(1900, 1, 1);

                if (Model.PrimaryAddress == null)
                    Model.PrimaryAddress = new Address();

                if (Model.PrimaryPhone == null)
                    Model.PrimaryPhone = new Phone();

                if (Model.PrimaryEmailAddress == null)
                    Model.PrimaryEmailAddress = new Email();

                // Each wrapper holds the same model object that the person references, so edits
                // made through it reach the person model.
                _Title = new TitleViewModel(Model.Title);
                _PrimaryAddress = new AddressViewModel(Model.PrimaryAddress);
                _PrimaryEmail = new EmailViewModel(Model.PrimaryEmailAddress);
                _PrimaryPhone = new PhoneViewModel(Model.PrimaryPhone);
                _DriversLicenseState = new StateViewModel(Model.PersonDLState);
                _Addresses = new SyncObservableCollection<AddressViewModel>();
                // Existing items are loaded before the handler is attached, so they are not added
                // to Model.Addresses a second time.
                _Addresses.AddRange(Model.Addresses.Select(o => new AddressViewModel(o)));
                _Addresses.CollectionChanged += Addresses_CollectionChanged;
                _Phones = new SyncObservableCollection<PhoneViewModel>();
                _Phones.AddRange(Model.Phones.Select(o => new PhoneViewModel(o)));
                _Phones.CollectionChanged += Phones_CollectionChanged;
                _Emails = new SyncObservableCollection<EmailViewModel>();
                _Emails.AddRange(Model.EEmailAddresses.Select(o => new EmailViewModel(o)));
                _Emails.CollectionChanged += Emails_CollectionChanged;
            }
        }

        /// <summary>
        /// Mirrors view model changes into Model.Addresses and tracks the primary address. Only Add
        /// and Remove are handled; Replace, Move and Reset leave the model untouched.
        /// </summary>
        private void Addresses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (AddressViewModel NewItem in e.NewItems)
                    {
                        Model.Addresses.Add(NewItem.Model);

                        // When several added items are marked primary, the last one in the batch
                        // becomes the primary address.
                        if (NewItem.IsPrimary)
                        {
                            _PrimaryAddress = NewItem;
                        }
                    }
                    OnPropertyChanged(() => Addresses);
                    OnPropertyChanged(() => PrimaryAddress);
                    OnPropertyChanged(() => HasAddress);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (AddressViewModel OldItem in e.OldItems)
                    {
                        // Removing the primary address clears both the view model reference and
                        // the model reference, so HasAddress becomes false.
                        if (OldItem.IsPrimary)
                        {
                            _PrimaryAddress = null;
                            Model.PrimaryAddress = null;
                        }
                        Model.Addresses.Remove(OldItem.Model);
                    }
                    OnPropertyChanged(() => Addresses);
                    OnPropertyChanged(() => PrimaryAddress);
                    OnPropertyChanged(() => HasAddress);
                    break;
            }
        }

        /// <summary>
        /// Mirrors phone additions and removals into Model.Phones. Only Add and Remove are handled.
        /// </summary>
        private void Phones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (PhoneViewModel NewItem in e.NewItems)
                    {
                        Model.Phones.Add(NewItem.Model);

                        // When several added items are marked primary, the last one becomes the
                        // primary phone.
                        if (NewItem.IsPrimary)
                        {
                            _PrimaryPhone = NewItem;
                        }
                    }
                    OnPropertyChanged(() => Phones);
                    OnPropertyChanged(() => PrimaryPhone);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (PhoneViewModel OldItem in e.OldItems)
                    {
                        if (OldItem.IsPrimary)
                        {
                            _PrimaryPhone = null;
                            Model.PrimaryPhone = null;
                        }
                        Model.Phones.Remove(OldItem.Model);
                    }
                    OnPropertyChanged(() => Phones);
                    OnPropertyChanged(() => PrimaryPhone);
                    break;

            }
        }

        /// <summary>
        /// Mirrors e-mail additions and removals into Model.EEmailAddresses and raises HasEmail.
        /// Only Add and Remove are handled.
        /// </summary>
        private void Emails_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (EmailViewModel NewItem in e.NewItems)
                    {
                        Model.EEmailAddresses.Add(NewItem.Model);

                        // When several added items are marked primary, the last one becomes the
                        // primary e-mail.
                        if (NewItem.IsPrimary)
                        {
                            _PrimaryEmail = NewItem;
                        }
                    }
                    OnPropertyChanged(() => Emails);
                    OnPropertyChanged(() => PrimaryEmail);
                    OnPropertyChanged(() => HasEmail);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (EmailViewModel OldItem in e.OldItems)
                    {
                        if (OldItem.IsPrimary)
                        {
                            _PrimaryEmail = null;
                            Model.PrimaryEmailAddress = null;
                        }
                        Model.EEmailAddresses.Remove(OldItem.Model);
                    }
                    OnPropertyChanged(() => Emails);
                    OnPropertyChanged(() => PrimaryEmail);
                    OnPropertyChanged(() => HasEmail);
                    break;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() { return DisplayName; }

        #endregion
    }
}
