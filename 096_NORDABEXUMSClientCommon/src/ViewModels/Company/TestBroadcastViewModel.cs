/*
 * A dialog model that sends one test broadcast of a chosen non-email message template to a single
 * phone number through a selected provider. Initialize starts a background thread that loads the
 * last used phone number, the templates and the providers, and it may preselect a template and
 * provider given to the constructor. While loading, the IsInitializing counter keeps the broadcast
 * command disabled. The broadcast command validates the input, saves the number, builds a
 * BroadcastData with one detail, calls TestAMS and then requests the form to close. Most state
 * changes call RaiseBroadcastEvents so that command availability is checked again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ValidationPatterns = NORDABEX.UMS.FWK.UI.ControlEnumerations.ValidationPatterns;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    /// <summary>
    /// Form to send a test broadcast to a single phone number.
    /// </summary>
    public class TestBroadcastViewModel : FormViewModelBase
    {
        #region fields

        private string _TestPhoneNumber;

        /// <summary>
        /// Counter rather than flag: each IsInitializing = true adds one and each false subtracts
        /// one, and the form counts as initializing while the value is above zero.
        /// </summary>
        private int _IsInitializing;

        private readonly ObservableCollectionFilterConditionsViewModel<MessageTemplateViewModel> _MessageTemplates;
        private readonly DeepObservableCollection<AmsProviderViewModel> _Providers;

        private readonly DelegateCommand _BroadcastCommand;
        private readonly DelegateCommand _CloseCommand;
        
        private AmsProviderViewModel _selectedProvider;
        /// <summary>
        /// When set, InitializeCore selects the provider with this AmsTypeID and hides the provider
        /// list.
        /// </summary>
        private int? _defaultAmsTypeID;
        /// <summary>
        /// Backs HideProviderList; true means the provider list is hidden.
        /// </summary>
        private bool _showProviderList;
        /// <summary>
        /// Read once at construction; CanDoBroadcastCommand accepts level 15 or an admin user.
        /// </summary>
        private int _permissionLevel;
        #endregion fields

        #region Constructors

        public TestBroadcastViewModel()
        {
            this._BroadcastCommand = new DelegateCommand(this.DoBroadcastCommand, this.CanDoBroadcastCommand);
            this._CloseCommand = new DelegateCommand(this.DoCloseCommand, this.CanDoCloseCommand);

            this._MessageTemplates = new ObservableCollectionFilterConditionsViewModel<MessageTemplateViewModel>();
            // Sorting by Code means MoveCurrentToFirst in InitializeCore lands on the template
            // with the lowest code.
            this._MessageTemplates.AllItemsView.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            // A change of template can enable or disable the broadcast command, so requery is
            // raised.
            this._MessageTemplates.SelectedItemChanged += this.MessageTemplates_SelectedItemChanged;

            this._Providers = new DeepObservableCollection<AmsProviderViewModel>();

            //calculate the permission here
            this._permissionLevel = AccessManager.GetPermission(UMSActivity.BroadcastManager);

        }

        /// <summary>
        /// Passing a messageTemplateID above zero preselects that template after loading, and
        /// passing amsTypeID preselects that provider.
        /// </summary>
        public TestBroadcastViewModel(int messageTemplateID, int? amsTypeID = null)
            : this()
        {
            this.messageTemplateID = messageTemplateID;
            this._defaultAmsTypeID = amsTypeID;
        }

        #endregion Constructors

        #region properties
        /// <summary>
        /// Show/hide the available notification provider list
        /// </summary>
        public bool HideProviderList
        {
            get
            {
                return this._showProviderList;
            }

            set
            {
                // Unchanged values return early so no PropertyChanged is raised.
                if (this._showProviderList == value)
                {
                    return;
                }
                this._showProviderList = value;
                this.OnPropertyChanged(() => this.HideProviderList);
            }
        }

        public AmsProviderViewModel SelectedProvider
        {
            get
            {
                return this._selectedProvider;
            }

            set
            {
                // Reference comparison, so a distinct but equal provider instance still counts as
                // a change.
                if (ReferenceEquals(this._selectedProvider, value))
                {
                    return;
                }
                this._selectedProvider = value;
                this.OnPropertyChanged(() => this.SelectedProvider);
            }
        }

        public bool IsInitializing
        {
            get { return this._IsInitializing > 0; }
            set
            {
                if (value)
                {
                    // Interlocked keeps the counter update atomic because it is changed from the
                    // background initialization thread. For example, true twice gives 2, and one
                    // false leaves 1, so the form is still initializing.
                    Interlocked.Increment(ref this._IsInitializing);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsInitializing);
                }

                this.OnPropertyChanged(() => this.IsInitializing);
                // The broadcast command is disabled while initializing, so its availability must
                // be re-checked on every change.
                this.RaiseBroadcastEvents();
            }
        }

        /// <summary>
        /// Phone number the test broadcast is sent to.  Required field.
        /// </summary>
        [NordabexRequired("phone number")]
        [NordabexStringValidation(ValidationPatterns.PhoneNumberFormat, ClientExceptionName.PhoneNumberFormat)]
        public string TestPhoneNumber
        {
            get { return this._TestPhoneNumber; }
            set
            {
                if (this._TestPhoneNumber == value) { return; }
                this._TestPhoneNumber = value;
                this.OnPropertyChanged(() => this.TestPhoneNumber);
                // An empty number disables the broadcast command, so each edit triggers a requery.
                this.RaiseBroadcastEvents();
            }
        }

        public ObservableCollectionFilterConditionsViewModel<MessageTemplateViewModel> MessageTemplates
        {
            get { return this._MessageTemplates; }
        }

        public DeepObservableCollection<AmsProviderViewModel> Providers
        {
            get { return this._Providers; }
        }

        #endregion properties

        #region commands

        public System.Windows.Input.ICommand BroadcastCommand
        {
            get { return this._BroadcastCommand; }
        }

        public System.Windows.Input.ICommand CloseCommand
        {
            get { return this._CloseCommand; }
        }
        #endregion commands

        #region public methods
        /// <summary>
        /// A value of -1 means no preselection; only values above zero are looked up.
        /// </summary>
        private int messageTemplateID = -1;

        private void MessageTemplates_SelectedItemChanged(object sender, EventArgs e)
        {
            this.RaiseBroadcastEvents();
        }

        public void Initialize()
        {
            // Returns at once; the WCF loading runs on a background thread, which does not keep
            // the process alive.
            new Thread(this.TryInitialize) { IsBackground = true }.Start();
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Catches every load error so the thread never ends with an unhandled exception. A
        /// FacadeException is shown with its own message, and any other error is shown as a generic
        /// error.
        /// </summary>
        private void TryInitialize()
        {
            try
            {
                this.InitializeCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Generic);
            }
        }

        private void InitializeCore()
        {
            // A second Initialize while one is still running throws here, and TryInitialize shows
            // the error.
            if (this.IsInitializing)
            {
                throw new InvalidOperationException("Cannot initialize while initializing.");
            }

            this.IsInitializing = true;
            this.UseWaitCursor = true;

            try
            {
                // Restores the number DoBroadcastCommand saved under the same key for this user.
                this.TestPhoneNumber = ClientSettingsManager.GetApplicationSettingValue("LastTestBroadcastPhoneNumber", AccessManager.UserIDNo);

                // this should be for NON email message templates
                ModelCollection<MessageTemplate> messageTemplateModels = new ModelCollection<MessageTemplate>(WcfFactoryController.Invoke<IAMSService, ModelCollection<MessageTemplate>>(ams => ams.GetMessageTemplateModels(AccessManager.CompanyID)).Where(template => !template.IsEmail));
                if (messageTemplateModels == null)
                {
                    throw new InvalidOperationException("Incorrect request for message templates.");
                }

                // Items are added in one batch, then ApplyFilter refreshes the filtered view.
                using (this.MessageTemplates.DeferUpdate())
                {
                    this.MessageTemplates.AllItems.AddRange(messageTemplateModels.Select(o => MessageTemplateViewModel.FromModel(o, true)));
                }
                this.MessageTemplates.ApplyFilter();
                // The first template in Code order becomes current only when the view has items.
                if (!this.MessageTemplates.AllItemsView.IsEmpty)
                {
                    this.MessageTemplates.AllItemsView.MoveCurrentToFirst();
                }

                //pick out the messagetemplate we need
                if (messageTemplateID > 0)
                {
                    // First throws when no loaded template has this ID, for example an email
                    // template, since those were filtered out above.
                    this.MessageTemplates.SelectedItem = this.MessageTemplates.AllItems.First(x => x.MessageTemplateID == messageTemplateID);
                }

                
                // get a list of enabled providers for the client here
                var providerModels = WcfFactoryController.Invoke<IAMSService, ModelCollection<AmsProvider>>(ams => ams.GetExternalAMSProviders());

                // if the Twilio SMS license has been disabled remove it from the provider list
                if(! LicensingManager.Instance.IsMobileMessagingServiceLicensed)
                {
                    // The provider is matched only by this exact name. Without the mobile
                    // messaging licence it is dropped before the view models are built.
                    var twilio = providerModels.Where(p => p.ProviderName == "Twilio SMS").FirstOrDefault();
                    if(twilio != null)
                    {
                        providerModels.Remove(twilio);
                    }
                }

                this.Providers.AddRange(providerModels.Select(p => AmsProviderViewModel.FromModel(p)));

                // what is the default provider
                if (this.Providers.Count >= 1)
                {

                    // With a default type, First throws if no loaded provider has that AmsTypeID.
                    // A default type also hides the list, as does a single provider.
                    if (this._defaultAmsTypeID.HasValue)
                    {
                        this.SelectedProvider = this.Providers.First(p => p.AmsTypeID == this._defaultAmsTypeID.Value);
                    }
                    else
                    {
                        // Without a default type, the first provider returned by the service is
                        // selected.
                        this.SelectedProvider = this.Providers.First();
                    }
                }

                // hide the provider list if there is only 1 available
                this.HideProviderList = (this.Providers.Count == 1) || (this._defaultAmsTypeID.HasValue);

            }
            finally
            {
                this.UseWaitCursor = false;
                this.IsInitializing = false;
                // Values loaded here, such as the phone number, are not user edits. Resetting
                // after loading keeps OnFormClosed from asking to discard them.
                this.ResetHasChanges();
            }
        }

        private void DoBroadcastCommand()
        {
            // Checked again because the method can run without the command's CanExecute being
            // consulted.
            if (!this.CanDoBroadcastCommand())
            {
                return;
            }

            if (!this.IsValidating)
            {
                // Validation is switched on at the first send attempt, then IsValid decides
                // whether to continue.
                this.IsValidating = true;
            }

            if (!this.IsValid)
            {
                return;
            }

            MessageTemplateViewModel selectedTemplate = this.MessageTemplates.SelectedItem;

            if (selectedTemplate == null)
            {
                return;
            }

            try
            {
                // The number is saved before sending, so it is restored next time even if the test
                // fails.
                ClientSettingsManager.SetApplicationSettingValue("LastTestBroadcastPhoneNumber", AccessManager.UserIDNo, null, this.TestPhoneNumber);


                
                // Only the template ID is sent with the fixed test name, plus one detail that
                // carries the number as both phone and SMS number.
                BroadcastData Data = new BroadcastData() { CompanyID = AccessManager.CompanyID };
                Data.MessageTemplate = new MessageTemplate() { MessageTemplateID = selectedTemplate.MessageTemplateID };
                Data.BroadcastName = "Test broadcast";
                Data.UserAltered = AccessManager.UserIDNo;

                Data.BroadcastDetails = new ModelCollection<BroadcastDetail>();

                Data.BroadcastDetails.Add(new BroadcastDetail() { PhoneNumber = this.TestPhoneNumber, SMSPhoneNumber = this.TestPhoneNumber });
                
                // The provider's AmsTypeID is cast to AMSType. If no provider is selected, the
                // resulting exception falls into the generic catch below.
                bool Success = RemoteObjects.Invoke<IAMSService, bool>(r => r.TestAMS(AccessManager.CompanyID, Data, (AMSType)this.SelectedProvider.AmsTypeID));
                // Clearing changes first keeps OnFormClosed from prompting when the close is
                // requested.
                this.ResetHasChanges();

                // Close is requested before the result is checked. A false result then becomes a
                // FacadeException that is handled below.
                this.RaiseRequestClose(true);

                //Display message
                if (!Success)
                {
                    //test failed
                    throw new FacadeException(ResourceHolder.GetMessage(ClientExceptionName.TestBroadcastSuccessFail));
                }
            }
            catch (FacadeException ex)
            {
                // With an empty message only the standard failure text is shown. Otherwise the
                // text is the failure-reason prefix, the message, a new line and the verification
                // hint.
                Publisher.Publish(ex);

                string failureMessage = string.Empty;

                if (String.IsNullOrEmpty(ex.Message))
                {
                    failureMessage = ResourceHolder.GetMessage(ClientExceptionName.TestBroadcastSuccessFail);
                }
                else
                {
                    failureMessage = ResourceHolder.GetMessage(ClientExceptionName.TestBroadcastSuccessFailReason) + " " + ex.Message + Environment.NewLine + ResourceHolder.GetMessage(ClientExceptionName.TestBroadcastPleaseVerify);
                }

                this.ShowMessageBox(failureMessage, "Test Broadcast", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                // Published first, then shown as a generic error when the exception has no
                // message, else with its own message.
                Publisher.Publish(ex);
                if (String.IsNullOrEmpty(ex.Message))
                {
                    this.ShowMessageBox(ex, ErrorType.Generic);
                }
                else
                {
                    this.ShowMessageBox(ex);
                }
            }
        }

        /// <summary>
        /// All four must hold. For example, a non-admin user at level 10 never gets the command,
        /// even with a number and template filled in.
        /// </summary>
        private bool CanDoBroadcastCommand()
        {
            // To run broadcast the user must be either:
            // Identified as an admin.
            // or have permission level 15.
            return !this.IsInitializing
                && (AccessManager.IsAdmin || _permissionLevel == 15)
                && !String.IsNullOrEmpty(this.TestPhoneNumber)
                && this.MessageTemplates.SelectedItem != null;
        }

        private void DoCloseCommand()
        {
            if (!this.CanDoCloseCommand())
            {
                return;
            }

            // False signals a cancel, unlike the true passed after a test broadcast is sent.
            this.RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        private void RaiseBroadcastEvents()
        {
            // Makes WPF ask every command's CanExecute again, so BroadcastCommand reflects the
            // current state.
            DelegateCommand.InvalidateRequerySuggested();
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            if (this.HasChanges)
            {
                string message = ResourceHolder.GetMessage(ClientExceptionName.CancelDataChanges);
                // Closing goes ahead only when the user answers Yes; any other answer cancels it.
                e.Cancel = this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes;
            }

            base.OnFormClosed(sender, e);
        }

        protected override string GetFormText()
        {
            // The window title comes from the resource string "TestBroadcast".
            return ResourceHolder.GetString("TestBroadcast");
        }

        #endregion private methods
    }
}
