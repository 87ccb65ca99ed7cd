/*
 * Lists a customer's contacts and lets the user add, edit or mark them for removal, with all
 * changes kept in the in-memory collection; Save is not supported here. Initialize must run before
 * Refresh or any command, since it creates the ViewModel they use. Refresh replaces the collection
 * with contacts fetched from the service. Edits go through a modal window, and the list changes
 * only when that window returns true.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Contacts
{
	public class ManageContactsController : UmsControllerBase<ManageContactsViewModel>
	{
		#region Members

		private ContactViewModel selectedContact;

		#endregion Members

		#region Constructors

		public ManageContactsController(int customerID, int locationID, IUmsView view, Services.IUmsMessageService messageService, Services.IUmsErrorService errorService) : base(view, messageService, errorService)
		{
			CustomerID = customerID;
			LocationID = locationID;

			AddContactCommand = new DelegateCommand(AddContact);
			// Edit and Remove take CanEditContact and CanRemoveContact as their enable checks, and
			// both require a selected contact.
			EditContactCommand = new DelegateCommand(EditContact, CanEditContact);
			RemoveContactCommand = new DelegateCommand(RemoveContact, CanRemoveContact);
		}

		#endregion Constructors

		#region Properties

		public int CustomerID { get; private set; }
		public int LocationID { get; private set; }

		public ICommand AddContactCommand { get; private set; }
		public ICommand EditContactCommand { get; private set; }
		public ICommand RemoveContactCommand { get; private set; }

		public ContactViewModel SelectedContact
		{
			get
			{
				return selectedContact;
			}
			set
			{
				if (selectedContact != value)
				{
					selectedContact = value;
					OnPropertyChanged(() => SelectedContact);
				}
			}
		}

		#endregion Properties

		#region IUmsController Implementation

		public override bool Save()
		{
			// This list window has nothing of its own to save.
			throw new System.NotSupportedException();
		}

		public override bool Initialize()
		{
			ViewModel = new ManageContactsViewModel();
			ViewModel.Contacts = new DeepObservableCollection<ContactViewModel>();
			return true;
		}

		public override bool Refresh()
		{
			try
			{
				// Only FacadeException is caught; its message is shown and false returned, while
				// other exceptions propagate to the caller.
				ModelCollection<Contact> contactModels = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Contact>>(cu => cu.ListContacts(CustomerID, 0));
				var contacts = contactModels.Select(x => new ContactViewModel(x));

				// A new collection replaces the old one, so unsaved additions and pending
				// deletions held in memory are dropped; the setter also raises FilteredContacts.
				ViewModel.Contacts = new DeepObservableCollection<ContactViewModel>(contacts);
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException exception)
			{
				string message = ErrorService.GetErrorMessage(exception);
				MessageService.ShowError(message);
				return false;
			}

			return true;
		}

		#endregion IUmsController Implementation

		private void AddContact()
		{
			// Only CustomerID is pre-filled. The contact is added and selected only when the
			// dialog returns true; false or null discards it.
			ContactViewModel contactVM = new ContactViewModel(new Contact());
			contactVM.CustomerID = CustomerID;
			if (LaunchEditContactWindow(contactVM) == true)
			{
				ViewModel.Contacts.Add(contactVM);
				SelectedContact = contactVM;
			}
		}

		private void EditContact()
		{
			//copy the model to a new model
			Contact contactModel = new Contact()
			{ };
			// Editing works on a copy, so cancelling the window leaves the selected contact
			// unchanged.
			SelectedContact.Model.CopyToEx(contactModel);
			ContactViewModel contactVM = new ContactViewModel(contactModel);
			//pass the new model/copy and get results
			if (LaunchEditContactWindow(contactVM) == true)
			{
				// The copy takes the original's place at the same index; editing the third contact
				// removes index 2 and inserts the copy at index 2, keeping the order.
				int index = ViewModel.Contacts.IndexOf(SelectedContact);
				ViewModel.Contacts.Remove(SelectedContact);
				ViewModel.Contacts.Insert(index, contactVM);
				SelectedContact = contactVM;
				ViewModel.NotifyAllPropertiesChanged();
			}
		}

		private bool? LaunchEditContactWindow(ContactViewModel contact)
		{
			var editContactViewModel = new NORDABEX.UMS.Client.Common.ViewModels.Contacts.EditContactViewModel();
			var editContactControl = new NORDABEX.UMS.Client.Common.Controls.Contacts.EditContactControl
			{ DataContext = editContactViewModel, OwnerForm = Owner };
			editContactViewModel.Contact = contact;

			using (var editContactWindow = new Views.Contacts.EditContactWindow())
			{
				// A contact with ContactID 0 gets a window 1.5 times wider, so a width of 400
				// becomes 600.
				if (contact.ContactID == 0)
				{
					editContactWindow.Width *= 1.5;
				}
				editContactWindow.ViewModel = editContactViewModel;
				editContactWindow.OwnerForm = Owner;
				// Returns ShowDialog's nullable result, which callers accept only when it is true;
				// the using block disposes the window.
				return editContactWindow.ShowDialog();
			}
		}

		private bool CanEditContact()
		{
			return SelectedContact != null;
		}

		private void RemoveContact()
		{
			// A contact with ContactID 0 is removed outright; any other is only flagged
			// IsPendingDeletion, which hides it from FilteredContacts while it stays in Contacts.
			if (SelectedContact.ContactID == 0)
			{
				ViewModel.Contacts.Remove(SelectedContact);
			}
			else
			{
				SelectedContact.IsPendingDeletion = true;
			}
			// Raising every property change makes bindings re-read FilteredContacts, whose getter
			// sets the filter again and so refreshes the view.
			ViewModel.NotifyAllPropertiesChanged();
		}

		private bool CanRemoveContact()
		{
			return SelectedContact != null;
		}
	}
}
