/*
 * Collects a customer's phones by type, plus email, date of birth, SSN, licence number and licence
 * state, and can start a credit review. Each activation sets which person fields show, loads the
 * customer and phone tables by a remote call once per account number, binds the lookup combos and
 * shows the phone of the selected type. Phone edits live in a local table whose Mode column marks
 * rows for insert, update or delete, and changing the type first stores the on-screen phone under
 * the previous type. Next, Back, pre-finish and the credit review button copy the values into the
 * wizard's shared WizardSource, encrypting SSN and licence text with the same
 * TripleDesCryptography instance that decrypts them for display.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;

#endregion using

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    /// <summary>
    /// Keeps its loaded tables in fields across activations, so coming back to the page keeps
    /// earlier phone edits until the account number changes or PreLoadData clears them.
    /// </summary>
    public class AWContactInfo : WizardPage
    {

        #region Constructor

        /// <summary>
        /// Builds the controls, then decides once whether the credit review button is shown: only
        /// when the credit review licence is held, customer maintenance permission is not NoAccess,
        /// a provider is configured, and that provider reports the CustomerReview capability.
        /// </summary>
        public AWContactInfo()
        {
            InitializeComponent();
            // Ties the button to the CreditReview activity with Full as its minimum permission;
            // FormLoad later enables or disables it on every activation.
            this.btnReviewCredit.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.CreditReview;
            this.btnReviewCredit.MinPermission = AccessPermission.Full;
            this.btnReviewCredit.Visible = false;
            CreditReviewProvider providerCode = CompanyOptions.Instance.CreditReviewProvider;
            if (NORDABEXInit.IsLicensed(NORDABEXInit.CreditReviewLicense) &&
                AccessManager.GetPermission((int)NORDABEX.UMS.FWK.UI.UMSActivity.CustomerMaintenance) != (int)NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess &&
                providerCode != CreditReviewProvider.None)
            {
                // A null provider is treated the same as no provider, so the button stays hidden.
                ICreditReviewClientProvider creditReviewProvider =
                    CreditReviewClientManager.Instance.GetProvider(providerCode);

                if (creditReviewProvider != null &&
                    creditReviewProvider.GetProviderCapabilities()
                        .HasCapability(CreditReviewProviderCapabilities.CustomerReview))
                {
                    this.btnReviewCredit.Visible = true;
                }
            }
        }

        #endregion Constructor

        #region Dispose

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; when disposing is false,
        /// managed objects are skipped and only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: creates the label and field groups, places them, sets tab order and
        /// wires the credit review click. The SSN and licence groups are masked text groups tied to
        /// the CustomerMaintenance activity, needing Read for their show button, and the email
        /// group uses the EmailAddress validation type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ltgAreaCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPhoneNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgPhoneTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgExtention = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgEmailAdrs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpPersonDOB = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgPersonDLNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.lcgPersonDLStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonSSN = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.btnReviewCredit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkIsPrimary = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.SuspendLayout();
            // 
            // ltgAreaCode
            // 
            this.ltgAreaCode.LabelText = "Area code:";
            this.ltgAreaCode.Location = new System.Drawing.Point(146, 8);
            this.ltgAreaCode.Name = "ltgAreaCode";
            this.ltgAreaCode.Size = new System.Drawing.Size(67, 36);
            this.ltgAreaCode.TabIndex = 1;
            this.ltgAreaCode.Tag = "ltgAreaCode";
            this.ltgAreaCode.TextBoxMaxLength = 6;
            this.ltgAreaCode.TextBoxTabIndex = 1;
            // 
            // ltgPhoneNo
            // 
            this.ltgPhoneNo.LabelText = "Phone no:";
            this.ltgPhoneNo.Location = new System.Drawing.Point(223, 8);
            this.ltgPhoneNo.Name = "ltgPhoneNo";
            this.ltgPhoneNo.Size = new System.Drawing.Size(110, 36);
            this.ltgPhoneNo.TabIndex = 2;
            this.ltgPhoneNo.Tag = "ltgPhoneNo";
            this.ltgPhoneNo.TextBoxMaxLength = 25;
            this.ltgPhoneNo.TextBoxTabIndex = 1;
            // 
            // lcgPhoneTypeID
            // 
            this.lcgPhoneTypeID.AddBlankRow = false;
            this.lcgPhoneTypeID.ComboBoxCausesValidation = true;
            this.lcgPhoneTypeID.ComboBoxDataSource = null;
            this.lcgPhoneTypeID.ComboBoxDescriptionMember = "";
            this.lcgPhoneTypeID.ComboBoxDisplayMember = "";
            this.lcgPhoneTypeID.ComboBoxEnabled = true;
            this.lcgPhoneTypeID.ComboBoxItemHeight = 13;
            this.lcgPhoneTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgPhoneTypeID.ComboBoxMaxLength = 0;
            this.lcgPhoneTypeID.ComboBoxSelectedIndex = -1;
            this.lcgPhoneTypeID.ComboBoxSelectedItem = null;
            this.lcgPhoneTypeID.ComboBoxSelectedText = "";
            this.lcgPhoneTypeID.ComboBoxSelectedValue = null;
            this.lcgPhoneTypeID.ComboBoxShowDescription = false;
            this.lcgPhoneTypeID.ComboBoxSorted = false;
            this.lcgPhoneTypeID.ComboBoxTabIndex = 1;
            this.lcgPhoneTypeID.ComboBoxText = "";
            this.lcgPhoneTypeID.ComboBoxValueMember = "";
            this.lcgPhoneTypeID.ComboBoxWidth = 126;
            this.lcgPhoneTypeID.IsRequired = false;
            this.lcgPhoneTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPhoneTypeID.LabelTabIndex = 0;
            this.lcgPhoneTypeID.LabelText = "Phone type:";
            this.lcgPhoneTypeID.LabelWidth = 64;
            this.lcgPhoneTypeID.Location = new System.Drawing.Point(10, 8);
            this.lcgPhoneTypeID.Name = "lcgPhoneTypeID";
            this.lcgPhoneTypeID.SelectedValue = null;
            this.lcgPhoneTypeID.Size = new System.Drawing.Size(126, 37);
            this.lcgPhoneTypeID.TabIndex = 0;
            this.lcgPhoneTypeID.Tag = "lcgPhoneType";
            this.lcgPhoneTypeID.ViewEnabled = false;
            // 
            // ltgExtention
            // 
            this.ltgExtention.LabelText = "Extention:";
            this.ltgExtention.Location = new System.Drawing.Point(343, 8);
            this.ltgExtention.Name = "ltgExtention";
            this.ltgExtention.Size = new System.Drawing.Size(67, 36);
            this.ltgExtention.TabIndex = 3;
            this.ltgExtention.Tag = "ltgExtention";
            this.ltgExtention.TextBoxMaxLength = 25;
            this.ltgExtention.TextBoxTabIndex = 1;
            // 
            // ltgEmailAdrs
            // 
            this.ltgEmailAdrs.LabelText = "Email address:";
            this.ltgEmailAdrs.Location = new System.Drawing.Point(10, 74);
            this.ltgEmailAdrs.Name = "ltgEmailAdrs";
            this.ltgEmailAdrs.Size = new System.Drawing.Size(220, 36);
            this.ltgEmailAdrs.TabIndex = 5;
            this.ltgEmailAdrs.Tag = "ltgEmailAddress";
            this.ltgEmailAdrs.TextBoxMaxLength = 50;
            this.ltgEmailAdrs.TextBoxTabIndex = 1;
            this.ltgEmailAdrs.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.EmailAddress;
            // 
            // ldpPersonDOB
            // 
            this.ldpPersonDOB.DatePickerValue = new System.DateTime(1900, 1, 1, 16, 6, 4, 610);
            this.ldpPersonDOB.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpPersonDOB.LabelText = "Date of birth:";
            this.ldpPersonDOB.Location = new System.Drawing.Point(10, 120);
            this.ldpPersonDOB.Name = "ldpPersonDOB";
            this.ldpPersonDOB.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpPersonDOB.Size = new System.Drawing.Size(120, 36);
            this.ldpPersonDOB.TabIndex = 7;
            this.ldpPersonDOB.Tag = "dtpDateOfBirth";
            // 
            // ltgPersonDLNo
            // 
            this.ltgPersonDLNo.Activity = NORDABEX.UMS.FWK.UI.UMSActivity.CustomerMaintenance;
            this.ltgPersonDLNo.DisplayText = "";
            this.ltgPersonDLNo.IsMandatory = false;
            this.ltgPersonDLNo.Location = new System.Drawing.Point(7, 166);
            this.ltgPersonDLNo.Name = "ltgPersonDLNo";
            this.ltgPersonDLNo.NonConcealedText = null;
            this.ltgPersonDLNo.PermissionRequiredForShowButton = NORDABEX.UMS.FWK.UI.AccessPermission.Read;
            this.ltgPersonDLNo.Size = new System.Drawing.Size(260, 42);
            this.ltgPersonDLNo.ShowInfoButton.TabIndex = 1;
            this.ltgPersonDLNo.TabIndex = 8;
            this.ltgPersonDLNo.ControlGroup.Tag = "ltgDriversLicenseNumber";
            this.ltgPersonDLNo.Tag = "ltgDriversLicenseNumber";
            this.ltgPersonDLNo.TimeToUnmask = 10000;
            // 
            // lcgPersonDLStateID
            // 
            this.lcgPersonDLStateID.AddBlankRow = true;
            this.lcgPersonDLStateID.ComboBoxCausesValidation = true;
            this.lcgPersonDLStateID.ComboBoxDataSource = null;
            this.lcgPersonDLStateID.ComboBoxDescriptionMember = "";
            this.lcgPersonDLStateID.ComboBoxDisplayMember = "";
            this.lcgPersonDLStateID.ComboBoxEnabled = true;
            this.lcgPersonDLStateID.ComboBoxItemHeight = 13;
            this.lcgPersonDLStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgPersonDLStateID.ComboBoxMaxLength = 0;
            this.lcgPersonDLStateID.ComboBoxSelectedIndex = -1;
            this.lcgPersonDLStateID.ComboBoxSelectedItem = null;
            this.lcgPersonDLStateID.ComboBoxSelectedText = "";
            this.lcgPersonDLStateID.ComboBoxSelectedValue = null;
            this.lcgPersonDLStateID.ComboBoxShowDescription = false;
            this.lcgPersonDLStateID.ComboBoxSorted = false;
            this.lcgPersonDLStateID.ComboBoxTabIndex = 1;
            this.lcgPersonDLStateID.ComboBoxText = "";
            this.lcgPersonDLStateID.ComboBoxValueMember = "";
            this.lcgPersonDLStateID.ComboBoxWidth = 127;
            this.lcgPersonDLStateID.IsRequired = false;
            this.lcgPersonDLStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPersonDLStateID.LabelTabIndex = 0;
            this.lcgPersonDLStateID.LabelText = "State:";
            this.lcgPersonDLStateID.LabelWidth = 35;
            this.lcgPersonDLStateID.Location = new System.Drawing.Point(280, 166);
            this.lcgPersonDLStateID.Name = "lcgPersonDLStateID";
            this.lcgPersonDLStateID.SelectedValue = null;
            this.lcgPersonDLStateID.Size = new System.Drawing.Size(127, 37);
            this.lcgPersonDLStateID.TabIndex = 9;
            this.lcgPersonDLStateID.Tag = "lcgPersonDLStateID";
            this.lcgPersonDLStateID.ViewEnabled = false;
            // 
            // ltgPersonSSN
            // 
            this.ltgPersonSSN.Activity = NORDABEX.UMS.FWK.UI.UMSActivity.CustomerMaintenance;
            this.ltgPersonSSN.DisplayText = "";
            this.ltgPersonSSN.IsMandatory = false;
            this.ltgPersonSSN.Location = new System.Drawing.Point(7, 212);
            this.ltgPersonSSN.Name = "ltgPersonSSN";
            this.ltgPersonSSN.NonConcealedText = null;
            this.ltgPersonSSN.PermissionRequiredForShowButton = NORDABEX.UMS.FWK.UI.AccessPermission.Read;
            this.ltgPersonSSN.Size = new System.Drawing.Size(398, 42);
            this.ltgPersonSSN.ShowInfoButton.TabIndex = 1;
            this.ltgPersonSSN.TabIndex = 10;
            this.ltgPersonSSN.ControlGroup.Tag = "ltgSocialSecurityNumber";
            this.ltgPersonSSN.Tag = "ltgSocialSecurityNumber";
            this.ltgPersonSSN.TimeToUnmask = 10000;
            // 
            // btnReviewCredit
            // 
            this.btnReviewCredit.Location = new System.Drawing.Point(10, 255);
            this.btnReviewCredit.Name = "btnReviewCredit";
            this.btnReviewCredit.ParentElement = null;
            this.btnReviewCredit.Size = new System.Drawing.Size(75, 23);
            this.btnReviewCredit.TabIndex = 11;
            this.btnReviewCredit.Text = "Review Credit";
            this.btnReviewCredit.UseVisualStyleBackColor = true;
            this.btnReviewCredit.Click += new System.EventHandler(this.btnReviewCredit_Click);
            // 
            // chkIsPrimary
            // 
            this.chkIsPrimary.AutoSize = true;
            this.chkIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPrimary.Location = new System.Drawing.Point(10, 51);
            this.chkIsPrimary.Name = "chkIsPrimary";
            this.chkIsPrimary.Size = new System.Drawing.Size(77, 18);
            this.chkIsPrimary.TabIndex = 4;
            this.chkIsPrimary.Text = "Is Primary";
            this.chkIsPrimary.UseVisualStyleBackColor = true;
            // 
            // AWContactInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.chkIsPrimary);
            this.Controls.Add(this.btnReviewCredit);
            this.Controls.Add(this.ltgAreaCode);
            this.Controls.Add(this.ltgPhoneNo);
            this.Controls.Add(this.ltgExtention);
            this.Controls.Add(this.lcgPhoneTypeID);
            this.Controls.Add(this.ltgEmailAdrs);
            this.Controls.Add(this.ldpPersonDOB);
            this.Controls.Add(this.ltgPersonDLNo);
            this.Controls.Add(this.lcgPersonDLStateID);
            this.Controls.Add(this.ltgPersonSSN);
            this.Name = "AWContactInfo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Variables

        #region local variables

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One instance serves both directions: DisplayCustomer decrypts the stored SSN and licence
        /// bytes with it, and the save paths encrypt the trimmed text with it.
        /// </summary>
        private Nordabex.Ums.Security.Cryptography.TripleDesCryptography objTripleEncrypt = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography();
        string strAccountNo = string.Empty;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPhoneNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAreaCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPhoneTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgExtention;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpPersonDOB;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp ltgPersonSSN;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp ltgPersonDLNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgEmailAdrs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPersonDLStateID;
        /// <summary>
        /// Company and customer IDs are refreshed each time FormLoad runs; a customer ID of 0 makes
        /// the SSN and licence duplicate check run when the customer data is saved.
        /// </summary>
        private int intCompanyID;
        private int intCustomerID;
        /// <summary>
        /// Phone type whose values are on screen. DisplayCustomerPhone sets it only after showing a
        /// row, so SetCurrentPhone, which runs first on a type change, still files the edited text
        /// under the old type. Example: switching from type 1 to type 2 stores the typed number in
        /// the type 1 row, then shows type 2 and sets this field to 2.
        /// </summary>
        private int intPhoneTypeID;
        //For Customer
        private System.Data.DataTable dtbCustomerPhone = new System.Data.DataTable();
        /// <summary>
        /// Its first row is the customer record; UpdateCustomer writes the page's values back into
        /// it.
        /// </summary>
        private System.Data.DataTable dtbCustomer = new System.Data.DataTable();
        /// <summary>
        /// Result of the customer load; whether it still contains a CustomerPhone table is what
        /// FormLoad uses to choose between reusing the cached tables and calling the server again.
        /// </summary>
        private System.Data.DataSet dsCust = new System.Data.DataSet();
        //For the Service
        private System.Data.DataTable dtbServices = new System.Data.DataTable();
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnReviewCredit;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsPrimary;
        #endregion local variables

        #endregion Variables

        #region Implementation

        public override string PageTitle
        {
            get { return "Contact information."; }
        }

        public override string PageCheckListTitle
        {
            get { return "Contact Info"; }
        }
        /// <summary>
        /// The as-cast yields null when the hosting wizard is not an AccWizPage.
        /// </summary>
        protected AccWizPage Wizard
        {
            get { return base.Wizard as AccWizPage; }
        }

        /// <summary>
        /// Runs on each activation. If the base refuses, nothing on the page changes; otherwise
        /// Back, Next and Finish are enabled, person-field visibility is set, and only then does
        /// FormLoad load and show the data.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            this.Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next | WizardButton.Finish);
            CustomerTypeVisibleControls();
            FormLoad();
            return true;
        }

        /// <summary>
        /// Loads Forms.
        /// </summary>
        private void FormLoad()
        {
            intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
            intCustomerID = Wizard.CustomerID;
            // A change of account number since the last load drops the cached phone table so the
            // block below reloads from the server; clearing the flag afterwards lets later
            // activations reuse the cache, keeping edits made before going Back.
            if (this.Wizard.AccNoChanged && this.dsCust.Tables.Contains("CustomerPhone"))
            {
                this.dsCust.Tables.Remove("CustomerPhone");
            }
            this.Wizard.AccNoChanged = false;
            if (!this.dsCust.Tables.Contains("CustomerPhone"))
            {
                // Replaces dsCust entirely, passing the account number, company, current user ID
                // and 0; the Customer and CustomerPhone tables are both taken from this result.
                dsCust = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => { return objCustomer.ListCustomer2(Wizard.AccountNo, intCompanyID, NORDABEXInit.UserIDNo, 0); });
                dtbCustomerPhone = dsCust.Tables["CustomerPhone"];
                dtbCustomer = dsCust.Tables["Customer"];

                // Rows from the server carry no Mode, so the column is added with UPDATEMODE as
                // its default and nulls refused; every loaded row therefore starts as an update,
                // while rows created on this page start as INSERTMODE.
                if (!dtbCustomerPhone.Columns.Contains("Mode"))
                {
                    DataColumn dtCol = new DataColumn("Mode", typeof(int));
                    dtCol.AllowDBNull = false;
                    dtCol.DefaultValue = UPDATEMODE;
                    dtbCustomerPhone.Columns.Add(dtCol);
                }
            }

            // Unlike the constructor's visibility check, enabling also needs an unexpired licence
            // and a Person customer type, and it is recomputed on every activation; any other
            // customer type sees the button disabled.
            CreditReviewProvider providerCode = CompanyOptions.Instance.CreditReviewProvider;
            bool showProfitLink =
                NORDABEXInit.CreditReviewLicense.IsLicensed &&
                !NORDABEXInit.CreditReviewLicense.IsExpired &&
                providerCode != CreditReviewProvider.None &&
                AccessManager.GetPermission((int)NORDABEX.UMS.FWK.UI.UMSActivity.CustomerMaintenance) > (int)NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess &&
                this.Wizard.CustomerTypeID == (int)NORDABEX.UMS.Common.Constants.DBConstants.CustomerType.Person;
            this.btnReviewCredit.EnableControl(showProfitLink);
            //Call the load data function to populate the dropdowns
            LoadData();

            DataRow[] drPhone;
            // The first row flagged primary decides which phone type the page opens on; with no
            // primary row the combo keeps its current selection.
            drPhone = dtbCustomerPhone.Select("IsPrimary = 1");
            if (drPhone.Length != 0)
            {
                this.lcgPhoneTypeID.ComboBoxSelectedValue = drPhone[0]["PhoneTypeID"];
            }

            // Phones are shown before the customer record; DisplayCustomerPhone returns at once if
            // no type is selected.
            DisplayCustomerPhone(dtbCustomerPhone);
            DisplayCustomer(dtbCustomer);

            // Users who are neither admins nor on a public wizard get the phone, primary, licence
            // number, SSN and phone type controls disabled, with the phone, licence and SSN text
            // blanked; email, date of birth and licence state stay as they are. The blanked values
            // are why the save paths test CanEditPhonesAndIdentity before writing.
            if (!NORDABEX.UMS.Client.Common.NORDABEXInit.IsAdmin && !this.Wizard.IsPublic)
            {
                this.ltgAreaCode.EnableControl(false);
                this.ltgAreaCode.TextBoxText = "";
                this.ltgExtention.EnableControl(false);
                this.ltgExtention.TextBoxText = "";
                this.ltgPhoneNo.EnableControl(false);
                this.ltgPhoneNo.TextBoxText = "";
                this.chkIsPrimary.EnableControl(false);
                this.ltgPersonDLNo.EnableControl(false);
                this.ltgPersonDLNo.ControlGroup.TextBoxText = "";
                this.ltgPersonSSN.EnableControl(false);
                this.ltgPersonSSN.ControlGroup.TextBoxText = "";
                this.lcgPhoneTypeID.EnableControl(false);
            }
            else
            {
                this.ltgAreaCode.EnableControl(true);
                this.ltgExtention.EnableControl(true);
                this.ltgPhoneNo.EnableControl(true);
                this.chkIsPrimary.EnableControl(true);
                this.ltgPersonDLNo.EnableControl(true);
                this.ltgPersonSSN.EnableControl(true);
                this.lcgPhoneTypeID.EnableControl(true);
                this.ltgPersonDLNo.setMasking(false, Wizard.NewCustomerCreated);
                this.ltgPersonSSN.setMasking(false, Wizard.NewCustomerCreated);

            }

            // Re-runs the masked groups' text-changed handling so their display follows the text
            // set or cleared above.
            this.ltgPersonSSN.ltgTxtGrp_TextBoxTextChanged();
            this.ltgPersonDLNo.ltgTxtGrp_TextBoxTextChanged();
        }

        /// <summary>
		/// Populates the Forms.
		/// </summary>
		private bool LoadData()
        {
            // Errors are reported in a message box and swallowed, and true is returned either way,
            // so FormLoad carries on with unbound combos if the lookup call fails. A
            // FacadeException shows its own message; any other exception goes through
            // CustomMessage.Get as a partial error.
            try
            {
                intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
                PrePopulateCombo(intCompanyID);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Partial), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return true;

        }

        private void PrePopulateCombo(int companyid)
        {
            // One remote call returns both lookup tables for the company: PersonDLStates, shown by
            // StateName and valued by StateID, and PhoneType, shown by PhoneType and valued by
            // PhoneTypeID.
            var dsCustomerDropDowns = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustomerUtils => objCustomerUtils.PrePopulateCustomer(companyid));

            DataTable dtbDLStates = dsCustomerDropDowns.Tables["PersonDLStates"];
            this.lcgPersonDLStateID.Bind(dtbDLStates, "StateName", "StateID");

            DataTable custPhone = dsCustomerDropDowns.Tables["PhoneType"];
            // Bind sets ComboBoxDataSource, which is the key used just after to fetch the combo's
            // currency manager, so the PositionChanged subscription has to follow this call.
            this.lcgPhoneTypeID.Bind(custPhone, "PhoneType", "PhoneTypeID");
            //Attaching position changed event after binding the Phone type Combo.
            this.lcgPhoneTypeID.NordabexCombo.BindingContext[this.lcgPhoneTypeID.ComboBoxDataSource].PositionChanged += new EventHandler(PhoneType_PositionChanged);
        }

        /// <summary>
        /// Validate the email address using the expression pattern provided.
        /// </summary>
        private bool IsValidMailFormat(string inputValue, StringValidationExpression expressionPattern)
        {
            string lstrResValue = string.Empty;

            // Null, empty or whitespace-only input is rejected before any pattern lookup.
            if (inputValue == null || inputValue.Trim().Length == 0)
                return false;

            try
            {
                // The pattern is looked up by the enum member's integer value written as text.
                lstrResValue = Globalization.GetValidationPatterns(((int)expressionPattern).ToString());

                Match lobjMatch = Regex.Match(inputValue.Trim(), lstrResValue.Trim());

                // The match must start at the first character; whether text after the match is
                // allowed depends on the pattern itself.
                if (lobjMatch.Success && lobjMatch.Index == 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                // Any exception, such as a missing or malformed pattern, counts as an invalid
                // address.
                return false;
            }
        }

        /// <summary>
        /// This function is used to turn on/off controls based on customer type.
        /// </summary>
        private void CustomerTypeVisibleControls()
        {
            int intSSNPermission = AccessManager.GetPermission((int)NORDABEX.UMS.FWK.UI.UMSActivity.CustomerMaintenance);
            // Person-only fields need a Person customer and customer maintenance permission
            // strictly above Read; a user holding exactly Read sees them hidden and disabled, and
            // so does anyone viewing a customer of another type.
            bool showPersonDetails = Wizard.CustomerTypeID == (int)NORDABEX.UMS.Common.Constants.DBConstants.CustomerType.Person && intSSNPermission > (int)NORDABEX.UMS.FWK.UI.AccessPermission.Read;
            this.ldpPersonDOB.EnableControl(showPersonDetails);
            this.ldpPersonDOB.Visible = showPersonDetails;
            this.lcgPersonDLStateID.EnableControl(showPersonDetails);
            this.lcgPersonDLStateID.Visible = showPersonDetails;
            this.ltgPersonDLNo.EnableControl(showPersonDetails);
            this.ltgPersonDLNo.Visible = showPersonDetails;
            this.ltgPersonSSN.EnableControl(showPersonDetails);
            this.ltgPersonSSN.Visible = showPersonDetails;
        }

        private void DisplayCustomerPhone(DataTable customerTable)
        {
            // Without a selected type nothing changes, including intPhoneTypeID.
            if (lcgPhoneTypeID.ComboBoxSelectedValue == null)
                return;

            DataRow[] myrows = null;
            try
            {
                if (customerTable != null)
                {
                    // The filter text is built from the selected value, e.g. value 3 gives
                    // "PhoneTypeID = 3"; only the first matching row is shown, and a type with no
                    // row blanks the three text boxes.
                    myrows = customerTable.Select("PhoneTypeID = " + this.lcgPhoneTypeID.ComboBoxSelectedValue?.ToString());
                    bool primary;
                    if (myrows.Length != 0)
                    {
                        this.lcgPhoneTypeID.NordabexCombo.SelectedValue = myrows[0]["PhoneTypeID"];
                        this.ltgAreaCode.NordabexTextBox.Text = myrows[0]["AreaCode"].ToString();
                        this.ltgPhoneNo.NordabexTextBox.Text = myrows[0]["PhoneNo"].ToString();
                        this.ltgExtention.NordabexTextBox.Text = myrows[0]["Extention"].ToString();
                        primary = myrows[0].GetValue<bool>("IsPrimary");
                    }
                    else
                    {
                        this.ltgAreaCode.NordabexTextBox.Text = String.Empty;
                        this.ltgPhoneNo.NordabexTextBox.Text = String.Empty;
                        this.ltgExtention.NordabexTextBox.Text = String.Empty;
                        primary = false;
                    }

                    // If there is no primary phone number in the associated dataset then
                    // this phone will be saved as the primary phone.
                    if (!this.GetHasPrimaryPhone(customerTable))
                    {
                        primary = true;
                    }

                    this.chkIsPrimary.Checked = primary;

                    // Updated last, after the display, so a caller that saved the old phone first
                    // still saw the previous type. The unboxing cast needs the combo's value to be
                    // a boxed int.
                    this.intPhoneTypeID = (int)this.lcgPhoneTypeID.ComboBoxSelectedValue;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Partial), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void DisplayCustomer(DataTable customerTable)
        {
            DataRow drCust = null;
            try
            {
                // Only the first customer row is read; with a null or empty table the controls
                // keep their current values.
                if (customerTable != null && customerTable.Rows.Count > 0)
                {
                    drCust = customerTable.Rows[0];
                    // A DBNull birth date leaves the picker at its current value.
                    if (drCust["PersonDOB"] != System.DBNull.Value)
                    {
                        ldpPersonDOB.NordabexDatePicker.Value = (DateTime)drCust["PersonDOB"];
                    }
                    // Stored SSN and licence are byte arrays decrypted to text; DBNull or a
                    // zero-length array shows an empty box. The data bindings on the inner text
                    // box are cleared before the text is set.
                    if (drCust["PersonSSN"] != System.DBNull.Value && ((byte[])drCust["PersonSSN"]).Length != 0)
                    {
                        this.ltgPersonSSN.ControlGroup.NordabexTextBox.DataBindings.Clear();
                        ltgPersonSSN.ControlGroup.TextBoxText = objTripleEncrypt.Decrypt((byte[])drCust["PersonSSN"]);
                        ltgPersonSSN.Refresh();
                    }
                    else
                    {
                        this.ltgPersonSSN.ControlGroup.NordabexTextBox.DataBindings.Clear();
                        ltgPersonSSN.ControlGroup.TextBoxText = string.Empty;
                        ltgPersonSSN.Refresh();
                    }
                    if (drCust["PersonDLNo"] != System.DBNull.Value && ((byte[])drCust["PersonDLNo"]).Length != 0)
                    {
                        this.ltgPersonDLNo.ControlGroup.NordabexTextBox.DataBindings.Clear();
                        ltgPersonDLNo.ControlGroup.TextBoxText = objTripleEncrypt.Decrypt((byte[])drCust["PersonDLNo"]);
                        ltgPersonDLNo.Refresh();
                    }
                    else
                    {
                        this.ltgPersonDLNo.ControlGroup.NordabexTextBox.DataBindings.Clear();
                        ltgPersonDLNo.ControlGroup.TextBoxText = string.Empty;
                        ltgPersonDLNo.Refresh();
                    }
                    // The state ID, DBNull included, goes straight to the combo's SelectedValue.
                    this.lcgPersonDLStateID.NordabexCombo.SelectedValue = drCust["PersonDLStateID"];
                    this.ltgEmailAdrs.TextBoxText = drCust["EmailAdrs"].ToString();

                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Partial), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // In finally so the masked display is refreshed even when decryption or a cast
                // throws.
                this.ltgPersonSSN.ltgTxtGrp_TextBoxTextChanged();
                this.ltgPersonDLNo.ltgTxtGrp_TextBoxTextChanged();
            }
        }
        public override string OnWizardNext()
        {
            try
            {
                // Customer fields are saved before phones; a false from either returns null in
                // place of the base result.
                if (!this.SaveWizardSourceCustomerData())
                {
                    return null;
                }

                if (!this.SaveWizardSourceCustomerPhone())
                {
                    return null;
                }

                // If customer table exists or some value in list exists then call 
                //UpdateCustomer Function to populate the customer table
                if (dtbCustomer != null && dtbCustomer.Rows.Count > 0)
                {
                    UpdateCustomer();
                }
            }
            catch (Exception ex)
            {
                // After a caught exception the message is shown and control still reaches
                // base.OnWizardNext.
                MessageBox.Show(ex.Message);
            }

            // Change the wizard page to another page.
            return base.OnWizardNext();
        }

        /// <summary>
        /// Only admins, or any user on a public wizard, may edit phones, SSN and licence; for the
        /// others those boxes are blanked on load, so their stored values must not be written back.
        /// </summary>
        private bool CanEditPhonesAndIdentity
        {
            get { return NORDABEXInit.IsAdmin || this.Wizard.IsPublic; }
        }

        private bool SaveWizardSourceCustomerData()
        {
            // Without a Customer table in WizardSource nothing is written and false is returned;
            // all writes below go to that table's first row.
            if (!this.Wizard.WizardSource.Tables.Contains("Customer"))
            {
                return false;
            }

            // Save the customer data to WizardSource so that the data is not lost once we go back to another wizard page.
            // Get the customer data and save it to WizardSource
            string ssn = this.ltgPersonSSN.NonConcealedText.Trim();
            string dln = this.ltgPersonDLNo.NonConcealedText.Trim();

            // Blank or whitespace-only text becomes null, meaning there is no new value to store.
            byte[] ssnEncrypted = string.IsNullOrWhiteSpace(ssn)
                    ? null
                    : this.objTripleEncrypt.Encrypt(ssn.Trim());
            byte[] dlnEncrypted = string.IsNullOrWhiteSpace(dln)
                ? null
                : this.objTripleEncrypt.Encrypt(dln.Trim());

            //find duplicates for SSN and DLN
            //notify the user and allow them to correct the values OR continue as is
            //if we are adding info only
            if (this.intCustomerID == 0)
            {
                // The duplicate SSN and licence check runs only while the customer ID is 0. Cancel
                // or Abort stops the save with false; OK, Retry, Ignore, Yes and No continue, and
                // because there is no default case any other result continues too.
                switch (Utilities.CheckAndDisplayDuplicateSsnDln(ssnEncrypted, dlnEncrypted, this.intCompanyID,
                            this.intCustomerID,
                            ResourceHolder.GetString("AccountWizard.DuplicateSsnDln.Prompt.Caption"),
                            Globalization.GetMessage(ClientExceptionName.CONTINUEREPEATSSN), this))
                {
                    case DialogResult.OK:
                    case DialogResult.Retry:
                    case DialogResult.Ignore:
                    case DialogResult.Yes:
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                    case DialogResult.Abort:
                        return false;
                }
            }

            this.Wizard.WizardSource.Tables["Customer"].Rows[0]["EmailAdrs"] = this.ltgEmailAdrs.NordabexTextBox.Text;

            // WillEmailBill is stored as false here whatever email was entered.
            this.Wizard.WizardSource.Tables["Customer"].Rows[0]["WillEmailBill"] = false;

            this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonDOB"] = this.ldpPersonDOB.DatePickerValue;

            // A blank SSN clears the stored value only when the user may edit it; otherwise the
            // existing bytes stay, because for those users the box was blanked on load. The
            // licence number below follows the same rule.
            if (ssnEncrypted != null)
            {
                this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonSSN"] = ssnEncrypted;
            }
            else if (CanEditPhonesAndIdentity)
            {
                this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonSSN"] = DBNull.Value;
            }

            if (dlnEncrypted != null)
            {
                this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonDLNo"] = dlnEncrypted;
            }
            else if (CanEditPhonesAndIdentity)
            {
                this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonDLNo"] = DBNull.Value;
            }

            // A null selection, or one whose text is "-1", stores DBNull as the licence state.
            if (this.lcgPersonDLStateID.ComboBoxSelectedValue != null
                && lcgPersonDLStateID.ComboBoxSelectedValue.ToString() != "-1")
            {
                this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonDLStateID"] = this.lcgPersonDLStateID.ComboBoxSelectedValue;
            }
            else
            {
                this.Wizard.WizardSource.Tables["Customer"].Rows[0]["PersonDLStateID"] = DBNull.Value;
            }

            // AcceptChanges marks the edited row unchanged in WizardSource.
            this.Wizard.WizardSource.Tables["Customer"].AcceptChanges();
            return true;
        }

        private bool SaveWizardSourceCustomerPhone()
        {
            // Save the data to WizardSource so that the data is not lost once we go back to another wizard page.
            // Get the customer phone data and save it to WizardSource
            if (this.lcgPhoneTypeID.ComboBoxSelectedValue != null && CanEditPhonesAndIdentity)
            {
                this.SetCurrentPhone();
            }

            // Rejects a set that has non-deleted rows but no primary, e.g. a home and a work phone
            // both left unticked; an empty table, or one holding only DELETEMODE rows, passes.
            if (dtbCustomerPhone.Rows.Cast<DataRow>().Any(o => (int)o["Mode"] != this.DELETEMODE) && !this.GetHasPrimaryPhone(dtbCustomerPhone))
            {

                MessageBox.Show(this, ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.NOPRIMARYPHONE),
                    Text);
                return false;
            }

            // WizardSource receives a fresh copy on every save, so the old table is removed first.
            if (Wizard.WizardSource.Tables.Contains("CustomerPhone"))
            {
                this.Wizard.WizardSource.Tables.Remove("CustomerPhone");
                this.Wizard.WizardSource.AcceptChanges();
            }

            // With no rows at all, a row is still built from the screen as INSERTMODE, even if the
            // area code or number is blank.
            if (dtbCustomerPhone.Rows.Count == 0)
            {
                var newRow = dtbCustomerPhone.NewRow();
                newRow["Mode"] = (int)this.INSERTMODE;
                newRow["CustomerID"] = intCustomerID;
                PopulateCustomerContactInfo(intPhoneTypeID, newRow);
                dtbCustomerPhone.Rows.Add(newRow);
            }
            if (!Wizard.WizardSource.Tables.Contains(dtbCustomerPhone.TableName))
            {
                // Copy gives WizardSource a table of its own, so later edits to dtbCustomerPhone
                // reach it only at the next save; the Mode column still records each row's insert,
                // update or delete intent after AcceptChanges resets the row states.
                dtbCustomerPhone.AcceptChanges();
                Wizard.WizardSource.Tables.Add(dtbCustomerPhone.Copy());
                Wizard.WizardSource.AcceptChanges();
            }

            return true;
        }

        private bool GetHasPrimaryPhone()
        {
            return this.GetHasPrimaryPhone(dtbCustomerPhone);
        }

        /// <summary>
        /// A null table means no primary; rows in DELETEMODE never count as primary.
        /// </summary>
        private bool GetHasPrimaryPhone(DataTable phoneData)
        {
            if (phoneData == null)
            {
                return false;
            }

            DataTable table = phoneData;
            // Checks to see if there is a primary phone number.
            return (
                    table == null ? false :
                    table.Rows.Cast<DataRow>().Any(o => o.GetValue<bool>("IsPrimary") && (int)o["Mode"] != this.DELETEMODE));
        }

        public override string OnWizardPreFinish()
        {
            try
            {
                // The customer save runs only when WizardSource has a Customer table; on Next, a
                // missing table stops the page instead.
                if (Wizard.WizardSource.Tables.Contains("Customer") && !this.SaveWizardSourceCustomerData())
                {
                    return null;
                }

                if (!this.SaveWizardSourceCustomerPhone())
                {
                    return null;
                }

                if (dtbCustomerPhone.Rows.Count == 0)
                {
                    var newRow = dtbCustomerPhone.NewRow();
                    newRow["Mode"] = (int)this.INSERTMODE;
                    newRow["CustomerID"] = intCustomerID;
                    PopulateCustomerContactInfo(intPhoneTypeID, newRow);
                    dtbCustomerPhone.Rows.Add(newRow);
                }

                if (Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                {
                    this.Wizard.WizardSource.Tables.Remove("CustomerPhone");
                    this.Wizard.WizardSource.AcceptChanges();
                }

                if (!Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                {
                    dtbCustomerPhone.AcceptChanges();
                    Wizard.WizardSource.Tables.Add(dtbCustomerPhone.Copy());
                    Wizard.WizardSource.AcceptChanges();
                }

                // dtbCustomer receives the same edits that went into WizardSource.
                if (dtbCustomer != null && dtbCustomer.Rows.Count > 0)
                {
                    UpdateCustomer();
                }

                // If communication preferences can't be persisted yet, the user is told and sent
                // to the AWCommunicationPreferences page instead of confirmation.
                if (!this.Wizard.CanPersistCommunicationPreferences)
                {
                    MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientMessageName.ACCOUNTWIZARD_AWCOMMUNICATION_NOTCOMPLETE), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return "AWCommunicationPreferences";
                }

                // Services are fetched only when none are selected yet. The table is renamed
                // LocServices and added to WizardSource directly rather than as a copy, and the
                // same instance is assigned to both SelService and ServiceExemptions.
                if ((Wizard.SelService == null || Wizard.SelService.Rows.Count == 0))
                {
                    CreateLocServices();

                    dtbServices.TableName = "LocServices";
                    if (Wizard.WizardSource.Tables.Contains("LocServices"))
                    {
                        this.Wizard.WizardSource.Tables.Remove("LocServices");
                        Wizard.WizardSource.AcceptChanges();
                    }
                    if (!Wizard.WizardSource.Tables.Contains("LocServices"))
                    {
                        dtbServices.AcceptChanges();
                        Wizard.WizardSource.Tables.Add(dtbServices);
                        Wizard.WizardSource.AcceptChanges();
                    }
                    Wizard.SelService = dtbServices;
                    Wizard.ServiceExemptions = dtbServices;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // On any exception the wizard stays on this page; otherwise it ends at
                // AWConfirmation.
                return "AWContactInfo";
            }

            return "AWConfirmation";
        }

        //Function to Populate Customer Contact Info
        private void PopulateCustomerContactInfo(int phoneTypeID, DataRow drCustPhoneRow)
        {
            try
            {
                // A ticked primary box clears IsPrimary on every row whose type differs from
                // intPhoneTypeID, so other types lose their primary flag when this one becomes
                // primary.
                if (this.chkIsPrimary.Checked && drCustPhoneRow.Table != null)
                {
                    var othersWithNewPrimary =
                        drCustPhoneRow.Table.Rows.Cast<DataRow>().Where(o => o.GetValue<int>("PhoneTypeID") != this.intPhoneTypeID && o.GetValue<bool>("IsPrimary"));
                    foreach (var row in othersWithNewPrimary)
                    {
                        row["IsPrimary"] = false;
                    }
                }
                // Text is trimmed before storing, and intPhoneTypeID rather than the combo's
                // current value decides the row's type.
                drCustPhoneRow["AreaCode"] = this.ltgAreaCode.NordabexTextBox.Text.Trim();
                drCustPhoneRow["PhoneNo"] = this.ltgPhoneNo.NordabexTextBox.Text.Trim();
                drCustPhoneRow["Extention"] = this.ltgExtention.NordabexTextBox.Text.Trim();
                drCustPhoneRow["PhoneTypeID"] = this.intPhoneTypeID;
                // The type's display name is copied from the combo's bound PhoneType table; if no
                // row matches, the PhoneType column is left as it was.
                DataTable phoneTypeTable = this.lcgPhoneTypeID.ComboBoxDataSource as DataTable;
                if (phoneTypeTable != null && phoneTypeTable.Rows.Count > 0)
                {
                    var phoneTypeRow = (from row in phoneTypeTable.Rows.Cast<DataRow>() where row.GetValue<int>("PhoneTypeID") == this.intPhoneTypeID select row).FirstOrDefault();
                    if (phoneTypeRow != null)
                    {
                        drCustPhoneRow["PhoneType"] = phoneTypeRow.GetValue<string>("PhoneType");
                    }
                }
                drCustPhoneRow["IsPrimary"] = this.chkIsPrimary.Checked;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Partial), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                 ltgPersonSSN.ltgTxtGrp_TextBoxTextChanged();
                 ltgPersonDLNo.ltgTxtGrp_TextBoxTextChanged();
            }
        }

        private void CreateLocServices()
        {
            try
            {
                // Fetches the location's services; if this throws, dtbServices keeps its previous
                // table and the error is only shown.
                dtbServices = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => { return objCustomer.ListQuickCustomerUtilit(Wizard.LocationID); });
                // Missing columns are added so the assignments below find every column they write.
                if (!dtbServices.Columns.Contains("CustomerID"))
                {
                    dtbServices.Columns.Add("CustomerID", typeof(int));
                }
                if (!dtbServices.Columns.Contains("UtilityStatusID"))
                {
                    dtbServices.Columns.Add("UtilityStatusID", typeof(int));
                }
                if (!dtbServices.Columns.Contains("DateServiceOn"))
                {
                    dtbServices.Columns.Add("DateServiceOn", typeof(DateTime));
                }
                // Only rows with Selected = 1 get the wizard's customer ID, InService status and
                // today's date; the other rows are left untouched.
                var selectedRows = dtbServices.Select("Selected = 1 ");
                //For Filtering the Data Which are checked to account &
                //then Setting their customer id field
                if (selectedRows.Length != 0)
                {
                    foreach (DataRow tempUtility in selectedRows)
                    {
                        tempUtility["CustomerID"] = Wizard.CustomerID;
                        tempUtility["UtilityStatusID"] = (int)NORDABEX.UMS.Common.Constants.DBConstants.UtilityStatus.InService; //Service On
                        tempUtility["DateServiceOn"] = DateTime.Today;
                    }
                }

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Partial), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void PhoneType_PositionChanged(object sender, EventArgs e)
        {
            // Order matters: SetCurrentPhone stores the edited text under intPhoneTypeID, which
            // still holds the previous type, and only then does DisplayCustomerPhone show the new
            // type and update intPhoneTypeID.
            if (this.lcgPhoneTypeID.ComboBoxSelectedValue != null)
            {
                this.SetCurrentPhone();
                DisplayCustomerPhone(dtbCustomerPhone);
            }
        }

        /// <summary>
        /// Mode transitions for the first row of the current type: a valid phone with no row adds
        /// an INSERTMODE row; valid with a DELETEMODE row returns it to UPDATEMODE; invalid with an
        /// UPDATEMODE row marks it DELETEMODE; invalid with an INSERTMODE row removes it from the
        /// table outright.
        /// </summary>
        private void SetCurrentPhone()
        {
            var myrows = dtbCustomerPhone.Select("PhoneTypeID = " + intPhoneTypeID);
            if (IsPhoneValid())
            {
                if (myrows.Length == 0)
                {
                    var newRow = dtbCustomerPhone.NewRow();
                    newRow["Mode"] = (int)this.INSERTMODE;
                    newRow["CustomerID"] = this.intCustomerID;
                    newRow["PhoneTypeID"] = this.intPhoneTypeID;
                    PopulateCustomerContactInfo(intPhoneTypeID, newRow);
                    dtbCustomerPhone.Rows.Add(newRow);
                }
                else
                {
                    if ((int)myrows[0]["Mode"] == this.DELETEMODE)
                    {
                        myrows[0]["Mode"] = (int)this.UPDATEMODE;
                    }
                    PopulateCustomerContactInfo(intPhoneTypeID, myrows[0]);
                }
            }
            else
            {
                if (myrows.Length != 0)
                {
                    if ((int)myrows[0]["Mode"] == this.UPDATEMODE)
                    {
                        myrows[0]["Mode"] = (int)this.DELETEMODE;
                    }
                    else if ((int)myrows[0]["Mode"] == this.INSERTMODE)
                    {
                        dtbCustomerPhone.Rows.Remove(myrows[0]);
                    }
                }

            }
        }

        private bool IsPhoneValid()
        {
            // Valid needs both area code and phone number non-empty, while the extension is
            // optional. The test is against the empty string only, so whitespace counts as filled.
            bool lblnReturn = false;

            // ***If Contact No is blank 
            if (this.ltgAreaCode.TextBoxText == string.Empty)
            {
                lblnReturn = false;
            }
            else if (this.ltgPhoneNo.TextBoxText == string.Empty)
            {
                lblnReturn = false;
            }
            else
            {
                lblnReturn = true;
            }

            return lblnReturn;
        }


        /// <summary>
        /// Saves the phone on screen before going back, and keeps the primary flag of the rows of
        /// the selected type as saved.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            try
            {
                // Stores the on-screen phone first, but only for users who may edit phones.
                if (CanEditPhonesAndIdentity) SetCurrentPhone(); //Update the Customer Phone

                // Each row of the selected type is rebuilt: its columns are copied into a new row,
                // the original is removed and the copy appended, which moves it to the end of the
                // table with Added as its row state.
                var customerPhoneRows = dtbCustomerPhone.Select("PhoneTypeID = " + this.lcgPhoneTypeID.ComboBoxSelectedValue?.ToString());

                if (customerPhoneRows.Length != 0)
                {
                    foreach (DataRow dr in customerPhoneRows)
                    {
                        DataRow primaryPhone = dtbCustomerPhone.NewRow();
                        foreach (DataColumn col in dtbCustomerPhone.Columns)
                        {
                            primaryPhone[col.ColumnName] = dr[col.ColumnName];
                        }
                        primaryPhone["IsPrimary"] = dr["IsPrimary"];
                        dtbCustomerPhone.Rows.Remove(dr);
                        dtbCustomerPhone.Rows.Add(primaryPhone);
                    }
                }
                // The wizard receives this same table instance, not a copy.
                this.Wizard.CustPhone = dtbCustomerPhone;
                if (this.dtbCustomer != null && this.dtbCustomer.Rows.Count > 0)    //Update Customer table
                {
                    this.UpdateCustomer();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Back goes ahead even after a caught exception.
            return base.OnWizardBack();     //Switch to previous wizard page
        }

        public override bool PreLoadData()
        {
            // Clears the cached tables and removes both from dsCust, so the next FormLoad finds no
            // CustomerPhone table and reloads from the server; the on-screen text and the primary
            // box are reset as well.
            if ((dtbCustomer != null))
            {
                dtbCustomer.Clear();
            }
            if ((dtbCustomerPhone != null))
            {
                dtbCustomerPhone.Clear();
            }
            if (dtbServices != null)
            {
                dtbServices.Clear();
            }
            if (dsCust != null)
            {
                if (dsCust.Tables.Contains("CustomerPhone"))
                {
                    dsCust.Tables.Remove("CustomerPhone");
                }
                if (dsCust.Tables.Contains("Customer"))
                {
                    dsCust.Tables.Remove("Customer");
                }
            }

            this.ltgAreaCode.TextBoxText = "";
            this.ltgPhoneNo.TextBoxText = "";
            this.ltgExtention.TextBoxText = "";
            this.ltgPersonDLNo.ControlGroup.TextBoxText = "";
            this.ltgPersonSSN.ControlGroup.TextBoxText = "";
            this.ltgEmailAdrs.TextBoxText = "";
            this.chkIsPrimary.Checked = false;

            return true;
        }

        private void UpdateCustomer()
        {
            try
            {
                // Mirrors the WizardSource save on the local customer row, except that blank SSN
                // or licence text always stores DBNull here, with no CanEditPhonesAndIdentity
                // test.
                dtbCustomer.Rows[0]["EmailAdrs"] = this.ltgEmailAdrs.NordabexTextBox.Text;

                dtbCustomer.Rows[0]["WillEmailBill"] = false;

                dtbCustomer.Rows[0]["PersonDOB"] = this.ldpPersonDOB.DatePickerValue;

                if (ltgPersonSSN.NonConcealedText.Trim().Length > 0)
                {
                    byte[] ssnEncrypted = objTripleEncrypt.Encrypt(ltgPersonSSN.NonConcealedText.Trim());
                    dtbCustomer.Rows[0]["PersonSSN"] = ssnEncrypted;
                }
                else
                {
                    dtbCustomer.Rows[0]["PersonSSN"] = DBNull.Value;
                }

                if (ltgPersonDLNo.NonConcealedText.Trim().Length > 0)
                {
                    byte[] dlnEncrypted = objTripleEncrypt.Encrypt(ltgPersonDLNo.NonConcealedText.Trim());
                    dtbCustomer.Rows[0]["PersonDLNo"] = dlnEncrypted;
                }
                else
                {
                    dtbCustomer.Rows[0]["PersonDLNo"] = DBNull.Value;
                }

                if (this.lcgPersonDLStateID.ComboBoxSelectedValue != null
                    && lcgPersonDLStateID.ComboBoxSelectedValue.ToString() != "-1")
                {
                    (dtbCustomer.Rows[0])["PersonDLStateID"] = this.lcgPersonDLStateID.ComboBoxSelectedValue;
                }
                else
                {
                    (dtbCustomer.Rows[0])["PersonDLStateID"] = DBNull.Value;
                }

                // AcceptChanges leaves the row unchanged; errors are only shown, never passed to
                // the caller.
                dtbCustomer.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnReviewCredit_Click(object sender, EventArgs e)
        {
            CreditReviewProvider providerCode = CompanyOptions.Instance.CreditReviewProvider;
            // Repeats the constructor's gates at click time; any failing gate ends the click
            // without a message.
            if (!NORDABEXInit.IsLicensed(NORDABEXInit.CreditReviewLicense) ||
                AccessManager.GetPermission((int)NORDABEX.UMS.FWK.UI.UMSActivity.CustomerMaintenance) == (int)NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess ||
                providerCode == CreditReviewProvider.None)
            {
                return;
            }

            ICreditReviewClientProvider creditReviewProvider = CreditReviewClientManager.Instance.GetProvider(providerCode);
            if (creditReviewProvider == null ||
                !creditReviewProvider.GetProviderCapabilities().HasCapability(CreditReviewProviderCapabilities.CustomerReview))
            {
                return;
            }

            // Customer data and phones are saved into WizardSource first, so the request reflects
            // what is on screen; a failed save or an empty Customer table sends nothing.
            if (!this.Wizard.WizardSource.Tables.Contains("Customer"))
            {
                return;
            }

            if (!this.SaveWizardSourceCustomerData())
            {
                return;
            }

            if (!this.SaveWizardSourceCustomerPhone())
            {
                return;
            }

            DataTable dt = this.Wizard.WizardSource.Tables["Customer"];
            if (dt.Rows.Count == 0)
            {
                return;
            }

            XmlDocument xml = new XmlDocument();
            // The request root is OUE, holding a RequestType of ReviewNewCustomer and a Customer
            // element that the fields below are added to.
            xml.LoadXml("<OUE></OUE>");
            XmlNode node = xml.CreateElement("RequestType");
            node.InnerText = "ReviewNewCustomer";
            xml.DocumentElement.AppendChild(node);

            node = xml.CreateElement("Customer");
            XmlNode customerNode = node;
            xml.DocumentElement.AppendChild(node);

            node = xml.CreateElement("CustomerID");
            node.InnerText = Wizard.CustomerID.ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("FirstName");
            // When CustomerTypeID is 1 the person name columns fill the first, middle and last
            // names; otherwise first and middle stay empty and LastName carries BusinessName.
            node.InnerText = (this.Wizard.CustomerTypeID == 1 ? dt.Rows[0]["PersonFName"].ToString() : string.Empty);
            customerNode.AppendChild(node);

            node = xml.CreateElement("MiddleName");
            node.InnerText = (this.Wizard.CustomerTypeID == 1 ? dt.Rows[0]["PersonMName"].ToString() : string.Empty);
            customerNode.AppendChild(node);

            node = xml.CreateElement("LastName");
            node.InnerText = (this.Wizard.CustomerTypeID == 1 ? dt.Rows[0]["PersonLName"].ToString() : dt.Rows[0]["BusinessName"].ToString());
            customerNode.AppendChild(node);

            node = xml.CreateElement("SSN");
            // The SSN is sent as Base64 of the encrypted bytes stored earlier, not as the typed
            // text; DBNull gives an empty element.
            node.InnerText = Convert.ToBase64String(dt.Rows[0]["PersonSSN"] == DBNull.Value ? new byte[0] : (byte[])dt.Rows[0]["PersonSSN"]);
            customerNode.AppendChild(node);

            node = xml.CreateElement("DateOfBirth");
            // The date of birth uses DateTime.ToString, so its format follows the current culture.
            node.InnerText = dt.Rows[0]["PersonDOB"].ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("Phone");
            if (this.Wizard.WizardSource.Tables.Contains("CustomerPhone"))
            {
                // The phone is the first primary row's area code and number joined with no
                // separator, e.g. "123" and "4567" give "1234567"; with no primary row the element
                // stays empty.
                DataRow[] phoneRows = this.Wizard.WizardSource.Tables["CustomerPhone"].Select("IsPrimary = 1");
                if (phoneRows.Length != 0)
                {
                    node.InnerText = phoneRows[0]["AreaCode"].ToString() + phoneRows[0]["PhoneNo"].ToString();
                }
            }
            customerNode.AppendChild(node);

            DataRow[] address = new DataRow[0];
            if (this.Wizard.WizardSource.Tables.Contains("CustomerAddress"))
            {
                address = this.Wizard.WizardSource.Tables["CustomerAddress"].Select("IsPrimary = 1");
            }
            // Without a primary address row no request is sent and the click ends quietly.
            if (address.Length == 0)
            {
                return;
            }
            node = xml.CreateElement("CustomerAdrs1");
            node.InnerText = address[0]["CustomerAdrs1"].ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("CustomerAdrs2");
            node.InnerText = address[0]["CustomerAdrs2"].ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("CustomerAdrs3");
            node.InnerText = address[0]["CustomerAdrs3"].ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("CustomerCity");
            node.InnerText = address[0]["CustomerCity"].ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("StateAbv");
            node.InnerText = address[0]["StateAbv"].ToString();
            customerNode.AppendChild(node);

            node = xml.CreateElement("ZipCode");
            node.InnerText = address[0]["ZIPCode"].ToString();
            customerNode.AppendChild(node);

            StringBuilder stringBuilder = new StringBuilder();
            StringWriter stringWriter = new StringWriter(stringBuilder);
            // The document is serialized to a string through a StringWriter and handed to the
            // provider along with the owning form and the company ID.
            xml.Save(stringWriter);
            stringWriter.Close();
            stringWriter.Dispose();

            //For Billing Credit Review Service.
            creditReviewProvider.ProcessRequest(this.FindForm(), NORDABEXInit.CompanyID, stringBuilder.ToString());
        }

        #endregion Implementation


    }

}
