/*
 * Wraps one contact-editing view model, created in the constructor, for a form host. Setting this
 * view model's owner form or owner window passes the same owner on to the wrapped one, so both
 * refer to the same parent.
 */
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels.Contacts
{
    public class EditContactsFormViewModel : FormViewModelBase
    {
        private Client.Common.ViewModels.Contacts.EditContactsViewModel _EditContactsViewModel;

        public Client.Common.ViewModels.Contacts.EditContactsViewModel EditContactsViewModel
        {
            get
            {
                return _EditContactsViewModel;
            }
            set
            {
                _EditContactsViewModel = value;
                OnPropertyChanged(() => EditContactsViewModel);
            }
        }

        public override IWin32Window OwnerForm
        {
            get
            {
                return base.OwnerForm;
            }
            set
            {
                base.OwnerForm = value;
                // The owner is copied only at the moment it is set. A view model assigned later
                // through EditContactsViewModel keeps its own owner until the owner is set again.
                _EditContactsViewModel.OwnerForm = value;
            }
        }

        public override System.Windows.Window OwnerWindow
        {
            get
            {
                return base.OwnerWindow;
            }
            set
            {
                base.OwnerWindow = value;
                _EditContactsViewModel.OwnerWindow = value;
            }
        }

        public EditContactsFormViewModel()
        {
            _EditContactsViewModel = new Client.Common.ViewModels.Contacts.EditContactsViewModel();
        }
    }
}
