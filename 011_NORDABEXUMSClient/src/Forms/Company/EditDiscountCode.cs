/*
 * A Windows Forms dialog that adds or edits one discount record, held as the first row of
 * dtbDiscount. PreLoadData fills the comparison-method combo, then either fetches the discount
 * from the remote ICompany service (Edit mode) or builds a blank row with defaults. It then
 * appends the UserAltered and CompanyID columns if missing and syncs the IsDiscountDate checkbox.
 * FormLoad binds the controls and applies the upper-case setting. Save copies the checkbox into
 * the row, turns the form's DataSource into XML and sends it to CreateDiscount or EditDiscount
 * depending on FormMode.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Modify Discount
    /// </summary>
    public class EditDiscountCode : FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Properties

        private FWK.UI.GroupBox.NordabexGroupBox grpDiscountDetails;
        private FWK.UI.GroupBox.NordabexGroupBox grpComparativeCalculationMethodology;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDiscountCode;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDiscount;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCCMID;
        private System.ComponentModel.IContainer components;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgExpirationDays;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgFixedCost;
        /// <summary>
        /// Every read and write of the discount goes through Rows[0] of this table; it is disposed
        /// together with the form.
        /// </summary>
        private DataTable dtbDiscount = null;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgVarCost;
        /// <summary>
        /// In Edit mode PreLoadData overwrites this with the DiscountID taken from the incoming
        /// DataSource.
        /// </summary>
        private int intdiscountId;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsDiscountDate;
   
        #endregion

        #region Constructor

        /// <summary>
        /// Create an instance of EditDiscountCode form
        /// </summary>
        public EditDiscountCode()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dtbDiscount is disposed only inside this check, so it is released only when the
                // designer container exists.
                if (components != null)
                {
                    components.Dispose();

                    if (dtbDiscount != null)
                    {
                        dtbDiscount.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the input limits the form relies on: the code is at most 6 characters, the
        /// description at most 25, the percentage 0 to 100 with scale 5, and the valid days 1 to
        /// 365. The fixed amount rejects negatives, and the comparison combo is a drop-down list.
        /// </summary>
        private void InitializeComponent()
        {


            this.components = new System.ComponentModel.Container();
            this.grpDiscountDetails = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDiscount = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgDiscountCode = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpComparativeCalculationMethodology = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgVarCost = new FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgFixedCost = new FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgExpirationDays = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgCCMID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkIsDiscountDate = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpDiscountDetails.SuspendLayout();
            this.grpComparativeCalculationMethodology.SuspendLayout();
            this.SuspendLayout();

            this.ocgOKCancel.Location = new System.Drawing.Point(151, 350);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 90;

            this.grpDiscountDetails.Controls.Add(this.ltgDiscount);
            this.grpDiscountDetails.Controls.Add(this.chkIsActive);
            this.grpDiscountDetails.Controls.Add(this.ltgDiscountCode);
            this.grpDiscountDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDiscountDetails.Location = new System.Drawing.Point(10, 10);
            this.grpDiscountDetails.Name = "grpDiscountDetails";
            this.grpDiscountDetails.Size = new System.Drawing.Size(298, 112);
            this.grpDiscountDetails.TabIndex = 1;
            this.grpDiscountDetails.TabStop = false;
            this.grpDiscountDetails.Tag = "grpDiscountDetails";
            this.grpDiscountDetails.Text = "DiscountDetails";

            this.ltgDiscount.Expression = "";
            this.ltgDiscount.IsMandatory = true;
            this.ltgDiscount.IsRequired = false;
            this.ltgDiscount.LabelTabIndex = 0;
            this.ltgDiscount.LabelText = "Description:";
            this.ltgDiscount.LabelWidth = 62;
            this.ltgDiscount.Length = 0;
            this.ltgDiscount.Location = new System.Drawing.Point(10, 66);
            this.ltgDiscount.Name = "ltgDiscount";
            this.ltgDiscount.Size = new System.Drawing.Size(278, 36);
            this.ltgDiscount.TabIndex = 30;
            this.ltgDiscount.Tag = "ltgDiscount";
            this.ltgDiscount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDiscount.TextBoxCausesValidation = true;
            this.ltgDiscount.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgDiscount.TextBoxEnabled = true;
            this.ltgDiscount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDiscount.TextBoxHeight = 20;
            this.ltgDiscount.TextBoxMaxLength = 25;
            this.ltgDiscount.TextBoxMultiline = false;
            this.ltgDiscount.TextBoxPasswordChar = '\0';
            this.ltgDiscount.TextBoxReadOnly = false;
            this.ltgDiscount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDiscount.TextBoxTabIndex = 2;
            this.ltgDiscount.TextBoxText = "";
            this.ltgDiscount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDiscount.TextBoxWidth = 278;
            this.ltgDiscount.Type = FWK.UI.StringValidationExpression.ExpressionAlphaNumeric;
            this.ltgDiscount.ViewEnabled = false;

            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(106, 37);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(104, 14);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";

            this.ltgDiscountCode.Expression = "";
            this.ltgDiscountCode.IsMandatory = true;
            this.ltgDiscountCode.IsRequired = false;
            this.ltgDiscountCode.LabelTabIndex = 0;
            this.ltgDiscountCode.LabelText = "Discount code:";
            this.ltgDiscountCode.LabelWidth = 76;
            this.ltgDiscountCode.Length = 0;
            this.ltgDiscountCode.Location = new System.Drawing.Point(10, 20);
            this.ltgDiscountCode.Name = "ltgDiscountCode";
            this.ltgDiscountCode.Size = new System.Drawing.Size(86, 36);
            this.ltgDiscountCode.TabIndex = 10;
            this.ltgDiscountCode.Tag = "ltgDiscountCode";
            this.ltgDiscountCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDiscountCode.TextBoxCausesValidation = true;
            this.ltgDiscountCode.TextBoxCharacterCasing = CharacterCasing.Upper;
            this.ltgDiscountCode.TextBoxEnabled = true;
            this.ltgDiscountCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDiscountCode.TextBoxHeight = 20;
            this.ltgDiscountCode.TextBoxMaxLength = 6;
            this.ltgDiscountCode.TextBoxMultiline = false;
            this.ltgDiscountCode.TextBoxPasswordChar = '\0';
            this.ltgDiscountCode.TextBoxReadOnly = false;
            this.ltgDiscountCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDiscountCode.TextBoxTabIndex = 2;
            this.ltgDiscountCode.TextBoxText = "";
            this.ltgDiscountCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDiscountCode.TextBoxWidth = 67;
            this.ltgDiscountCode.Type = FWK.UI.StringValidationExpression.ExpressionAlphaNumeric;
            this.ltgDiscountCode.ViewEnabled = false;

            this.grpComparativeCalculationMethodology.Controls.Add(this.ltgVarCost);
            this.grpComparativeCalculationMethodology.Controls.Add(this.ltgFixedCost);
            this.grpComparativeCalculationMethodology.Controls.Add(this.ltgExpirationDays);
            this.grpComparativeCalculationMethodology.Controls.Add(this.lcgCCMID);
            this.grpComparativeCalculationMethodology.Controls.Add(this.chkIsDiscountDate);
            this.grpComparativeCalculationMethodology.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpComparativeCalculationMethodology.Location = new System.Drawing.Point(10, 132);
            this.grpComparativeCalculationMethodology.Name = "grpComparativeCalculationMethodology";
            this.grpComparativeCalculationMethodology.Size = new System.Drawing.Size(298, 188);
            this.grpComparativeCalculationMethodology.TabIndex = 40;
            this.grpComparativeCalculationMethodology.TabStop = false;
            this.grpComparativeCalculationMethodology.Tag = "grpComparativeCalculationMethodology";
            this.grpComparativeCalculationMethodology.Text = "Calculation details";

            this.chkIsDiscountDate.AutoSize = true;
            this.chkIsDiscountDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDiscountDate.Location = new System.Drawing.Point(10, 20);
            this.chkIsDiscountDate.Name = "chkIsDiscountDate";
            this.chkIsDiscountDate.Size = new System.Drawing.Size(43, 18);
            this.chkIsDiscountDate.TabIndex = 0;
            this.chkIsDiscountDate.Tag = "chkIsDiscountDate";
            this.chkIsDiscountDate.Text = "Vaild until statement due date";
            this.chkIsDiscountDate.UseVisualStyleBackColor = true;
            this.chkIsDiscountDate.CheckedChanged += new System.EventHandler(this.chkIsDiscountDate_CheckedChanged);

            this.ltgVarCost.AllowNegative = true;
            this.ltgVarCost.compareValidation = false;
            this.ltgVarCost.ControlToCompare = null;
            this.ltgVarCost.IsMandatory = true;
            this.ltgVarCost.IsRequired = false;
            this.ltgVarCost.LabelTabIndex = 0;
            this.ltgVarCost.LabelText = "Percentage:";
            this.ltgVarCost.LabelWidth = 62;
            this.ltgVarCost.Location = new System.Drawing.Point(152, 90);
            this.ltgVarCost.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ltgVarCost.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgVarCost.Name = "ltgVarCost";
            this.ltgVarCost.Precision = ((byte)(8));
            this.ltgVarCost.Scale = ((byte)(5));
            this.ltgVarCost.Size = new System.Drawing.Size(135, 36);
            this.ltgVarCost.TabIndex = 70;
            this.ltgVarCost.Tag = "ltgVarCost";
            this.ltgVarCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgVarCost.TextBoxCausesValidation = true;
            this.ltgVarCost.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgVarCost.TextBoxEnabled = true;
            this.ltgVarCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgVarCost.TextBoxHeight = 20;
            this.ltgVarCost.TextBoxMaxLength = 16;
            this.ltgVarCost.TextBoxMultiline = false;
            this.ltgVarCost.TextBoxPasswordChar = '\0';
            this.ltgVarCost.TextBoxReadOnly = false;
            this.ltgVarCost.TextBoxTabIndex = 70;
            this.ltgVarCost.TextBoxText = "";
            this.ltgVarCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgVarCost.TextBoxWidth = 133;
            this.ltgVarCost.ValueToCompare = null;

            this.ltgFixedCost.AllowNegative = false;
            this.ltgFixedCost.compareValidation = false;
            this.ltgFixedCost.ControlToCompare = null;
            this.ltgFixedCost.IsMandatory = true;
            this.ltgFixedCost.IsRequired = false;
            this.ltgFixedCost.LabelTabIndex = 0;
            this.ltgFixedCost.LabelText = "Fixed amount:";
            this.ltgFixedCost.LabelWidth = 74;
            this.ltgFixedCost.Location = new System.Drawing.Point(10, 90);
            this.ltgFixedCost.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgFixedCost.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgFixedCost.Name = "ltgFixedCost";
            this.ltgFixedCost.Precision = ((byte)(12));
            this.ltgFixedCost.Scale = ((byte)(2));
            this.ltgFixedCost.Size = new System.Drawing.Size(130, 36);
            this.ltgFixedCost.TabIndex = 60;
            this.ltgFixedCost.Tag = "ltgFixedCost";
            this.ltgFixedCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFixedCost.TextBoxCausesValidation = true;
            this.ltgFixedCost.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgFixedCost.TextBoxEnabled = true;
            this.ltgFixedCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFixedCost.TextBoxHeight = 20;
            this.ltgFixedCost.TextBoxMaxLength = 13;
            this.ltgFixedCost.TextBoxMultiline = false;
            this.ltgFixedCost.TextBoxPasswordChar = '\0';
            this.ltgFixedCost.TextBoxReadOnly = false;
            this.ltgFixedCost.TextBoxTabIndex = 2;
            this.ltgFixedCost.TextBoxText = "";
            this.ltgFixedCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFixedCost.TextBoxWidth = 110;
            this.ltgFixedCost.ValueToCompare = null;

            this.ltgExpirationDays.AllowNegative = false;
            this.ltgExpirationDays.compareValidation = false;
            this.ltgExpirationDays.ControlToCompare = null;
            this.ltgExpirationDays.IsMandatory = true;
            this.ltgExpirationDays.IsRequired = false;
            this.ltgExpirationDays.LabelTabIndex = 0;
            this.ltgExpirationDays.LabelText = "Valid discount days:";
            this.ltgExpirationDays.LabelWidth = 101;
            this.ltgExpirationDays.Location = new System.Drawing.Point(10, 44);
            this.ltgExpirationDays.MaximumValue = 365;
            this.ltgExpirationDays.MinimumValue = 1;
            this.ltgExpirationDays.Name = "ltgExpirationDays";
            this.ltgExpirationDays.Size = new System.Drawing.Size(130, 36);
            this.ltgExpirationDays.TabIndex = 50;
            this.ltgExpirationDays.Tag = "ltgExpirationDays";
            this.ltgExpirationDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgExpirationDays.TextBoxCausesValidation = true;
            this.ltgExpirationDays.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgExpirationDays.TextBoxEnabled = true;
            this.ltgExpirationDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgExpirationDays.TextBoxHeight = 20;
            this.ltgExpirationDays.TextBoxMaxLength = 3;
            this.ltgExpirationDays.TextBoxMultiline = false;
            this.ltgExpirationDays.TextBoxPasswordChar = '\0';
            this.ltgExpirationDays.TextBoxReadOnly = false;
            this.ltgExpirationDays.TextBoxTabIndex = 2;
            this.ltgExpirationDays.TextBoxText = "";
            this.ltgExpirationDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgExpirationDays.TextBoxWidth = 130;
            this.ltgExpirationDays.ValueToCompare = null;

            //
            // lcgCCMID
            //
            this.lcgCCMID.AddBlankRow = false;
            this.lcgCCMID.ComboBoxCausesValidation = true;
            this.lcgCCMID.ComboBoxDataSource = null;
            this.lcgCCMID.ComboBoxDisplayMember = "";
            this.lcgCCMID.ComboBoxEnabled = true;
            this.lcgCCMID.ComboBoxItemHeight = 13;
            this.lcgCCMID.ComboBoxMaxDropDownItems = 8;
            this.lcgCCMID.ComboBoxMaxLength = 0;
            this.lcgCCMID.ComboBoxSelectedIndex = -1;
            this.lcgCCMID.ComboBoxSelectedItem = null;
            this.lcgCCMID.ComboBoxSelectedText = "";
            this.lcgCCMID.ComboBoxSelectedValue = null;
            this.lcgCCMID.ComboBoxSorted = false;
            this.lcgCCMID.ComboBoxTabIndex = 2;
            this.lcgCCMID.ComboBoxText = "";
            this.lcgCCMID.ComboBoxValueMember = "";
            this.lcgCCMID.ComboBoxWidth = 278;
            this.lcgCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCCMID.IsMandatory = false;
            this.lcgCCMID.IsRequired = false;
            this.lcgCCMID.LabelTabIndex = 0;
            this.lcgCCMID.LabelText = "Comparison method:";
            this.lcgCCMID.LabelWidth = 105;
            this.lcgCCMID.Location = new System.Drawing.Point(10, 136);
            this.lcgCCMID.Name = "lcgCCMID";
            this.lcgCCMID.Size = new System.Drawing.Size(278, 37);
            this.lcgCCMID.TabIndex = 80;
            this.lcgCCMID.Tag = "lcgCCMID";
            this.lcgCCMID.ViewEnabled = false;

            //
            // EditDiscountCode
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(316, 360);
            this.Controls.Add(this.grpComparativeCalculationMethodology);
            this.Controls.Add(this.grpDiscountDetails);
            this.Name = "EditDiscountCode";
            this.Text = "Edit Discount Code";
            this.Controls.SetChildIndex(this.grpDiscountDetails, 0);
            this.Controls.SetChildIndex(this.grpComparativeCalculationMethodology, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpDiscountDetails.ResumeLayout(false);
            this.grpComparativeCalculationMethodology.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region overridden Methods

        /// <summary>
        /// A value set here before loading is replaced in Edit mode by the DiscountID from the
        /// first row of the DataSource.
        /// </summary>
        public int discountId
        {
            get { return intdiscountId; }
            set { intdiscountId = value; }

        }

        /// <summary>
        /// This method will be called on Form load
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
            SetDataBindings();
            DisplayTextInUpperCase();
        }

        /// <summary>
        /// This method will be called by base form before the default data loads
        /// prior to the form being shown.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                DataTable dtbComparisionMethods;
                dtbComparisionMethods = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) =>
                {
                    return objCompanyUtils.ListComparisionMethods();
                });

        
                // The combo shows the CCM column and binds the CCMID column as its value.
                this.lcgCCMID.ComboBoxDataSource = dtbComparisionMethods.DefaultView;
                this.lcgCCMID.ComboBoxDisplayMember = "CCM";
                this.lcgCCMID.ComboBoxValueMember = "CCMID";
                if (FormMode == FWK.UI.NordabexForms.CommonClientTypes.FormModeConstants.Edit)
                {
                    // Edit mode expects the caller to have supplied a DataTable whose first row
                    // holds DiscountID, for example 42; the row fetched for 42 then replaces it as
                    // DataSource and the bindings are rebuilt.
                    intdiscountId = Convert.ToInt32(((DataTable)DataSource).Rows[0]["DiscountID"]);
                    dtbDiscount = RemoteObjects.Invoke((ICompany objCompany) =>
                    {
                        return objCompany.FetchDiscount(intdiscountId);
                    });
                    DataSource = dtbDiscount;
                    dtbDiscount.TableName = "tblDiscount";
                    SetDataBindings();
                }
                else
                {
                    // New records start with ExpirationDays 1, the lowest value the days field
                    // accepts, and CCMID 1, so the combo starts with a selection.
                    dtbDiscount = BuildDataSource("tblDiscount");
                    dtbDiscount.Rows[0]["ExpirationDays"] = "1";
                    dtbDiscount.Rows[0]["CCMID"] = "1";
                    dtbDiscount.TableName = "tblDiscount";
                    this.DataSource = dtbDiscount;
                }


                // Add the Additional properties part of the query to the DataTable
                // If the columns don’t exist then it will add it to the DataTable

                if (dtbDiscount.Columns.Contains("UserAltered") == false)
                {
                    // Each column is added only when absent, so a value the service already
                    // returned is kept; otherwise the current user and company ids are the
                    // defaults.
                    DataColumn columnUserAltered = new DataColumn("UserAltered", typeof(Int32));
                    columnUserAltered.DefaultValue = NORDABEXInit.UserIDNo;
                    dtbDiscount.Columns.Add(columnUserAltered);
                }

                if (dtbDiscount.Columns.Contains("CompanyID") == false)
                {
                    DataColumn columnCompanyID = new DataColumn("CompanyID", typeof(Int32));
                    columnCompanyID.DefaultValue = NORDABEXInit.CompanyID;
                    dtbDiscount.Columns.Add(columnCompanyID);
                }

                // The value is compared as text, so a DBNull or any other value matches neither
                // branch. The checkbox then stays unchecked and the days field enabled, as the
                // designer left them.
                if (Convert.ToString(dtbDiscount.Rows[0]["IsDiscountDate"]) == "False")
                {
                    chkIsDiscountDate.Checked = false;
                    ltgExpirationDays.Enabled = true;
                }
                else if (Convert.ToString(dtbDiscount.Rows[0]["IsDiscountDate"]) == "True")
                {
                    chkIsDiscountDate.Checked = true;
                    ltgExpirationDays.Enabled = false;
                }

                return true;
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ExceptionTypeLoad),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // Reached only after one of the error messages has been shown.
            return false;
        }

        /// <summary>
        /// This method is called when user click on Save or OK button on the form
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // The checkbox state is written into the row just before building the XML, so the
                // saved value matches the screen whatever the load found.
                if (chkIsDiscountDate.Checked)
                {
                    dtbDiscount.Rows[0]["IsDiscountDate"] = true;
                }
                else if (!chkIsDiscountDate.Checked)
                {
                    dtbDiscount.Rows[0]["IsDiscountDate"] = false;
                }

                string strXML = ((DataSet)this.DataSource).GetXml();
                // Add mode creates the record; every other mode sends the same XML to
                // EditDiscount.
                if (FormMode == FWK.UI.NordabexForms.CommonClientTypes.FormModeConstants.Add)
                {
                    RemoteObjects.Invoke((ICompany objCompany) =>
                    {
                        objCompany.CreateDiscount(strXML);
                    });
                }
                else
                {
                    RemoteObjects.Invoke((ICompany objCompany) =>
                    {
                        objCompany.EditDiscount(strXML);
                    });
                }

                return true;
            }
            catch (FacadeException exFacade)
            {
                // Facade errors are formatted together with the form's eprValidate error provider;
                // returning false reports that nothing was saved.
                MessageBox.Show(this, CustomMessage.Get(exFacade, this.eprValidate, this),

                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ExceptionTypeSave),

                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

        }
        #endregion
        /// <summary>
        /// Upper-case entry of the discount code depends on NORDABEXInit.IsTextUpperCase, and this
        /// runs after data bindings are set.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            // This only turns upper-casing on; when the flag is false the text box keeps the
            // casing it already has.
            if (NORDABEXInit.IsTextUpperCase == true)
            {
                ltgDiscountCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// This handler also fires when PreLoadData sets Checked, so while the discount is tied to
        /// the statement due date the days field is disabled.
        /// </summary>
        private void chkIsDiscountDate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsDiscountDate.Checked)
            {
                ltgExpirationDays.Enabled = false;
            }
            else if (!chkIsDiscountDate.Checked)
            {
                ltgExpirationDays.Enabled = true;
            }
        }
    }
}
