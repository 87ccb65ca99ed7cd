/*
 * Edits the company's Esri map configuration in a hosted view. RefreshCore fetches the
 * configuration, decrypts the stored API key and builds a fresh view model, which Initialize
 * reaches through Refresh. PersistCore validates, encrypts the API key again when it changed, and
 * either deletes the configuration after a confirmation when Esri is turned off or saves it with
 * the model's row version. Exceptions in loading and saving are published and reported as a false
 * result. The nested helper sizes the host form and returns null when loading fails.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Admin.Esri;
using NORDABEX.UMS.Client.Views.Admin.EsriConfiguration;
using NORDABEX.UMS.Esri.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
    public class EsriConfigurationController : UmsPersistController<EsriConfigurationViewModel>
    {
        private static readonly string _caption = ResourceHolder.GetString("Esri.Form.Title");      

        public EsriConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }

        public override bool Initialize()
        {
            return Refresh();
        }

        protected override bool PersistCore()
        {
            try
            {
                // An invalid model raises change notifications for every property so the view
                // shows its errors, and the save stops with false.
                if (!ViewModel.IsValid)
                {
                    ViewModel.NotifyAllPropertiesChanged();
                    return false;
                }

                // The plain key typed in the view is encrypted into Model.ApiKey only when it
                // changed; otherwise the model keeps the encrypted bytes it was loaded with.
                if (ViewModel.HasApiKeyChanged)
                {
                    using(var provider = new TripleDesCryptography())
                    {
                        ViewModel.Model.ApiKey = provider.Encrypt(ViewModel.ApiKey);
                    }
                }

                // Turning Esri off deletes the stored configuration, but only after the user
                // confirms; answering No leaves it untouched and reports the save as not done.
                if (!ViewModel.UseEsri)
                {
                    var result = MessageBox.Show(ResourceHolder.GetMessage("Esri.Delete"), _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return false;
                    }

                    WcfFactoryController.Invoke<IEsriService>(i => i.DeleteConfiguration(ViewModel.Model, AccessManager.CompanyID));
                }
                else
                {
                    WcfFactoryController.Invoke<IEsriService>(i => i.SaveConfiguration(ViewModel.Model, AccessManager.CompanyID, AccessManager.UserIDNo, ViewModel.Model.RowVersion));
                }
                return true;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            try
            {
                // The configuration is requested for the current company with 0 as the second
                // argument.
                var result = WcfFactoryController.Invoke<IEsriService, EsriConfiguration>(i => i.GetConfiguration(AccessManager.CompanyID, 0));
                // Data annotation validation is switched off, and UseEsri is true only when a
                // MapID is stored, so a configuration without one opens with Esri off; a key that
                // decrypts to null shows as an empty string.
                ViewModel = new EsriConfigurationViewModel(result)
                {
                    ApiKey = DecryptHelper(result?.ApiKey) ?? string.Empty,
                    IsDataAnnotationValidationEnabled = false,
                    UseEsri = !string.IsNullOrEmpty(result?.MapID),
                    BaseURL = result?.BaseURL ?? null,
                };
                // Resets change tracking so the freshly built model starts unchanged.
                ResetHasChanges();

                return true;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                return false;
            }
        }

        protected override bool CanPersist()
        {
            // Saving needs both the base condition and a valid model.
            return base.CanPersist() && this.ViewModel.IsValid;
        }

        /// <summary>
        /// Decrypts with the same TripleDesCryptography type PersistCore uses to encrypt, disposing
        /// the provider after the single call.
        /// </summary>
        private string DecryptHelper(byte[] apiKey)
        {
            using (var provider = new TripleDesCryptography())
            {
                return provider.Decrypt(apiKey);
            }
        }

        public static void Show()
        {
            try
            {
                // Any exception while opening the form is shown to the user in an error box
                // instead of propagating.
                AccessManager.CUSIMDI.ShowFormEx(EsriConfigurationPresenterHelper.Instance, UMSActivity.NONE);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private class EsriConfigurationPresenterHelper : IFormInstanceController<NordabexBaseElementHostForm>
        {
            private static EsriConfigurationPresenterHelper _instance;
            /// <summary>
            /// Created on first access and reused by every later Show call.
            /// </summary>
            public static EsriConfigurationPresenterHelper Instance => _instance == null ?
                _instance = new EsriConfigurationPresenterHelper() : _instance;

            public string CustomName => ResourceHolder.GetString("mnuConfigureEsri");

            public NordabexBaseElementHostForm CreateInstance()
            {
                var view = new EsriConfigurationView();

                var form = new NordabexBaseElementHostForm(view);
                var controller = new EsriConfigurationController(view,
                    uMsgSvc: new UmsMessageService(form),
                    uErrSvc: new UmsErrorService(form));

                // The controller becomes the view's data context and the form its presenter; the
                // form is then given a resizable 400 by 270 layout and its title before the
                // controller loads.
                view.DataContext = controller;
                view.Presenter = form;

                (form as Form).SuspendLayout();
                (form as Form).Height = 270;
                (form as Form).Width = 400;
                (form as Form).BackgroundImageLayout = ImageLayout.None;
                (form as Form).FormBorderStyle = FormBorderStyle.Sizable;
                (form as Form).Name = "EsriConfigurationViewHost";
                (form as Form).ShowIcon = false;
                (form as Form).Text = ResourceHolder.GetString("Esri.Form.Title");
                (form as Form).ResumeLayout(false);

                // When loading fails the user sees an error over the MDI parent and null is
                // returned instead of a form.
                if (!controller.Initialize())
                {
                    MessageBox.Show(AccessManager.CUSIMDI, ResourceHolder.GetMessage("Esri.FailedToLaunchConfig"),
                        ResourceHolder.GetString("Esri.Form.Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                return form;
            }
        }
    }
}
