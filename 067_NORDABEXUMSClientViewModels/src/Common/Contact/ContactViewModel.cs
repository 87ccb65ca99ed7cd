/*
 * Binds a Contact model together with child view models for its person and its contact type, and
 * keeps the model's references in step when either child is replaced. The constructor builds both
 * children from the model and listens to the person so that a change to the person's HasChanges is
 * raised again on the contact. The indexer reports nothing until IsValidating is set, and IsValid
 * combines the contact's own result with both children's. SetCustomerLocationIdsBasedOnEntity
 * picks which owner ID the contact keeps from the type's entity.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common.Person;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Contact
{
    public class ContactViewModel : ViewModelBase<global::NORDABEX.UMS.Shared.Models.Contact>
    {
        #region Fields

        private PersonViewModel _Person;
        private ContactTypeViewModel _ContactType;
        private bool _IsValidating;
        private bool isPendingDeletion;
        #endregion

        #region Properties

        /// <summary>
        /// The primary key of the contact. 
        /// </summary>
        public int ContactID
        {
            get { return Model.ContactID; }
            // Writes straight to the model and raises no change notification, so bound controls
            // are not told about a change made here.
            set { Model.ContactID = value; }
        }

        public PersonViewModel Person
        {
            get { return _Person; }
            set
            {
                // Both the wrapper and the model's Person are replaced, so the model and this view
                // model refer to the same person.
                _Person = value; Model.Person = value.Model;
                OnPropertyChanged(() => this.Person);
            }
        }


        /// <summary>
        /// The range rule is checked against ContactTypeID rather than the object itself. A null
        /// type yields 0 there and fails the range 1 to int.MaxValue, as does a type whose own ID
        /// is still 0.
        /// </summary>
        [NordabexRequired("contact type")]
        [NordabexRangeProperty(nameof(ContactTypeID), 1, int.MaxValue, ClientExceptionName.InvalidControlRange, new string[] { "contact type" })]
        public ContactTypeViewModel ContactType
        {
            get { return _ContactType; }
            set
            {
                if (_ContactType != value)
                {
                    OnPropertyChanging(() => ContactType);
                    _ContactType = value;
                    // Assigning null also clears the model's ContactType instead of leaving the
                    // old one in place.
                    Model.ContactType = value?.Model;
                    OnPropertyChanged(() => ContactType);
                }
            }
        }

        public int ContactTypeID
        {
            get
            {
                if (ContactType == null)
                    return 0;
                return ContactType.ContactTypeID;
            }
        }

        public int? CustomerID
        {
            get { return Model.CustomerID; }
            set
            {
                OnPropertyChanging(() => CustomerID);
                Model.CustomerID = value;
                OnPropertyChanged(() => CustomerID);
            }
        }

        public int? LocationID
        {
            get { return Model.LocationID; }
            set
            {
                OnPropertyChanging(() => LocationID);
                Model.LocationID = value;
                OnPropertyChanged(() => LocationID);
            }
        }

        public bool IsPendingDeletion
        {
            get { return isPendingDeletion; }
            set
            {
                if (isPendingDeletion != value)
                {
                    OnPropertyChanging(() => IsPendingDeletion);
                    // Only a flag on the view model: the Contact model is not touched by marking
                    // it.
                    isPendingDeletion = value;
                    OnPropertyChanged(() => IsPendingDeletion);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not this model is being validated.
        /// </summary>
        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating == value)
                {
                    return;
                }

                _IsValidating = value;
                // The contact type child gets the same flag, so its own indexer starts or stops
                // reporting together with this one.
                _ContactType.IsValidating = value;
                _Person.IsValidating = true;

                // Re-raising every property makes bindings ask the indexer again, so errors show
                // or clear at once.
                NotifyAllPropertiesChanged();
            }
        }

        #endregion

        #region Indexers

        public override string this[string columnName]
        {
            get
            {
                if (IsValidating == false)
                {
                    return string.Empty;
                }

                return base[columnName];
            }
        }

        #endregion

        #region Constructor

        public ContactViewModel(global::NORDABEX.UMS.Shared.Models.Contact Contact)
            : base(Contact)
        {
            // Both children wrap the model's own ContactType and Person objects rather than new
            // ones.
            using (DeferUpdate())
            {
                _ContactType = new ContactTypeViewModel(Contact.ContactType);
                _Person = new PersonViewModel(Contact.Person);
            }

            // Removing the handler before adding it keeps the subscription to one, so each person
            // change is relayed only once.
            _Person.PropertyChanged -= new PropertyChangedEventHandler(Person_PropertyChanged);
            _Person.PropertyChanged += new PropertyChangedEventHandler(Person_PropertyChanged);
        }


        #endregion



        #region Methods
        public override bool IsValid
        {
            get
            {
                // Both children's results are read into locals before they are combined. Each
                // IsValid getter is therefore called even when an earlier part is already invalid,
                // which inline short-circuiting would not do.
                bool validPerson = this.Person.IsValid;
                bool ValidContactType = this.ContactType.IsValid;
                return base.IsValid && ValidContactType  && validPerson;
            }
        }

        public override string ToString()
        {
            // Shows the contact by its person's display name.
            return this.Person.DisplayName;
        }

        private void Person_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Senders that are not a ViewModelBase are ignored. Only a HasChanges change on the
            // person is passed on, as a HasChanges change on the contact, so anything watching the
            // contact sees edits made to its person.
            if (sender as ViewModelBase == null) return;

            if (e.PropertyName == nameof(HasChanges))
            {
                OnPropertyChanged(() => this.HasChanges);
            }
        }




        public void SetCustomerLocationIdsBasedOnEntity(int customerId, int locationId)
        {
            // The choice follows the type's ContactTypeEntityID. A value of 1 keeps only the
            // customer ID and nulls the location, 2 keeps only the location ID and nulls the
            // customer, and any other value, or no contact type at all, clears both. For example,
            // with entity ID 2 and arguments (7, 12), CustomerID becomes null and LocationID
            // becomes 12.
            using (DeferUpdate())
            {
                if (ContactType?.ContactTypeEntityID == 1 /*Customer*/)
                {
                    CustomerID = customerId;
                    LocationID = null;
                }
                else if (ContactType?.ContactTypeEntityID == 2 /*Location*/)
                {
                    CustomerID = null;
                    LocationID = locationId;
                }
                else
                {
                    CustomerID = null;
                    LocationID = null;
                }
            }
        }



        #endregion
    }
}
