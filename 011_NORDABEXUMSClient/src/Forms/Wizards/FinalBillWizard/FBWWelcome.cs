/*
 * Implements the first page of the final bill wizard, where the user picks the customer location
 * and account that the rest of the wizard works on. A number typed into either field is
 * zero-padded and looked up when the field is left, or the "..." buttons open a lookup dialog. One
 * match is copied into the read-only address and name boxes and into the shared Wizard state, and
 * the matching row is stored in WizardSource as "CustInfoData". When the page is opened from
 * CustomerControlPanel, PreLoadData fills in and locks both numbers. OnWizardNext re-checks the
 * location, active utilities and unposted transactions before allowing the move to the next page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

    /// <summary>
    /// Final Bill Wizard. This class is a part of the FinalBillWizard Wizard.
    /// <para> Module    : UMS</para>
    /// </summary>
    public class FBWWelcome : WizardPage
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-created controls. Only the two number fields and their "..." buttons accept
        /// input; ltgLocationAdrs and ltgCustomerName are read-only and are filled only from a
        /// search result.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblWelcomeHeader;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnShowLocationList;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationAdrs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnShowAccountList;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblWelcomeST1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomerName;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblWelcomeST2;

        /// <summary>
        /// variable to store whether account no is changed or not
        /// </summary>
        private bool blnAccountNoChanged;
        
        /// <summary>
        /// variable to store whether location no is changed or not
        /// </summary>
        private bool blnLocationNoChanged;        
        
        /// <summary>
        /// variable to store the search result
        /// </summary>
        private DataTable dtbSearchResult = new DataTable();

        /// <summary>
        /// Creates an instance of <see cref="FBWWelcome" />
        /// </summary>
        public FBWWelcome()
        {
            // InitializeComponent also wires the TextChanged, Leave and Click handlers, so
            // everything after construction is driven by those events and by the wizard's page
            // callbacks.
            InitializeComponent();
        }

        #region Control Events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only the three labels that were constructed with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWelcomeHeader = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnShowLocationList = new FWK.UI.Button.NordabexButtonBase();
            this.ltgLocationAdrs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnShowAccountList = new FWK.UI.Button.NordabexButtonBase();
            this.ltgCustomerName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblWelcomeST2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblWelcomeST1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            
            this.SuspendLayout();
            
            // 
            // lblWelcomeHeader
            // 
            this.lblWelcomeHeader.AutoSize = true;
            this.lblWelcomeHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWelcomeHeader.Font = new System.Drawing.Font("Arial", 13F, (System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcomeHeader.IsValueFromResource = true;
            this.lblWelcomeHeader.Location = new System.Drawing.Point(10, 20);
            this.lblWelcomeHeader.Name = "lblWelcomeHeader";
            this.lblWelcomeHeader.Size = new System.Drawing.Size(281, 23);
            this.lblWelcomeHeader.TabIndex = 5;
            this.lblWelcomeHeader.Tag = "lblWelcomeHeader";
            this.lblWelcomeHeader.Text = "Welcome to the Final Bill Wizard";
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.Expression = string.Empty;
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.IsRequired = false;
            this.ltgLocationNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgLocationNo.LabelTabIndex = 25;
            this.ltgLocationNo.LabelText = "Location No.";
            this.ltgLocationNo.LabelWidth = 68;
            this.ltgLocationNo.Length = 0;
            this.ltgLocationNo.Location = new System.Drawing.Point(10, 147);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(367, 36);
            this.ltgLocationNo.TabIndex = 30;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationNo.TextBoxCausesValidation = true;
            this.ltgLocationNo.TextBoxEnabled = true;
            this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationNo.TextBoxHeight = 20;
            this.ltgLocationNo.TextBoxMaxLength = 15;
            this.ltgLocationNo.TextBoxMultiline = false;
            this.ltgLocationNo.TextBoxPasswordChar = '\0';
            this.ltgLocationNo.TextBoxReadOnly = false;
            this.ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationNo.TextBoxTabIndex = 35;
            this.ltgLocationNo.TextBoxText = string.Empty;
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 366;
            this.ltgLocationNo.Type = FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgLocationNo.ViewEnabled = false;
            this.ltgLocationNo.TextBoxTextChanged += new TextBoxTextChangedHandler(this.ltgLocationNo_TextBoxTextChanged);
            this.ltgLocationNo.Leave += new System.EventHandler(this.ltgLocationNo_Leave);
            //
            // btnShowLocationList
            //
            this.btnShowLocationList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShowLocationList.Image = null;
            this.btnShowLocationList.Location = new System.Drawing.Point(386, 160);
            this.btnShowLocationList.Name = "btnShowLocationList";
            this.btnShowLocationList.SelectNextWhenDisabled = true;
            this.btnShowLocationList.Size = new System.Drawing.Size(24, 23);
            this.btnShowLocationList.TabIndex = 40;
            this.btnShowLocationList.Tag = "btnLookUp";
            this.btnShowLocationList.Text = "...";
            this.btnShowLocationList.Click += new System.EventHandler(this.btnShowLocationList_Click);
            // 
            // ltgLocationAdrs
            // 
            this.ltgLocationAdrs.Expression = string.Empty;
            this.ltgLocationAdrs.IsMandatory = true;
            this.ltgLocationAdrs.IsRequired = false;
            this.ltgLocationAdrs.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgLocationAdrs.LabelTabIndex = 45;
            this.ltgLocationAdrs.LabelText = "Location Address";
            this.ltgLocationAdrs.LabelWidth = 92;
            this.ltgLocationAdrs.Length = 0;
            this.ltgLocationAdrs.Location = new System.Drawing.Point(10, 193);
            this.ltgLocationAdrs.Name = "ltgLocationAdrs";
            this.ltgLocationAdrs.Size = new System.Drawing.Size(400, 36);
            this.ltgLocationAdrs.TabIndex = 50;
            this.ltgLocationAdrs.Tag = "ltgLocationAddress";
            this.ltgLocationAdrs.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationAdrs.TextBoxCausesValidation = true;
            this.ltgLocationAdrs.TextBoxEnabled = true;
            this.ltgLocationAdrs.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationAdrs.TextBoxHeight = 20;
            this.ltgLocationAdrs.TextBoxMaxLength = 1000;
            this.ltgLocationAdrs.TextBoxMultiline = false;
            this.ltgLocationAdrs.TextBoxPasswordChar = '\0';
            this.ltgLocationAdrs.TextBoxReadOnly = true;
            this.ltgLocationAdrs.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationAdrs.TextBoxTabIndex = 55;
            this.ltgLocationAdrs.TextBoxText = string.Empty;
            this.ltgLocationAdrs.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationAdrs.TextBoxWidth = 399;
            this.ltgLocationAdrs.Type = FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgLocationAdrs.ViewEnabled = false;
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.Expression = string.Empty;
            this.ltgAccountNo.IsMandatory = true;
            this.ltgAccountNo.IsRequired = false;
            this.ltgAccountNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgAccountNo.LabelTabIndex = 60;
            this.ltgAccountNo.LabelText = "Customer No.";
            this.ltgAccountNo.LabelWidth = 66;
            this.ltgAccountNo.Length = 0;
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 239);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(367, 36);
            this.ltgAccountNo.TabIndex = 65;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAccountNo.TextBoxCausesValidation = true;
            this.ltgAccountNo.TextBoxEnabled = true;
            this.ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccountNo.TextBoxHeight = 20;
            this.ltgAccountNo.TextBoxMaxLength = 12;
            this.ltgAccountNo.TextBoxMultiline = false;
            this.ltgAccountNo.TextBoxPasswordChar = '\0';
            this.ltgAccountNo.TextBoxReadOnly = false;
            this.ltgAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAccountNo.TextBoxTabIndex = 70;
            this.ltgAccountNo.TextBoxText = string.Empty;
            this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccountNo.TextBoxWidth = 366;
            this.ltgAccountNo.Type = FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgAccountNo.ViewEnabled = false;
            this.ltgAccountNo.TextBoxTextChanged += new TextBoxTextChangedHandler(this.ltgAccountNo_TextBoxTextChanged);
            this.ltgAccountNo.Leave += new System.EventHandler(this.ltgAccountNo_Leave);
            //
            // btnShowAccountList
            //
            this.btnShowAccountList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShowAccountList.Image = null;
            this.btnShowAccountList.Location = new System.Drawing.Point(386, 252);
            this.btnShowAccountList.Name = "btnShowAccountList";
            this.btnShowAccountList.SelectNextWhenDisabled = true;
            this.btnShowAccountList.Size = new System.Drawing.Size(24, 23);
            this.btnShowAccountList.TabIndex = 75;
            this.btnShowAccountList.Tag = "btnLookUp";
            this.btnShowAccountList.Text = "...";
            this.btnShowAccountList.Click += new System.EventHandler(this.btnShowAccountList_Click);
            // 
            // ltgCustomerName
            // 
            this.ltgCustomerName.Expression = string.Empty;
            this.ltgCustomerName.IsMandatory = true;
            this.ltgCustomerName.IsRequired = false;
            this.ltgCustomerName.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgCustomerName.LabelTabIndex = 80;
            this.ltgCustomerName.LabelText = "Name";
            this.ltgCustomerName.LabelWidth = 34;
            this.ltgCustomerName.Length = 0;
            this.ltgCustomerName.Location = new System.Drawing.Point(10, 285);
            this.ltgCustomerName.Name = "ltgCustomerName";
            this.ltgCustomerName.Size = new System.Drawing.Size(400, 36);
            this.ltgCustomerName.TabIndex = 85;
            this.ltgCustomerName.Tag = "lcgName";
            this.ltgCustomerName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustomerName.TextBoxCausesValidation = true;
            this.ltgCustomerName.TextBoxEnabled = true;
            this.ltgCustomerName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustomerName.TextBoxHeight = 20;
            this.ltgCustomerName.TextBoxMaxLength = 150;
            this.ltgCustomerName.TextBoxMultiline = false;
            this.ltgCustomerName.TextBoxPasswordChar = '\0';
            this.ltgCustomerName.TextBoxReadOnly = true;
            this.ltgCustomerName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomerName.TextBoxTabIndex = 90;
            this.ltgCustomerName.TextBoxText = string.Empty;
            this.ltgCustomerName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomerName.TextBoxWidth = 399;
            this.ltgCustomerName.Type = FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgCustomerName.ViewEnabled = false;
            // 
            // lblWelcomeST2
            // 
            this.lblWelcomeST2.AutoSize = true;
            this.lblWelcomeST2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWelcomeST2.IsValueFromResource = true;
            this.lblWelcomeST2.Location = new System.Drawing.Point(10, 119);
            this.lblWelcomeST2.Name = "lblWelcomeST2";
            this.lblWelcomeST2.Size = new System.Drawing.Size(216, 16);
            this.lblWelcomeST2.TabIndex = 100;
            this.lblWelcomeST2.Tag = "lblWelcomeST2";
            this.lblWelcomeST2.Text = "To begin the process click the next button.";
            // 
            // lblWelcomeST1
            // 
            this.lblWelcomeST1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWelcomeST1.AutoSize = false;
            this.lblWelcomeST1.IsValueFromResource = true;
            this.lblWelcomeST1.Location = new System.Drawing.Point(10, 63);
            this.lblWelcomeST1.Name = "lblWelcomeST1";
            this.lblWelcomeST1.Size = new System.Drawing.Size(302, 50);
            this.lblWelcomeST1.TabIndex = 110;
            this.lblWelcomeST1.Tag = "lblWelcomeST1";
            this.lblWelcomeST1.Text = "This wizard will guide you through the required and optional";
            // 
            // FBWWelcome
            // 
            this.Controls.Add(this.lblWelcomeST1);
            this.Controls.Add(this.lblWelcomeST2);
            this.Controls.Add(this.lblWelcomeHeader);
            this.Controls.Add(this.ltgLocationNo);
            this.Controls.Add(this.btnShowLocationList);
            this.Controls.Add(this.ltgLocationAdrs);
            this.Controls.Add(this.ltgAccountNo);
            this.Controls.Add(this.btnShowAccountList);
            this.Controls.Add(this.ltgCustomerName);
            this.Location = new System.Drawing.Point(175, 0);
            this.TabIndex = 0;
            this.Name = "FBWWelcome";
            this.Size = new System.Drawing.Size(425, 403);
            this.ResumeLayout(false);
            this.Load += new System.EventHandler(this.FBWWelcome_Load);
        }

        #endregion Control Events

        /// <summary>
        /// Gets title for this page
        /// </summary>
        public override string PageTitle
        {
            // Matches the header label text.
            get { return "Welcome to the Final Bill Wizard"; } 
        }

        /// <summary>
        /// Changes the character case of all textboxes
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            // The casing is switched to upper only when the global setting asks for it; otherwise
            // the text boxes keep whatever casing they already have.
            if (NORDABEXInit.IsTextUpperCase)
            {
                this.ltgLocationNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgLocationAdrs.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgCustomerName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Preload function which is executed before loading the page
        /// </summary>
        /// <returns>Returns true if no error occurred while preloading the data and false if error occurred while preloading the data</returns>
        public override bool PreLoadData()
        {
            try
            {
                // These lengths replace the designer values and match the lengths the Leave
                // handlers pad to, so a typed number never exceeds the padded width.
                this.ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                this.ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;

                // FinalBill Wizard will be called from CustomerControlPanel on [Close Account / Turn off Utilitiy]
                // user selection; in which case following will happen:
                // do not start new wizard and search customer information by the right customer account#
                if (this.Wizard.FormParent == null || this.Wizard.FormParent.GetType() != typeof(CustomerControlPanel))
                {
                    // A normal start, or one from any parent other than CustomerControlPanel,
                    // wipes WizardSource and the page fields so no data from an earlier run
                    // survives.
                    this.StartNewWizard();
                }
                else
                {
                    // The numbers come from the Wizard properties set by the calling panel.
                    this.ltgLocationNo.TextBoxText = Wizard.LocationNo;
                    this.ltgAccountNo.TextBoxText = Wizard.AccountNo;
                    // Runs the same padding and search path as if the user had tabbed out of the
                    // field. The search only happens if blnLocationNoChanged is already set at
                    // that point.
                    this.ltgLocationNo_Leave(ltgLocationNo, EventArgs.Empty);
                    // Both numbers and both lookup buttons are locked so the customer chosen by
                    // the panel cannot be changed on this page.
                    ltgLocationNo.EnableControl(false);
                    ltgAccountNo.EnableControl(false);
                    this.btnShowLocationList.Enabled = false;
                    this.btnShowAccountList.Enabled = false;
                }

                // Returning false from either catch tells the wizard that preloading failed, after
                // the error has been shown. A FacadeException shows its own message; any other
                // exception is passed through CustomMessage.Get.
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Called when page becomes active and also sets the wizard buttons that needs to be enabled/displayed
        /// </summary>
        /// <returns>bool set to true</returns>
        public override bool OnSetActive()
        {
            // Casing is reapplied each time the page becomes active.
            DisplayTextInUpperCase();
            // Clearing both flags means that coming back to this page and leaving a field does not
            // repeat a search unless the user edits the number again.
            blnAccountNoChanged = false;
            blnLocationNoChanged = false;

            Wizard.btnNext.Visible = true;
            Wizard.btnCancel.Enabled = true;
            // Next is the only wizard button enabled on this page.
            Wizard.SetWizardButtons(WizardButton.Next);

            return true;
        }

        #region Control Event

        /// <summary>
        /// Load event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Data</param>
        private void FBWWelcome_Load(object sender, EventArgs e)
        {
        }
        #endregion Control Event

        /// <summary>
        /// Start new wizard
        /// </summary>
        private void StartNewWizard()
        {
            // ClearDetails runs while the tables still exist, so it can empty CustInfoData before
            // the tables are dropped below.
            ClearDetails();
            // Constraints and relations are removed before the tables so that links between tables
            // do not block Tables.Clear.
            if (Wizard.WizardSource.Tables.Contains("OpenWorkOrderGrd"))
            {
                this.Wizard.WizardSource.Tables["OpenWorkOrderGrd"].Constraints.Clear();
            }
            if (Wizard.WizardSource.Tables.Contains("WorkOrderDtlsGrd"))
            {
                this.Wizard.WizardSource.Tables["WorkOrderDtlsGrd"].Constraints.Clear();
            }
            this.Wizard.WizardSource.Relations.Clear();
            this.Wizard.WizardSource.Tables.Clear();
            // With no tables left, Clear and AcceptChanges leave the DataSet empty and with no
            // pending changes.
            this.Wizard.WizardSource.Clear();
            this.Wizard.WizardSource.AcceptChanges();

            // The check list table was dropped above, so this always rebuilds it with every page
            // available again.
            this.UpdateWizardCheckList();
        }

        /// <summary>
        /// Click event for btnShowLocationList
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Data</param>
        private void btnShowLocationList_Click(object sender, EventArgs e)
        {
            // Any failure in the dialog or in SetSearchResult, including the exception
            // SetSearchResult throws when location info is missing, clears the page and shows the
            // generic system failure message.
            try
            {                
                // The trimmed location text, or an empty string, becomes the dialog's starting
                // filter, and the owning form becomes its parent. The as cast yields null for any
                // other result type.
                CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.Location, !string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ?
                                                                                                                    ltgLocationNo.TextBoxText.Trim() :
                                                                                                                    string.Empty, this.FindForm()) as
                                                                                                                    CustomerLocationResult;

                // A null result leaves the page as it was.
                if (result != null)
                {
                    this.dtbSearchResult = result.ToDataTable();
                    this.SetSearchResult();
                }
            }
            catch (Exception)
            {
                this.ClearDetails();
                string msg = Globalization.GetMessage(ClientExceptionName.SystemFailure);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Click event for btnShowAccountList
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Data</param>
        private void btnShowAccountList_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the location lookup, but the search is by account and seeded with
                // the account text.
                CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.Account, !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ?
                                                                                                                    ltgAccountNo.TextBoxText.Trim() :
                                                                                                                    string.Empty, this.FindForm()) as
                                                                                                                    CustomerLocationResult;

                if (result != null)
                {
                    this.dtbSearchResult = result.ToDataTable();
                    this.SetSearchResult();
                }
            }
            catch (Exception)
            {
                this.ClearDetails();
                string msg = Globalization.GetMessage(ClientExceptionName.SystemFailure);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Sets search result
        /// </summary>
        private void SetSearchResult()
        {
            // The whole wizard is reset before a new customer is applied, which also drops any
            // CustInfoData table left from the previous search.
            this.StartNewWizard();
            var sb = new System.Text.StringBuilder();
            // Only the first row is used; an empty or null result leaves the page cleared.
            if (this.dtbSearchResult != null && this.dtbSearchResult.Rows.Count > 0)
            {
                // A null or zero UtilityStatusID shows the no-utility message, clears the page and
                // puts focus back on the location number.
                if (this.dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value || Convert.ToInt32(this.dtbSearchResult.Rows[0]["UtilityStatusID"])== 0)
                { 
                    MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.NoUtilitySelected), this.Wizard.Text, 
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.ClearDetails();
                    this.ltgLocationNo.Focus();
                    return;
                }
                
                // Only a status of 1 gets past this point; any other non-zero status shows the
                // system failure message and moves focus to the account number.
                if (Convert.ToInt32(this.dtbSearchResult.Rows[0]["UtilityStatusID"])  != 1)
                { 
                        string msg = Globalization.GetMessage(ClientExceptionName.SystemFailure);
                        MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.ClearDetails();
                        this.ltgAccountNo.Focus();
                        return;
                }


                this.ltgLocationNo.TextBoxText = this.dtbSearchResult.Rows[0]["LocationNo"].ToString();
                // The address is built from the parts that are present. For example, StreetNo
                // "12", StreetName "MAIN", StreetSuffix "ST", empty BuildingNo and UnitNo "4" give
                // "12 MAIN ST UNIT 4". DBNull columns turn into empty strings and are skipped.
                sb.Append(this.dtbSearchResult.Rows[0]["StreetNo"].ToString());
                sb.Append(" " + this.dtbSearchResult.Rows[0]["StreetName"].ToString());
                if (!string.IsNullOrWhiteSpace(this.dtbSearchResult.Rows[0]["StreetSuffix"].ToString()))
                {
                    sb.Append(" " + this.dtbSearchResult.Rows[0]["StreetSuffix"].ToString());
                }

                if (!string.IsNullOrWhiteSpace(this.dtbSearchResult.Rows[0]["BuildingNo"].ToString()))
                {
                    sb.Append(" BLDG " + this.dtbSearchResult.Rows[0]["BuildingNo"].ToString());
                }

                if (!string.IsNullOrWhiteSpace(this.dtbSearchResult.Rows[0]["UnitNo"].ToString()))
                {
                    sb.Append(" UNIT " + this.dtbSearchResult.Rows[0]["UnitNo"].ToString());
                }

                // Carriage returns become spaces so the address fits the single-line read-only
                // box.
                this.ltgLocationAdrs.TextBoxText = sb.ToString().Replace('\r', ' ');
                this.ltgAccountNo.TextBoxText = this.dtbSearchResult.Rows[0]["AccountNo"].ToString();
                this.ltgCustomerName.TextBoxText = this.dtbSearchResult.Rows[0]["CustomerName"].ToString();
                // These Wizard properties are the shared state that IsValidData, OnWizardNext and
                // CheckForUnpostedTran read later.
                Wizard.CustomerName = this.dtbSearchResult.Rows[0]["CustomerName"].ToString();
                this.Wizard.CustomerID = Convert.ToInt32(this.dtbSearchResult.Rows[0]["CustomerID"]);
                this.Wizard.LocationID = Convert.ToInt32(this.dtbSearchResult.Rows[0]["LocationID"]);
                this.Wizard.AccountNo = this.dtbSearchResult.Rows[0]["AccountNo"].ToString();
                this.Wizard.LocationNo = this.dtbSearchResult.Rows[0]["LocationNo"].ToString();
                this.Wizard.CompanyID = Convert.ToInt32(this.dtbSearchResult.Rows[0]["CompanyID"]);
                this.Wizard.PropertyID = Convert.ToInt32(this.dtbSearchResult.Rows[0]["PropertyID"]);
                this.Wizard.IsBillGroup = Convert.ToBoolean(this.dtbSearchResult.Rows[0]["IsBillGroup"]);
                this.Wizard.IsCustomerChanged = true;
                // The flags are cleared so that filling the number boxes from the result is not
                // treated as a user edit.
                this.blnLocationNoChanged = false;
                this.blnAccountNoChanged = false;
                // Missing location info raises an exception with a resource message. The caller's
                // catch handles it: it clears the page in the click handlers and PopulateSearch,
                // and returns false in PreLoadData.
                DataTable table = RemoteObjects.Invoke<ILocationUtils, DataTable>(x=>x.GetLocationBasicInfo(this.Wizard.LocationID));
                if (table == null || table.Rows.Count == 0)
                {
                    throw new Exception(Properties.Resources.LocationInfoIndeterminate);
                }
                
                var drLocationInfo = table.Rows[0];
                // GetValue reads the typed column values from the location info row.
                Wizard.BillGroupOwner = new Customer { CustomerID = drLocationInfo.GetValue<int>("BillGroupOwnerID"), 
                    CustomerName = drLocationInfo.GetValue<string>("BillGroupOwnerName") };
                Wizard.LocationOwnerID = drLocationInfo.GetValue<int>("LocationOwnerID");
                
                // A DataSet cannot hold two tables with the same name, so any earlier CustInfoData
                // table is removed first.
                if (this.Wizard.WizardSource.Tables.Contains("CustInfoData"))
                {
                    this.Wizard.WizardSource.Tables.Remove("CustInfoData");
                }
                
                // After this rename the same table instance belongs to WizardSource, where
                // IsValidData and ClearDetails look it up by name. The next StartNewWizard drops
                // it again.
                this.dtbSearchResult.TableName = "CustInfoData";
                this.Wizard.WizardSource.Tables.Add(this.dtbSearchResult);
            }
        }

        /// <summary>
        /// Populate search based on filter criterion
        /// </summary>
        /// <param name="searchFor">search my value</param>
        /// <param name="filterBy">filter by value</param>
        private void PopulateSearch(string searchFor, string filterBy)
        {            
            try
            {
                // The old result is replaced up front so that a failed search cannot leave stale
                // rows behind.
                this.dtbSearchResult = new DataTable();
                // searchFor holds the numeric form of a SearchType, for example
                // ((int)SearchType.Location).ToString(), and Enum.Parse turns it back into the
                // enum value. The fallback fields are filled only while both number text boxes are
                // enabled, which is not the case when CustomerControlPanel has locked them. Then
                // the other field's text becomes the alternate filter: a search by account falls
                // back to the location number, and the reverse.
                CustomerLocationSearchCriterion Criterion = new CustomerLocationSearchCriterion
                {
                    FilterText = filterBy,
                    FilterBy = (SearchType)Enum.Parse(typeof(SearchType), searchFor),
                    WildcardSearchID = 2,
                    CompanyID = NORDABEXInit.CompanyID,
                    UserID = NORDABEXInit.UserIDNo,
                    LimitResults = 1,
                };

                // Indicates that we are working with the Account/Location No. search controls.
                if (this.ltgLocationNo.NordabexTextBox.Enabled && this.ltgAccountNo.NordabexTextBox.Enabled)
                {
                    // Used to provide a fallback for the 'FilterBy' property.
                    Criterion.AltFilterBy = Criterion.FilterBy == SearchType.Account ? SearchType.Location : SearchType.Account;

                    // Used to provide a fallback for the 'FilterText' property.
                    Criterion.AltFilterText = Criterion.FilterBy == SearchType.Account ? ltgLocationNo.NordabexTextBox.Text.Trim() : ltgAccountNo.NordabexTextBox.Text.Trim();
                }

                // get the result data table from the search results
                this.dtbSearchResult = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListCustomerLocations(Criterion).ToDataTable());
            
                // Check whether any of the rows is set
                if (this.dtbSearchResult != null && this.dtbSearchResult.Rows.Count > 0)
                {
                    // One match fills the page directly. More than one opens the matching lookup
                    // dialog, which runs its own search so the user can choose.
                    if (this.dtbSearchResult.Rows.Count == 1)
                    {                    
                        this.SetSearchResult();
                    }
                    // If user modifies the contents of
                    // control linked to AccountNo,
                    // then show Account Lookup control;
                    // otherwise continue to show
                    // Location Lookup control.
                    else
                    {
                        // The Leave handler clears its flag only after this method returns, so
                        // blnAccountNoChanged still shows which field started the search.
                        if (this.blnAccountNoChanged)
                        {
                            this.btnShowAccountList_Click(this.ltgAccountNo, EventArgs.Empty);
                        }
                        else
                        {
                            this.btnShowLocationList_Click(this.ltgLocationNo, EventArgs.Empty);
                        }
                    }
                }
                // Display customer not found error message.
                else
                {
                    // The not-found message depends on the field that was searched: location gives
                    // the location message, and anything else gives the account message.
                    string msg = string.Empty;

                    msg = Globalization.GetMessage(Criterion.FilterBy == SearchType.Location
                                  ? ClientExceptionName.CustomerLocationNotFound
                                  : ClientExceptionName.AccountNoNotFound);

                    MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // The page is cleared after the message so the user starts again with empty
                    // fields.
                    ClearDetails();
                }
            }
            catch (Exception)
            {
                // A failed search, or a result that cannot be shown, leaves the page cleared.
                this.ClearDetails();
                // Any exception from the remote call, Enum.Parse or SetSearchResult ends here.
                string msg = Globalization.GetMessage(ClientExceptionName.SystemFailure);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Method to clear the textbox and relational tables
        /// </summary>
        private void ClearDetails()
        {
            // The table indexer returns null when no CustInfoData table exists. When it does
            // exist, its rows are removed but the table stays in WizardSource.
            if (this.Wizard.WizardSource.Tables["CustInfoData"] != null)
            {
                this.Wizard.WizardSource.Tables["CustInfoData"].Rows.Clear();
            }

            this.ltgLocationNo.TextBoxText = string.Empty;
            this.ltgLocationAdrs.TextBoxText = string.Empty;
            this.ltgAccountNo.TextBoxText = string.Empty;
            this.ltgCustomerName.TextBoxText = string.Empty;
            // Every customer-specific Wizard value goes back to zero or empty, so later checks see
            // no selected customer until a new search succeeds.
            this.Wizard.CustomerID = 0;
            this.Wizard.LocationID = 0;
            this.Wizard.PropertyID = 0;
            this.Wizard.AccountNo = string.Empty;
            this.Wizard.LocationNo = string.Empty;
            this.Wizard.CompanyID = 0;
            this.Wizard.IsBillGroup = false;
            // IsCustomerChanged is set even when clearing, the same as after a successful
            // selection.
            this.Wizard.IsCustomerChanged = true;
            this.Wizard.IsUnpostedChargeTranExists = false;
            // Emptying the boxes must not count as an edit, so both flags end up false.
            this.blnAccountNoChanged = false;
            this.blnLocationNoChanged = false;
        }

        /// <summary>
        /// Called after a value change on location no.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Data</param>
        private void ltgLocationNo_Leave(object sender, EventArgs e)
        {
            // Leaving the field empty resets the whole wizard. Otherwise the value is trimmed and
            // left-padded with zeros; for example, with a length of 10, "1234" becomes
            // "0000001234". A value already at or over the length is unchanged.
            if (ltgLocationNo.TextBoxText.Trim().Length == 0) 
            {
                StartNewWizard();
            }
            else
            {
                ltgLocationNo.TextBoxText = ltgLocationNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
            }            

            // The search runs only after a non-empty edit was recorded by the TextChanged handler.
            if (this.blnLocationNoChanged)
            {
                this.PopulateSearch(((int)SearchType.Location).ToString(), ltgLocationNo.TextBoxText.Trim());
            }

            // The flag is cleared whether or not a search ran, so leaving the field again without
            // editing does nothing.
            this.blnLocationNoChanged = false;
        }

        /// <summary>
        /// Called after a value change on account no.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Data</param>
        private void ltgAccountNo_Leave(object sender, EventArgs e)
        {
            // Same rule as the location field: leaving it empty resets the wizard, and any other
            // value is zero-padded to AccountNoLength.
            if (ltgAccountNo.TextBoxText.Trim().Length == 0)
            {
                StartNewWizard();
            } 
            else
            {
                ltgAccountNo.TextBoxText = ltgAccountNo.TextBoxText.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
            }

            // PopulateSearch receives the numeric SearchType value as a string and the padded
            // account text.
            if (this.blnAccountNoChanged)
            {
                this.PopulateSearch(((int)SearchType.Account).ToString(), ltgAccountNo.TextBoxText.Trim());
            }

            this.blnAccountNoChanged = false;
        }

        /// <summary>
        /// Method to VALIDATE WHETHER TRANSACTION CAN BE INITIATED
        /// BECAUSE THERE IS A SINGLE WIZARD PUTTING THESE CUSTOM CONDITIONS
        /// ONLY HERE.
        /// </summary>
        /// <returns>Returns whether the data is valid</returns>
        private bool IsValidData()
        {
            // The first two checks catch numbers that were edited after a lookup without a new
            // search, by comparing the boxes with the stored CustInfoData row. A missing table
            // fails both checks.
            bool isValid = true;
            if (this.Wizard.WizardSource.Tables["CustInfoData"] == null ||
                ltgLocationNo.TextBoxText.Trim() !=
                this.Wizard.WizardSource.Tables["CustInfoData"].Rows[0]["LocationNo"].ToString().Trim())
            {
                isValid = false;
            }

            if (this.Wizard.WizardSource.Tables["CustInfoData"] == null ||
                ltgAccountNo.TextBoxText.Trim() !=
                this.Wizard.WizardSource.Tables["CustInfoData"].Rows[0]["AccountNo"].ToString().Trim())
            {
                isValid = false;
            }

            // Utilities are listed for the Wizard's current location and customer; one row with
            // IsActive true is enough to pass.
            var ds = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListUtility(this.Wizard.LocationID, this.Wizard.CustomerID));
            var blnActive = false;
            if (ds != null)
            {
                if (ds != null && ds.Rows.Count > 0)
                {

                    for (int i = 0; i < ds.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(ds.Rows[i]["IsActive"]))
                        {
                            blnActive = true;
                            break;
                        }
                    }
                }
            }

            // Having no active utility is checked first and returns at once, after clearing the
            // page, so the other messages are not shown.
            if (!blnActive)
            {
                isValid = false;
                string msg = Globalization.GetMessage(ClientExceptionName.NoActiveUtilityForFinalBill);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.ClearDetails();
                return isValid;
            }

            // A mismatch shows the not-found message and clears the page, but execution still goes
            // on to the unposted-transaction check.
            if (!isValid)
            {
                string msg = Globalization.GetMessage(ClientExceptionName.CustomerLocationNotFound);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.ClearDetails();
            }

            // A false result adds its own message and keeps the page from advancing.
            if (!CheckForUnpostedTran())
            {
                string msg = Globalization.GetMessage(ClientExceptionName.NoDateForFinalBillWizard);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                isValid = false;                
            }

            return isValid;
        }

        /// <summary>
        /// Moves to next wizard and does basic validations on data
        /// </summary>
        /// <returns>Returns id of next wizard page</returns>
        public override string OnWizardNext()
        {
            // The location must exist and be active before the detailed checks run. Returning this
            // page's name as the next page keeps the wizard here.
            bool customerType = true;

            // Check to see if utility is selected or not
            DataTable locationTable = RemoteObjects.Invoke<ILocationUtils, DataTable>(x => x.GetLocationBasicInfo(Wizard.LocationID));
            // No location info, for example when nothing has been selected yet, keeps the wizard
            // on this page without a message.
            if (locationTable == null || locationTable.Rows.Count == 0) 
            { 
                return "FBWWelcome";           
            }
            // IsActive is read from the location info row; an inactive location shows an error and
            // stops here.
            customerType = locationTable.Rows[0].GetValue<bool>("IsActive");
            if (!customerType) 
            { 
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LocationNotActive), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "FBWWelcome"; 
            }

            // Only when IsValidData passes does the base class choose the next page.
            if (this.IsValidData() && customerType)
            {
                return base.OnWizardNext();
            }

            return "FBWWelcome";
        }

        /// <summary>
        /// Updates wizard check list
        /// </summary>
        private void UpdateWizardCheckList()
        {
            // The table is built only when it is missing. StartNewWizard always drops it first, so
            // each new start gets a fresh copy.
            if (!this.Wizard.WizardSource.Tables.Contains("WizardCheckList"))
            {
                DataTable dt = new DataTable("WizardCheckList");
                dt.Columns.Add("WizardPage", typeof(string));
                dt.Columns.Add("IsAvailable", typeof(bool));

                // One row per wizard page, eight in all in page order, each starting as available.
                DataRow dr = dt.NewRow();
                dr["WizardPage"] = "FBWWelcome";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWFinalBillAdrs";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWServices";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWDeposits";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWOpenWorkOrders";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWMeterReadings";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWReviewCalculations";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["WizardPage"] = "FBWComplete";
                dr["IsAvailable"] = true;
                dt.Rows.Add(dr);

                this.Wizard.WizardSource.Tables.Add(dt);
            }
        }

        /// <summary>
        /// textbox text changed event
        /// </summary>
        private void ltgLocationNo_TextBoxTextChanged()
        {
            // Only non-empty text sets the flag, so clearing the field never starts a search. The
            // flag is cleared by the Leave handler, OnSetActive, ClearDetails and SetSearchResult.
            if (ltgLocationNo.TextBoxText.Trim().Length > 0) { blnLocationNoChanged = true; }
        }

        /// <summary>
        /// textbox text changed event
        /// </summary>
        private void ltgAccountNo_TextBoxTextChanged()
        {
            // Same rule for the account field.
            if (ltgAccountNo.TextBoxText.Trim().Length > 0) { blnAccountNoChanged = true; }
        }

        /// <summary>
        /// Method to Check if tran date exists for bill date for the given bill Proc Action
        /// and to check if there are unposted tran before opening FinalBill Wizard
        /// </summary>
        /// <returns>Boolean</returns>
        private bool CheckForUnpostedTran()
        {
            // Each helper returns a one-row (or, for transaction types, one-row-per-type) table.
            // The set is sent to ListReview as XML, so the table and column names are part of the
            // request format.
            DataSet dsReviewInput = new DataSet();
            dsReviewInput.Tables.Add(this.GetBillProcessAction(2)); //2 for single customer
            dsReviewInput.Tables.Add(this.GetCustomer());
            dsReviewInput.Tables.Add(this.GetLocation());
            dsReviewInput.Tables.Add(this.GetSession());
            dsReviewInput.Tables.Add(this.GetAltered());
            dsReviewInput.Tables.Add(this.GetCompany());
            dsReviewInput.Tables.Add(this.GetGLEntry());
            dsReviewInput.Tables.Add(this.GetTranType());
            dsReviewInput.Tables.Add(this.GetFinalBillWizardTable());

            // GetXml writes the row values as text, whatever type each column has.
            string strReview = dsReviewInput.GetXml();
            // The first two result tables are renamed so they can be read by name below. The code
            // expects at least two result tables.
            DataSet dsReviewOutput = RemoteObjects.Invoke<IProcess, DataSet>(objProcess => objProcess.ListReview(strReview, -1, true));
            dsReviewOutput.Tables[0].TableName = "TranMaster";
            dsReviewOutput.Tables[1].TableName = "Transactions";

            DataTable dtbMaster = dsReviewOutput.Tables["TranMaster"];
            DataTable dtbTransactions = dsReviewOutput.Tables["Transactions"];

            // A result of 1 only shows the debt management warning; it does not stop the wizard.
            int risk = RemoteObjects.Invoke<ICustomer, int>(objCustomer => objCustomer.isCustomerOnArrangement(Wizard.CustomerID, Wizard.LocationID));

            if (risk == 1)
            {
                string msg = Globalization.GetMessage(ClientExceptionName.WrnCustAccountOnDebtManagement);
                MessageBox.Show(this.Wizard, msg, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            /*
             * I SELECT TRANSACTIONS NOT IN (CHARGE, MIAU, CHARGE OPT-OUT AND CHARGE CAP)
             * : HENCE IF TRUE THEN MEANS THERE ARE PAYMENTS AND DEPOSITS AND NO NEED TO
             * SHOW CREATE BILLS ETC!
             */
            if (dtbTransactions.Select("TranTypeID not in (2,3,28,29)").Length > 0)
            {
                // Any transaction outside the listed types makes this return false, and
                // IsValidData then shows the no-date message and keeps the page from advancing.
                return false;
            }

            /*
             * IF THERE ARE ISSUE AND FEE
             * AND NO USAGE HENCE NONE OF THE SCENARIOS IN THE WIZARD PAGE (INCLUDING CREDIT WITHOUT ANY DUE)
             * ARE MET HENCE EXIT THE WIZARD
             * As of now we will set a flag and then compare in later wizard pages and then correct date
             * But for large set of data from this point on performance would be improved
             * if the application exits before the relational tables are created.
             */
            if (dtbTransactions.Select("TranTypeID in (2)").Length > 0)
            {
                // The flag is kept on the Wizard for other pages to read; ClearDetails resets it
                // to false.
                Wizard.IsUnpostedChargeTranExists = true;
            }

            // Reaching this point means only the listed transaction types were returned, or none
            // at all.
            return true;
        }

        /// <summary>
        /// Method to get bill date input table
        /// </summary>
        /// <returns>Bill date input table</returns>
        private DataTable GetTransactionDate()
        {
            // Builds a single-row table holding today's date as BillDate.
            DataTable tblInputData = new DataTable("TranDate") { Columns = { { "BillDate", typeof(DateTime) } } };
            DataRow newRow = tblInputData.NewRow();
            newRow["BillDate"] = DateTime.Today;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }
        
        /// <summary>
        /// Method to get Bill Proc Action input table
        /// </summary>
        /// <param name="intProcessAction">Process to execute</param>
        /// <returns>Review input table</returns>
        private DataTable GetBillProcessAction(int intProcessAction)
        {
            // ActionID is a string column, so the integer argument is stored in its text form.
            DataTable tblInputData = new DataTable("Action") { Columns = { { "ActionID", typeof(string) } } };
            DataRow newRow = tblInputData.NewRow();
            newRow["ActionID"] = intProcessAction;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get a due date for print/mail collections
        /// </summary>
        /// <returns>Due date for print/mail collections</returns>
        private DataTable GetStatementDueDate()
        {
            // Builds a single-row table holding today's date as StatementDueDate.
            DataTable tblInputData = new DataTable("StatementDueDate") { Columns = { { "StatementDueDate", typeof(DateTime) } } };
            DataRow newRow = tblInputData.NewRow();
            newRow["StatementDueDate"] = DateTime.Today;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get the customer ID of the customer for batch processing
        /// </summary>
        /// <returns>Returns the selected customer's identification number</returns>
        private DataTable GetCustomer()
        {
            // Reads the CustomerID set by SetSearchResult, which is zero after ClearDetails.
            DataTable tblInputData = new DataTable("tblCustomer") { Columns = { { "CustomerID", typeof(int) } } };
            DataRow newRow = tblInputData.NewRow();
            newRow["CustomerID"] = this.Wizard.CustomerID;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get the location ID of the customer for batch processing
        /// </summary>
        /// <returns>Returns the selected customer's location identification number</returns>
        private DataTable GetLocation()
        {
            // Reads the LocationID set by SetSearchResult, which is zero after ClearDetails.
            DataTable tblInputData = new DataTable("tblLocation") { Columns = { { "LocationID", typeof(int) } } };
            DataRow newRow = tblInputData.NewRow();
            newRow["LocationID"] = this.Wizard.LocationID;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get the session identification number
        /// </summary>
        /// <returns>Returns the selected session identification number</returns>
        private DataTable GetSession()
        {
            // Session number comes from the global NORDABEXInit settings.
            DataTable tblInputData = new DataTable("Session") { Columns = { { "SessionID", typeof(int) } } };
            DataRow newRow = tblInputData.NewRow();
            newRow["SessionID"] = NORDABEXInit.SessionID;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get the user identification number that cause the stored procedure to execute
        /// </summary>
        /// <returns>Returns the selected user identification number that caused the process</returns>
        private DataTable GetAltered()
        {
            // A column added by name alone is a string column, so the user number is stored as
            // text.
            DataTable tblInputData = new DataTable("Altered") { Columns = { "UserAltered" } };
            DataRow newRow = tblInputData.NewRow();
            newRow["UserAltered"] = NORDABEXInit.UserIDNo;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get the company identification number 
        /// </summary>
        /// <returns>Returns the selected company identification number</returns>
        private DataTable GetCompany()
        {
            // The company column is also a string column created by name alone.
            DataTable tblInputData = new DataTable("tblCompany") { Columns = { "CompanyID" } };
            DataRow newRow = tblInputData.NewRow();
            newRow["CompanyID"] = this.Wizard.CompanyID;
            tblInputData.Rows.Add(newRow);
            return tblInputData;
        }

        /// <summary>
        /// Method to get a flag for the creation of a GL entry after stored procedure execution
        /// </summary>
        /// <returns>Returns a flag for the creation of a GL entry after stored procedure execution</returns>
        private DataTable GetGLEntry()
        {
            DataTable dtbGLEntry = new DataTable("CreateGlEntry") { Columns = { { "CreateGlEntry", typeof(int) } } };
            DataRow newRow = dtbGLEntry.NewRow();
            // 1 only when the accounting interface is both licensed and not expired; otherwise 0.
            newRow["CreateGlEntry"] = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired ? 1 : 0;
            dtbGLEntry.Rows.Add(newRow);
            return dtbGLEntry;
        }

        /// <summary>
        /// Method to get the transaction types for review
        /// </summary>
        /// <returns>Returns the transaction type table</returns>
        private DataTable GetTranType()
        {
            // Create the tblTran container.
            DataTable tblTran = new DataTable("tblTran");
            // Type ids are sent as strings, one row for each value of the TransactionType enum.
            tblTran.Columns.Add("TranTypeID", typeof(string));
            DataRow newRow;

            // This will add all the transaction types to the tblTran container.
            foreach (TransactionType tranType in Enum.GetValues(typeof(TransactionType)))
            {
                // Each row holds the enum member's integer value in text form.
                newRow = tblTran.NewRow();
                newRow["TranTypeID"] = ((int)tranType).ToString();
                tblTran.Rows.Add(newRow);
            }

            // AcceptChanges leaves every row in the Unchanged state.
            tblTran.AcceptChanges();

            return tblTran;
        }

        /// <summary>
        /// Method to get the final bill wizard flag
        /// </summary>
        /// <returns>Returns the final bill wizard flag table</returns>
        private DataTable GetFinalBillWizardTable()
        {
            // A single row with IsWizard set to true.
            DataTable dtbFW = new DataTable("FinalBillWizard") { Columns = { { "IsWizard", typeof(bool) } } };
            DataRow newRow = dtbFW.NewRow();
            newRow["IsWizard"] = true;
            dtbFW.Rows.Add(newRow);
            return dtbFW;
        }
    }
}
