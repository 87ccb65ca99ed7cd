/*
 * Wizard page that hosts a deposit view and, on leaving, collects the unposted deposit masters
 * into the account wizard. A controller is built lazily from the wizard's customer and location.
 * OnSetActive copies in any changed IDs and refreshes the controller once. Next, PreFinish and
 * Back all go through PersistDeposit. PersistDeposit rebuilds AccountWizard.DepositMasters, keeps
 * the user here when the controller cannot save, and on Next writes the summed deposit amount into
 * the first LocServices row of the wizard's data source.
 */
using NORDABEX.UMS.Client.Controllers.Deposits;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Views.Deposits;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Deposits;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    public class AWDeposits : WizardPage
    {
        private IContainer components = null;
        private FWK.UI.Panel.NordabexTableLayoutPanel _panel;
        private FormElementHost _host;

        private DepositMasterView _depositView;

        private SetupDepositMasterController _depositController;
        /// <summary>
        /// Built on first read rather than in the constructor, using Wizard and FindForm() as they
        /// are at that moment; later changes to the wizard's IDs are copied in by OnSetActive
        /// instead of rebuilding the controller.
        /// </summary>
        public SetupDepositMasterController DepositController
        {
            get
            {
                if (_depositController == null)
                {
                    AccountViewModel account = new AccountViewModel(
                        new Shared.Models.Account() { CustomerID = Wizard.CustomerID, LocationID = Wizard.LocationID });

                    // The account and location numbers are set only here, when the controller is
                    // created; OnSetActive later updates only the IDs.
                    account.Customer.AccountNo = Wizard.AccountNo;
                    account.Location.LocationNo = Wizard.LocationNo;

                    var controller = SetupDepositMasterController.CreateInstance(_depositView, this.FindForm(),
                        account, true);
                    _depositController = controller;
                }

                return _depositController;
            }
        }

        public AWDeposits()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._panel = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._host = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this._depositView = new Views.Deposits.DepositMasterView();
            this._panel.SuspendLayout();
            this.SuspendLayout();
            this._panel.ColumnCount = 1;
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panel.Controls.Add(this._host, 0, 0);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "_panel";
            this._panel.RowCount = 2;
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panel.Size = new System.Drawing.Size(445, 328);
            this._panel.TabIndex = 1;
            this._host.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._host.BackColorTransparent = true;
            this._host.Location = new System.Drawing.Point(5, 33);
            this._host.Margin = new System.Windows.Forms.Padding(5, 5, 10, 5);
            this._host.Name = "_host";
            this._host.Size = new System.Drawing.Size(410, 290);
            this._host.TabIndex = 1;
            this._host.Text = "Host";
            this._host.Visible = true;
            this._host.Child = this._depositView;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._panel);
            this.Name = "AWDeposits";
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Wizard Page Implementation
        public override string PageTitle
        {
            get { return "Enter Deposits."; }
        }

        public override string PageCheckListTitle
        {
            get
            {
                return "Deposits";
            }
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            // The view is reassigned only when it differs, so returning to this page keeps the
            // same view instance.
            if (this.Wizard.View != _depositView)
            {
                this.Wizard.View = _depositView;
            }

            // A single flag means Refresh runs once even when both the customer and the location
            // changed on earlier pages.
            bool refresh = false;

            if (DepositController.Account.CustomerID != this.Wizard.CustomerID)
            {
                DepositController.Account.Model.CustomerID = this.Wizard.CustomerID;
                refresh = true;
            }

            if (DepositController.Account.LocationID != this.Wizard.LocationID)
            {
                DepositController.Account.Model.LocationID = this.Wizard.LocationID;
                refresh = true;
            }

            if (refresh)
            {
                DepositController.Refresh();
            }

            this.Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Cancel | WizardButton.Next);
          
            return true;
        }

        public override string OnWizardNext()
        {
            return this.PersistDeposit(WizardButton.Next);
        }

        public override string OnWizardPreFinish()
        {
            return this.PersistDeposit(WizardButton.Finish);
        }

        protected internal override string OnWizardBack()
        {
            return this.PersistDeposit(WizardButton.Back);
        }

        /// <summary>
        /// Returns the name of the page to show: this page when the controller cannot save, the
        /// base navigation for Next or Back, otherwise AWConfirmation. The list is rebuilt from
        /// scratch on every call, before the CanSave check, so it holds the current unposted
        /// deposits even when the page refuses to leave.
        /// </summary>
        private string PersistDeposit(WizardButton navigation)
        {
            bool canContinue = true;

            AccountWizard.DepositMasters = new ModelCollection<DepositMasterEx>();

            canContinue = DepositController.CanSave;

            foreach (NORDABEX.UMS.Client.ViewModels.Deposits.DepositMasterViewModel depositMaster in DepositController.ViewModel.DepositCodes)
            {
                // Posted deposits are skipped; only entries with IsPosted false are handed on to
                // the wizard.
                if (depositMaster.IsPosted == false)
                {
                    AccountWizard.DepositMasters.Add(depositMaster.Model);
                }
            }

            if (!canContinue)
            {
                // Returning this page's own name keeps the wizard on it.
                return "AWDeposits";
            }

            if (navigation == WizardButton.Next)
            {
                // set the wizard variable
                if (AccountWizard.DepositMasters.Count > 0)
                {
                    // Only Next writes the total; with no unposted deposits it is cleared.
                    // Example: 100.00 and 50.00 give 150.00.
                    decimal DepositCost = 0;

                    foreach (DepositMasterEx depositMaster in AccountWizard.DepositMasters)
                    {
                        DepositCost += depositMaster.InitialDepositAmount;
                    }

                    // Expects the LocServices table to exist with at least one row; the sum is
                    // turned into text and parsed back under the current culture with currency
                    // styles.
                    this.Wizard.WizardSource.Tables["LocServices"].Rows[0]["ModifiedDepositCost"]
                        = decimal.Parse(DepositCost.ToString(), NumberStyles.Currency, CultureInfo.CurrentCulture);
                }
                else
                {
                    this.Wizard.WizardSource.Tables["LocServices"].Rows[0]["ModifiedDepositCost"] = System.DBNull.Value;
                }

                // go to next page
                return base.OnWizardNext();
            }
            else if (navigation == WizardButton.Back)
            {
                return base.OnWizardBack();
            }
            else
            {
                // Finish does not use the base navigation and goes straight to the confirmation
                // page.
                return "AWConfirmation";
            }
        }

        #endregion

        #region Private Helpers Properties

        /// <summary>
        /// Null when the hosting wizard is not an AccWizPage, in which case PersistDeposit's first
        /// assignment throws.
        /// </summary>
        private AccWizPage AccountWizard
        {
            get
            {
                return this.Wizard as AccWizPage;
            }
        }

        #endregion
    }
}
