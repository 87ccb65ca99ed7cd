using System.Linq;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    /// <summary>
	/// Setup of Formula
    /// </summary>
    public class SetupFormulaController
        : UmsCodeSetupControllerBase<SetupFormulaViewModel>
    {
        #region CONSTRUCTORS / FINALIZERS

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupFormulaController"/> class.
        /// </summary>
        /// <param name="uView">The Windows Form View.</param>
        /// <param name="uMsgSvc">The User Message Service.</param>
        /// <param name="uErrSvc">The User Error Service.</param>
        private SetupFormulaController(
            IUmsView uView,
            IUmsMessageService uMsgSvc,
            IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }
        #endregion

        #region PRIVATE - PROPERTIES

        /// <summary>
        /// Gets the activity.
        /// </summary>
        protected override UMSActivity Activity
        {
            get
            {
                return UMSActivity.FormulaManagement;
            }
        }

        #endregion

        #region PROTECTED - METHODS

        /// <summary>
        /// Determines whether this instance [can add core].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can add core]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        /// <summary>
        /// Determines whether this instance [can edit core].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can edit core]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanEditCore()
        {
            // Editing needs a selected formula because its id is passed to the edit dialog.
            return base.CanEditCore()
                    && ViewModel.SelectedItem != null;
        }

        /// <summary>
        /// Determines whether this instance [can delete core].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can delete core]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanDeleteCore()
        {
            // Deleting needs a selected formula because its model is sent to the server.
            return base.CanDeleteCore()
                    && this.ViewModel.SelectedItem != null;
        }

        /// <summary>
        /// Does the add core.
        /// </summary>
        protected override void DoAddCore()
        {
            // The list reloads only when the dialog reports a change, so a cancelled dialog makes
            // no server call.
            if (FormulaController.AddNewFormula(View.Presenter as IWin32Window))
                Refresh();
        }

        /// <summary>
        /// Does the edit core.
        /// </summary>
        protected override void DoEditCore()
        {
            if (FormulaController.EditFormula(View.Presenter as IWin32Window, ViewModel.SelectedItem.Id))
                Refresh();
        }

        /// <summary>
        /// Does the delete core.
        /// </summary>
        protected override void DoDeleteCore()
        {
            // Any server error is handled inside TryExecute, so the list is reloaded even when the
            // delete fails.
            base.TryExecute(() =>
            {
                WcfFactoryController.Invoke<ICommonUtils>(c =>
                {
                    c.DeleteFormula(ViewModel.SelectedItem.Model);
                });

            });

            Refresh();
        }

        #endregion

        #region PUBLIC - METHODS

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override bool Refresh()
        {
            return base.TryExecute(() =>
            {
                // The whole view model is replaced, so the selection is lost after every reload.
                this.ViewModel = new SetupFormulaViewModel(WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Formula>>(r => r.ListFormulas(AccessManager.CompanyID))
                                                                               .Select(p => new FormulaViewModel(p)));

                return true;
            });
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is ok; otherwise, <c>false</c>.
        /// </returns>
        public override bool Initialize()
        {
            return base.TryExecute(() =>
            {
                // If loading fails, the view is not bound and the title is not set, so the caller
                // gets false.
                if (!Refresh())
                    return false;

                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("SetupFormula");

                return true;
            });
        }

        /// <summary>
        /// Show SetupFormulaPresenter.
        /// </summary>
        public static void Show()
        {
            // The helper controls how the form is created, so the window is built through it
            // rather than directly.
            AccessManager.CUSIMDI.ShowFormEx(SetupFormulaPresenterHelper.Instance,
                                             UMSActivity.FormulaManagement,
                                             ShowWindowStyle.Maximized);
        }

        #endregion

        #region Helper Classes

        /// <summary>
        /// SetupFormulaPresenterHelper
        /// </summary>
        private class SetupFormulaPresenterHelper : IFormInstanceController<SetupFormulaPresenter>
        {
            #region PRIVATE - FIELDS

            /// <summary>
            /// Singleton SetupFormulaPresenterHelper
            /// </summary>
            private static SetupFormulaPresenterHelper _instance;
            #endregion

            #region PUBLIC - PROPERTIES

            /// <summary>
            /// Singleton SetupFormulaPresenterHelper
            /// </summary>
            /// <value>The instance of SetupFormulaPresenterHelper.</value>
            public static SetupFormulaPresenterHelper Instance
            {
                get
                {
                    // CompareExchange keeps only the first instance if two threads get here at
                    // once; the extra instance is dropped.
                    if (_instance == null)
                        System.Threading.Interlocked.CompareExchange(ref _instance, new SetupFormulaPresenterHelper(), null);
                    return _instance;
                }
            }

            /// <summary>
            /// Gets the custom name.
            /// </summary>
            /// <value>The custom name.</value>
            public string CustomName
            {
                get { return ResourceHolder.GetString("SetupFormula"); }
            }

            #endregion

            #region PUBLIC - METHODS

            /// <summary>
            /// Create SetupFormulaPresenter.
            /// Manager Form instance creation if only create an instance once.
            /// </summary>
            /// <returns>The instance of SetupFormulaPresenter.</returns>
            public SetupFormulaPresenter CreateInstance()
            {
                // A presenter whose controller fails to start is disposed, and null is returned
                // instead of an unusable form.
                var presenter = new SetupFormulaPresenter();

                var controller = new SetupFormulaController((presenter as NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm).View
                                                           , new UmsMessageService(presenter)
                                                           , new UmsErrorService(presenter));

                if (controller.Initialize())
                    return presenter;
                presenter.Dispose();
                return null;
            }

            #endregion
        }

        #endregion
    }
}
