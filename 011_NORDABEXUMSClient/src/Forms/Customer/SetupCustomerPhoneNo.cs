/*
 * Lets a user enter or edit one phone number for a customer or one of its contacts, working on a
 * DataTable of phone rows held in dtbCustPhone. PreLoadData first binds the phone-type combo from
 * a remote PrePopulateCustomer call, and isFormLoading keeps the selection handler quiet while it
 * does so. FormLoad then settles which table to use, adds a Mode column and fills the controls
 * from a matching row through DisplayCustomerPhone and DisplayValues. When the user picks a type
 * that already has a number, the handler offers to edit that row instead. Save, only under a
 * CustomerControlPanel parent, writes the controls into the row of the selected type through
 * AddPhoneForType, moves the primary flag, and for a stored customer sends that row to the remote
 * ICustomer service.
 */
using System;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// Edit dialog whose load, display and save steps all read and write the shared dtbCustPhone
    /// table, scoped by CustomerID, ContactID and PhoneType set by the caller.
    /// </summary>
    public class SetupCustomerPhoneNo : NordabexBaseEditForm
    {
        #region Declare Controls
        private FWK.UI.GroupBox.NordabexGroupBox grpPhoneDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPhoneNo;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAreaCode;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsPrimary;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPhoneTypeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgExtention;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPhoneNoDescription;
        #endregion Declare Controls

        private System.ComponentModel.IContainer components;
        private int intButtonMode; //Stores Create or Edit mode
        private int intCustomerID;
        private int intContactID;
        /// <summary>
        /// A value above zero fixes the phone type the form works on; zero lets the user choose it
        /// in the combo.
        /// </summary>
        private int intPhoneType;
        private int intCompanyID;
        /// <summary>
        /// True only while PreLoadData binds the combo, so the selection handler ignores the values
        /// set by binding.
        /// </summary>
        private bool isFormLoading;
        /// <summary>
        /// Backs RefreshRequired, which Save sets to true after a FacadeException.
        /// </summary>
        private bool blnIsRefresh;
        /// <summary>
        /// Phone rows being edited; supplied through CustPhone or taken from DataSource in
        /// FormLoad, and changed in place by the save methods.
        /// </summary>
        private DataTable dtbCustPhone = new DataTable();
        /// <summary>
        /// Read once when the form is constructed and written into the UserAltered column of every
        /// row this form changes.
        /// </summary>
        private int intUserAltered = NORDABEXInit.UserIDNo;

        private DataSet dsCustPhone = new DataSet();

        #region Constructor
        /// <summary>
        /// Only builds the controls; data and scope arrive later through the properties and the
        /// base form's load hooks.
        /// </summary>
        public SetupCustomerPhoneNo()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Dispose logic
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it the components registered with it, only
            // on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose logic

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the group box with tab order phone type 10, area code 20, phone no 30,
        /// extension 35, description 37, primary checkbox 40 and OK/Cancel 50, marks type, area
        /// code and phone no as mandatory, caps area code at 6 characters and the other text boxes
        /// at 25, and wires the combo's value-changed event to
        /// lcgPhoneTypeID_ComboBoxSelectedValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpPhoneDetails = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgExtention = new NordabexLblStrTxtGrp();
            this.chkIsPrimary = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgPhoneNo = new NordabexLblStrTxtGrp();
            this.ltgAreaCode = new NordabexLblStrTxtGrp();
            this.ltgPhoneNoDescription = new NordabexLblStrTxtGrp();
            this.lcgPhoneTypeID = new NordabexLblComboGrp();
            this.grpPhoneDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(209, 163);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            // 
            // grpPhoneDetails
            // 
            this.grpPhoneDetails.Controls.Add(this.ltgExtention);
            this.grpPhoneDetails.Controls.Add(this.chkIsPrimary);
            this.grpPhoneDetails.Controls.Add(this.ltgPhoneNo);
            this.grpPhoneDetails.Controls.Add(this.ltgAreaCode);
            this.grpPhoneDetails.Controls.Add(this.lcgPhoneTypeID);
            this.grpPhoneDetails.Controls.Add(this.ltgPhoneNoDescription);
            this.grpPhoneDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPhoneDetails.Location = new System.Drawing.Point(10, 10);
            this.grpPhoneDetails.Name = "grpPhoneDetails";
            this.grpPhoneDetails.Size = new System.Drawing.Size(354, 155);
            this.grpPhoneDetails.TabIndex = 1;
            this.grpPhoneDetails.TabStop = false;
            this.grpPhoneDetails.Tag = "grpPhoneDetails";
            this.grpPhoneDetails.Text = "Phone details";
            // 
            // ltgExtention
            // 
            this.ltgExtention.Expression = "";
            this.ltgExtention.IsMandatory = false;
            this.ltgExtention.IsRequired = false;
            this.ltgExtention.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgExtention.LabelTabIndex = 0;
            this.ltgExtention.LabelText = "Extention:";
            this.ltgExtention.LabelWidth = 55;
            this.ltgExtention.Length = 0;
            this.ltgExtention.Location = new System.Drawing.Point(243, 67);
            this.ltgExtention.Name = "ltgExtention";
            this.ltgExtention.Size = new System.Drawing.Size(100, 36);
            this.ltgExtention.TabIndex = 35;
            this.ltgExtention.Tag = "ltgExtention";
            this.ltgExtention.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgExtention.TextBoxCausesValidation = true;
            this.ltgExtention.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgExtention.TextBoxEnabled = true;
            this.ltgExtention.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgExtention.TextBoxHeight = 20;
            this.ltgExtention.TextBoxMaxLength = 25;
            this.ltgExtention.TextBoxMultiline = false;
            this.ltgExtention.TextBoxPasswordChar = '\0';
            this.ltgExtention.TextBoxReadOnly = false;
            this.ltgExtention.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgExtention.TextBoxTabIndex = 1;
            this.ltgExtention.TextBoxText = "";
            this.ltgExtention.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgExtention.TextBoxWidth = 100;
            this.ltgExtention.Type = FWK.UI.StringValidationExpression.IntegerNumeric;
            this.ltgExtention.ViewEnabled = false;
            // 
            // chkIsPrimary
            // 
            this.chkIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPrimary.Location = new System.Drawing.Point(240, 120);
            this.chkIsPrimary.Name = "chkIsPrimary";
            this.chkIsPrimary.Size = new System.Drawing.Size(112, 15);
            this.chkIsPrimary.TabIndex = 40;
            this.chkIsPrimary.Tag = "chkIsPrimary";
            this.chkIsPrimary.Text = "Primary phone no.";
            // 
            // ltgPhoneNo
            // 
            this.ltgPhoneNo.Expression = "";
            this.ltgPhoneNo.IsMandatory = true;
            this.ltgPhoneNo.IsRequired = false;
            this.ltgPhoneNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgPhoneNo.LabelTabIndex = 0;
            this.ltgPhoneNo.LabelText = "Phone no:";
            this.ltgPhoneNo.LabelWidth = 56;
            this.ltgPhoneNo.Length = 0;
            this.ltgPhoneNo.Location = new System.Drawing.Point(87, 67);
            this.ltgPhoneNo.Name = "ltgPhoneNo";
            this.ltgPhoneNo.Size = new System.Drawing.Size(146, 36);
            this.ltgPhoneNo.TabIndex = 30;
            this.ltgPhoneNo.Tag = "ltgPhoneNo";
            this.ltgPhoneNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPhoneNo.TextBoxCausesValidation = true;
            this.ltgPhoneNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPhoneNo.TextBoxEnabled = true;
            this.ltgPhoneNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPhoneNo.TextBoxHeight = 20;
            this.ltgPhoneNo.TextBoxMaxLength = 25;
            this.ltgPhoneNo.TextBoxMultiline = false;
            this.ltgPhoneNo.TextBoxPasswordChar = '\0';
            this.ltgPhoneNo.TextBoxReadOnly = false;
            this.ltgPhoneNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPhoneNo.TextBoxTabIndex = 1;
            this.ltgPhoneNo.TextBoxText = "";
            this.ltgPhoneNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPhoneNo.TextBoxWidth = 146;
            this.ltgPhoneNo.Type = FWK.UI.StringValidationExpression.PhoneNumberRest;
            this.ltgPhoneNo.ViewEnabled = false;
            // 
            // ltgAreaCode
            // 
            this.ltgAreaCode.Expression = "";
            this.ltgAreaCode.IsMandatory = true;
            this.ltgAreaCode.IsRequired = false;
            this.ltgAreaCode.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgAreaCode.LabelTabIndex = 0;
            this.ltgAreaCode.LabelText = "Area code:";
            this.ltgAreaCode.LabelWidth = 59;
            this.ltgAreaCode.Length = 0;
            this.ltgAreaCode.Location = new System.Drawing.Point(10, 67);
            this.ltgAreaCode.Name = "ltgAreaCode";
            this.ltgAreaCode.Size = new System.Drawing.Size(67, 36);
            this.ltgAreaCode.TabIndex = 20;
            this.ltgAreaCode.Tag = "ltgAreaCode";
            this.ltgAreaCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAreaCode.TextBoxCausesValidation = true;
            this.ltgAreaCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAreaCode.TextBoxEnabled = true;
            this.ltgAreaCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAreaCode.TextBoxHeight = 20;
            this.ltgAreaCode.TextBoxMaxLength = 6;
            this.ltgAreaCode.TextBoxMultiline = false;
            this.ltgAreaCode.TextBoxPasswordChar = '\0';
            this.ltgAreaCode.TextBoxReadOnly = false;
            this.ltgAreaCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAreaCode.TextBoxTabIndex = 1;
            this.ltgAreaCode.TextBoxText = "";
            this.ltgAreaCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAreaCode.TextBoxWidth = 67;
            this.ltgAreaCode.Type = FWK.UI.StringValidationExpression.LimitedDigitLengthStr;
            this.ltgAreaCode.ViewEnabled = false;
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
            this.lcgPhoneTypeID.ComboBoxWidth = 334;
            this.lcgPhoneTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgPhoneTypeID.IsMandatory = true;
            this.lcgPhoneTypeID.IsRequired = false;
            this.lcgPhoneTypeID.LabelTabIndex = 0;
            this.lcgPhoneTypeID.LabelText = "Phone type:";
            this.lcgPhoneTypeID.LabelWidth = 64;
            this.lcgPhoneTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgPhoneTypeID.Name = "lcgPhoneTypeID";
            this.lcgPhoneTypeID.Size = new System.Drawing.Size(334, 37);
            this.lcgPhoneTypeID.TabIndex = 10;
            this.lcgPhoneTypeID.Tag = "lcgPhoneTypeID";
            this.lcgPhoneTypeID.ViewEnabled = false;
            this.lcgPhoneTypeID.ComboBoxSelectedValueChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgPhoneTypeID_ComboBoxSelectedValueChanged);
            // 
            // ltgPhoneNoDescription
            // 
            this.ltgPhoneNoDescription.Expression = "";
            this.ltgPhoneNoDescription.IsMandatory = false;
            this.ltgPhoneNoDescription.IsRequired = false;
            this.ltgPhoneNoDescription.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgPhoneNoDescription.LabelTabIndex = 0;
            this.ltgPhoneNoDescription.LabelText = "Phone No. Description:";
            this.ltgPhoneNoDescription.LabelWidth = 59;
            this.ltgPhoneNoDescription.Length = 0;
            this.ltgPhoneNoDescription.Location = new System.Drawing.Point(10, 113);
            this.ltgPhoneNoDescription.Name = "ltgPhoneNoDescription";
            this.ltgPhoneNoDescription.Size = new System.Drawing.Size(130, 36);
            this.ltgPhoneNoDescription.TabIndex = 37;
            this.ltgPhoneNoDescription.Tag = "ltgPhoneNoDescription";
            this.ltgPhoneNoDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPhoneNoDescription.TextBoxCausesValidation = true;
            this.ltgPhoneNoDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPhoneNoDescription.TextBoxEnabled = true;
            this.ltgPhoneNoDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPhoneNoDescription.TextBoxHeight = 20;
            this.ltgPhoneNoDescription.TextBoxMaxLength = 25;
            this.ltgPhoneNoDescription.TextBoxMultiline = false;
            this.ltgPhoneNoDescription.TextBoxPasswordChar = '\0';
            this.ltgPhoneNoDescription.TextBoxReadOnly = false;
            this.ltgPhoneNoDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPhoneNoDescription.TextBoxTabIndex = 1;
            this.ltgPhoneNoDescription.TextBoxText = "";
            this.ltgPhoneNoDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPhoneNoDescription.TextBoxWidth = 67;
            this.ltgPhoneNoDescription.Type = FWK.UI.StringValidationExpression.NotAllowedChar;
            this.ltgPhoneNoDescription.ViewEnabled = false;
            // 
            // SetupCustomerPhoneNo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(374, 193);
            this.Controls.Add(this.grpPhoneDetails);
            this.Name = "SetupCustomerPhoneNo";
            this.Tag = "SetupPhoneNo";
            this.Text = "Setup Customer Phone No";
            this.Controls.SetChildIndex(this.grpPhoneDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpPhoneDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Methods

        #region Base 

        /// <summary>
        /// Picks the table to work on, makes sure it has a Mode column, sets whether the type combo
        /// can change, then shows the matching row.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // Outside a CustomerControlPanel the table comes from DataSource in ButtonMode 2,
                // or in ButtonMode 3 when DataSource is set; under a CustomerControlPanel the
                // table set through CustPhone is kept. In mode 2 a null DataSource yields a null
                // table, which the checks below tolerate.
                if (!(this.FormParent.GetType() == typeof(CustomerControlPanel)))
                {
                    if (this.ButtonMode == 2 || (this.ButtonMode == 3 && this.DataSource != null))
                    {
                        dtbCustPhone = (DataTable)this.DataSource;
                    }
                }

                // AddPhoneForType writes a "Mode" value into rows, which fails on a table without
                // that column, so it is added here once.
                if (dtbCustPhone != null && !dtbCustPhone.Columns.Contains("Mode"))
                {
                    dtbCustPhone.Columns.Add("Mode", typeof(int));
                }

                // With ButtonMode 1 and a fixed PhoneType the combo is locked to that type; for
                // type 2 the extension box is disabled as well.
                if (this.ButtonMode == 1 && this.intPhoneType > 0)
                {
                    this.lcgPhoneTypeID.NordabexCombo.Enabled = false;
                    this.lcgPhoneTypeID.NordabexCombo.SelectedValue = this.intPhoneType;

                    if (this.intPhoneType == 2)
                    {
                        this.ltgExtention.EnableControl(false);
                    }
                }
                else
                {
                    this.lcgPhoneTypeID.NordabexCombo.Enabled = true;
                }

                // Runs last so the table and combo state above are already in place when values
                // are filled in.
                DisplayCustomerPhone();
            }
            catch (FacadeException fe)
            {
                // Facade errors show their own message; any other error is formatted by
                // CustomMessage as a UI error.
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UIError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns true once the combo is bound; on any error it shows the message and returns
        /// false.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Raised around the binding so lcgPhoneTypeID_ComboBoxSelectedValueChanged does
                // not treat the binding's value changes as a user choice.
                this.isFormLoading = true;
                intCompanyID = NORDABEXInit.CompanyID;
                PrePopulateCombo(this.intCompanyID);
                this.isFormLoading = false;

                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UIError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return false;
        }

        #endregion Base

        #region Load and Save logic
        /// <summary>
        /// Acts only under a CustomerControlPanel parent, after loading, with a value selected and
        /// no fixed PhoneType. If a row with the chosen type and a non-null PhoneNo already exists,
        /// limited to the contact when ContactID is set, the user can switch to editing it
        /// (FormMode 2, combo locked, values shown) or the selection is reset.
        /// </summary>
        private void lcgPhoneTypeID_ComboBoxSelectedValueChanged()
        {
            try
            {
                if (this.FormParent.GetType() == typeof(CustomerControlPanel) && !isFormLoading && lcgPhoneTypeID.ComboBoxSelectedValue != null && PhoneType == 0)
                {
                    if (ContactID > 0)
                    {                        
                        // For type 3 and contact 7 the filter reads "PhoneTypeID = 3 AND PhoneNo
                        // IS NOT NULL AND ContactID = 7".
                        DataRow[] rows = dtbCustPhone.Select("PhoneTypeID = " + Convert.ToUInt16(lcgPhoneTypeID.ComboBoxSelectedValue).ToString() + " AND PhoneNo IS NOT NULL AND ContactID = " + ContactID);                        
                        if (rows.Length > 0)
                        {
                            if (MessageBox.Show(this, "Phone number for selected type already exist for this contact. Do you want to edit the same?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                this.FormMode = 2; // set edit mode
                                lcgPhoneTypeID.EnableControl(false);
                                DisplayValues(rows);
                            }
                            else
                            {
                                // Clears the selection so the user must pick another type.
                                lcgPhoneTypeID.ComboBoxSelectedValue = -1;
                            }
                        }
                    }
                    else
                    {
                        // Customer-level lookup: same type filter without any ContactID limit.
                        DataRow[] rows = dtbCustPhone.Select("PhoneTypeID = " + Convert.ToUInt16(lcgPhoneTypeID.ComboBoxSelectedValue).ToString() + " AND PhoneNo IS NOT NULL");
                        if (rows.Length > 0)
                        {
                            if (MessageBox.Show(this, "Phone number for selected type already exist for this customer. Do you want to edit the same?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                this.FormMode = 2; // set edit mode
                                lcgPhoneTypeID.EnableControl(false);
                                DisplayValues(rows);
                            }
                            else
                            {
                                lcgPhoneTypeID.ComboBoxSelectedValue = -1;
                            }
                        }
                    }                    
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UIError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fetches the company's lookup DataSet remotely and binds its "PhoneType" table, showing
        /// PhoneType and using PhoneTypeID as the value.
        /// </summary>
        private void PrePopulateCombo(int companyid)
        {
            DataSet dsCustPhone = new DataSet();
            dsCustPhone = RemoteObjects.Invoke<ICustomerUtils, DataSet>(obj => obj.PrePopulateCustomer(companyid));

            this.lcgPhoneTypeID.Bind(dsCustPhone.Tables["PhoneType"], "PhoneType", "PhoneTypeID");

            // In FormMode 1 the selection is cleared so no type is preselected after binding.
            if (this.FormMode == 1)
            {
                this.lcgPhoneTypeID.ComboBoxSelectedValue = -1;
            }
        }

        /// <summary>
        /// Returns true only when the parent is a CustomerControlPanel; with no parent or any other
        /// parent nothing is written and false is returned.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (this.FormParent != null)
                {
                    if (this.FormParent.GetType() == typeof(CustomerControlPanel))
                    {
                        if (dtbCustPhone != null)
                        {
                            if (ContactID > 0)
                            {
                                AddPhoneForType(dtbCustPhone);
                            }
                            else
                            {
                                AddPhoneForType(dtbCustPhone);
                            }
                        }

                        // A customer with ID 0 is not stored yet, so the row only stays in the
                        // table and the parent is told its state changed; a stored customer's row
                        // was already sent inside AddPhoneForType.
                        if (this.CustomerID == 0)
                        {
                            this.FormParent.NotifyStateChange();
                        }
                        return true;
                    }
                }
            }
            catch (FacadeException fe)
            {
                // The facade message is formatted with the eprValidate error provider, and
                // RefreshRequired tells the caller its data may need reloading.
                MessageBox.Show(this, CustomMessage.Get(fe, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.RefreshRequired = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UIError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }
        #endregion Load and Save logic

        #region Private Methods

        #region Save methods

        /// <summary>
        /// Add the values of phone number in data table
        /// </summary>
        /// <param name="phoneTable"></param>
        private void AddPhone(DataTable phoneTable)
        {
            // Reuses the first row of phoneTable when there is one; otherwise fills a detached new
            // row and loads its values at the end.
            DataRow newRow = null;

            if (dtbCustPhone != null)
            {
                if (phoneTable.Rows.Count == 0) // If data table does not contain any rows in it-> Create a new row & add values
                {
                    newRow = phoneTable.NewRow();
                }
                if (phoneTable.Rows.Count > 0) // If data table contain atleast 1 row-> Use the same row & edit the values
                {
                    newRow = phoneTable.Rows[0];
                    newRow.BeginEdit();
                }

                newRow["CustomerID"] = this.intCustomerID;
                newRow["PhoneTypeID"] = this.lcgPhoneTypeID.NordabexCombo.SelectedValue;
                newRow["PhoneType"] = this.lcgPhoneTypeID.NordabexCombo.Text.Trim();
                newRow["AreaCode"] = this.ltgAreaCode.NordabexTextBox.Text.Trim();
                newRow["PhoneNo"] = this.ltgPhoneNo.NordabexTextBox.Text.Trim();
                newRow["PhoneNoDesc"] = this.ltgPhoneNoDescription.NordabexTextBox.Text.Trim();
                newRow["Extention"] = this.ltgExtention.NordabexTextBox.Text.Trim();
                newRow["UserAltered"] = intUserAltered;
                newRow["DateAltered"] = DateTime.Now;
                newRow["Mode"] = 1;
                // A number saved in Add button mode, or with the box checked, is marked primary;
                // otherwise it is not.
                if (this.ButtonMode.Equals((int)FWK.UI.FormMode.Add) || this.chkIsPrimary.Checked)
                {
                    newRow["IsPrimary"] = true;
                }
                else
                {
                    newRow["IsPrimary"] = false;
                }
                // The detached row is not in the table yet, so its values go in through
                // LoadDataRow with accept changes set, which adds them as an unchanged row.
                if (phoneTable.Rows.Count == 0)
                {
                    object[] itemArray = newRow.ItemArray;
                    if (itemArray.Length > 0)
                    {
                        phoneTable.LoadDataRow(itemArray, true);
                    }
                }
                else if (phoneTable.Rows.Count > 0)
                {
                    // Commits the edit opened on the existing row.
                    newRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Add the values of phone number in data table
        /// </summary>
        /// <param name="phoneTable"></param>
        private void AddPhoneForType(DataTable phoneTable)
        {
            // Updates the table row for the selected type within the current scope, sets its Mode
            // and primary flag, and for a stored customer's own phone sends it to the server.
            string condition = string.Empty;
            string conditionprenull = string.Empty;
            if (ContactID > 0)
            {
                // For type 4 and contact 12 the filters are "PhoneTypeID = 4 AND ContactID = 12"
                // and "IsPrimary = 1 AND ContactID = 12".
                condition = "PhoneTypeID = " + Convert.ToUInt16(this.lcgPhoneTypeID.ComboBoxSelectedValue).ToString() + " AND ContactID = " + ContactID;
                conditionprenull = "IsPrimary = 1 AND ContactID = " + ContactID;
            }
            else
            {
                condition = "PhoneTypeID = " + Convert.ToUInt16(this.lcgPhoneTypeID.ComboBoxSelectedValue).ToString();
                conditionprenull = "IsPrimary = 1";
            }

            DataRow[] newRow = phoneTable.Select(condition);
            DataRow[] nullPrimaryPhoneNo = phoneTable.Select(conditionprenull);
            // When no row has the selected type in this scope, the method changes nothing.
            if (newRow.Length > 0)
            {
                newRow[0].BeginEdit();
                newRow[0]["CustomerID"] = this.intCustomerID;
                newRow[0]["PhoneTypeID"] = this.lcgPhoneTypeID.NordabexCombo.SelectedValue;
                newRow[0]["PhoneType"] = this.lcgPhoneTypeID.NordabexCombo.Text.Trim();
                newRow[0]["AreaCode"] = this.ltgAreaCode.NordabexTextBox.Text.Trim();
                newRow[0]["PhoneNo"] = this.ltgPhoneNo.NordabexTextBox.Text.Trim();
                newRow[0]["PhoneNoDesc"] = this.ltgPhoneNoDescription.NordabexTextBox.Text.Trim();
                newRow[0]["Extention"] = this.ltgExtention.NordabexTextBox.Text.Trim();
                newRow[0]["UserAltered"] = intUserAltered;
                newRow[0]["DateAltered"] = DateTime.Now;
                
                // Mode stays Add unless the row already carries a positive database ID,
                // ContactPhoneID for contacts or CustomerPhoneID otherwise; DBNull or 0 means the
                // phone is not stored yet.
                int Mode = (int)FWK.UI.FormMode.Add;
                if (ContactID > 0)
                {
                    if (newRow[0]["ContactPhoneID"] != DBNull.Value && Convert.ToInt32(newRow[0]["ContactPhoneID"]) > 0)
                    {
                        Mode = (int)FWK.UI.FormMode.Edit;
                    }
                }
                else
                {
                    if (newRow[0]["CustomerPhoneID"] != DBNull.Value && Convert.ToInt32(newRow[0]["CustomerPhoneID"]) > 0)
                    {
                        Mode = (int)FWK.UI.FormMode.Edit;
                    }
                }
                newRow[0]["Mode"] = Mode;

                // The old primary is cleared before this row is set, so when the matched row was
                // itself the primary it still ends up true.
                if (this.chkIsPrimary.Checked)
                {
                    if (nullPrimaryPhoneNo.Length > 0)
                    {
                        nullPrimaryPhoneNo[0]["IsPrimary"] = false;
                    }
                    newRow[0]["IsPrimary"] = this.chkIsPrimary.Checked;
                }
                else
                {
                    // Unchecked: this row becomes primary only if none in the scope is; otherwise
                    // its flag is left as it was.
                    if (nullPrimaryPhoneNo.Length <= 0)
                    {
                        newRow[0]["IsPrimary"] = true;
                    }
                }

                newRow[0].EndEdit();

                // Only a stored customer's own phone is sent at once; contact phones and phones of
                // unsaved customers stay in the table for the caller.
                if (CustomerID > 0 && ContactID == 0)
                {
                    object[] itemArray = newRow[0].ItemArray;
                    // Clone copies just the schema, so the DataSet holds this one row and its XML
                    // goes to CreateCustomerPhone or CustomerPhoneEdit depending on Mode.
                    DataTable dt = phoneTable.Clone();
                    DataSet dsPhone = new DataSet();
                    dt.Rows.Add(itemArray);
                    dsPhone.Tables.Add(dt);

                    if (Mode == (int)FWK.UI.FormMode.Add)
                    {
                        RemoteObjects.Invoke<ICustomer>(obj => obj.CreateCustomerPhone(dsPhone.GetXml()));
                    }
                    else
                    {
                        RemoteObjects.Invoke<ICustomer>(obj => obj.CustomerPhoneEdit(dsPhone.GetXml()));
                    }
                }
            }
        }

        /// <summary>
        /// Edit the values of phone number in data table
        /// </summary>
        /// <param name="phoneTable"></param>
        private void EditPhone(DataTable phoneTable)
        {
            // Updates the row of the selected type, or when none exists builds one in an empty
            // copy of the table and loads it in.
            if (phoneTable != null && phoneTable.Rows.Count > 0)
            {
                DataRow[] newRow = phoneTable.Select("PhoneTypeID = " + this.lcgPhoneTypeID.NordabexCombo.SelectedValue?.ToString());
                if (newRow.Length > 0)
                {
                    newRow[0].BeginEdit();

                    newRow[0]["CustomerID"] = this.intCustomerID;
                    newRow[0]["PhoneTypeID"] = this.lcgPhoneTypeID.NordabexCombo.SelectedValue;
                    newRow[0]["PhoneType"] = this.lcgPhoneTypeID.NordabexCombo.Text.Trim();
                    newRow[0]["AreaCode"] = this.ltgAreaCode.NordabexTextBox.Text.Trim();
                    newRow[0]["PhoneNo"] = this.ltgPhoneNo.NordabexTextBox.Text.Trim();
                    newRow[0]["PhoneNoDesc"] = this.ltgPhoneNoDescription.NordabexTextBox.Text.Trim();
                    newRow[0]["Extention"] = this.ltgExtention.NordabexTextBox.Text.Trim();
                    newRow[0]["UserAltered"] = intUserAltered;
                    
                    // Clears every primary flag in the table before marking this row, so only this
                    // row stays primary.
                    if (this.ButtonMode.Equals((int)FWK.UI.FormMode.Add) || this.chkIsPrimary.Checked)
                    {
                        UpdatePrimaryPhone(phoneTable);
                        newRow[0]["IsPrimary"] = true;
                    }
                    else
                    {
                        newRow[0]["IsPrimary"] = false;
                    }
                    // In Add form mode the row gets Mode 1 and a new DateAltered; in Edit mode it
                    // gets Mode 2 and DateAltered is kept.
                    if (this.FormMode == (int)FWK.UI.FormMode.Add)
                    {
                        newRow[0]["DateAltered"] = DateTime.Now;
                        newRow[0]["Mode"] = 1;
                    }
                    else if (this.FormMode == (int)FWK.UI.FormMode.Edit)
                    {
                        newRow[0]["Mode"] = 2;
                    }
                    newRow[0].EndEdit();
                }
                else
                {
                    // Copy then Clear leaves an empty table with the same columns, so AddPhone
                    // takes its new-row branch and fills dt.Rows[0].
                    DataTable dt = phoneTable.Copy();
                    dt.Clear();
                    AddPhone(dt);

                    // Old primary flags are cleared before the new row is loaded, so the new row's
                    // own IsPrimary value is not reset.
                    UpdatePrimaryPhone(phoneTable);
                    object[] newValues = dt.Rows[0].ItemArray;
                    if (newValues.Length > 0)
                    {
                        phoneTable.LoadDataRow(newValues, true);
                    }
                }

            }
        }
        #endregion Save methods

        /// <summary>
        /// Runs only under the same Add-mode-or-checked rule as its callers; "True" is the string
        /// form of a boolean true, so every primary row is cleared.
        /// </summary>
        private void UpdatePrimaryPhone(DataTable phoneTable)
        {
            if (this.ButtonMode.Equals((int)FWK.UI.FormMode.Add) || this.chkIsPrimary.Checked)
            {
                foreach (DataRow dr in phoneTable.Rows)
                {
                    if (dr["IsPrimary"].ToString() == "True")
                    {
                        dr["IsPrimary"] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Display the phone numbers in respective text boxes
        /// </summary>
        private void DisplayCustomerPhone()
        {
            // Three separate checks: in Add mode with no fixed type the primary row is shown, in
            // Add mode with a fixed type that type's row is shown, and in ButtonMode 3 the row is
            // chosen by PhoneType and ContactID under a CustomerControlPanel, or the first row
            // with a positive type otherwise.
            if (this.ButtonMode == (int)FWK.UI.FormMode.Add && dtbCustPhone != null && dtbCustPhone.Rows.Count > 0 && intPhoneType == 0)
            {
                DataRow[] dr = dtbCustPhone.Select("IsPrimary = true");
                if (dr.Length > 0)
                {
                    DisplayValues(dr);
                }
            }
            if (this.ButtonMode == (int)FWK.UI.FormMode.Add && dtbCustPhone != null &&
                dtbCustPhone.Rows.Count > 0 && intPhoneType > 0)
            {
                DataRow[] dr = dtbCustPhone.Select("PhoneTypeID = " + intPhoneType);
                if (dr.Length > 0)
                {
                    DisplayValues(dr);
                }
            }
            if (this.ButtonMode == 3 && dtbCustPhone != null && dtbCustPhone.Rows.Count > 0)
            {
                string condition = string.Empty;
                if (this.FormParent.GetType() == typeof(CustomerControlPanel))
                {
                    if (ContactID > 0)
                    {
                        condition = "PhoneTypeID = " + PhoneType.ToString() + " AND ContactID = " + ContactID;
                    }
                    else
                    {
                        condition = "PhoneTypeID = " + PhoneType.ToString();
                    }
                }
                else
                {
                    condition = "PhoneTypeID > 0";
                }
                DataRow[] dr = dtbCustPhone.Select(condition);
                if (dr.Length > 0)
                {
                    DisplayValues(dr);
                }
            }
        }

        /// <summary>
        /// Shows only the first of the given rows; ButtonMode 3 also locks the type combo.
        /// </summary>
        private void DisplayValues(DataRow[] phoneRow)
        {
            if (this.ButtonMode == 3)
            {
                this.lcgPhoneTypeID.NordabexCombo.Enabled = false;
            }

            this.lcgPhoneTypeID.NordabexCombo.SelectedValue = phoneRow[0]["PhoneTypeID"];
            this.ltgAreaCode.NordabexTextBox.Text = phoneRow[0]["AreaCode"].ToString();
            this.ltgPhoneNo.NordabexTextBox.Text = phoneRow[0]["PhoneNo"].ToString();
            this.ltgPhoneNoDescription.NordabexTextBox.Text = phoneRow[0]["PhoneNoDesc"].ToString();
            this.ltgExtention.NordabexTextBox.Text = phoneRow[0]["Extention"].ToString();
            // A DBNull IsPrimary is shown as unchecked.
            if (phoneRow[0]["IsPrimary"] != DBNull.Value)
            {
                this.chkIsPrimary.Checked = Convert.ToBoolean(phoneRow[0]["IsPrimary"]);
            }
            else
            {
                this.chkIsPrimary.Checked = false;
            }
            // A primary number's checkbox is disabled, so its primary status can't be unchecked
            // from this form.
            if (this.chkIsPrimary.Checked)
            {
                this.chkIsPrimary.Enabled = false;
            }
            else
            {
                this.chkIsPrimary.Enabled = true;
            }
        }
        #endregion Private Methods

        #endregion Methods

        #region Properties
        /// <summary>
        /// Compared with 1, 2 and 3 and with FormMode values to choose how the form loads and
        /// saves.
        /// </summary>
        public int ButtonMode
        {
            set { intButtonMode = value; }
            get { return intButtonMode; }
        }

        /// <summary>
        /// The caller's table; the save methods change this same instance, so the caller sees the
        /// new or edited rows.
        /// </summary>
        public DataTable CustPhone
        {
            set { dtbCustPhone = value; }
            get { return dtbCustPhone; }
        }

        /// <summary>
        /// Zero means the customer is not stored yet; Save then notifies the parent instead of
        /// calling the server.
        /// </summary>
        public int CustomerID
        {
            set { intCustomerID = value; }
            get { return intCustomerID; }
        }
        /// <summary>
        /// A value above zero limits every lookup and the primary rule to that contact's rows.
        /// </summary>
        public int ContactID
        {
            set { intContactID = value; }
            get { return intContactID; }
        }

        /// <summary>
        /// A value above zero fixes the type and skips the duplicate-type prompt.
        /// </summary>
        public int PhoneType
        {
            set { intPhoneType = value; }
            get { return intPhoneType; }
        }

        /// <summary>
        /// Set to true after a failed Save so the caller can reload its data.
        /// </summary>
        public bool RefreshRequired
        {
            set { blnIsRefresh = value; }
            get { return blnIsRefresh; }
        }
        #endregion Properties
    }
}
