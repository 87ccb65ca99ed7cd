/*
 * Defines the Assign User Reports wizard window, with a 730 by 489 client area and the title
 * "Assign User Reports Wizard". It also holds the table that tells the WizardForm base which page
 * control type shows each of the three page view model types the controller creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    public class AssignUserReportsWizardForm : WizardForm
    {
        public AssignUserReportsWizardForm() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(730, 489);
            this.Name = "AssignUserReportsWizardForm";
            this.Text = "Assign User Reports Wizard";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This function registers our wizard steps, by enumerating the Step ViewModels and 
        /// mapping them to the respective Controls.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Each pair puts the view model type first and the page control type second, and the
            // three pairs cover exactly the page model types the controller adds.
            return new List<KeyValuePair<Type, Type>>() {
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.AssignUserReportsWizard.AssignUserReportsWizardSelectUsersPageViewModel),typeof(AssignUserReportsWizardSelectUsersPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.AssignUserReportsWizard.AssignUserReportsWizardSelectReportMappingsPageViewModel),typeof(AssignUserReportsWizardSelectReportMappingsPage)),
                        new KeyValuePair<Type, Type>(typeof(ViewModels.Wizards.AssignUserReportsWizard.AssignUserReportsWizardShowErrorsPageViewModel),typeof(AssignUserReportsWizardShowErrorsPage))
            };
        }
    }
}
