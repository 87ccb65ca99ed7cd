/*
 * Backs a single-contact edit form: it holds one ContactViewModel, a child EditPersonViewModel
 * that edits that contact's person, a grouped list of contact types loaded from the remote
 * service, and a SimilarPeopleViewModel used to find existing people for a new contact. Assigning
 * Contact passes its person to the person editor, loads contact types if they are not loaded yet,
 * and replaces the contact's ContactType with the matching entry from that list. Permissions read
 * in the constructor set the edit flags, and the owner window and CanEditContact are forwarded to
 * the person editor. The commands open the contact type setup dialog and then reload types, open
 * communication preferences for a saved contact, or replace the contact's person with one picked
 * from the similar-people results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Forms.Contacts;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Person;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.Client.ViewModels.Common.Person;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contacts
{
    public class EditContactViewModel:FormViewModelBase
    {
        private ContactViewModel _Contact;
        private EditPersonViewModel _EditPersonViewModel;
        public System.Windows.Input.ICommand UsePersonCommand { get; private set; }
        private SyncObservableCollection<ContactTypeViewModel> contactTypes;
        private System.ComponentModel.ICollectionView contactTypeCollectionView;
        private readonly DelegateCommand _AddContactTypeCommand;
        private readonly DelegateCommand _SetupCommPrefCommand;
        private bool _CanEditContact;
        private SimilarPeopleViewModel _SimilarPeopleViewModel;

        /// <summary>
        /// Lets RefreshContactTypes skip the remote call once types are loaded;
        /// DoAddContactTypeCommand clears it to force a reload.
        /// </summary>
        private bool HasPopulatedContactTypes = false;
        private readonly DelegateCommand _SearchPersonCommand;
        private bool _CanEditCommunicationPreferences;

        public System.Windows.Input.ICommand SearchPersonCommand => _SearchPersonCommand;

        public ContactViewModel Contact
        {
            get => _Contact;
            set
            {
                // Clearing the contact also clears the person editor, but unlike the non-null path
                // it does not call NotifyAllPropertiesChanged.
                if (value == null)
                {
                    _Contact = null;
                    _EditPersonViewModel.Person = null;

                    OnPropertyChanged(() => Contact);
                }
                else
                {
                    _Contact = value;

                    // Only unsaved contacts (ID zero or less) feed their person to
                    // SimilarPeopleViewModel for matching; saved contacts leave the previous match
                    // target in place.
                    if (value != null && value.ContactID <= 0)
                        SimilarPeopleViewModel.PersonToMatch = value.Person;

                    // Must run before the type sync below, because the first call fills
                    // ContactTypes.
                    if (value != null)
                        RefreshContactTypes();

                    if (_EditPersonViewModel != null)
                        _EditPersonViewModel.Person = value.Person;

                    //Sync the contact type
                    if (value != null)
                    {
                        // A contact with no type looks up ID 0; if no entry has that ID, the
                        // contact keeps its current type. Example: the contact's type has ID 5 and
                        // the list holds an entry with ID 5, so that list entry replaces it.
                        var ContactTypeID = value.ContactType != null ? value.ContactType.ContactTypeID : 0;
                        var ContactType = ContactTypes != null ? ContactTypes
                            .Where(o => o.ContactTypeID == ContactTypeID).FirstOrDefault() : null;

                        if (ContactType != null)
                        {
                            // After this the contact refers to the same ContactTypeViewModel
                            // instance that ContactTypes holds, not a separate copy.
                            using (_Contact.DeferUpdate())
                            {
                                _Contact.ContactType = ContactType;
                            }
                        }
                    }
                    
                    OnPropertyChanged(() => Contact);

                    // Derived values such as ContactIsNew depend on the new contact, so every
                    // property is re-announced, and then the person editor's properties are too.
                    NotifyAllPropertiesChanged();

                    EditPersonViewModel.NotifyAllPropertiesChanged();
                }
            }
        }
        public EditPersonViewModel EditPersonViewModel
        {
            get => _EditPersonViewModel;
            set
            {
                _EditPersonViewModel = value;
                OnPropertyChanged(() => EditPersonViewModel);
            }
        }
        public SyncObservableCollection<ContactTypeViewModel> ContactTypes
        {
            get => contactTypes;
            set
            {
                if (contactTypes != value)
                {
                    OnPropertyChanging(() => ContactTypes);
                    contactTypes = value;
                    OnPropertyChanged(() => ContactTypes);
                }

                // Each non-null assignment takes the collection's default view, groups it by
                // ContactTypeEntityName, and publishes it as ContactTypeCollectionView.
                if (contactTypes != null)
                {
                    var view = CollectionViewSource.GetDefaultView(contactTypes);
                    view.GroupDescriptions.Add(new PropertyGroupDescription("ContactTypeEntityName"));
                    ContactTypeCollectionView = view;
                }
                else
                    ContactTypeCollectionView = null;
            }
        }
        public System.ComponentModel.ICollectionView ContactTypeCollectionView
        {
            get => contactTypeCollectionView;
            private set
            {
                if (contactTypeCollectionView != value)
                {
                    OnPropertyChanging(() => ContactTypeCollectionView);
                    contactTypeCollectionView = value;
                    OnPropertyChanged(() => ContactTypeCollectionView);
                }
            }
        }

        public ICommand AddContactTypeCommand => _AddContactTypeCommand;
        public ICommand SetupCommPrefCommand => _SetupCommPrefCommand;

        public override System.Windows.Forms.IWin32Window OwnerForm
        {
            get => base.OwnerForm;
            set
            {
                base.OwnerForm = value;

                // Keeps the person editor's dialogs owned by the same form as this view model.
                _EditPersonViewModel.OwnerForm = value;
            }
        }
        public override System.Windows.Window OwnerWindow
        {
            get => base.OwnerWindow;
            set
            {
                base.OwnerWindow = value;

                _EditPersonViewModel.OwnerWindow = value;
            }
        }
        public bool CanEditContact
        {
            get => _CanEditContact;
            set
            {
                _CanEditContact = value;
                // Editing rights pass down to the person editor whenever it exists.
                if (_EditPersonViewModel != null)
                    _EditPersonViewModel.CanEditPerson = value;
				OnPropertyChanged(() => CanEditContact);
            }
        }

        /// <summary>
        /// False when no contact is loaded; true for a loaded contact with ID 0 or less.
        /// </summary>
        public bool ContactIsNew => _Contact != null && !(_Contact.ContactID > 0);

        public SimilarPeopleViewModel SimilarPeopleViewModel
        {
            get => _SimilarPeopleViewModel;
            set
            {
                _SimilarPeopleViewModel = value;
                OnPropertyChanged(() => SimilarPeopleViewModel);
            }
        }

        public bool CanEditCommunicationPreferences
        {
            get => _CanEditCommunicationPreferences;
            set
            {
                _CanEditCommunicationPreferences = value;
                OnPropertyChanged(() => CanEditCommunicationPreferences);
            }
        }

        public EditContactViewModel()
        {
            // Created first because the ContactTypes setter and the CanEditContact setter below
            // rely on the editor existing.
            _EditPersonViewModel = new EditPersonViewModel();

            ContactTypes = new SyncObservableCollection<ContactTypeViewModel>();

            _AddContactTypeCommand = new DelegateCommand(DoAddContactTypeCommand, CanDoAddContactTypeCommand);
            _SetupCommPrefCommand = new DelegateCommand(DoSetupCommPrefs, CanDoSetupCommPrefCommand);

            UsePersonCommand = new DelegateCommand(DoUsePersonCommand);

            _SimilarPeopleViewModel = new SimilarPeopleViewModel();
            _SearchPersonCommand = new DelegateCommand(DoSearchPersonCommand, CanDoSearchPersonCommand);

            var cp = (AccessPermission)AccessManager.GetPermission(UMSActivity.Contacts);
            // Editing needs at least Modify permission on the Contacts activity.
            CanEditContact = cp >= AccessPermission.Modify;

            //For communication preferences, must also be able to view the "Communication Preferences" activity as well
            if ((AccessPermission)AccessManager.GetPermission(UMSActivity.CCADCommPref) >= AccessPermission.ViewOnly)
                CanEditCommunicationPreferences = true;
            else
                CanEditCommunicationPreferences = false;
        }

        /// <summary>
        /// Failures are reported in a message box and then leave the list empty with the flag still
        /// false, so the next call tries again.
        /// </summary>
        private void RefreshContactTypes()
        {
            if (HasPopulatedContactTypes)
                return;

            // Clearing the list empties the bound view before the new types are added.
            ContactTypes.Clear();

            IEnumerable<ContactType> ContactTypeCollection = null;

            try
            {
                ContactTypeCollection = RemoteObjects.Invoke((ICommonUtils r) => r.ListContactTypes());
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException err)
            {
                this.ShowMessageBox(err);
            }
            catch (Exception err)
            {
                this.ShowMessageBox(err);
            }

            if (ContactTypeCollection == null) 
                return;

            ContactTypes.AddRange(ContactTypeCollection.Select(o => new ContactTypeViewModel(o)));

            HasPopulatedContactTypes = true;
        }

        /// <summary>
        /// The setup dialog is modal, so the reload runs only after it closes and includes any
        /// types added there.
        /// </summary>
        private void DoAddContactTypeCommand()
        {
            AccessManager.CUSIMDI.ShowForm(new SetupContactType(), ShowWindowStyle.Dialog);
			HasPopulatedContactTypes = false;

            RefreshContactTypes();
        }
        private void DoSetupCommPrefs()
        {
            // CanDoSetupCommPrefCommand disables this command for new contacts, so the ID passed
            // on belongs to a saved contact.
            var ContactID = Contact.ContactID;
            CommunicationPreferenceController.Show(OwnerForm, ContactID, 2);
        }

        private bool CanDoAddContactTypeCommand()
        {
            // Adding contact types needs Read permission on the ContactType activity.
            return (AccessPermission)AccessManager.GetPermission(UMSActivity.ContactType) >= AccessPermission.Read; 
        }
        private bool CanDoSetupCommPrefCommand()
        {
            var cp = (AccessPermission)AccessManager.GetPermission(UMSActivity.Contacts);
            // Enabled only for a saved contact and only with Read permission on Contacts.
            return !ContactIsNew && cp >= AccessPermission.Read;
        }

        /// <summary>
        /// Reloads the chosen similar person from the server by ID and gives the same
        /// PersonViewModel instance to both the contact and the person editor, so the two stay in
        /// step.
        /// </summary>
        private void DoUsePersonCommand()
        {
			//Fetch the person
			var person = new PersonViewModel(RemoteObjects.Invoke(
				(ICommonUtils r) => r.GetPerson(SimilarPeopleViewModel.SelectedPerson.PersonID)));

            Contact.Person = person;
			EditPersonViewModel.Person = person;

            OnPropertyChanged(() => Contact);
            OnPropertyChanged(() => EditPersonViewModel.Person);
        }

        private void DoSearchPersonCommand()
        {
            _SimilarPeopleViewModel.Refresh();
        }

        private bool CanDoSearchPersonCommand()
        {
            // Searching is always allowed.
            return true;
        }
    }
}
