/*
 * Holds the contact collection for the manage-contacts list and exposes a view of it that hides
 * contacts flagged for pending deletion. Each replacement of Contacts raises change notices for
 * both properties.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using System.ComponentModel;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Controllers.Contacts
{
	public class ManageContactsViewModel : ViewModelBase
	{
		#region Members

		private DeepObservableCollection<ContactViewModel> contacts;

		#endregion Members

		public DeepObservableCollection<ContactViewModel> Contacts
		{
			get
			{
				return contacts;
			}
			set
			{
				if (contacts != value)
				{
					OnPropertyChanging(() => Contacts);
					contacts = value;
					OnPropertyChanged(() => Contacts);
					OnPropertyChanged(() => FilteredContacts);
				}
			}
		}

		public ICollectionView FilteredContacts
		{
			get
			{
				//filter out contacts that are pending deletion (logicaly deleted, actual delete not committed/saved)
				ICollectionView view = null;
				if (contacts != null)
				{
					// GetDefaultView returns the shared default view for this collection, so the
					// filter affects every binding that uses it; it is set again on each read, and
					// the result is null while contacts is null.
					view = CollectionViewSource.GetDefaultView(contacts);
					// The cast assumes every item is a ContactViewModel.
					view.Filter = x => !(x as ContactViewModel).IsPendingDeletion;
				}
				return view;
			}
		}
	}
}
