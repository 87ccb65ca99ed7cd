using NORDABEX.UMS.Client.Common.Windows.Contacts;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Contact;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace NORDABEX.UMS.Client.Common.Controllers.Contact
{
    /// <summary>
    /// A <see cref="UmsPersistController{T}"/> class for editing a contact type.
    /// </summary>
    public class EditContactTypeController : UmsPersistController<ContactTypeVM>
    {
        //local properties
        private int contactTypeID;
        /// <summary>
        /// Holds the selectable contact type entities; Initialize matches the saved entity against
        /// this list so the bound selection is the same instance the list contains.
        /// </summary>
        private List<ContactTypeEntity> contactTypeEntities;
        public List<ContactTypeEntity> ContactTypeEntities
        {
            get { return contactTypeEntities; }
            set
            {
                if (contactTypeEntities != value)
                {
                    contactTypeEntities = value;
                    OnPropertyChanged(() => ContactTypeEntities);
                }
            }
        }
        #region constructors
        /// <summary>
        /// A contactTypeID of 0 makes Initialize return false, so this controller only edits an
        /// existing contact type.
        /// </summary>
        public EditContactTypeController(IUmsView uView,
            IUmsMessageService uMsgSvc,
            IUmsErrorService uErrSvc,
            int contactTypeID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.contactTypeID = contactTypeID;        
        }

        #endregion

        #region public static methods that other controllers will call
        //have static method so class doesn't need to be instantiated.
        public static bool EditContact(IWin32Window owner, int contactTypeID)
        {
            // Same behaviour as ShowContactType; returns true only when the window loads and the
            // user confirms.
            return ShowContactType(owner, contactTypeID);
        }

        #endregion
        #region public static methods used to instantiate a class and call the show method
        //have static method so class doesn't need to be instantiated.
        public static bool ShowContactType(IWin32Window owner, int contactTypeID)
        {
            var uView = new EditContactTypeWindow();
            uView.OwnerForm = owner;
            var uMsgSvc = new UmsMessageService(uView);
            // The error service is built without an owner here, unlike the message service, which
            // is tied to the window.
            var uErrSvc = new UmsErrorService(null);
            EditContactTypeController uController = new EditContactTypeController(uView.View, uMsgSvc, uErrSvc, contactTypeID);
            uView.DataContext = uController;
            // The dialog is shown only if Initialize succeeds, so a failed load or an ID of 0
            // returns false without opening the window.
            return (uController.Initialize() && uView.ShowDialog() == true);
        }
        #endregion
        /// <summary>
        /// This method is called whenever a user clicks OK on a window.
        /// </summary>
        /// <returns>If a ValidationException is not thrown then true will be returned after the database has been updated.</returns>
        /// <remarks>Do not trigger validation from within this method, because this code will run during the Close method of the GUI.  Closing the form during PersistCore will cause issues.</remarks>
        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                var contactTypeModel = ViewModel.ToModel();
                // The collection is rebuilt from scratch so only preferences the user changed are
                // sent; unchanged rows are left out of the save.
                contactTypeModel.DefaultCommPrefs = new ModelCollection<Shared.Models.Common.ContactTypeDefaultCommPref>();
                foreach (var defaultCommPref in ViewModel.DefaultCommPrefs.Where(cp => cp.HasChanges))
                {
                    contactTypeModel.DefaultCommPrefs.Add(defaultCommPref.ToModel());
                }
                // The selected entity is copied across separately because ToModel is not relied on
                // to carry it.
                contactTypeModel.ContactTypeEntity = ViewModel.ContactTypeEntity;
                NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICommonUtils>(objCommonUtils => objCommonUtils.SaveContactType(contactTypeModel, AccessManager.UserIDNo));
                return true;
            });
        }

        /// <summary>
        /// This method is called anytime register is called, this is the 2nd call made at each register as opposed to 
        /// initialize being the first call made.  If the application requires the user to press a refresh button to get 
        /// new lookups data (generally no), then this is the function that will be called after a user presses refresh on those pages.
        /// </summary>
        /// <returns>True if refresh occurs properly.</returns>
        protected override bool RefreshCore()
        {
            return true;
        }

        /// <summary>
        /// This method is called when navigating to this page/window. Use this sparingly because this function gets
        /// called every time the the form/window registers.
        /// </summary>
        /// <returns>True if the initialize was successful</returns>
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // Zero means no contact type was passed, and there is nothing to load for an edit.
                if (contactTypeID != 0)
                {
                    //Local variables
                    ContactType selectedContactType = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICommonUtils, ContactType>(r => r.GetContactType(contactTypeID));
                    ModelCollection<Shared.Models.Common.ContactTypeDefaultCommPref> contactTypeDefaultCommPrefs = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICommonUtils, ModelCollection<Shared.Models.Common.ContactTypeDefaultCommPref>>(bal => bal.GetContactTypeDefaultCommPref(contactTypeID));
                    //Initilization
                    ViewModel = new ContactTypeVM(selectedContactType);
                    ViewModel.DefaultCommPrefs = StatefulViewModelBase<Shared.Models.Common.ContactTypeDefaultCommPref, ContactTypeDefaultCommPrefVM>.CollectionFromModels(contactTypeDefaultCommPrefs);
                    // Runs after DefaultCommPrefs is assigned, since it works on the loaded
                    // preferences.
                    ViewModel.EnableDisableCommPref();
                    //Get the list of contact type entites available 
                    ContactTypeEntities = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICommonUtils, ModelCollection<ContactTypeEntity>>(r => r.ListContactTypeEntities()).ToList();
                    // Matches by ID rather than using the loaded object, so the selection is an
                    // item of ContactTypeEntities; SingleOrDefault gives null when no entity
                    // matches and throws on duplicate IDs.
                    ViewModel.ContactTypeEntity = ContactTypeEntities.SingleOrDefault(x => x.ContactTypeEntityID == selectedContactType.ContactTypeEntity.ContactTypeEntityID);
                }
                else
                {
                    //showing the form in edit mode and is not passing any identifier
                    return false;
                }                
                // Clears the change flags raised while loading, so only edits made by the user
                // count as changes.
                ViewModel.ResetHasChanges();
                return true;
            });
        }
    }
}
