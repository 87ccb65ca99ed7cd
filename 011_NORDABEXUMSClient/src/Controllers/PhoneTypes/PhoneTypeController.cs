using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.Views.PhoneTypes;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.PhoneTypes
{
    /// <summary>
    /// Edit dialog for one phone type; an ID of 0 means a new entry, and after a save the field
    /// holds the ID the server returned.
    /// </summary>
    class PhoneTypeController : UmsPersistController<PhoneTypeViewModel>
    {
        private int phoneTypeID;
        private IUmsMessageService uMsgSvc;

        public IEnumerable<PhoneType> PhoneTypes{ get;private set; }

        public PhoneTypeController(FWK.UI.Views.IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int phoneTypeID) : base(uView, uMsgSvc, uErrSvc) {
            this.phoneTypeID = phoneTypeID;
            this.uMsgSvc = uMsgSvc;
        }

        protected override bool PersistCore()
        {
            try
            {
                // The server's return value replaces the ID, so a new entry saved here gets its
                // real ID and ShowPhoneType can hand it back to the caller.
                phoneTypeID = RemoteObjects.Invoke<ICommonUtils, int>(objCommonUtils => objCommonUtils.SavePhoneType(ViewModel.ToModel()));
                return true;
            }
            catch (FacadeException fe)
            {
                uMsgSvc.ShowError(fe.Message);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            PhoneType phoneType = null;

            // ID 0 has nothing on the server to load, so an empty model is shown instead.
            if (phoneTypeID == 0)
            {
                phoneType = new PhoneType();
            }
            else
            {
                
                phoneType = RemoteObjects.Invoke<ICommonUtils, PhoneType>(objCommonUtils => objCommonUtils.GetPhoneType(phoneTypeID));
            }
            
            ViewModel = PhoneTypeViewModel.FromModel(phoneType);

            return true;
        }

        public override bool Initialize()
        {
            if (phoneTypeID != 0)
            {
                var phoneType = RemoteObjects.Invoke<ICommonUtils, PhoneType>(objCommonUtils => objCommonUtils.GetPhoneType(phoneTypeID));
                ViewModel = PhoneTypeViewModel.FromModel(phoneType);
            }
            else
            {
                ViewModel = new PhoneTypeViewModel();
            }

            // The view binds to the controller and not to the view model, so bindings can reach
            // both ViewModel and PhoneTypes.
            View.DataContext = this;

            // The resource may hold two titles split by '^': the first is for adding, the second
            // for editing. With one part, that title is used in both cases.
            var viewTitles = ResourceHolder.GetString("EditPhoneType");
            if (!string.IsNullOrEmpty(viewTitles))
            {
                var titles = viewTitles.Split('^');
                if (titles.Length > 1)
                {
                    View.Presenter.Text = phoneTypeID > 0 ? titles[1] : titles[0];
                }
                else
                {
                    View.Presenter.Text = titles[0];
                }
            }

            // The full list of phone types is loaded for the dialog every time, whether adding or
            // editing.
            PhoneTypes = RemoteObjects.Invoke<ICommonUtils, ModelCollection<PhoneType>>(objCommonUtils => objCommonUtils.GetPhoneTypes());
            // Validation starts off, so a blank new form shows no errors before the user has typed
            // anything.
            ValidationEnabled = false;
            return true;
        }

        /// <summary>
        /// Adds the new Phone Type.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns></returns>
        public static int AddNewPhoneType(IWin32Window owner)
        {
            return ShowPhoneType(owner, 0);
        }

        /// <summary>
        /// Edits the Phone Type. (Note: When using this actually the Id is set.)
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="phoneTypeID">The phone Type ID.</param>
        /// <returns></returns>
        public static int EditPhoneType(IWin32Window owner, int phoneTypeID)
        {
            return ShowPhoneType(owner, phoneTypeID);
        }

        /// <summary>
        /// Shows the Phone Type form
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="phoneTypeID">The PhoneType ID.</param>
        /// <returns></returns>
        public static int ShowPhoneType(IWin32Window owner, int phoneTypeID)
        {
            // Create the window
            var win = new PhoneTypeWindow();
            // Create and attach the Phone Type Controller
            var uCtrl = new PhoneTypeController(win.View, new UmsMessageService(win), new UmsErrorService(), phoneTypeID);
            win.DataContext = uCtrl;

            // Set the owner form. (Note: This feels odd for WPF but apparently it is the how to do that while calling ShowDialog().)
            win.OwnerForm = owner;

            // Initialize it.
            uCtrl.Initialize();

            // Returns the saved ID only when the dialog closes with true; cancel or close gives 0,
            // which callers read as nothing changed.
            return win.ShowDialog() == true ? uCtrl.phoneTypeID : 0;
        }
    }
}
