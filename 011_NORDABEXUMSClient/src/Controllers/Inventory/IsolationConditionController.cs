/*
 * Edits a single isolation condition record in a modal window. ShowIsolationCondition creates the
 * window and controller, binds the controller as the window's data context, and calls Initialize.
 * Initialize loads the record through the remote IDeviceUtils service, or starts a blank view
 * model when no id is given. PersistCore sends the view model's model back to the service. The
 * service's returned id replaces the stored id, and the dialog hands that id back when it closes
 * with a true result.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class IsolationConditionController : UmsPersistController<IsolationConditionViewModel>
    {
        #region Members
        private IUmsMessageService uMsgSvc;
        /// <summary>
        /// Null means a new, unsaved record. PersistCore overwrites it after each successful save.
        /// </summary>
        private int? isolationConditionID;
        #endregion Members

        #region Constructors
        public IsolationConditionController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int? isolationConditionID)
            : base(uView, uMsgSvc, uErrSvc)
        {            
            this.isolationConditionID = isolationConditionID;
            this.uMsgSvc = uMsgSvc;
        }        
        #endregion Constructors

        #region Methods
        protected override bool PersistCore()
        {
            try
            {
                // The id returned by the service replaces the field, so a new record gets its id
                // here and later refreshes and the dialog result use it.
                isolationConditionID = RemoteObjects.Invoke<IDeviceUtils, int>(
                       objDeviceUtils => objDeviceUtils.SaveIsolationCondition(this.ViewModel.ToModel()));
                return true;
            }
            catch (FacadeException ex)
            {
                // Only FacadeException is caught: its message is shown and the save reports
                // failure. Any other exception propagates to the caller.
                uMsgSvc.ShowError(ex.Message);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            // load the isolation condition from the database

            Shared.Models.IsolationCondition obj = null;

            // Without an id, RefreshCore builds the view model from an empty model, whereas
            // Initialize creates a new view model directly.
            if (!isolationConditionID.HasValue)
            {
                obj = new Shared.Models.IsolationCondition();
            }
            else
            {
                obj = RemoteObjects.Invoke<IDeviceUtils, Shared.Models.IsolationCondition>(objDeviceUtils => objDeviceUtils.GetIsolationCondition(isolationConditionID.Value));
            }

            ViewModel = IsolationConditionViewModel.FromModel(obj);
            return true;
        }

        public override bool Initialize()
        {
            // load the isolation condition from the database
            if (isolationConditionID.HasValue)
            {
                // get the isolation condition from the db
                Shared.Models.IsolationCondition isolationCond = RemoteObjects.Invoke<IDeviceUtils, Shared.Models.IsolationCondition>(
                    objDeviceUtils => objDeviceUtils.GetIsolationCondition(isolationConditionID.Value));

                ViewModel = IsolationConditionViewModel.FromModel(isolationCond);
            }
            else
            {
                ViewModel = new IsolationConditionViewModel();
            }

            // Validation is left switched off after loading.
            ValidationEnabled = false;
            return true;
        }

        public static int? AddNewIsolationCondition(IWin32Window owner)
        {
            // A null id selects the blank-record path in Initialize.
            return ShowIsolationCondition(owner, null);
        }

        public static int? EditIsolationCondition(IWin32Window owner, int? isolationConditionID)
        {
            return ShowIsolationCondition(owner, isolationConditionID);
        }

        public static int? ShowIsolationCondition(IWin32Window owner, int? isolationConditionID)
        {
            var view = new IsolationConditionWindow();

            var controller = new IsolationConditionController(view.View,
                      new UmsMessageService(view),
                      new UmsErrorService((Form)null),
                      isolationConditionID);

            view.DataContext = controller;

            view.OwnerForm = owner;
            controller.Initialize();

            // ShowDialog returns a nullable bool, and only true yields the id. For example, a
            // cancelled edit of record 5 returns null, not 5.
            if (view.ShowDialog() == true)
            {
                return controller.isolationConditionID;
            }

            return null;
        }
        #endregion Methods
    }
}
