/*
 * Loads a phone controller from the add-in container, listens to its call events and turns each
 * event into client UI. On an offered call it fetches the company's phone configuration. It then
 * either starts the incoming-call wizard at once or shows a tray balloon that the user clicks, or
 * that the connect event acts on, to start the wizard. When the wizard creates an account, the
 * account is tied to the call and shown in a customer control panel. On call end, the call is
 * closed by one of two paths: through EndIncomingCallController if an account was set, or by
 * closing the wizard. State shared across these steps is the current call in callDtl, the lazily
 * created NotifyIcon guarded by NotifyIconLock, and Config, which is loaded by each offer and read
 * on connect. OnActivated must run before any call event can arrive, because it attaches the
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Properties;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.VOIPModule.Controllers;
using NORDABEX.UMS.Client.VOIPModule.Windows;
using NORDABEX.UMS.Common.VOIPModule;
using NORDABEX.UMS.Common.VOIPModule.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.VOIP;
using NORDABEX.UMS.SDK.Common.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.VOIPModule
{
    /// <summary>
    /// MEF exports this as IInitModule with a Shared policy, so the container gives out a single
    /// instance. The Guid attribute is read back by the constructor to build InitModuleID.
    /// </summary>
    [Export(typeof(IInitModule))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Guid("FC637D0B-063B-4AF5-BD78-7E1A3ECA09E4")]
    public class VOIPModule : IInitModule
    {
        #region Properties

        /// <summary>
        /// Assigned only by the constructor. A second construction throws instead of replacing it.
        /// </summary>
        private static VOIPModule _Instance;
        /// <summary>
        /// Gets the singleton instance of the VOIP module.
        /// </summary>

        public static VOIPModule Instance
        {
            get { return _Instance; }
            private set { _Instance = value; }
        }

        /// <summary>
        /// The call currently being handled. It is set by the first offer after a call end and
        /// cleared by OnCallEnded. Its CallOffered and CallWizardStarted flags keep the wizard from
        /// being started twice for the same call.
        /// </summary>
        private CallDetails callDtl;

        /// <summary>
        /// Gets the unique Add-in ID.
        /// </summary>
        public Guid InitModuleID
        {
            get { return _InitModuleID; }
        }
        private readonly Guid _InitModuleID;

        /// <summary>
        /// Created lazily, and read outside the lock in several methods. Volatile makes each of
        /// those reads see the most recently assigned reference.
        /// </summary>
        private volatile NotifyIcon NotifyIcon;

        /// <summary>
        /// Pairs OnActivated with OnDeactivated. It is set to true in a finally block, so it holds
        /// even when activation throws or finds no phone controller.
        /// </summary>
        private bool IsActivated;

        /// <summary>
        /// Gets the <see cref="IPhoneController" /> object used to control the phone
        /// </summary>
        public IPhoneController PhoneController
        {
            get
            {
                return _PhoneController;
            }
            // The old controller is detached before the new one is attached, so the handlers are
            // never subscribed on two controllers at once. The equality check stops a reassignment
            // of the same controller from subscribing every handler a second time.
            private set
            {
                if (this._PhoneController == value)
                {
                    return;
                }

                if (this._PhoneController != null)
                {
                    this.DetachPhoneController(this._PhoneController);
                }

                this._PhoneController = value;

                if (this._PhoneController != null)
                {
                    this.AttachPhoneController(this._PhoneController);
                }
            }
        }
        private IPhoneController _PhoneController;

        /// <summary>
        /// Gets the <see cref="ICallRecorderConfigurationController"/> 
        /// object to control the call 
        /// recording configuration.
        /// </summary>
        public ICallRecorderConfigurationController CallRecorderConfigurationController
        {
            get { return _CallRecorderConfigurationController; }
            private set { _CallRecorderConfigurationController = value; }
        }
        private ICallRecorderConfigurationController _CallRecorderConfigurationController;

        /// <summary>
        /// Gets or sets the line extension.
        /// </summary>
        /// <value>
        /// The line extension.
        /// </value>
        public string LineExtension
        {
            get { return this._LineExtension; }
            private set
            {
                if (this._LineExtension == value)
                {
                    return;
                }
                this._LineExtension = value;
            }
        }
        /// <summary>
        /// Written only from the LineExtensionChanged handler, which copies the controller's own
        /// value.
        /// </summary>
        private string _LineExtension;

        /// <summary>
        /// Guards lazy creation of the notify icon and every change to its Tag, Visible and balloon
        /// text, since the call events and UI clicks can touch it from different threads.
        /// </summary>
        private readonly Object NotifyIconLock = new Object();

        /// <summary>
        /// Remembered so that both test prompts open prefilled with the last number entered.
        /// </summary>
        private string LastTestPhoneNumber;

        /// <summary>
        /// Reloaded on each OnCallOffered. It stays null until the first offer, so OnCallConnected
        /// does nothing before one has arrived.
        /// </summary>
        private VOIPConfiguration Config;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="VOIPModule"/> object.
        /// </summary>

        public VOIPModule()
        {
            // Enforces one instance per process through the static Instance property.
            if (VOIPModule.Instance != null)
            {
                throw new ArgumentNullException("VOIPModule already created.");
            }

            // set the singleton instance to this instance
            VOIPModule.Instance = this;

            // set the unique id for this module
            this._InitModuleID = new Guid(
                (System.Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the LineExtensionChanged event of the PhoneController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>

        private void PhoneController_LineExtensionChanged(object sender, EventArgs e)
        {
            // Events from a sender that is not an IPhoneController are ignored, so LineExtension
            // only mirrors a real controller.
            IPhoneController phoneController = sender as IPhoneController;

            if (phoneController == null)
            {
                return;
            }

            this.LineExtension = phoneController.LineExtension;
        }

        /// <summary>
        /// Handles the IncomingCall event of the PhoneController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NORDABEX.UMS.Common.VOIPModule.CallDetailsEventArgs" /> instance containing the event data.</param>

        private void PhoneController_CallOffered(object sender, CallDetailsEventArgs e)
        {
            // Each controller event handler only forwards its payload to the matching On* method,
            // which holds the logic.
            this.OnCallOffered(e.CallDetails);
        }

        /// <summary>
        /// Handles the CallConnected event of the PhoneController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CallEventArgs" /> instance containing the event data.</param>

        private void PhoneController_CallConnected(object sender, CallEventArgs e)
        {
            this.OnCallConnected(e.CallID);
        }

        /// <summary>
        /// Handles the CallEnded event of the PhoneController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CallEventArgs" /> instance containing the event data.</param>

        private void PhoneController_CallEnded(object sender, CallEventArgs e)
        {
            this.OnCallEnded(e.CallID);
        }

        /// <summary>
        /// Reached by both a balloon click and a double click on the icon. If the sender is not a
        /// NotifyIcon, a throwaway icon tagged with callDtl is built instead, because
        /// AcceptNotifyCall reads the call details from the icon's Tag.
        /// </summary>
        private void NotifyIcon_AcceptClicked(object sender, EventArgs e)
        {
            NotifyIcon notifyIcon = sender as NotifyIcon;

            if (notifyIcon==null)
            {
                notifyIcon = new NotifyIcon();
                notifyIcon.Tag = callDtl;
            }

            this.AcceptNotifyCall(notifyIcon);
        }

        /// <summary>
        /// Handles the CallProcessed event of the IncomingCallWizardController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NORDABEX.UMS.Client.VOIPModule.Controllers.CallProcessedEventArgs" /> instance containing the event data.</param>

        private void IncomingCallWizardController_CallProcessed(
            object sender,
            CallProcessedEventArgs e)
        {
            // Only wizard controllers are handled here, because only they carry the CallProcessed
            // subscription that the finally block removes.
            var wizardController = sender as IncomingCallWizardController;

            if (wizardController == null)
            {
                return;
            }
                

            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            if (nordabexMdi == null)
            {
                return;
            }

            try
            {
                // if an account was created display the acconut control panel
                if (e.Account != null)
                {
                   // Takes the first open MDI child whose Name contains "CustomerControlPanel". If
                   // one exists, the user is asked whether to show the new account in it;
                   // otherwise a new panel is opened for the account.
                   var accActiveForm = nordabexMdi.MdiChildren.Where(o => o.Name.Contains("CustomerControlPanel")).
                                                            FirstOrDefault();

                   // Ties the account to the call ID. Later, OnCallEnded sees it through
                   // HasCallAccount and ends the call with EndIncomingCallController instead of
                   // closing the wizard.
                   CallDetailsHelper.SetCallAccount(e.CallDetails.CallID, e.Account);

                    if (accActiveForm != null)
                    {
                        DialogResult prompt = MessageBox.Show(Globalization.GetMessage(ClientExceptionName.ShowAccountControlPanel),
                                                                     "Open Account Control Panel",
                                                                     MessageBoxButtons.YesNo,
                                                                     MessageBoxIcon.Warning);

                        if (prompt == DialogResult.Yes)
                            nordabexMdi.UmsExtendedMethods.ShowCustomerControlPanel(accActiveForm as Form, e.Account);

                    }
                    else
                    {
                        nordabexMdi.UmsExtendedMethods.ShowCustomerControlPanel(e.Account);
                    }

                }
            }
            finally
            {
                // Removing the handler in finally means it runs at most once per subscription,
                // even when showing the control panel throws.
                wizardController.CallProcessed -= this.IncomingCallWizardController_CallProcessed;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called immediately after the add-in is activated (instanciated) and added to the plug-in stream.
        /// </summary>

        void IInitModule.OnActivated()
        {
            // A second activation throws. Deactivation resets the flag, so activate and deactivate
            // can alternate.
            if (this.IsActivated)
            {
                throw new InvalidOperationException("VOIP Module has already activated.");
            }

            try
            {
                // The add-in resolver is hooked only while the container lookups run, so add-in
                // assemblies can load for them. It is unhooked in finally even if a lookup throws.
                AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;
                IPhoneController phoneController;
                ICallRecorderConfigurationController callRecorderConfigurationController;
                try
                {
                    phoneController = Extensibility.AddinContainer.GetExportedValueOrDefault<IPhoneController>();
                    callRecorderConfigurationController = Extensibility.AddinContainer.GetExportedValueOrDefault<ICallRecorderConfigurationController>();
                }
                finally
                {
                    AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
                }

                // Without a phone controller the module stays inert: no handlers are attached and
                // the recorder configuration controller is dropped. It is still marked as
                // activated.
                if (phoneController == null)
                {
                    return;
                }

                // initialize the phone controller
                phoneController.Initialize();

                // initialize the phone control
                this.PhoneController = phoneController;
                // Assigned after PhoneController, whose setter has already attached the call event
                // handlers.
                this.CallRecorderConfigurationController = callRecorderConfigurationController;
            }
            catch (Exception ex)
            {
                // Failures are published and then rethrown, so the caller still sees activation
                // fail.
                Publisher.Publish(ex);
                throw;
            }
            finally
            {
                // Set in finally, so a failed activation still counts as activated and a later
                // OnDeactivated is allowed.
                this.IsActivated = true;
            }
        }

        /// <summary>
        /// Simulates an incoming call for testing. The number entered becomes both the phone number
        /// and the call ID through its hash code. A later DoEndTestCallItem given the same text
        /// produces the same ID in this process, so it ends this simulated call.
        /// </summary>
        internal void DoTestCallItem()
        {
            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            if (nordabexMdi == null)
            {
                return;
            }

            string phoneNumber = null;
            using (PromptViewModel viewModel = new PromptViewModel())
            {
                viewModel.Title = "Phone Number";
                viewModel.Label = "Enter test phone number";
                viewModel.IsValueRequired = true;
                viewModel.Value = !String.IsNullOrEmpty(this.LastTestPhoneNumber) ? this.LastTestPhoneNumber : String.Empty;
                using (PromptWindow promptWindow = new PromptWindow())
                {
                    promptWindow.ViewModel = viewModel;
                    promptWindow.OwnerForm = nordabexMdi;
                    promptWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    var dialogResult = promptWindow.ShowDialog();
                    // ShowDialog returns a nullable bool. Only an explicit true keeps the value,
                    // so a cancelled prompt leaves phoneNumber null and the method returns below.
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        phoneNumber = viewModel.Value;
                    }
                    // The owner is cleared before the using block disposes the window.
                    promptWindow.OwnerForm = null;
                }
            }

            if (string.IsNullOrEmpty(phoneNumber))
            {
                return;
            }

            this.LastTestPhoneNumber = phoneNumber;
            var callDetails = new CallDetails
            {
                PhoneNumber = phoneNumber,
                CallID = phoneNumber.GetHashCode()
            };
            this.OnCallOffered(callDetails);
            // The flags are cleared because no end event follows a test offer. Without this, the
            // same callDtl would keep blocking the wizard on the next test offer.
            if (this.callDtl != null && (this.callDtl.CallOffered || this.callDtl.CallWizardStarted))
            {
                this.callDtl.CallOffered = false;
                this.callDtl.CallWizardStarted = false;
            }
        }

        /// <summary>
        /// Uses the same prompt as DoTestCallItem. Hashing the same number text yields the call ID
        /// that the simulated offer used, which is then ended through the normal OnCallEnded path.
        /// </summary>
        internal void DoEndTestCallItem()
        {
            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            if (nordabexMdi == null)
            {
                return;
            }

            string phoneNumber = null;
            using (PromptViewModel viewModel = new PromptViewModel())
            {
                viewModel.Title = "Phone Number";
                viewModel.Label = "Enter test phone number";
                viewModel.IsValueRequired = true;
                viewModel.Value = !String.IsNullOrEmpty(this.LastTestPhoneNumber) ? this.LastTestPhoneNumber : String.Empty;
                using (PromptWindow promptWindow = new PromptWindow())
                {
                    promptWindow.ViewModel = viewModel;
                    promptWindow.OwnerForm = nordabexMdi;
                    promptWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    var dialogResult = promptWindow.ShowDialog();
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        phoneNumber = viewModel.Value;
                    }
                    promptWindow.OwnerForm = null;
                }
            }

            if (string.IsNullOrEmpty(phoneNumber))
            {
                return;
            }

            this.LastTestPhoneNumber = phoneNumber;
            // The call ID must match the test offer's hash for CallDetailsHelper to find the
            // registered details; otherwise nothing is processed.
            this.OnCallEnded(phoneNumber.GetHashCode());
        }

        /// <summary>
        /// Called when [call offered].
        /// </summary>
        /// <param name="callDetails">The call details.</param>
        /// <exception cref="System.ArgumentNullException">callDetails</exception>

        private void OnCallOffered(CallDetails callDetails)
        {
            // Checked before the try block, so a null argument throws to the event raiser instead
            // of being published.
            if (callDetails == null)
            {
                throw new ArgumentNullException("callDetails");
            }

            // Unlicensed clients ignore the event entirely: no configuration is fetched and no
            // icon is created.
            if (!VOIPConfigurationController.IsPhoneSystemLicensed)
            {
                return;
            }

            // get current mainview to check for null object
            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            if (nordabexMdi == null)
            {
                return;
            }

            // The configuration is fetched remotely for the current company on every offer. This
            // call sits outside the try block, so its exceptions are not published here.
            this.Config = RemoteObjects.Invoke<IVOIPModule, VOIPConfiguration>(x => x.GetPhoneConfiguration(AccessManager.CompanyID));

            try
            {
                // execute on the UI thread
                // initialize it if it wasn't initialized before

                if (this.NotifyIcon == null)
                {
                    // Control.Invoke runs InitializeNotifyIcon synchronously on the MDI form's UI
                    // thread. The icon is therefore created there, and the field is set by the
                    // time Invoke returns.
                    nordabexMdi.Invoke(new Action(this.InitializeNotifyIcon), null);
                }

                // Read once into a local so that both the null check and the later uses see the
                // same reference.
                var notifyIcon = this.NotifyIcon;                
                if (notifyIcon == null)
                {
                    return;
                }

                // With StartWizardOnCallOffered set, the icon stays hidden and the wizard is
                // started below. Otherwise a balloon is shown with a 5000 ms timeout hint, and the
                // wizard starts on a user click or on the connect event.
                if (Config.StartWizardOnCallOffered)
                {
                    lock (this.NotifyIconLock)
                    {
                        // The resource string is used as a format pattern, with the caller's
                        // number in place of its first argument.
                        notifyIcon.BalloonTipText = String.Format(ResourceHolder.GetString("ntfyIncomingCallNotificationBalloon"), callDetails.PhoneNumber);
                        notifyIcon.Tag = callDetails;
                        notifyIcon.Visible = false;
                    }
                }
                else
                {
                    lock (this.NotifyIconLock)
                    {

                        notifyIcon.BalloonTipText = String.Format(ResourceHolder.GetString("ntfyIncomingCallNotificationBalloon"), callDetails.PhoneNumber);
                        notifyIcon.Tag = callDetails;
                        notifyIcon.Visible = true;
                        notifyIcon.ShowBalloonTip(5000);
                    }
                }

                // The first offer after a call end becomes callDtl. A later details object that
                // compares equal by CallDetails.Equals only has its phone number copied in. One
                // that is not equal leaves callDtl unchanged until the call ends.
                lock (typeof(VOIPModule))
                {
                    if (callDtl == null)
                        callDtl = callDetails;
                    else
                    {
                        if (callDtl.Equals(callDetails))
                            if (callDtl.PhoneNumber != callDetails.PhoneNumber) callDtl.PhoneNumber = callDetails.PhoneNumber;

                    }

                    // The CallOffered flag limits the immediate wizard start to once per callDtl.
                    // AcceptNotifyCall takes the details from the Tag set just above.
                    if (Config.StartWizardOnCallOffered && !callDtl.CallOffered)
                    {
                        AcceptNotifyCall(notifyIcon);
                        callDtl.CallOffered = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are published and swallowed, so the event raiser does not see an
                // exception from the UI work.
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Called when the call is connected.
        /// </summary>
        /// <param name="callID">The call ID.</param>

        private void OnCallConnected(int callID)
        {
            // Like the other call events, this does nothing without a phone-system license.
            if (!VOIPConfigurationController.IsPhoneSystemLicensed)
            {
                return;
            }

            // This path starts the wizard only when the configuration from the last offer says not
            // to start it on offer.
            if (Config != null && !Config.StartWizardOnCallOffered)
            {
               
                // initalize it if it wasn't before
                if (this.NotifyIcon == null)
                {
                    // An icon created here has only its Tag set: no image, text or click handlers,
                    // unlike one from InitializeNotifyIcon. It exists only to carry callDtl into
                    // AcceptNotifyCall.
                    this.NotifyIcon = new NotifyIcon();
                    this.NotifyIcon.Tag = this.callDtl;
                }
                // The CallWizardStarted flag stops repeated connect events for the same call from
                // starting the wizard again.
                if (callDtl != null && !callDtl.CallWizardStarted)
                {
                    this.AcceptNotifyCall(this.NotifyIcon);
                    callDtl.CallWizardStarted = true;
                }
            }

        }

        /// <summary>
        /// Called when the call ends.
        /// </summary>
        /// <param name="callID">The call ID.</param>

        private void OnCallEnded(int callID)
        {
            // The license and MDI checks return before the try block, so in those cases the
            // finally cleanup below does not run.
            if (!VOIPConfigurationController.IsPhoneSystemLicensed)
            {
                return;
            }

            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            if (nordabexMdi == null)
            {
                return;
            }

            try
            {
                // is there a details for the call?
                if (CallDetailsHelper.GetCallDetails(callID) == null)
                {
                    // no nothing to process
                    return;
                }
                       
                // has there an account been selected for this call?
                if (CallDetailsHelper.HasCallAccount(callID))
                {
                    // call is over, so wrap it up
                    nordabexMdi.Invoke((Action<int>)EndIncomingCallController.EndCall, new object[] { callID });
                }
                else
                {
                    // is there a wizard currently processing the call?
                    var incomingCallController = CallDetailsHelper.GetIncomingCallController(callID);
                    // With no account chosen, any open wizard for the call is closed on the UI
                    // thread through Invoke.
                    if (incomingCallController != null)
                    {
                        // Control.Invoke blocks until CloseWizard finishes on the UI thread.
                        nordabexMdi.Invoke((Action)incomingCallController.CloseWizard, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
            finally
            {

                // The finally block also runs on the early return for unknown calls. So any end
                // event that passes the checks above clears the details, callDtl and the icon.
                CallDetailsHelper.RemoveCallDetails(callID);

                // Cleared whichever call ID ended, so the next offered call becomes callDtl
                // afresh.
                this.callDtl = null;

                lock (this.NotifyIconLock)
                {
                    var notifyIcon = this.NotifyIcon;
                    if (notifyIcon != null)
                    {
                        if (notifyIcon.Tag != null)
                        {
                            notifyIcon.Tag = null;
                        }

                        if (notifyIcon.Visible)
                        {
                            notifyIcon.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the phone controller.
        /// </summary>
        /// <param name="phoneController">The phone controller.</param>
        /// <exception cref="System.ArgumentNullException">phoneController</exception>

        private void AttachPhoneController(IPhoneController phoneController)
        {
            // Called only from the PhoneController setter, which never passes null. The check
            // guards any other future caller.
            if (phoneController == null)
            {
                throw new ArgumentNullException("phoneController");
            }

            // These four subscriptions must match the four removals in DetachPhoneController
            // exactly, or a replaced controller would keep calling into this module.
            phoneController.LineExtensionChanged += this.PhoneController_LineExtensionChanged;
            phoneController.CallOffered += this.PhoneController_CallOffered;
            phoneController.CallConnected += this.PhoneController_CallConnected;
            phoneController.CallEnded += this.PhoneController_CallEnded;
        }

        /// <summary>
        /// Detaches the phone controller.
        /// </summary>
        /// <param name="phoneController">The phone controller.</param>
        /// <exception cref="System.ArgumentNullException">phoneController</exception>

        private void DetachPhoneController(IPhoneController phoneController)
        {
            if (phoneController == null)
            {
                throw new ArgumentNullException("phoneController");
            }

            phoneController.LineExtensionChanged -= this.PhoneController_LineExtensionChanged;
            phoneController.CallOffered -= this.PhoneController_CallOffered;
            phoneController.CallConnected -= this.PhoneController_CallConnected;
            phoneController.CallEnded -= this.PhoneController_CallEnded;
        }
        /// <summary>
        /// Called immediately before the add-in is unloaded.
        /// </summary>

        void IInitModule.OnDeactivated()
        {
            // Throws unless OnActivated ran, which keeps activation and deactivation strictly
            // alternating.
            if (!this.IsActivated)
            {
                throw new InvalidOperationException("VOIP Module has not activated.");
            }

            try
            {
                IPhoneController phoneController = this.PhoneController;
                if (phoneController != null)
                {
                    // Shutdown sits in try/finally, so the cleanup below runs even if it throws.
                    phoneController.Shutdown();
                }
            }
            finally
            {
                // Assigning null through the setter runs DetachPhoneController, which removes all
                // four event handlers.
                this.PhoneController = null;
                this.CallRecorderConfigurationController = null;
                this.IsActivated = false;
            }
        }

        /// <summary>
        /// Accepts the notify call.
        /// </summary>
        /// <param name="notifyIcon">The notify icon.</param>
        /// <exception cref="System.ArgumentNullException">notifyIcon</exception>

        internal void AcceptNotifyCall(NotifyIcon notifyIcon)
        {
            // The icon is hidden first, even when the license check below fails, so a click always
            // dismisses it.
            if (notifyIcon == null)
            {
                throw new ArgumentNullException("notifyIcon");
            }

            lock (this.NotifyIconLock)
            {
                notifyIcon.Visible = false;
            }

            // valid license?
            if (!VOIPConfigurationController.IsPhoneSystemLicensed)
            {
                return;
            }

            CallDetails callDetails = notifyIcon.Tag as CallDetails;
            if (callDetails == null)
            {
                return;
            }

            // Clearing the Tag consumes the details. Another click on the same icon then finds no
            // CallDetails and returns, so one tagged call starts at most one wizard.
            lock (this.NotifyIconLock)
            {
                notifyIcon.Tag = null;
            }

            // show the wizard
            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            if (nordabexMdi == null)
            {
                return;
            }

            // format the phone number
            string phoneNumber = Regex.Replace(callDetails.PhoneNumber, "[^0-9]", String.Empty, RegexOptions.Compiled);

            // only take the first 10 digits
            if (phoneNumber.Length > 10)
            {
                phoneNumber = phoneNumber.Substring(0, 10);
            }

            // set the phone number to the formatted value
            callDetails.PhoneNumber = phoneNumber;

            try
            {
                // add the call details
                CallDetailsHelper.AddCallDetails(callDetails);

                // ProcessCall runs on the UI thread through Invoke. If it returns null, the method
                // returns without storing a controller or subscribing, and the call details stay
                // registered.
                IncomingCallWizardController wizardController = nordabexMdi.Invoke(new Func<CallDetails, IncomingCallWizardController>(IncomingCallWizardController.ProcessCall), new object[] { callDetails }) as IncomingCallWizardController;

                if (wizardController == null)
                {
                    return;
                }

                // Stored so that OnCallEnded can close this wizard when the call ends before an
                // account is chosen.
                CallDetailsHelper.SetIncomingCallController(callDetails.CallID, wizardController);

                // The handler removes itself after its first run.
                wizardController.CallProcessed += this.IncomingCallWizardController_CallProcessed;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Initializes the notify icon.
        /// </summary>

        private void InitializeNotifyIcon()
        {
            // Double-checked creation: the outer test avoids the lock once the icon exists, and
            // the inner test stops two callers from both creating one. The balloon click and the
            // double click share one handler, so either one accepts the call.
            if (this.NotifyIcon == null)
            {
                lock (this.NotifyIconLock)
                {
                    if (this.NotifyIcon == null)
                    {
                        this.NotifyIcon = new NotifyIcon();
                        this.NotifyIcon.Icon = Resources.telephone_32_ico;
                        this.NotifyIcon.Text = ResourceHolder.GetString("ntfyIncomingCallNotificationTitle");
                        this.NotifyIcon.BalloonTipTitle = ResourceHolder.GetString("ntfyIncomingCallNotificationTitle");
                        this.NotifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                        this.NotifyIcon.BalloonTipClicked += this.NotifyIcon_AcceptClicked;
                        this.NotifyIcon.MouseDoubleClick+=this.NotifyIcon_AcceptClicked;
                    }

                    
                }
            }
        }

        /// <summary>
        /// Disposes the notify icon.
        /// </summary>

        private void DisposeNotifyIcon()
        {
            // Removes the same two handlers that InitializeNotifyIcon adds, then disposes the
            // icon. Any error during this is swallowed.
            NotifyIcon notifyIcon = this.NotifyIcon;
            if (notifyIcon == null)
            {
                return;
            }

            try
            {
                notifyIcon.MouseDoubleClick -= this.NotifyIcon_AcceptClicked;
                notifyIcon.BalloonTipClicked -= this.NotifyIcon_AcceptClicked;
                notifyIcon.Dispose();
                notifyIcon = null;
            }
            catch
            {
                // ignore any errors
            }
        }

        /// <summary>
        /// Returns a one-element list holding only this module's own assembly.
        /// </summary>
        public IEnumerable<System.Reflection.Assembly> GetWcfClientAssemblies()
        {
            var list = new List<System.Reflection.Assembly>();
              
                list.Add(typeof(VOIPModule).Assembly);
                return list;
        }

        #endregion
    }
}
