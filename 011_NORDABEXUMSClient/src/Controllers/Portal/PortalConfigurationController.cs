/*
 * Loads, shows and saves the current company's portal configuration in an MDI child window. Show
 * passes a shared helper to the MDI host. The helper's CreateInstance builds the presenter and
 * controller and returns the presenter only if Initialize succeeds. Initialize sets the window
 * title and calls RefreshCore, which fetches the list of registration options and then the
 * configuration for AccessManager.CompanyID. PersistCore sends the view model's model back, and
 * saving is allowed only when the base conditions and the view model's CanEdit both hold.
 */
using System.Text;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels.Portal;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Controllers.Portal
{
    public class PortalConfigurationController : UmsPersistController<CompanyPortalConfigurationViewModel>
    {
        /// <summary>
        /// Private, so instances are made only by the nested helper's CreateInstance.
        /// </summary>
        private PortalConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc) { }

        public override bool Initialize()
        {
            return this.TryExecute(() =>
                {
                    this.View.Presenter.Text = ResourceHolder.GetString("PortalConfiguration");
                    // The view is bound to the controller only after the data has loaded; on a
                    // failed refresh Initialize returns false.
                    if (this.RefreshCore())
                    {
                        this.View.DataContext = this;
                        return true;
                    }
                    return false;
                });
        }

        protected override bool PersistCore()
        {
            return this.TryExecute(() =>
                {
                    RemoteObjects.Invoke((ICompany r) => r.PersistCompanyPortalConfiguration(this.ViewModel.Model));
                    return true;
                });
        }

        protected override bool RefreshCore()
        {
            return this.TryExecute(() =>
            {
                NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.Portal.PortalRegistrationOption> allOptions =
                    RemoteObjects.Invoke((ICompanyUtils r) => r.ListRegistrationOptions());
                // The option list is stored on the controller rather than the view model, so the
                // view reads it through AllRegistrationOptions next to ViewModel.
                this.AllRegistrationOptions = new PortalRegistrationOptionCollection(allOptions);

                this.ViewModel = new CompanyPortalConfigurationViewModel(
                    RemoteObjects.Invoke((ICompany r) => r.GetCompanyPortalConfiguration(AccessManager.CompanyID)));
                return true;
            });
        }

        protected override bool CanPersist()
        {
            // Saving also requires the loaded configuration to report CanEdit, on top of the base
            // class's own checks.
            return base.CanPersist() && this.ViewModel.CanEdit;
        }

        public PortalRegistrationOptionCollection AllRegistrationOptions { get; set; }

        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(PortalConfigurationPresenterHelper.Instance, 
                UMSActivity.NordabexPortalDashboard, ShowWindowStyle.MdiChild);
        }

        #region Utility Members

        private class PortalConfigurationPresenterHelper : IFormInstanceController<Forms.Portal.PortalConfigurationPresenter>
        {
            private static PortalConfigurationPresenterHelper _instance;
            public static PortalConfigurationPresenterHelper Instance
            {
                get
                {
                    // The helper is created on first access and the same instance is reused by
                    // every later Show.
                    if (_instance == null)
                    {
                        _instance = new PortalConfigurationPresenterHelper();
                    }
                    return _instance;
                }
            }
            public string CustomName
            {
                get { return ResourceHolder.GetString("PortalConfiguration"); }
            }
            public Forms.Portal.PortalConfigurationPresenter CreateInstance()
            {
                Forms.Portal.PortalConfigurationPresenter oPresenter = new Forms.Portal.PortalConfigurationPresenter();
                PortalConfigurationController oController = new PortalConfigurationController(
                    oPresenter.View, new UmsMessageService(oPresenter), new UmsErrorService(oPresenter));

                // If Initialize fails, the presenter is disposed and null is returned, so the MDI
                // host never receives a window without data.
                if (oController.Initialize())
                {
                    return oPresenter;
                }
                oPresenter.Dispose();
                return null;
            }
        }

        #endregion
    }
}
