/*
 * Lists the company's scheduled file-exchange tasks in an MDI child form and routes add, edit and
 * delete to the edit dialog or to the service. Show opens the form through a single helper, which
 * builds the presenter and controller and discards the form if Initialize fails. Initialize and
 * each later refresh rebuild the view model from the service list, keeping only the task types
 * that EditScheduledTaskController.IsAvailableExchangeType allows.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.FileExchange;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.FileExchange;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using static NORDABEX.UMS.FWK.UI.AccessManager;

namespace NORDABEX.UMS.Client.Controllers.FileExchange
{
    /// <summary>
    /// This class represents a controller for the 'Setup Scheduled Task' form.
    /// </summary>
    public class SetupScheduledTaskController : UmsCodeSetupControllerBase<SetupScheduledTaskViewModel>
    {
        protected override UMSActivity Activity
        {
            get { return UMSActivity.SetupScheduledTasks; }
        }

        private SetupScheduledTaskController(FWK.UI.Views.IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
        }

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        /// <summary>
        /// Edit and delete both require a selected row, because both read SelectedItem.
        /// </summary>
        protected override bool CanEditCore()
        {
            return base.CanEditCore() && this.ViewModel.SelectedItem != null;

        }

        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && this.ViewModel.SelectedItem != null;
        }

        /// <summary>
        /// The list reloads only when the dialog reports a save; a cancelled dialog leaves it
        /// unchanged.
        /// </summary>
        protected override void DoAddCore()
        {
            if (EditScheduledTaskController.AddNewScheduledTask(this.View.Presenter as IWin32Window))
            {
                Refresh();
            }
        }


        protected override void DoEditCore()
        {
            if (EditScheduledTaskController.EditScheduledTask(this.View.Presenter as IWin32Window,
                this.ViewModel.SelectedItem.FileExchangeID))
            {
                Refresh();
            }
        }

        protected override void DoDeleteCore()
        {
            TryExecute(() =>
            {
                // The delete runs inside TryExecute, and the Refresh below runs whether or not it
                // succeeded, so the list is reloaded either way.
                WcfFactoryController.Invoke<ICommonUtils>(c => { c.DeleteFileExchange(this.ViewModel.SelectedItem.Model); });
            });
            Refresh();
        }

        public override bool Refresh()
        {
            // LoadFileExchanges itself returns true whenever it completes, so a false result here
            // can only come from the TryExecute wrapper.
            return TryExecute(LoadFileExchanges);
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // If the list fails to load, the data context and title are left unset and
                // CreateInstance disposes the form.
                if (!Refresh())
                    return false;

                this.View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("SetupScheduledTask");
                return true;
            });
        }

        /// <summary>
        /// Shows this instance, if it is already opened it calls 'BringToFront()'.
        /// </summary>
        public static void Show()
        {
            CUSIMDI.ShowFormEx<SetupScheduledTaskPresenter>(SetupScheduledTaskPresenterHelper.Instance, UMSActivity.SetupScheduledTasks, ShowWindowStyle.MdiChild);
        }

        private class SetupScheduledTaskPresenterHelper : IFormInstanceController<SetupScheduledTaskPresenter>
        {
            private static SetupScheduledTaskPresenterHelper _instance;

            public static SetupScheduledTaskPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        // CompareExchange stores the new helper only if _instance is still null,
                        // so when two threads race, one helper is kept and the other is dropped.
                        Interlocked.CompareExchange(ref _instance, new SetupScheduledTaskPresenterHelper(), null);
                    }
                    return _instance;
                }
            }

            public string CustomName
            {
                get
                {
                    return ResourceHolder.GetString("SetupScheduledTask");
                }
            }

            public SetupScheduledTaskPresenter CreateInstance()
            {
                var frmSetupScheduledTask = new SetupScheduledTaskPresenter();
                var controller = new SetupScheduledTaskController(frmSetupScheduledTask.View, new UmsMessageService(frmSetupScheduledTask), new UmsErrorService(frmSetupScheduledTask));
                // A failed Initialize disposes the form and returns null, so the caller never
                // receives a presenter whose list did not load.
                if (controller.Initialize())
                {
                    return frmSetupScheduledTask;
                }
                else
                {
                    frmSetupScheduledTask.Dispose();
                    return null;
                }
            }
        }

        private bool LoadFileExchanges()
        {
            // The service list is filtered by task type before view models are built, so tasks of
            // a type the user may not use never reach the list.
            ViewModel = new SetupScheduledTaskViewModel(
                WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Shared.Models.FileExchange>>(r => r.ListFileExchanges(AccessManager.CompanyID))
                    .Where(p => EditScheduledTaskController.IsAvailableExchangeType(p.Type))
                    .Select(p => new FileExchangeViewModel(p)));

            return true;
        }
    }
}
