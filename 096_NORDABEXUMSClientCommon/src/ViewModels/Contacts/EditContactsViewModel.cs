/*
 * Manages a form's list of contacts: it holds the grouped collection, the selected contact, and
 * one shared EditContactViewModel that edits whichever contact is selected. Selecting a contact
 * hands it to the editor, sets edit rights, and subscribes to change events on the contact, its
 * person and the person's addresses, phones and emails, so later edits set HasChangedContacts. The
 * add command appends a blank contact and selects it; the delete command moves the selected
 * contact into ContactsToDelete. FirstItemAdded and LastItemRemoved fire when the list goes from
 * empty to one item and from one item to empty. Permission on the Contacts activity is read once,
 * in the constructor, and decides insert, modify and delete rights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Events = NORDABEX.UMS.SDK.Common.Utils.Extensions.Events;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contacts
{
    public class EditContactsViewModel : FormViewModelBase
    {
        private ICollectionView contactsCollectionView;
        private SyncObservableCollection<ContactViewModel> contacts;
        /// <summary>
        /// Deleted contacts are kept here rather than discarded; nothing in this class clears the
        /// list.
        /// </summary>
        private List<ContactViewModel> _ContactsToDelete;
        private ContactViewModel _SelectedContact;
        private EditContactViewModel _EditContactViewModel;
        private readonly DelegateCommand _AddContactCommand;
        private readonly DelegateCommand _DeleteContactCommand;
        private AccessPermission _ContactAccessPermission;

        public ICollectionView ContactsCollectionView
        {
            get => contactsCollectionView;
            private set
            {
                if (contactsCollectionView != value)
                {
                    OnPropertyChanging(() => ContactsCollectionView);
                    contactsCollectionView = value;
                    OnPropertyChanged(() => ContactsCollectionView);
                    OnPropertyChanged(() => SelectedContact);
                }
            }
        }
        public SyncObservableCollection<ContactViewModel> Contacts
        {
            get => contacts;
            set
            {
                if (contacts != value)
                {
                    OnPropertyChanging(() => Contacts);
                    contacts = value;
                    OnPropertyChanged(() => Contacts);
                }

                // Each non-null assignment groups the default view by the contact's
                // ContactType.ContactTypeEntityName and publishes it as ContactsCollectionView.
                if (contacts != null)
                {
                    var view = CollectionViewSource.GetDefaultView(contacts);
                    view.GroupDescriptions.Add(new PropertyGroupDescription("ContactType.ContactTypeEntityName"));
                    ContactsCollectionView = view;
                }
                else
                    ContactsCollectionView = null;
            }
        }
        public List<ContactViewModel> ContactsToDelete
        {
            get => _ContactsToDelete;
            set => _ContactsToDelete = value;
        }
        /// <summary>
        /// Only set to true in this class, by the change handlers; it is never reset here.
        /// </summary>
        public bool HasChangedContacts { get; set; }
        public ContactViewModel SelectedContact
        {
            get => _SelectedContact;
            set
            {
                OnPropertyChanging("SelectedContact");

                if (value == null)
                {
                    _SelectedContact = null;
                    _EditContactViewModel.Contact = null;
                    _EditContactViewModel.CanEditContact = false;

                    OnPropertyChanged(() => SelectedContact);

                    OnPropertyChanged(() => EditContactViewModel);
                    OnPropertyChanged(() => HasSelectedContact);
                    OnPropertyChanged(() => HasSelectedContactAndCanEdit);
                }
                else
                {
                    // The field and the editor's contact must be set before
                    // HasSelectedContactAndCanEdit is read, because that property uses both
                    // HasSelectedContact and the editor's ContactIsNew.
                    _SelectedContact = value;

                    _EditContactViewModel.Contact = value;
                    _EditContactViewModel.CanEditContact = HasSelectedContactAndCanEdit;

                    OnPropertyChanged(() => SelectedContact);

                    OnPropertyChanged(() => EditContactViewModel);
                    OnPropertyChanged(() => HasSelectedContact);
                    OnPropertyChanged(() => HasSelectedContactAndCanEdit);

                    if (_SelectedContact != null)
                    {
                        // Removing the handler before adding it means selecting the same contact
                        // again does not subscribe twice.
                        _EditContactViewModel.Contact.PropertyChanged -= Contact_PropertyChanged;
                        _EditContactViewModel.Contact.PropertyChanged += Contact_PropertyChanged;

                        // The editor's person is the selected contact's Person, assigned by the
                        // editor's Contact setter just above.
                        _EditContactViewModel.EditPersonViewModel.Person.PropertyChanged -= Contact_PropertyChanged;
                        _EditContactViewModel.EditPersonViewModel.Person.PropertyChanged += Contact_PropertyChanged;
                    }

                    // Only items present at selection time are subscribed; items added afterwards
                    // are not tracked by this loop.
                    foreach (var address in _SelectedContact.Person.Addresses)
                    {
                        address.PropertyChanged -= AddressPhoneEmail_PropertyChanged;
                        address.PropertyChanged += AddressPhoneEmail_PropertyChanged;
                    }

                    foreach (var phone in _SelectedContact.Person.Phones)
                    {
                        phone.PropertyChanged -= AddressPhoneEmail_PropertyChanged;
                        phone.PropertyChanged += AddressPhoneEmail_PropertyChanged;
                    }

                    foreach (var email in _SelectedContact.Person.Emails)
                    {
                        email.PropertyChanged -= AddressPhoneEmail_PropertyChanged;
                        email.PropertyChanged += AddressPhoneEmail_PropertyChanged;
                    }
                }
            }
        }

        void AddressPhoneEmail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on an address, phone or email counts as a change.
            HasChangedContacts = true;
            OnPropertyChanged(() => HasChangedContacts);
        }

        /// <summary>
        /// New contacts need Insert permission and saved contacts need Modify. Example: with Insert
        /// but not Modify, a new contact is editable but an existing one is not.
        /// </summary>
        public bool HasSelectedContactAndCanEdit => EditContactViewModel.ContactIsNew ? 
            HasSelectedContact && _ContactAccessPermission >= AccessPermission.Insert : 
            HasSelectedContact && _ContactAccessPermission >= AccessPermission.Modify;

        public bool HasSelectedContact => _SelectedContact != null;

        public EditContactViewModel EditContactViewModel
        {
            get => _EditContactViewModel;
            set
            {
                _EditContactViewModel = value;
                OnPropertyChanged(() => EditContactViewModel);
            }
        }
        public event EventHandler FirstItemAdded;
        public event EventHandler LastItemRemoved;
        /// <summary>
        /// Asks the server whether contacts exist for this customer and location; it does not look
        /// at the local list.
        /// </summary>
        public bool GetContactsExist(int customerID, int locationID)
        {
            return RemoteObjects.Invoke((ICustomerUtils r) => r.GetContactsExists(customerID, locationID));
        }

        public ICommand AddContactCommand => _AddContactCommand;
        public ICommand DeleteContactCommand => _DeleteContactCommand;


        public override System.Windows.Forms.IWin32Window OwnerForm
        {
            get => base.OwnerForm;
            set
            {
                base.OwnerForm = value;

                // Forwards the owner to the shared editor so its dialogs use the same parent.
                _EditContactViewModel.OwnerForm = value;
            }
        }
        public override System.Windows.Window OwnerWindow
        {
            get => base.OwnerWindow;
            set
            {
                base.OwnerWindow = value;

                _EditContactViewModel.OwnerWindow = value;
            }
        }

        public EditContactsViewModel()
        {
            Contacts = new SyncObservableCollection<ContactViewModel>();
            _ContactsToDelete = new List<ContactViewModel>();
            _EditContactViewModel = new EditContactViewModel();

            _AddContactCommand = new DelegateCommand(DoAddContactCommand, CanDoAddContactCommand);
            _DeleteContactCommand = new DelegateCommand(DoDeleteContactCommand, CanDoDeleteContactCommand);
            // Read once, so later permission changes are not picked up by this instance.
            _ContactAccessPermission = (AccessPermission)AccessManager.GetPermission(UMSActivity.Contacts);
        }

        private void DoAddContactCommand()
        {
            // Zero IDs make the contact count as new, so the Insert rule applies and the editor
            // uses its person for similar-people matching.
            var ContactViewModel = new ContactViewModel(new Contact()) { ContactID = 0, CustomerID = 0 };
            ContactViewModel.Person.PersonID = 0;

            Contacts.Add(ContactViewModel);

            OnPropertyChanged(() => Contacts);

            // Going through the setter wires the change handlers and updates the editor.
            SelectedContact = ContactViewModel;

            OnPropertyChanged(() => SelectedContact);
            OnPropertyChanged(() => HasChangedContacts);

            // A count of 1 right after adding means the list was empty before.
            if (Contacts.Count == 1)
                Events.RaiseEvent(this, FirstItemAdded);
        }

        private bool CanDoAddContactCommand()
        {
            return _ContactAccessPermission >= AccessPermission.Insert;
        }

        private void DoDeleteContactCommand()
        {
            // The contact is queued for deletion before it leaves the list, and clearing the
            // selection then empties the editor.
            _ContactsToDelete.Add(SelectedContact);
            Contacts.Remove(SelectedContact);
            SelectedContact = null;

            OnPropertyChanged(() => Contacts);
            OnPropertyChanged(() => SelectedContact);

            OnPropertyChanged(() => ContactsToDelete);
            OnPropertyChanged(() => HasChangedContacts);

            // A count of 0 after removing means the last item was just deleted.
            if (Contacts.Count == 0)
                Events.RaiseEvent(this, LastItemRemoved);
        }

        private bool CanDoDeleteContactCommand()
        {
            // Needs a selection and Delete permission.
            return SelectedContact != null && _ContactAccessPermission >= AccessPermission.Delete;
        }
        private void Contact_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only view-model senders count, and only their HasChanges property; every other
            // property name is ignored.
            if ( !(sender is ViewModelBase) )
                return;

            if (e.PropertyName == "HasChanges")
            {
                HasChangedContacts = true;
                OnPropertyChanged(() => HasChangedContacts);
            }
        }
    }
}
