/*
 * Defines the mass add deposit wizard window, a resizable 625 by 550 form with no icon, and tells
 * the WizardForm base which control displays each page view model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddDepositWizard
{
    public class MadwForm : WizardForm
    {
        public MadwForm()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(625, 550);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "MassAddDepositWizardForm";
            this.ShowIcon = false;
            this.Text = "Mass Add Deposit Wizard";
            this.ResumeLayout(false);
        }
        
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Each page view model maps to the generic WizardPageWPFControl closed over its page
            // type, rather than to a dedicated page subclass. The four entries match the page
            // models that MadwController.Create adds.
            return new List<KeyValuePair<Type, Type>>
            {
                new KeyValuePair<Type, Type>(typeof(MadwDepositInfoPageViewModel), typeof(WizardPageWPFControl<MadwDepositInfoPage>)),
                new KeyValuePair<Type, Type>(typeof(MadwLimitOptionsPageViewModel), typeof(WizardPageWPFControl<MadwLimitOptionsPage>)),
                new KeyValuePair<Type, Type>(typeof(MadwPreviewPageViewModel), typeof(WizardPageWPFControl<MadwPreviewPage>)),
                new KeyValuePair<Type, Type>(typeof(MadwReviewPageViewModel), typeof(WizardPageWPFControl<MadwReviewPage>)),


            };
        }
    }
}
