using NORDABEX.UMS.FWK.UI;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards
{
    /// <summary>
    /// Base Wizard page.
    /// </summary>
    public class WizardPage : NordabexUserControl, IStateController, IResourceLabel
    {
        /// <summary>
        /// Creates a new wizard page.
        /// </summary>
        public WizardPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the Wizard.
        /// </summary>
        protected virtual WizardBaseClass Wizard
        {
            get
            {
                // Null when the page is not hosted directly by a WizardBaseClass, so members that
                // go through Wizard assume the page has been added to the wizard's own control
                // collection.
                return (this.Parent) as WizardBaseClass;
            }
        }

        /// <summary>
        /// Gets the page title.
        /// </summary>
        public virtual string PageTitle
        {
            get
            {
                return "Final Bill Wizard";
            }
        }

        /// <summary>
        /// Gets the page check list title.
        /// </summary>
        public virtual string PageCheckListTitle
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The row modes a page's tables carry in their "Mode" column: a new row, a stored row, a stored row to delete.
        /// </summary>
        protected int INSERTMODE
        {
            get { return NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Add; }
        }

        protected int UPDATEMODE
        {
            get { return NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Edit; }
        }

        protected int DELETEMODE
        {
            get { return NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Delete; }
        }

        #region methods
        private void InitializeComponent()
        {
            this.Name = "WizardPage";
            this.Size = new System.Drawing.Size(497, 313);
        }

        /// <summary>
        /// Validate before leaving this page.
        /// </summary>
        /// <returns>false if validation failed.</returns>
        protected internal virtual bool OnKillActive()
        {
            // Returns the result of the control's Validate call, so leaving the page is blocked
            // whenever that validation fails.
            return this.Validate();
        }

        /// <summary>
        /// Called when entering page.
        /// </summary>
        /// <returns>False if navigation is not allowed.</returns>
        public virtual bool OnSetActive()
        {
            return true;
        }

        /// <summary>
        /// Handles the Wizard Back button click event.
        /// </summary>
        protected internal virtual string OnWizardBack()
        {
            // An empty page name is returned by default; pages that need a specific previous page
            // override this.
            return "";
        }

        /// <summary>
        /// Handles the Wizard Finish button click event.
        /// </summary>
        public virtual bool OnWizardFinish()
        {
            return true;
        }

        /// <summary>
        /// Handles the Wizard Next button click event.
        /// </summary>
        public virtual string OnWizardNext()
        {
            // An empty page name is returned by default; overrides return the name of a page to
            // move to instead.
            return "";
        }

        /// <summary>
        /// Handles the Wizard PreFinish button click event.
        /// </summary>
        public virtual string OnWizardPreFinish()
        {
            return "";
        }

        /// <summary>
        /// Validates this page's Data.
        /// </summary>
        protected virtual bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Pre-Loads this page's Data.
        /// </summary>
        public virtual bool PreLoadData()
        {
            return true;
        }

        /// <summary>
        /// Determines what to do when the Wizard is closing.
        /// </summary>
        public virtual bool OnWizardClosing()
        {
            return true;
        }

        #endregion	
        #region methods: IStateController Members

        /// <summary>
        /// Notifies the parent that there is a state change.
        /// </summary>
        public override void NotifyStateChange()
        {
        }

        /// <summary>
        /// Sets the message text of the message label.
        /// </summary>
        /// <param name="sender">The which the set message was called.</param>
        public override void SetMessage(Control sender)
        {
            // Messages are routed through the parent, so the page shows them only while it is
            // sited in a container.
            StateController.SetMessage(this.Parent, sender);
        }

        /// <summary>
        /// Sets the Enabled property of the Control to which it is called against.
        /// </summary>
        /// <param name="isEnabled">Is the Control type you are setting enabled?</param>
        /// <param name="includeGrid">Include the grid as part of the enable state change?</param>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        /// <summary>
        /// Sets the Enabled property of the Control to which it is called against.
        /// </summary>
        /// <param name="isEnabled">Is the Control type you are setting enabled?</param>
        void IStateController.EnableControl(bool isEnabled)
        {
            // The single-argument interface form never includes the grid.
            StateController.EnableControl(this, isEnabled, false);
        }

        /// <summary>
        /// Sets an appropriate tool tip for a give control type.
        /// </summary>
        /// <param name="ctl">Control to which to set the tip.</param>
        /// <param name="strToolTip">String of text to set to the tool tip.</param>
        public override void SetToolTip(Control ctl, string strToolTip)
        {
            // The tool tip is handled by the parent, as with messages.
            StateController.SetToolTip(Parent, ctl, strToolTip);
        }

        /// <summary>
        /// Sets the status bar message text of the queue messages label back to the waiting for server response message.
        /// </summary>
        public override void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }
        #endregion
    }
}
