/*
 * Lists the current company's usage variances in a window and sends clone, add, edit and delete to
 * the dialog controller or to the service. Show opens the window through a single helper. The
 * helper's CreateInstance builds a presenter, wires a new controller to its view, and keeps the
 * presenter only when Initialize succeeds. Initialize loads the list through Refresh before
 * binding and titling the view. Each add, edit or clone that reports success, and each delete that
 * completes, calls Refresh again, which rebuilds the view model from a fresh service call.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Forms.Company;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;

namespace NORDABEX.UMS.Client.Common.Controllers.Companies
{
    public class SetupUsageVarianceController : UmsCodeSetupControllerBase<SetupUsageVarianceViewModel>
    {
        #region Constructors
        public SetupUsageVarianceController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            // The command's enabled state comes from CanCloneUsageVariance, so whether it is
            // available depends only on the user's permission for this activity.
            _cloneUsageVarianceCommand = new DelegateCommand(DoCloneUsageVariance, CanCloneUsageVariance);
        }

        #endregion

        #region Commands

        private readonly DelegateCommand _cloneUsageVarianceCommand;

        public ICommand CloneUsageVarianceCommand
        {
            get { return _cloneUsageVarianceCommand; }
        }

        #endregion

        #region ViewModel Support

        /// <summary>
        /// CanCloneUsageVariance reads this activity for its permission check.
        /// </summary>
        protected override UMSActivity Activity => UMSActivity.Setup_Usage_Variance;

        #endregion

        #region Inherited methods

        #region Public virtual methods
        public override bool Initialize()
        {
            // Refresh runs first, so the view is bound and titled only after the list has loaded;
            // on false, CreateInstance disposes the presenter and returns null.
            if (Refresh())
            {
                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("SetupUsageVariance");
                return true;
            }
            return false;
        }
        #endregion

        #endregion

        #region Grid Menu Implementation

        #region Private Methods

        protected bool CanCloneUsageVariance()
        {
            // Cloning needs Add permission or higher, comparing the permission level as an integer
            // against the enum's value.
            return (AccessManager.GetPermission(Activity) >= (int)AccessPermission.Add);
        }

        protected void DoCloneUsageVariance()
        {
            // The dialog reports true only when its own Initialize succeeded and the user
            // confirmed, so a cancelled clone leaves the list as it was.
            if (UsageVarianceController.CloneUsageVariance(Owner, ViewModel.SelectedVariance.VarianceID))
                Refresh();
        }

        protected override void DoAddCore()
        {
            if (UsageVarianceController.NewUsageVariance(Owner))
                Refresh();
        }

        protected override void DoDeleteCore()
        {
            TryExecute(() =>
            {
                // Delete and Refresh share one TryExecute body, so if the service call throws, the
                // reload is skipped.
                Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany>(c => c.DeleteUsageVariance(ViewModel.SelectedVariance.Model, AccessManager.User));
                Refresh();
            });
        }

        protected override void DoEditCore()
        {
            if (UsageVarianceController.EditUsageVariance(Owner, ViewModel.SelectedVariance.VarianceID))
                Refresh();
        }
        #endregion

        #endregion

        #region MenuBar implementation

        #region Public Methods
        public override bool Refresh()
        {
            return TryExecute(() =>
            {
                // A new view model replaces the old one, built only from the fetched list, so the
                // previous selection is not carried over.
                var variances = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICompany, ModelCollection<Variance>>(c => c.ListVariances(AccessManager.CompanyID));
                ViewModel = new SetupUsageVarianceViewModel(variances);
                return true;
            });
        }
        #endregion

        #endregion

        #region Static Methods
        public static void Show()
        {
            // The window is opened through the shared helper, which creates the presenter and its
            // controller.
            AccessManager.CUSIMDI.ShowFormEx(SetupUsageVariancePresenterHelper.Instance, UMSActivity.Setup_Usage_Variance, ShowWindowStyle.Normal);
        }
        #endregion

        #region SetupUsageVariancePresenterHelper

        private class SetupUsageVariancePresenterHelper : IFormInstanceController<SetupUsageVariancePresenter>
        {
            private static SetupUsageVariancePresenterHelper _instance;

            public static SetupUsageVariancePresenterHelper Instance
            {
                get
                {
                    // The helper is created on first access and then reused for every later Show.
                    if (_instance == null)
                    {
                        _instance = new SetupUsageVariancePresenterHelper();
                    }
                    return _instance;
                }
            }

            #region IFormInstanceController Members

            public string CustomName
            {
                get { return ResourceHolder.GetString("SetupUsageVariance"); }
            }

            public SetupUsageVariancePresenter CreateInstance()
            {
                var presenter = new SetupUsageVariancePresenter();
                // The controller binds to the presenter's view and reports messages and errors
                // through services tied to that presenter.
                if (new SetupUsageVarianceController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(presenter)).Initialize())
                {
                    return presenter;
                }
                else
                {
                    presenter.Dispose();
                    return null;
                }
            }

            #endregion
        }
        #endregion
    }
}
