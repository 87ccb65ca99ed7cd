using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Common.Forms.Contacts;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels
{
    /// <summary>
    /// Class OwnersToLocationContactsContactTypePageViewModel.
    /// Implements the <see cref="WizardPageViewModel" />
    /// </summary>
    /// <seealso cref="WizardPageViewModel" />
    public class OwnersToLocationContactsContactTypePageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// The contact type to create
        /// </summary>
        private ContactType _contactTypeToCreate;
        /// <summary>
        /// The contact types
        /// </summary>
        private ObservableCollection<ContactType> _contactTypes;
        /// <summary>
        /// The add edit contact type
        /// </summary>
        private ICommand _addEditContactType;

        /// <summary>
        /// Gets or sets the contact type to create.
        /// </summary>
        /// <value>The contact type to create.</value>
        public ContactType ContactTypeToCreate
        {
            get
            {
                return _contactTypeToCreate;
            }
            set
            {
                if (_contactTypeToCreate == value)
                    return;
                _contactTypeToCreate = value;
                OnPropertyChanged("ContactTypeToCreate");
            }
        }

        /// <summary>
        /// Gets or sets the contact types.
        /// </summary>
        /// <value>The contact types.</value>
        public ObservableCollection<ContactType> ContactTypes
        {
            get { return _contactTypes; }
            set
            {
                if (_contactTypes == value)
                    return;
                _contactTypes = value;
                OnPropertyChanged("ContactTypes");
            }
        }

        /// <summary>
        /// Gets the add edit contact type.
        /// </summary>
        /// <value>The add edit contact type.</value>
        public ICommand AddEditContactType => _addEditContactType;

        /// <summary>
        /// Initializes a new instance of the <see cref="OwnersToLocationContactsContactTypePageViewModel"/> class.
        /// </summary>
        public OwnersToLocationContactsContactTypePageViewModel()
        {
            Name = OwnersToLocationContactsConstants.Title;
            Description = OwnersToLocationContactsConstants.WizardDescription;
            _addEditContactType = new DelegateCommand(DoAddEditContactTypeCommand, () => { return true; });
        }

        /// <summary>
        /// Gets the can move next core.
        /// </summary>
        /// <returns><c>true</c> if this instance can move next; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the can move back core.
        /// </summary>
        /// <returns><c>true</c> if this instance can move back; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the can finish core.
        /// </summary>
        /// <returns><c>true</c> if this instance can finish; otherwise, <c>false</c>.</returns>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        /// <summary>
        /// Gets the can cancel core.
        /// </summary>
        /// <returns><c>true</c> if this instance can cancel; otherwise, <c>false</c>.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Called when [activated].
        /// </summary>
        /// <param name="Direction">The direction.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Types are fetched only when moving forward and the list is null or empty. Coming
            // back keeps the loaded list and the current selection.
            if (Direction == MoveDirection.Next && _contactTypes?.Any() != true)
                LoadContactTypes();
        }

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="Direction">The direction.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        /// <summary>
        /// Validates the move next core.
        /// </summary>
        /// <returns><c>true</c> if this instance validate move next core; otherwise, <c>false</c>.</returns>
        protected override bool ValidateMoveNextCore()
        {
            // Next is always enabled, but this check blocks the move until a contact type has been
            // chosen.
            if (ContactTypeToCreate == null)
                return false;

            return true;
        }

        /// <summary>
        /// Validates the move back core.
        /// </summary>
        /// <returns><c>true</c> if this instance validate move back core; otherwise, <c>false</c>.</returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Does the add edit contact type command.
        /// </summary>
        private void DoAddEditContactTypeCommand()
        {
            // The setup form is modal, so the reload below runs only after it closes and picks up
            // any added or edited types.
            AccessManager.CUSIMDI.ShowForm(new SetupContactType(), ShowWindowStyle.Modal);
            LoadContactTypes();
        }

        /// <summary>
        /// Loads the contact types.
        /// </summary>
        private void LoadContactTypes()
        {
            try
            {
                var results = WcfFactoryController.Invoke<ICommonUtils, ObservableCollection<ContactType>>(r => r.ListContactTypes());
                // Only contact types whose entity ID is 2 are offered. A null result, or a null
                // entity on any item, leaves it out instead of throwing.
                var entityContacts = results?.Where(t => t?.ContactTypeEntity?.ContactTypeEntityID == 2);
                // ContactTypes is never left null, so bindings and the Any check in OnActivated
                // can always enumerate it.
                ContactTypes = entityContacts?.ToObservableCollection() ?? new ObservableCollection<ContactType>();

            }
            catch (Exception ex)
            {
                ex.Publish();
                ViewModelExtensions.ShowMessageBox(this, Owner, NORDABEX.UMS.Client.Utils.Globalization.GetFailedToLoadMessage(OwnersToLocationContactsConstants.Title, true),
                    Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // After a load failure the list is set to empty, so the next forward activation
                // tries the load again.
                ContactTypes = new ObservableCollection<ContactType>();
            }
        }

    }
}
