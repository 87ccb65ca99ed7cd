/*
 * A wizard page that hosts an embedded demographics editor in a FormElementHost and passes its
 * data to the account wizard. The constructor creates the view model and binds it to the hosted
 * control. Each activation reloads the view model only when the wizard's customer or location ID
 * differs from the one it holds. Next and pre-finish store the exported demographics on the
 * wizard, while Back clears them.
 */
using System;
using NORDABEX.UMS.Client.Common.Controls.Demographics;
using NORDABEX.UMS.Client.Common.ViewModels.Demographics;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    using Location = NORDABEX.UMS.Shared.Models.Location;
    public class AWDemographics : WizardPage
    {
        private FormElementHost ElementHost;

        private readonly EditAccWizAccountDemographicsViewModel EditAccWizAccountDemographicsViewModel;

        public override string PageTitle => "Review demographics.";

        public override string PageCheckListTitle => "Demographics";

        /// <summary>
        /// Hides the base Wizard with a cast to AccWizPage, so it is null when the page sits in a
        /// different wizard type.
        /// </summary>
        protected new AccWizPage Wizard => base.Wizard as AccWizPage;

        public AWDemographics()
        {
            this.InitializeComponent();

            EditAccWizAccountDemographicsViewModel = new EditAccWizAccountDemographicsViewModel();
            EditAccWizAccountDemographicsViewModel.OwnerForm = this;
            // ElementHost only exists after InitializeComponent, so this assignment must follow
            // that call.
            ElementHost.Child = new EditAccWizEmbeddedAccountDemographicsControl { ViewModel = EditAccWizAccountDemographicsViewModel };
        }

        private void InitializeComponent()
        {
            this.ElementHost = new FormElementHost();
            this.SuspendLayout();
            // 
            // ElementHost
            // 
            this.ElementHost.Location = new System.Drawing.Point(0, 0);
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Size = new System.Drawing.Size(570, 328);
            this.ElementHost.TabIndex = 0;
            this.ElementHost.Child = null;
            // 
            // AWDemographics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ElementHost);
            this.Name = "AWDemographics";
            this.ResumeLayout(false);
        }

        public override bool OnSetActive()
        {
            var customerID = Wizard.CustomerID;
            var locationID = Wizard.LocationID;

            // Both ID checks set one flag, so Refresh runs at most once. For example, if only the
            // location changed, Refresh runs once.
            bool refresh = false;
            if (EditAccWizAccountDemographicsViewModel.CustomerID != customerID)
            {
                // The new customer model carries only the ID taken from the wizard.
                EditAccWizAccountDemographicsViewModel.Customer = new ViewModels.Customers.CustomerViewModel(new Customer { CustomerID = customerID });
                refresh = true;
            }

            if (EditAccWizAccountDemographicsViewModel.LocationID != locationID)
            {
                EditAccWizAccountDemographicsViewModel.Location = new ViewModels.Locations.LocationViewModel(new Location { LocationID = locationID });
                refresh = true;
            }

            if (refresh)
            {
                EditAccWizAccountDemographicsViewModel.Refresh();
            }
            return true;
        }

        protected internal override string OnWizardBack()
        {
            // Going back discards this page's exported demographics, so the wizard holds none from
            // it.
            Wizard.Demographics = null;
            return base.OnWizardBack();
        }

        public override string OnWizardNext()
        {
            Wizard.Demographics = EditAccWizAccountDemographicsViewModel.Export();
            return base.OnWizardNext();
        }

        public override string OnWizardPreFinish()
        {
            Wizard.Demographics = EditAccWizAccountDemographicsViewModel.Export();

            // Pre-finish skips the base routing and jumps straight to the page named
            // AWConfirmation.
            return "AWConfirmation";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                (ElementHost.Child as IDisposable)?.Dispose();
                // The form reference is detached before the view model is disposed.
                this.EditAccWizAccountDemographicsViewModel.OwnerForm = null;
                this.EditAccWizAccountDemographicsViewModel.Dispose();
                
            }

            base.Dispose(disposing);
        }
    }
}
