/*
 * Defines the Customer Contact wizard window, 730 by 600 in client size, and the table that pairs
 * each of its seven page view model types with the page control that displays it. The controller
 * adds all seven page models when the wizard is not launched from an ACP screen. Otherwise it adds
 * only the compose email and results models, so some registered pairs go unused on that path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardForm : WizardForm
    {
        public CustomerContactWizardForm() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(730, 600);
            this.Name = "CustomerContactWizardForm";
            this.Text = "Customer Contact Wizard";
            this.ResumeLayout(false);
        }

        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Pairs are listed in the same order the controller adds page models on the full path,
            // with the view model type first and the control type second.
            return new List<KeyValuePair<Type, Type>>() {
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardLimitOptionsPageViewModel),typeof(CustomerContactWizardLimitOptionsPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardOptionsPageViewModel),typeof(CustomerContactWizardOptionsPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardReviewPageViewModel),typeof(CustomerContactWizardReviewPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeEmailPageViewModel),typeof(CustomerContactWizardComposeEmailPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeRobocallPageViewModel),typeof(CustomerContactWizardComposeRobocallPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeSMSPageViewModel),typeof(CustomerContactWizardComposeSMSPage)), 
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardResultsPageViewModel),typeof(CustomerContactWizardResultsPage))
            };
        }

    }
}
