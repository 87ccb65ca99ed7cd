namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    using System.Drawing;
    using System.Windows.Forms;
    using Client.Common.Controls.Common;
    using Shared.Settings;

    /// <summary>
    /// Summary description for CustomerArrangementWizard.
    /// </summary>
    public class CAWPage : WizardBaseClass
    {
        /// <summary>
        /// Hosts a WPF help-link control inside the WinForms title area through ElementHost.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost _externalHelpLinkControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAWPage"/> class.
        /// </summary>
        public CAWPage()
        {
            this.InitializeComponent();
            // Page order here sets the navigation order and lines up with the five CheckList
            // entries.
            this.Controls.AddRange(new Control[] { new CAWWelcome(), new CAWSetup(), new CAWReview(), new CAWConfirmation(), new CAWFinish() });
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.Name = "MyWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Payment Arrangement Wizard";
            this.SetMoveInPictureVisibility = false;
            this.SetMoveOutPictureVisibility = false;
            _externalHelpLinkControl = ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.CustomerArrangementWizardHelpUri);
            _externalHelpLinkControl.Location = new System.Drawing.Point(390, 12);
            _externalHelpLinkControl.TabIndex = 83;
            _externalHelpLinkControl.TabStop = false;
            this.grpTitle.Controls.Add(_externalHelpLinkControl);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets the check list.
        /// </summary>
        /// <value>The check list.</value>
        public override string[] CheckList
        {
            get
            {
                return new string[] { "Warnings",
                    "Setup",
                    "Review",
                    "Confirmation",
                    "Finish",
                    };
            }
        }
    }
}
