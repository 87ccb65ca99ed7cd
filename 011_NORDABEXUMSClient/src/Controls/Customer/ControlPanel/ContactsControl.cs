/*
 * A WinForms control-panel tab that hosts a WPF contacts editor and keeps it in step with the
 * customer or location being shown. The editor is bound to one EditContactsFormViewModel that is
 * created in the constructor. RefreshContacts loads contacts from the remote ICommonUtils service
 * into that view model. SaveChangedAndNewContacts writes the user's edits back: first the queued
 * deletions, then each changed contact, after address certification and validation. The tab is
 * highlighted Yellow when contacts exist and Green when there are none, using a background
 * existence check before the data is lazily loaded and the loaded list afterwards.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Contacts;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Skins;
using Address = NORDABEX.UMS.Shared.Models.Address;

using System.Threading;

#endregion Using Directives

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    public class ContactsControl : ControlPanelUserControlBase
    {
        #region Enums

        /// <summary>
        /// Returned by SaveChangedAndNewContacts. Canceled means the user cancelled address
        /// certification, Failed covers validation failures and every caught exception, and
        /// Successful also covers the case where customer data was never loaded.
        /// </summary>
        public enum SaveContactsResult
        {
            Successful,
            Canceled,
            Failed
        }

        #endregion Enums

        #region Fields

        /// <summary>
        /// Hosts the WPF EditContactsControl. Its Child stays null until InitializeElementHost
        /// runs, and SetChildEnabled assumes Child has been set.
        /// </summary>
        private NORDABEX.UMS.Client.Presentation.Forms.FormElementHost ctrContacts;

        #endregion Fields

        #region Private Variables

        /// <summary>
        /// Created once in the constructor and kept for the life of the control. It holds the
        /// contacts list, the selected contact and ContactsToDelete, and it is the DataContext of
        /// the hosted control.
        /// </summary>
        private NORDABEX.UMS.Client.ViewModels.Contacts.EditContactsFormViewModel EditContactsFormViewModel;
        /// <summary>
        /// Read once in InitializeContacts. PopulateContacts and RefreshContacts call the service
        /// only when this is at least rpRead, so the ordering of the enum values matters.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.AccessPermission ContactAccessPermission;

        #endregion Private Variables

        #region Public Methods and Operators
        public ContactsControl()
        {
            // InitializeComponent must run first because InitializeContacts assigns
            // ctrContacts.Child. The view model must exist before InitializeContacts, which binds
            // it to the host and subscribes to its events.
            this.InitializeComponent();
            this.EditContactsFormViewModel = new NORDABEX.UMS.Client.ViewModels.Contacts.EditContactsFormViewModel();
            this.InitializeContacts();
        }

        #endregion Public Methods and Operators

        #region Methods

        private void InitializeComponent()
        {
            this.ctrContacts = new Presentation.Forms.FormElementHost();
            this.SuspendLayout();
            // 
            // ctrContacts
            // 
            this.ctrContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrContacts.Location = new System.Drawing.Point(0, 0);
            this.ctrContacts.Name = "ctrContacts";
            this.ctrContacts.Size = new System.Drawing.Size(923, 399);
            this.ctrContacts.TabIndex = 0;
            this.ctrContacts.Child = null;
            // 
            // ContactsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ctrContacts);
            this.Name = "ContactsControl";
            this.Size = new System.Drawing.Size(923, 399);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Subscribes to the collections of the edited person and notifies contact changes
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Subscribed to EditContactsViewModel.PropertyChanged in PopulateContacts. On any
            // property change it re-wires the collection handlers of the person currently being
            // edited, which may be a different person than before.
            if (sender is NORDABEX.UMS.Client.Common.ViewModels.Contacts.EditContactsViewModel)
            {
                NORDABEX.UMS.Client.Common.ViewModels.Contacts.EditContactsViewModel editContactsViewModel =
                    sender as NORDABEX.UMS.Client.Common.ViewModels.Contacts.EditContactsViewModel;

                if (editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person != null)
                {
                    // Each handler is removed before it is added, so every collection keeps a
                    // single subscription however often this runs. Duplicate subscriptions would
                    // make one removal trigger several refreshes.
                    editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Addresses.CollectionChanged -= CollectionChanged;
                    editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Addresses.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CollectionChanged);
                    editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Emails.CollectionChanged -= CollectionChanged;
                    editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Emails.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CollectionChanged);
                    editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Phones.CollectionChanged -= CollectionChanged;
                    editContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Phones.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CollectionChanged);
                }
            }

            // Runs independently of the block above. A HasChangedContacts change from any
            // ViewModelBase sender is forwarded through NotifyStateChange.
            if (sender is ViewModelBase)
            {
                if (e.PropertyName == "HasChangedContacts")
                    NotifyStateChange();
            }
        }  

        /// <summary>
        /// implements CollectionChanged event
        /// </summary>
        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only removals made while editing an already existing contact reload the list.
            // RefreshContacts then rebuilds every contact view model from the server and empties
            // ContactsToDelete.
            if (!this.EditContactsFormViewModel.EditContactsViewModel.EditContactViewModel.ContactIsNew)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    RefreshContacts();
                }
            }
        }

        /// <summary>
        /// Handles both FirstItemAdded and LastItemRemoved, because the highlight depends only on
        /// whether the contact count is zero. The IsDisposed check avoids calling Invoke on a
        /// disposed control.
        /// </summary>
        private void EditContactViewModel_ItemsChangedHightlight(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.Invoke(new Action(ApplyContactPageHighlight));
        }

        /// <summary>
        /// Initializes the Contacts
        /// </summary>
        private void InitializeContacts()
        {
            // The control itself is handed to the form view model as its owner window.
            this.EditContactsFormViewModel.OwnerForm = this as System.Windows.Forms.IWin32Window;
            this.InitializeElementHost(this.EditContactsFormViewModel);

            //Checking if item added or Removed
            //Highlight the Contact TAB
            this.EditContactsFormViewModel.EditContactsViewModel.FirstItemAdded += this.EditContactViewModel_ItemsChangedHightlight;
            // Added and removed use the same handler, which recomputes the highlight from
            // Contacts.Count.
            this.EditContactsFormViewModel.EditContactsViewModel.LastItemRemoved += this.EditContactViewModel_ItemsChangedHightlight;

            //Determines whether the existing contact can be updated and whether or not new contacts can be added.
            this.ContactAccessPermission = (AccessPermission)NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(UMSActivity.CONTACTS_SCREEN);
        }

        /// <summary>
        /// Throws on a null view model. The new child starts disabled, and RefreshContacts enables
        /// it only when a customer or location id is set.
        /// </summary>
        private void InitializeElementHost(NORDABEX.UMS.Client.ViewModels.IUmsViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            // Replaces any earlier child with a new editor instance.
            this.ctrContacts.Child = new EditContactsControl();
            ((System.Windows.FrameworkElement)this.ctrContacts.Child).DataContext = viewModel;
            this.ctrContacts.Child.IsEnabled = false;
        }

        /// <summary>
        /// Returns Successful without any remote call while customer data is not loaded. Otherwise
        /// it deletes first, then for each contact stamps ids, certifies the address and saves it
        /// if changed and valid. The first failure stops the loop, and deletions or saves already
        /// sent are not undone.
        /// </summary>
        internal SaveContactsResult SaveChangedAndNewContacts()
        {
            if (!this.IsCustomerDataLazyLoaded)
            {
                return SaveContactsResult.Successful;
            }

            try
            {
                // Deletions run before any save. An exception here reaches the outer catch and
                // returns Failed without showing a message.
                foreach (ContactViewModel contactToDelete in this.EditContactsFormViewModel.EditContactsViewModel.ContactsToDelete)
                {
                    RemoteObjects.Invoke<ICommonUtils>(objCommonUtils => objCommonUtils.DeleteContact(contactToDelete.Model, AccessManager.UserIDNo));
                }

                foreach (ContactViewModel contactViewModel in this.EditContactsFormViewModel.EditContactsViewModel.Contacts)
                {
                    // The current customer and location ids are stamped on every contact,
                    // including unchanged ones.
                    contactViewModel.SetCustomerLocationIdsBasedOnEntity(this.CustomerID, this.LocationID);

                    // Certification runs for every contact, changed or not, whenever CanCertify is
                    // true. PrimaryAddress must not be null at this point.
                    if (SingleAddressCorrection.CanCertify())
                    {
                        // Contact Address
                        AddressViewModel address = contactViewModel.Person.PrimaryAddress;
                        SingleAddressCorrection.AddressCertificationResultType result = this.CustomerControlPanel.CertifyContactAddress(address.Model, "Contact");

                        // Return if user wants to cancel
                        if (result == Common.SingleAddressCorrection.AddressCertificationResultType.AddressNotFoundUserWantsToCancel)
                        {
                            return SaveContactsResult.Canceled;
                        }
                        // When the user chooses to continue with an address that was not found,
                        // the whole Address1 line becomes StreetName and StreetNo and StreetSuffix
                        // are cleared. NotifyAllPropertiesChanged then refreshes the bound editor.
                        if (result == Common.SingleAddressCorrection.AddressCertificationResultType.AddressNotFoundUserWantsToContinue)
                        {
                            address.StreetName = address.Model.Address1;
                            address.StreetNo = null;
                            address.StreetSuffix = null;

                            address.NotifyAllPropertiesChanged();
                        }
                    }

                    // A save is needed if either the contact itself or its person has changes.
                    if (contactViewModel.HasChanges || contactViewModel.Person.HasChanges)
                    {
                        // IsValidating is switched on before IsValid is read.
                        contactViewModel.IsValidating = true;

                        if (contactViewModel.IsValid)
                        {
                            // BreakCyclesInModel changes the passed model in place and returns the
                            // same instance, not a copy.
                            Contact CyclelessContact = BreakCyclesInModel(contactViewModel.Model);

                            try
                            {
                                RemoteObjects.Invoke<ICommonUtils>(objCommonUtils => objCommonUtils.SaveContact(CyclelessContact, AccessManager.UserIDNo));
                            }
                            catch (FacadeException exFacade)
                            {
                                // A FacadeException shows its own message, while any other
                                // exception goes through CustomMessage as Unhandled. Both return
                                // Failed, leaving the remaining contacts unsaved.
                                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return SaveContactsResult.Failed;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return SaveContactsResult.Failed;
                            }
                        }
                        else
                        {
                            // For an invalid contact it switches to the Contacts tab, selects that
                            // contact and requests focus, so the user lands on the errors.
                            this.CustomerControlPanel.tabControlPanel.SelectedTab = this.CustomerControlPanel.tpgContacts;
                            this.EditContactsFormViewModel.EditContactsViewModel.SelectedContact = contactViewModel;
                            this.EditContactsFormViewModel.EditContactsViewModel.EditContactViewModel.EditPersonViewModel.RaiseRequestFocusGeneral();

                            return SaveContactsResult.Failed;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions from deletion, certification or validation end up here and return
                // Failed with no message.
                return SaveContactsResult.Failed;
            }

            // Reached only when every contact has been processed. It clears the change flag, then
            // reloads from the server, which also empties ContactsToDelete.
            this.EditContactsFormViewModel.EditContactsViewModel.HasChangedContacts = false;
            this.RefreshContacts();

            return SaveContactsResult.Successful;
        }

        /// <summary>
        /// Sets Country.States to null on each address and on the primary address. Contact.Person
        /// and every Country it reaches must therefore be non-null.
        /// </summary>
        private Contact BreakCyclesInModel(Contact Contact)
        {
            foreach (Address addr in Contact.Person.Addresses)
            {
                addr.Country.States = null;
            }

            // PrimaryAddress is handled on its own and may be null.
            if (Contact.Person.PrimaryAddress != null)
            {
                Contact.Person.PrimaryAddress.Country.States = null;
            }

            return Contact;
        }

        /// <summary>
        /// Loads the contacts of the Customer to the Contacts Control Panel
        /// </summary>
        protected override void LoadCustomerDataCore()
        {
            // The base load runs before the contacts are populated.
            base.LoadCustomerDataCore();
            this.PopulateContacts();
        }

        private void PopulateContacts()
        {
            if (this.ContactAccessPermission >= AccessPermission.rpRead)
            {
                // Unsubscribing while the list is cleared and refilled keeps those changes from
                // reaching ViewModel_PropertyChanged. Removing before re-adding prevents duplicate
                // handlers when data is loaded repeatedly.
                this.EditContactsFormViewModel.EditContactsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                this.RefreshContacts();
                this.EditContactsFormViewModel.EditContactsViewModel.PropertyChanged += ViewModel_PropertyChanged;

                // Only Addresses is wired here; ViewModel_PropertyChanged wires Emails and Phones
                // on later property changes.
                if (this.EditContactsFormViewModel.EditContactsViewModel.EditContactViewModel.EditPersonViewModel.Person != null)
                {
                    this.EditContactsFormViewModel.EditContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Addresses.CollectionChanged -= CollectionChanged;
                    this.EditContactsFormViewModel.EditContactsViewModel.EditContactViewModel.EditPersonViewModel.Person.Addresses.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CollectionChanged);
                }
            }
            // The highlight is applied even without read permission, in which case the existing
            // Contacts count is used. Invoke requires the control's handle to exist.
            this.Invoke(new Action(ApplyContactPageHighlight));
        }

        /// <summary>
        /// Empties the list and selection and disables the editor, but leaves ContactsToDelete
        /// untouched.
        /// </summary>
        internal void ClearContacts()
        {
            this.EditContactsFormViewModel.EditContactsViewModel.Contacts.Clear();
            this.EditContactsFormViewModel.EditContactsViewModel.SelectedContact = null;
            this.SetChildEnabled(false);
        }

        private void RefreshContacts()
        {
            // Pending deletions are dropped on every refresh, whatever the permission.
            if (EditContactsFormViewModel != null && EditContactsFormViewModel.EditContactsViewModel != null && EditContactsFormViewModel.EditContactsViewModel.ContactsToDelete != null)
            {
                EditContactsFormViewModel.EditContactsViewModel.ContactsToDelete.Clear();
            }

            if (this.ContactAccessPermission >= AccessPermission.rpRead)
            {
                // The selection is restored by ContactID. For example, if contact 7 was selected
                // and the server returns 5, 7 and 9, the new view model for 7 is selected. If 7 is
                // gone, the selection stays null.
                ContactViewModel currentSelectedContact = this.EditContactsFormViewModel.EditContactsViewModel.SelectedContact;

                this.EditContactsFormViewModel.EditContactsViewModel.Contacts.Clear();
                this.EditContactsFormViewModel.EditContactsViewModel.SelectedContact = null;

                // The remote call is synchronous and runs on the calling thread.
                foreach (Contact contactModel in RemoteObjects.Invoke<ICommonUtils, ModelCollection<Contact>>(cu => cu.ListContacts(this.CustomerID, this.LocationID)))
                {
                    ContactViewModel contactViewModel = new ContactViewModel(contactModel);

                    this.EditContactsFormViewModel.EditContactsViewModel.Contacts.Add(contactViewModel);

                    if (currentSelectedContact != null && contactViewModel.ContactID == currentSelectedContact.ContactID)
                    {
                        this.EditContactsFormViewModel.EditContactsViewModel.SelectedContact = contactViewModel;
                    }
                }
            }
            else
            {
                // Without read permission the collection is replaced by a new empty instance
                // instead of being cleared.
                this.EditContactsFormViewModel.EditContactsViewModel.Contacts = new SyncObservableCollection<ContactViewModel>();
            }

            // The editor is enabled unless both of CustomerControlPanel's ids are 0, meaning no
            // record is selected.
            if ((this.CustomerControlPanel.CustomerID == 0) && (this.CustomerControlPanel.LocationID == 0))
            {
                this.SetChildEnabled(false);
            }
            else
            {
                this.SetChildEnabled(true);
            }
        }

        private void SetChildEnabled(bool value)
        {
            this.ctrContacts.Child.IsEnabled = value;
        }

        /// <summary>
        /// Resetting modes reloads from the server, which discards unsaved edits and pending
        /// deletions.
        /// </summary>
        internal override void ResetModes()
        {
            base.ResetModes();
            this.RefreshContacts();
        }

        /// <summary>
        /// Yellow for one or more contacts, Green for none. It touches the UI, so callers marshal
        /// to the UI thread with Invoke.
        /// </summary>
        private void ApplyContactPageHighlight()
        {
            if (this.EditContactsFormViewModel.EditContactsViewModel.Contacts.Count > 0)
            {
                this.SetTabPageHighlight(HighlightType.Yellow);
            }
            else
            {
                this.SetTabPageHighlight(HighlightType.Green);
            }
        }

        #endregion Methods

        #region Internal Methods and Operators

        /// <summary>
        /// Before lazy loading, the highlight is set from a cheap existence check on a thread-pool
        /// thread instead of loading the full list.
        /// </summary>
        internal override void OnAfterPopulateCustomerInfo()
        {
            base.OnAfterPopulateCustomerInfo();

            // The ids are copied to locals captured by the worker, which later compares them with
            // the current ids.
            int CustomerID = this.CustomerID;
            int LocationID = this.LocationID;

            if (!IsCustomerDataLazyLoaded)
            {
                // No check is queued when neither id is positive.
                if (CustomerID > 0 || LocationID > 0)
                {
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            bool contactsExist = EditContactsFormViewModel.EditContactsViewModel.GetContactsExist(CustomerID, LocationID);

                            // The result is ignored if data was loaded meanwhile or the ids
                            // changed. For example, a check queued for customer 10 is dropped
                            // after the user switches to customer 12, so a stale colour never
                            // overwrites the current one.
                            if (!IsCustomerDataLazyLoaded && this.CustomerID == CustomerID && this.LocationID == LocationID)
                            {
                                if (contactsExist)
                                {
                                    // The highlight is set back on the UI thread via
                                    // InvokeExpression.
                                    this.InvokeExpression(() =>
                                    {
                                        SetTabPageHighlight(HighlightType.Yellow);
                                    });
                                }
                                else
                                {
                                    this.InvokeExpression(() =>
                                    {
                                        SetTabPageHighlight(HighlightType.Green);
                                    });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions are published instead of rethrown, because an unhandled
                            // exception on a thread-pool thread ends the process.
                            Publisher.Publish(ex);
                        }
                    });
                }
            }
        }

        #endregion Internal Methods and Operators
    }
}
