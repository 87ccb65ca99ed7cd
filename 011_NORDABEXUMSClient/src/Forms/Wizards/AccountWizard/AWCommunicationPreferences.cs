using System;
using System.ComponentModel;
using NORDABEX.UMS.Client.Forms.CommunicationPreferences;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Controllers.Wizards.AccountWizard;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI.Label;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using System.Drawing;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    /// <summary>
    /// Account wizard page that collects the customer's communication preferences. It re-reads them
    /// for the current customer and contact details every time the page is shown, and asks existing
    /// customers for consent before a change.
    /// </summary>
    public class AWCommunicationPreferences : WizardPage
    {
        /// <summary>
        /// Backing field for title
        /// </summary>
        private string _title;

        /// <summary>
        /// LabelNTS text controller that displays SMS subscription
        /// </summary>
        private NordabexLabel _lblSMSSubscription;

        /// <summary>
        /// Communication preference view control
        /// </summary>
        private CommunicationPreferencesView _communicationPreferencesView;

        /// <summary>
        /// Communication preference view controller
        /// </summary>
        private CommunicationPreferencesAccountWizardController _controller;

        /// <summary>
        /// Gets the page title.
        /// </summary>
        /// <value>
        /// The page title.
        /// </value>
        public override string PageTitle
        {
            get
            {
                return "Select " + _title;
            }
        }

        /// <summary>
        /// Gets the title to be displayed in the account wizard's check list.
        /// </summary>
        /// <value>
        /// The page check list title.
        /// </value>
        public override string PageCheckListTitle
        {
            get
            {
                return _title;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AWCommunicationPreferences"/> class.
        /// </summary>
        public AWCommunicationPreferences()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set wizard form (as controller's view presenter) to access controller services.
        /// </summary>
        /// <param name="form"></param>
        public void SetFormForControllerServices(Form form)
        {
            _controller?.SetFormForServices(form);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is contents of the page is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                string validationError;

                // This re-initializes the controller as a side effect, so reading IsValid reloads
                // the preferences. A change to an existing customer's preferences counts as
                // invalid here until consent is given through the wizard buttons.
                return ReInitializeController()
                    && _controller.IsValid(out validationError)
                    && !_controller.IsExistingCustomerPreferencesChanged();
            }
        }

        /// <summary>
        /// Handle user action on wizard next
        /// </summary>
        public override string OnWizardNext()
        {
            // If validation fails or consent is refused, returning this page's own name keeps the
            // wizard on this page.
            if (!CanPersistPreferences())
            {
                // Return same page to prevent proceeding to the next page and refresh UI
                return typeof(AWCommunicationPreferences).Name;
            }
            return base.OnWizardNext();
        }

        /// <summary>
        /// Handle action on set active
        /// </summary>
        public override bool OnSetActive()
        {
            // The controller is rebuilt on every activation, because the email and phone entered
            // on earlier pages may have changed.
            bool initializeResult = ReInitializeController();

            if (initializeResult)
            {
                SetWizardButtons();

                SetLabelVisibility();

                // Handlers are attached here and detached on kill-active, closing and dispose, so
                // the page reacts only while it is showing.
                AttachControllerEventHandlers();
            }

            return initializeResult;
        }

        /// <summary>
        /// Closing wizard
        /// </summary>
        public override bool OnWizardClosing()
        {
            DetachControllerEventHandlers();
            return base.OnWizardClosing();
        }

        /// <summary>
        /// Page finalization, can stop at this page when validation failed
        /// </summary>
        public override string OnWizardPreFinish()
        {
            if (!CanPersistPreferences())
            {
                // Return same page to prevent proceeding to the next page and refresh UI
                return typeof(AWCommunicationPreferences).Name;
            }

            // Outside the account wizard there is no service table to check, so the base behaviour
            // applies.
            AccWizPage parentWizard = Wizard as AccWizPage;

            if (parentWizard == null)
            {
                return base.OnWizardPreFinish();
            }

            // A null table, null rows or zero rows all mean no service was chosen, and the user is
            // sent back to the services page.
            if ((parentWizard.SelService?.Rows?.Count ?? 0) == 0)
            {
                // Return service page to add service(s)
                MessageBox.Show(Wizard,
                    Globalization.GetMessage(ClientExceptionName.RequireService),
                    Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk
                );

                return typeof(AWServices).Name;
            }

            return typeof(AWConfirmation).Name;
        }

        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            DetachControllerEventHandlers();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when a page loses activation from the wizard (user chooses the next or back button).
        /// </summary>
        protected internal override bool OnKillActive()
        {
            DetachControllerEventHandlers();
            return base.OnKillActive();
        }

        /// <summary>
        /// Handle user action on wizard back
        /// </summary>
        protected internal override string OnWizardBack()
        {
            // Going back clears the preferences stored on the wizard, so stale ones are not kept
            // if earlier pages change.
            SetPreferencesForWizard(null);
            return base.OnWizardBack();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "AWCommunicationPreferences";
            _title = Globalization.GetString("CommunicationPreferenceBtn");

            _lblSMSSubscription = new NordabexLabel
            {
                Text = Globalization.GetMessage(ClientMessageName.LblSMSSubscriptionInfo),
                Location = new Point(16, 0)
            };

            _communicationPreferencesView = new CommunicationPreferencesView(null)
            {
                Dock = DockStyle.Bottom
            };

            _controller = new CommunicationPreferencesAccountWizardController(_communicationPreferencesView.View,
                new UmsMessageService(Wizard),
                new UmsErrorService(Wizard),
                0);

            SuspendLayout();
            Controls.Add(_communicationPreferencesView);
            Controls.Add(_lblSMSSubscription);
            ResumeLayout(false);
        }

        /// <summary>
        /// Handles the communication preference controller's PropertyChanged event.
        /// </summary>
        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to ModelHasErrors affects which buttons are enabled.
            if (!e.PropertyName.Equals(nameof(CommunicationPreferencesAccountWizardController.ModelHasErrors)))
            {
                return;
            }

            SetWizardButtons();
        }

        /// <summary>
        /// Sets enable/disable of next and finish wizard buttons, using the controller's ModelHasErrors to decide
        /// </summary>
        private void SetWizardButtons()
        {
            // While there are errors only Back is allowed, which blocks moving forward from an
            // invalid state.
            if (_controller.ModelHasErrors)
            {
                Wizard.SetWizardButtons(WizardButton.Back);
                return;
            }

            Wizard.SetWizardButtons(WizardButton.Finish | WizardButton.Next | WizardButton.Back);
        }

        /// <summary>
        /// Sets visibility of label based on settings of internal controller
        /// </summary>
        private void SetLabelVisibility()
        {
            // The information label is hidden only for a subscribed person, and the view then
            // fills the page. A null controller or view model counts as not subscribed.
            if (_controller?.ViewModel?.IsPersonSMSSubscribed ?? false)
            {
                _lblSMSSubscription.Visible = false;
                _communicationPreferencesView.Dock = DockStyle.Fill;
            }
            else
            {
                _lblSMSSubscription.Visible = true;
                _communicationPreferencesView.Dock = DockStyle.Bottom;
            }
        }

        /// <summary>
        /// Attaches the controller to wizard event handlers.
        /// </summary>
        private void AttachControllerEventHandlers()
        {
            if (_controller == null)
            {
                return;
            }

            // Removing before adding stops the handler from being attached twice across repeated
            // activations.
            _controller.PropertyChanged -= ControllerPropertyChanged;
            _controller.PropertyChanged += ControllerPropertyChanged;
            _controller.AttachViewModelEventHandlers();
        }

        /// <summary>
        /// Detaches the controller from wizard event handlers.
        /// </summary>
        private void DetachControllerEventHandlers()
        {
            if (_controller == null)
            {
                return;
            }

            _controller.PropertyChanged -= ControllerPropertyChanged;
            _controller.DetachViewModelEventHandlers();
        }

        /// <summary>
        /// Sets customer preferences in wizard
        /// </summary>
        /// <param name="preferences"></param>
        private void SetPreferencesForWizard(CommunicationPreferenceViewModelCollection preferences)
        {
            if (Wizard is AccWizPage parentWizard)
            {
                parentWizard.CommunicationPreferences = preferences;
            }
        }

        /// <summary>
        /// Validates in controller and compares in DB, if the preferences enough for new account or new location for existing account.
        /// </summary>
        /// <returns></returns>
        private bool CanPersistPreferences()
        {
            string validationError;

            if (!_controller.IsValid(out validationError))
            {
                MessageBox.Show(Wizard, validationError, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Consent is needed only for an existing customer, which means a CustomerID above 0. A
            // new customer has no stored preferences to compare against.
            if (Wizard.CustomerID > 0 && _controller.IsExistingCustomerPreferencesChanged())
            {
                // Ask for consent if preferences are changed for existing customer
                if (MessageBox.Show(Wizard,
                        Globalization.GetMessage(ClientMessageName.PreferenceConsentForChange),
                        Wizard.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }

                // Consent is recorded only after the user answers Yes, and only in that case.
                _controller.SetConsentForPreferencesChange(true);
            }

            return true;
        }

        /// <summary>
        /// Re-initialize controller for current booting customer ID, email and phone number address.
        /// For existing customer getting preferences from DB in this step.
        /// May take time, but this way preferences will be shown in new form.
        /// Should be time invariant as opening form takes very small time anyway;
        /// may be asynchronous or in background while validating email and phone number.
        /// User must fill either email OR land line phone before reaching this step,
        /// therefore validation done before re-intialization.
        /// </summary>
        private bool ReInitializeController()
        {
            // A land line counts only when both area code and number are present and the mode is
            // not 3. A missing or non-numeric mode is accepted.
            bool result = _controller.ReInitialize(Wizard.CustomerID,
                                                    !string.IsNullOrWhiteSpace(Wizard.GetDataFromSource("Customer", "EmailAdrs", 0)?.ToString()),
                                                    !string.IsNullOrWhiteSpace(Wizard.GetDataFromSource("CustomerPhone", "AreaCode", 0)?.ToString())
                                                    && !string.IsNullOrWhiteSpace(Wizard.GetDataFromSource("CustomerPhone", "PhoneNo", 0)?.ToString())
                                                    && (!int.TryParse(Wizard.GetDataFromSource("CustomerPhone", "Mode", 0)?.ToString(), out int phoneMode)
                                                        || phoneMode != 3));

            // When re-initialization fails, the wizard's preferences are cleared so outdated ones
            // are never carried forward.
            SetPreferencesForWizard(result ? _controller.ViewModel?.CommunicationPreferences : null);

            return result;
        }
    }
}
