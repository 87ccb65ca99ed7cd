/*
 * Runs a screen that manages Twilio voice configurations and per-company voice settings, fetched
 * from ITwilioVoiceService over WCF. Show checks licensing, builds the host form and controller,
 * and calls Initialize to load both lists into the master view model before showing the form. Add
 * and edit open the edit dialog, and a true result triggers Refresh, which merges the reloaded
 * configurations into the current list and rebuilds the company settings. Delete sends the
 * selected row's ID and RowVersion to the service and then drops the row locally, while OK saves
 * the company settings and closes.
 */
using System;
using System.Linq;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Client;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Controllers
{
    public class TwilioVoiceConfigController : UmsCodeSetupControllerBase<TwilioVoiceConfigurationMasterViewModel>
    {

        #region " Properties "

        private DelegateCommand _okCommand;
        /// <summary>
        /// Built on first read if still null; Initialize always assigns a new command, so one read
        /// before Initialize is a different instance from one read after.
        /// </summary>
        public virtual System.Windows.Input.ICommand OKCommand
        {
            get
            {
                if (_okCommand == null)
                    _okCommand = new DelegateCommand(DoOk, CanOk);
                return _okCommand;
            }
        }
        /// <summary>
        /// Tells the base class which activity this controller runs under.
        /// </summary>
        protected override UMSActivity Activity => UMSActivity.TWILIO_VOICE_CONFIGURATION;
        #endregion

        #region " Construction "

        public TwilioVoiceConfigController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
        }



        #endregion

        #region " Public Methods "

        /// <summary>
        /// Displays this form, as an MDI child unless the owner is modal. With exception handling built in.
        /// </summary>
        public static bool? Show(System.Windows.Forms.IWin32Window owner)
        {
            try
            {
                // Checked before any form exists; the exception lands in the catch below, which
                // shows its message and returns false.
                if (!LicensingManager.Instance.IsAMSInterfaceLicensed)
                {
                    throw new Exception(Globalization.GetMessage("TWILIO_VOICE_NOT_LICENSED"));
                }
                TwilioVoiceConfigHost form = null;
                bool formSelfOwned;
                form = new TwilioVoiceConfigHost();
                TwilioVoiceConfigController controller = new TwilioVoiceConfigController(form.View, new UmsMessageService(form), new UmsErrorService(form));

                controller.Initialize();
                // The out flag reports whether the form owned itself; only then is it disposed
                // here.
                form.ShowMdiUnlessOwnerIsModal(owner, false, out formSelfOwned);
                if (formSelfOwned)
                    form.Dispose();
                // True means the form was shown without an exception, not that anything was saved.
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Twilio Voice Configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region " Initialization "

        public override bool Initialize()
        {
            _okCommand = new DelegateCommand(DoOk, CanOk);

            // Both lists are fetched before the view model is built, so it never starts half
            // loaded.
            var voiceConfiguration = WcfFactoryController.Invoke<ITwilioVoiceService, ModelCollection<TwilioVoiceConfiguration>>(t => t.GetConfiguration());
            var companyConfigurations = WcfFactoryController.Invoke<ITwilioVoiceService, ModelCollection<CompanyTwilioVoiceConfiguration>>(t => t.ListCompanyConfigurations());

            ViewModel = new TwilioVoiceConfigurationMasterViewModel(voiceConfiguration, companyConfigurations);
            // The context is the controller, not the view model, so bindings reach OKCommand and
            // ViewModel through it.
            View.DataContext = this;
            return true;
        }


        #endregion
        private bool CanAdd()
        {
            return true;
        }

        private void DoAdd()
        {

            if (!CanAdd()) return;

            try
            {
                // A null configuration asks the dialog to create a new entry.
                bool? result = EditTwilioVoiceConfigController.Show(Owner, null);

                Refresh(result);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message, "Add Twilio Voice Configuration");
            }
        }

        private bool CanEdit()
        {
            // Rows with an ID of 0 can't be edited or deleted, since there is nothing on the
            // server to address yet.
            return ViewModel.SelectedConfiguration != null && ViewModel.SelectedConfiguration.VoiceConfigurationID != 0;
        }

        private void DoEdit()
        {

            if (!CanEdit()) return;

            try
            {
                bool? result = EditTwilioVoiceConfigController.Show(Owner, ViewModel.SelectedConfiguration);

                Refresh(result);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message, "Edit Twilio Voice Configuration");
            }
        }

        protected override bool CanDeleteCore()
        {
            return ViewModel.SelectedConfiguration != null && ViewModel.SelectedConfiguration.VoiceConfigurationID != 0;
        }

        private void Refresh(bool? result)
        {
            // A false or null dialog result skips the reload entirely.
            if (result.HasValue && result.Value)
            {
                ModelCollection<TwilioVoiceConfiguration> configs = WcfFactoryController.Invoke<ITwilioVoiceService, ModelCollection<TwilioVoiceConfiguration>>(t => t.GetConfiguration());

                foreach (TwilioVoiceConfiguration config in configs)
                {
                    var configView = new TwilioVoiceConfigurationViewModel(config);

                    // Matching is by ID: unknown IDs are appended, and known rows are updated in
                    // place so existing bindings and selection keep the same objects.
                    var vm = ViewModel.Configurations.Where(o => o.VoiceConfigurationID == configView.VoiceConfigurationID).FirstOrDefault();

                    if (vm == null)
                        ViewModel.Configurations.Add(configView);
                    else
                    {
                        vm.VoiceConfiguration = configView.VoiceConfiguration;
                        vm.VoiceConfigurationName = configView.VoiceConfigurationName;
                        // RowVersion is copied so a later delete sends the server's current
                        // version.
                        vm.Model.RowVersion = configView.Model.RowVersion;
                    }
                }
                ViewModel.NotifyAllPropertiesChanged();
                // The company list is swapped as a whole inside DeferUpdate.
                using (ViewModel.DeferUpdate())
                {
                    var companyConfigurations = WcfFactoryController.Invoke<ITwilioVoiceService, ModelCollection<CompanyTwilioVoiceConfiguration>>(t => t.ListCompanyConfigurations());
                    ViewModel.CompanyConfigurations = new CompanyTwilioVoiceConfigurationViewModel.CompanyTwilioVoiceConfigurationViewModelCollection(companyConfigurations);
                }
            }
        }

        protected override void DoAddCore()
        {
            if (!CanAdd()) return;
            // CanAdd is checked here and again in DoAdd; TryExecute adds a second layer of error
            // handling around DoAdd's own.
            TryExecute(() => DoAdd());
        }

        protected override void DoEditCore()
        {
            if (!CanEdit()) return;
            TryExecute(() => DoEdit());
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // 1) try to delete in the database
                WcfFactoryController.Invoke<ITwilioVoiceService>(o => o.DeleteConfiguration(ViewModel.SelectedConfiguration.VoiceConfigurationID, ViewModel.SelectedConfiguration.Model.RowVersion));
                // Runs only after the server delete succeeded; if the local update throws,
                // Refresh(true) reloads from the server instead.
                try
                {
                    ViewModel.Configurations.Remove(ViewModel.SelectedConfiguration);
                    ViewModel.SelectedConfiguration = null;
                    ViewModel.NotifyAllPropertiesChanged();
                    // Clearing changes after a delete leaves OK disabled until something else is
                    // edited.
                    ViewModel.ResetHasChanges();
                }
                catch (Exception)
                {
                    Refresh(true);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message, "Delete Voice Configuration");
            }
        }


        /// <summary>
        /// Sends every company configuration's model in one call, tagged with the current user ID;
        /// the voice configurations themselves are not saved here.
        /// </summary>
        private void DoSave()
        {
            //save the company configurations
            WcfFactoryController.Invoke<ITwilioVoiceService>(o => o.SaveCompanyConfigurations(ViewModel.CompanyConfigurations.Select(c => c.Model).ToModelCollection(), AccessManager.UserIDNo));


        }
        private bool CanOk()
        {
            // OK is enabled only while the view model reports unsaved changes.
            return ViewModel.HasChanges;
        }

        private void DoOk()
        {
            if (!CanOk()) return;

            // If DoSave throws, DoCloseCore is never reached, so the form stays open.
            TryExecute(() =>
            {
                DoSave();
                DoCloseCore();
            });
        }
    }

}
