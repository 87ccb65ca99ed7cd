/*
 * Shows a dialog for creating or editing a minimum charge entry: meter size, charge amount,
 * consumption allowance and effective date. On load it takes its working FormRateDetail from
 * ELDATOProperty and fills the meter size list from the inventory service. In edit mode (FormMode
 * "2") it also fills the controls from that object and asks the rates service whether the entry is
 * already used in billing. OK validates the fields and checks for duplicates against the table set
 * through MinDetail. It then copies the control values back into the object and hands it back
 * through ELDATOProperty with DialogResult.OK.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ClientValidator;


namespace NORDABEX.UMS.Client.Forms.Rates {
    /// <summary>
    /// Class to provide interface to create or modify a Minimum tariff
    /// </summary>
    public class EditMinimumDetail : FWK.UI.NordabexForms.NordabexForm {
        #region Components Declaration

        private FWK.UI.GroupBox.NordabexGroupBox grpMinimumDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgVolumeAllocation;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgCostPerUnit;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgMeterSizeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldgEffectiveDate;
        private FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgMinimumDetails;
        private System.ComponentModel.IContainer components;

        #endregion

        private ELDATO.Rates.FormRateDetail objFormRateDetail;
        public FWK.UI.ErrorProvider.NordabexErrorProvider eprMinimumDetail;
        private Formatter objFormatter;
        private DataTable dtbMinDetail;
        private FWK.UI.Button.ImageButton btnAddMeterSize;
        /// <summary>
        /// Set on load only in edit mode, when the billing query returns a first row whose
        /// RateDetailID is not "0"; IsUnique then turns the edit into a new entry.
        /// </summary>
        private bool blnUsedInBilling = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditMinimumDetail"/> class.
        /// </summary>
        public EditMinimumDetail() {
            this.InitializeComponent();
            this.ltgCostPerUnit.NordabexTextBox.AllowNegative = true;
            // A caption failure is reported but does not stop construction; the Load handler
            // requests captions again.
            try {
                Utils.Globalization.GetCaptions(this);
            } catch (FacadeException objExc) {
                MessageBox.Show(this.Owner, objExc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (objExc.ErrorCode == 90017)
                {
                    this.InsufficientData = false;
                }
            }
            // Lets Enter and Escape press the button group's OK and Cancel buttons.
            CancelButton = this.ocgMinimumDetails.NordabexCancelBtn;
            AcceptButton = this.ocgMinimumDetails.NordabexOKBtn;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpMinimumDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnAddMeterSize = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.ldgEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ltgVolumeAllocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgCostPerUnit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgMeterSizeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ocgMinimumDetails = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.eprMinimumDetail = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.grpMinimumDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprMinimumDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMinimumDetails
            // 
            this.grpMinimumDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMinimumDetails.Controls.Add(this.btnAddMeterSize);
            this.grpMinimumDetails.Controls.Add(this.ldgEffectiveDate);
            this.grpMinimumDetails.Controls.Add(this.ltgVolumeAllocation);
            this.grpMinimumDetails.Controls.Add(this.ltgCostPerUnit);
            this.grpMinimumDetails.Controls.Add(this.lcgMeterSizeID);
            this.grpMinimumDetails.Location = new System.Drawing.Point(10, 10);
            this.grpMinimumDetails.Name = "grpMinimumDetails";
            this.grpMinimumDetails.Size = new System.Drawing.Size(326, 205);
            this.grpMinimumDetails.TabIndex = 1;
            this.grpMinimumDetails.TabStop = false;
            this.grpMinimumDetails.Tag = "tpgMinimumDetails";
            this.grpMinimumDetails.Text = "Minimum details";
            // 
            // btnAddMeterSize
            // 
            this.btnAddMeterSize.BackColor = System.Drawing.Color.Transparent;
            this.btnAddMeterSize.FlatAppearance.BorderSize = 0;
            this.btnAddMeterSize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddMeterSize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddMeterSize.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnAddMeterSize.Location = new System.Drawing.Point(294, 33);
            this.btnAddMeterSize.Name = "btnAddMeterSize";
            this.btnAddMeterSize.ParentElement = null;
            this.btnAddMeterSize.Size = new System.Drawing.Size(24, 24);
            this.btnAddMeterSize.TabIndex = 1;
            this.btnAddMeterSize.UseVisualStyleBackColor = false;
            this.btnAddMeterSize.Tag="btnAdd";
            this.btnAddMeterSize.Click += new System.EventHandler(this.btnAddMeterSize_Click);
            // 
            // ldgEffectiveDate
            // 
            this.ldgEffectiveDate.DatePickerCausesValidation = true;
            this.ldgEffectiveDate.DatePickerEnabled = true;
            this.ldgEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldgEffectiveDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldgEffectiveDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldgEffectiveDate.DatePickerValue = new System.DateTime(2003, 12, 3, 0, 0, 0, 0);
            this.ldgEffectiveDate.DatePickerWidth = 135;
            this.ldgEffectiveDate.IsMandatory = true;
            this.ldgEffectiveDate.IsRequired = false;
            this.ldgEffectiveDate.LabelText = "Effective date:";
            this.ldgEffectiveDate.LabelWidth = 76;
            this.ldgEffectiveDate.Location = new System.Drawing.Point(10, 159);
            this.ldgEffectiveDate.Name = "ldgEffectiveDate";
            this.ldgEffectiveDate.Size = new System.Drawing.Size(135, 36);
            this.ldgEffectiveDate.TabIndex = 4;
            this.ldgEffectiveDate.Tag = "dtpEffectiveDate";
            // 
            // ltgVolumeAllocation
            // 
            this.ltgVolumeAllocation.CurrencyDecimalDigits = 2;
            this.ltgVolumeAllocation.IsMandatory = true;
            this.ltgVolumeAllocation.IsRequired = false;
            this.ltgVolumeAllocation.LabelTabIndex = 0;
            this.ltgVolumeAllocation.LabelText = "Consumption allowance: ";
            this.ltgVolumeAllocation.LabelWidth = 125;
            this.ltgVolumeAllocation.Location = new System.Drawing.Point(10, 113);
            this.ltgVolumeAllocation.Name = "ltgVolumeAllocation";
            this.ltgVolumeAllocation.Precision = ((byte)(15));
            this.ltgVolumeAllocation.Scale = ((byte)(5));
            this.ltgVolumeAllocation.Size = new System.Drawing.Size(135, 36);
            this.ltgVolumeAllocation.TabIndex = 3;
            this.ltgVolumeAllocation.Tag = "ltgVolumeAllocation";
            this.ltgVolumeAllocation.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgVolumeAllocation.TextBoxCausesValidation = true;
            this.ltgVolumeAllocation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgVolumeAllocation.TextBoxEnabled = true;
            this.ltgVolumeAllocation.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgVolumeAllocation.TextBoxHeight = 20;
            this.ltgVolumeAllocation.TextBoxMaxLength = 21;
            this.ltgVolumeAllocation.TextBoxMultiline = false;
            this.ltgVolumeAllocation.TextBoxPasswordChar = '\0';
            this.ltgVolumeAllocation.TextBoxReadOnly = false;
            this.ltgVolumeAllocation.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgVolumeAllocation.TextBoxTabIndex = 1;
            this.ltgVolumeAllocation.TextBoxText = "";
            this.ltgVolumeAllocation.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgVolumeAllocation.TextBoxWidth = 135;
            this.ltgVolumeAllocation.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgVolumeAllocation.ViewEnabled = false;
            // 
            // ltgCostPerUnit
            // 
            this.ltgCostPerUnit.CurrencyDecimalDigits = 8;
            this.ltgCostPerUnit.IsMandatory = true;
            this.ltgCostPerUnit.IsRequired = false;
            this.ltgCostPerUnit.LabelTabIndex = 0;
            this.ltgCostPerUnit.LabelText = "Charge amount:";
            this.ltgCostPerUnit.LabelWidth = 82;
            this.ltgCostPerUnit.Location = new System.Drawing.Point(10, 67);
            this.ltgCostPerUnit.Name = "ltgCostPerUnit";
            this.ltgCostPerUnit.Precision = ((byte)(18));
            this.ltgCostPerUnit.Scale = ((byte)(8));
            this.ltgCostPerUnit.Size = new System.Drawing.Size(135, 36);
            this.ltgCostPerUnit.TabIndex = 2;
            this.ltgCostPerUnit.Tag = "ltgChargeAmount";
            this.ltgCostPerUnit.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCostPerUnit.TextBoxCausesValidation = true;
            this.ltgCostPerUnit.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCostPerUnit.TextBoxEnabled = true;
            this.ltgCostPerUnit.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCostPerUnit.TextBoxHeight = 20;
            this.ltgCostPerUnit.TextBoxMaxLength = 19;
            this.ltgCostPerUnit.TextBoxMultiline = false;
            this.ltgCostPerUnit.TextBoxPasswordChar = '\0';
            this.ltgCostPerUnit.TextBoxReadOnly = false;
            this.ltgCostPerUnit.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCostPerUnit.TextBoxTabIndex = 1;
            this.ltgCostPerUnit.TextBoxText = "";
            this.ltgCostPerUnit.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCostPerUnit.TextBoxWidth = 135;
            this.ltgCostPerUnit.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgCostPerUnit.ViewEnabled = false;
            // 
            // lcgMeterSizeID
            // 
            this.lcgMeterSizeID.ComboBoxCausesValidation = true;
            this.lcgMeterSizeID.ComboBoxDataSource = null;
            this.lcgMeterSizeID.ComboBoxDisplayMember = "";
            this.lcgMeterSizeID.ComboBoxEnabled = true;
            this.lcgMeterSizeID.ComboBoxItemHeight = 13;
            this.lcgMeterSizeID.ComboBoxMaxDropDownItems = 8;
            this.lcgMeterSizeID.ComboBoxMaxLength = 0;
            this.lcgMeterSizeID.ComboBoxSelectedIndex = -1;
            this.lcgMeterSizeID.ComboBoxSelectedItem = null;
            this.lcgMeterSizeID.ComboBoxSelectedText = "";
            this.lcgMeterSizeID.ComboBoxSelectedValue = null;
            this.lcgMeterSizeID.ComboBoxSorted = false;
            this.lcgMeterSizeID.ComboBoxTabIndex = 1;
            this.lcgMeterSizeID.ComboBoxText = "";
            this.lcgMeterSizeID.ComboBoxValueMember = "";
            this.lcgMeterSizeID.ComboBoxWidth = 278;
            this.lcgMeterSizeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgMeterSizeID.IsMandatory = true;
            this.lcgMeterSizeID.IsRequired = false;
            this.lcgMeterSizeID.LabelTabIndex = 0;
            this.lcgMeterSizeID.LabelText = "Meter size:";
            this.lcgMeterSizeID.LabelWidth = 58;
            this.lcgMeterSizeID.Location = new System.Drawing.Point(10, 20);
            this.lcgMeterSizeID.Name = "lcgMeterSizeID";
            this.lcgMeterSizeID.Size = new System.Drawing.Size(278, 37);
            this.lcgMeterSizeID.TabIndex = 0;
            this.lcgMeterSizeID.Tag = "lcgMeterSize";
            this.lcgMeterSizeID.ViewEnabled = false;
            // 
            // ocgMinimumDetails
            // 
            this.ocgMinimumDetails.CancelBtnCausesValidation = true;
            this.ocgMinimumDetails.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgMinimumDetails.CancelBtnEnabled = true;
            this.ocgMinimumDetails.CancelBtnTag = "NordabexCancelBtn";
            this.ocgMinimumDetails.CancelBtnText = "&Cancel";
            this.ocgMinimumDetails.CancelBtnVisible = true;
            this.ocgMinimumDetails.Location = new System.Drawing.Point(181, 225);
            this.ocgMinimumDetails.Name = "ocgMinimumDetails";
            this.ocgMinimumDetails.OKBtnCausesValidation = true;
            this.ocgMinimumDetails.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgMinimumDetails.OKBtnEnabled = true;
            this.ocgMinimumDetails.OKBtnTag = "NordabexOKBtn";
            this.ocgMinimumDetails.OKBtnText = "OK";
            this.ocgMinimumDetails.Size = new System.Drawing.Size(155, 23);
            this.ocgMinimumDetails.TabIndex = 50;
            this.ocgMinimumDetails.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgMinimumDetails_OKClicked);
            this.ocgMinimumDetails.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgMinimumDetails_CancelClicked);
            // 
            // eprMinimumDetail
            // 
            this.eprMinimumDetail.ContainerControl = this;
            // 
            // EditMinimumDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(346, 260);
            this.Controls.Add(this.ocgMinimumDetails);
            this.Controls.Add(this.grpMinimumDetails);
            this.Name = "EditMinimumDetail";
            this.Text = "Edit Minimum Detail";
            this.Load += new System.EventHandler(this.SetupMinimumDetail_Load);
            this.grpMinimumDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprMinimumDetail)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Fills the fields of the form
        /// </summary>
        /// <param name="sender">The object which sends the event</param>
        /// <param name="e">The event</param>
        private void SetupMinimumDetail_Load(object sender, EventArgs e) {
            try {
                // ELDATOProperty must already hold a FormRateDetail; any other value makes the
                // cast throw, which the general catch reports as critical.
                this.objFormRateDetail = (ELDATO.Rates.FormRateDetail)this.ELDATOProperty;
                this.objFormatter = new Formatter();

                Utils.Globalization.GetCaptions(this);
                PopulateMeterSizes();
                this.btnAddMeterSize.Enabled = AddBtnEnabled();

                // Set before PopulateForm, so in edit mode the stored date replaces it, while a
                // new entry keeps this default.
                ldgEffectiveDate.DatePickerValue = DateTime.Parse("1990/01/01");

                // FormMode is compared as a string; any value other than "2" is handled as adding.
                if (this.objFormRateDetail.FormMode == 2.ToString()) {
                    this.objFormatter.PopulateForm(this.objFormRateDetail, this);
                    // Filling the controls is not counted as a user change, and OK starts disabled
                    // in both modes.
                    this.blnTextChanged = false;
                    ocgMinimumDetails.OKBtnEnabled = false;
                    // A blank ID becomes "0" so Convert.ToInt32 below does not fail on an empty
                    // string.
                    if (objFormRateDetail.RateDetailID.Trim() == "")
                        objFormRateDetail.RateDetailID = "0";
                    // check if is already use in billing
                    DataTable objDataTable = RemoteObjects.Invoke<IRates, DataTable>(objRatesInBill => objRatesInBill.TierUseInBill(Convert.ToInt32(objFormRateDetail.RateDetailID)));
                    if (objDataTable != null && objDataTable.Rows.Count > 0 && objDataTable.Rows[0]["RateDetailID"].ToString() != "0")
                        blnUsedInBilling = true;

                }
                else {
                    this.blnTextChanged = false;
                    ocgMinimumDetails.OKBtnEnabled = false;
                }
            } catch (FacadeException objExc) {
                // Load errors are only shown; the form stays open with whatever had been filled in
                // so far.
                MessageBox.Show(this, objExc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            } catch (Exception objExc) {
                MessageBox.Show(this, CustomMessage.Get(objExc, ErrorType.Critical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Fires when cancel button is clicked, 
        /// closes the form
        /// </summary>
        private void ocgMinimumDetails_CancelClicked() {
            // Cancel leaves ELDATOProperty untouched, so the caller keeps its original object.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Fires when OK button is clicked, performs data validation when necessary
        /// and acknowledges changes in form</summary>
        private void ocgMinimumDetails_OKClicked() {
            try {
                if (!ValidateData()) {
                    MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // IsUnique may change FormMode, RateDetailID and the effective date before it
                // checks for duplicates; its error is attached to the meter size combo.
                if (!this.IsUnique()) {
                    MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    eprMinimumDetail.SetError(lcgMeterSizeID, Globalization.GetMessage(Convert.ToString((int)(ClientExceptionName.MeterSizeMin))));
                    lcgMeterSizeID.Focus();
                    return;
                }
                this.objFormatter.CloneFormToFormProperty(this, objFormRateDetail);
                // The object gets the description the combo shows, in addition to what the
                // formatter copied from the controls.
                objFormRateDetail.MeterSize = this.lcgMeterSizeID.ComboBoxText;
                // The caller reads the edited object from ELDATOProperty once DialogResult is OK.
                this.ELDATOProperty = objFormRateDetail;
                this.DialogResult = DialogResult.OK;
                this.blnTextChanged = false;
                Close();
            } catch (FacadeException objExc) {
                MessageBox.Show(this, CustomMessage.Get(objExc, eprMinimumDetail, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            } catch (Exception objExc) {
                MessageBox.Show(this, CustomMessage.Get(objExc, ErrorType.Warning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        protected override void SaveToDB() {
            // Runs the same path as OK, which updates the object and closes the form without
            // calling any service to store it.
            this.ocgMinimumDetails_OKClicked();
        }

        private bool ValidateData() {

            // Every check below runs even if an earlier one fails, so all field errors are shown
            // together and ValidationStatus reflects them all.
            Validator objValidate = new Validator(this.eprMinimumDetail);

            //Validates for the empty strings
            eprMinimumDetail.SetError(ltgCostPerUnit, "");
            // Only these two fields have their earlier errors cleared here.
            eprMinimumDetail.SetError(ltgVolumeAllocation, "");

            // Negative charge amounts are allowed by the constructor.
            objValidate.IsValid(ltgCostPerUnit, ValidMethods.CURRENCY);
            objValidate.IsValid(lcgMeterSizeID, ValidMethods.IsNotEmpty);
            // "15,5" matches the Precision 15 and Scale 5 set on this field in the designer.
            objValidate.IsValidDecimalFormat(ltgVolumeAllocation, "15,5");
            objValidate.IsValid(ldgEffectiveDate, ValidMethods.IsNotEmpty);
            return objValidate.ValidationStatus;
        }

        /// <summary>
        /// Write-only; the caller must set it before OK, because IsUnique selects from it on the
        /// MeterSizeID and EffectiveDate columns.
        /// </summary>
        public DataTable MinDetail {
            set { this.dtbMinDetail = value; }
        }

        /// <summary>
        /// For a billed entry in edit mode, if the date is unchanged and the user confirms the
        /// prompt, the date moves to today. The entry then becomes a new one (FormMode "1", ID "0")
        /// so the billed row is not overwritten; after that, duplicates are checked.
        /// </summary>
        public bool IsUnique() {
            if (objFormRateDetail.FormMode == System.Convert.ToString(2)) {
                if (blnUsedInBilling) {
                    if ((DateTime.Parse(objFormRateDetail.EffectiveDate) == this.ldgEffectiveDate.DatePickerValue)
                        && (DialogResult.OK == MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.MSG_APERTURE_CHANGED), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk)))
                        this.ldgEffectiveDate.DatePickerValue = DateTime.Today;
                    objFormRateDetail.FormMode = "1";
                    objFormRateDetail.RateDetailID = "0";
                }
            }

            // Both values are compared as text, and the date uses DateTime.ToString() with the
            // current culture. With no meter size selected, the null value joins as an empty
            // string, giving MeterSizeID = ''.
            DataRow[] arrRows = dtbMinDetail.Select("MeterSizeID = '" + (this.lcgMeterSizeID.ComboBoxSelectedValue?.ToString()) + "' AND " +
                                    "EffectiveDate = '" + this.ldgEffectiveDate.DatePickerValue.ToString() + "'");
            // Adding is unique only with no match; for example, an existing row for meter size 3
            // on the same date gives one match, so the result is false.
            if (objFormRateDetail.FormMode == 1.ToString())
                return (arrRows.Length == 0);
            else if (objFormRateDetail.FormMode == 2.ToString()) {
                // If neither meter size nor date changed, the matching row is the entry itself, so
                // the check is skipped and the method returns true.
                if ((objFormRateDetail.MeterSizeID != this.lcgMeterSizeID.ComboBoxSelectedValue.ToString()) ||
                        (DateTime.Parse(objFormRateDetail.EffectiveDate) != this.ldgEffectiveDate.DatePickerValue))
                    return (arrRows.Length == 0);
            }

            return true;

        }

        private void btnAddMeterSize_Click(object sender, EventArgs e) {
            try {
                // A positive ID means a size was added; the list is reloaded before selecting it,
                // so the new value is present in the data source.
                int? lngMeterSizeID = Controllers.Inventory.MeterSizeController.AddNewMeterSize(this);
                if (lngMeterSizeID != null && lngMeterSizeID > 0) {
                    this.PopulateMeterSizes();
                    this.lcgMeterSizeID.ComboBoxSelectedValue = lngMeterSizeID;
                };
            } catch (FacadeException objExc) {
                MessageBox.Show(this, objExc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            } catch (Exception objExc) {
                MessageBox.Show(this, CustomMessage.Get(objExc, ErrorType.Critical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void PopulateMeterSizes() {
            // Display and value members are set before the data source so the binding uses them;
            // the list holds only the current company's meter sizes.
            this.lcgMeterSizeID.ComboBoxDisplayMember = "MeterSizeDesc";
            this.lcgMeterSizeID.ComboBoxValueMember = "MeterSizeID";
            this.lcgMeterSizeID.ComboBoxDataSource = RemoteObjects.Invoke<IInventory, ModelCollection<MeterSize>>(objInventory => objInventory.ListMeterSizes(NORDABEXInit.CompanyID));
        }
    }
}
