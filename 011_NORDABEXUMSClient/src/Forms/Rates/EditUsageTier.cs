/*
 * A dialog for adding or editing one consumption tier of a rate: tier number, charge, effective
 * date, number of units, maximum number of units and a flag to ignore the tier multiplier. On load
 * it takes a FormRateDetail from ELDATOProperty, fills the controls when that detail is in Edit
 * mode, and asks the remote rates service whether the detail already appears in a bill. OK, and
 * the save menu through SaveToDB, first run ValidateData and then IsTierNumberUnique against the
 * table given through RateDetail. Only if both pass are the controls copied back into
 * ELDATOProperty and the dialog closed with DialogResult.OK. AllowNegativeCost is read at load and
 * RateDetail at OK, so the caller must set them before then.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.ELDATO.Rates;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.ErrorProvider;
    using NORDABEX.UMS.FWK.UI.GroupBox;
    using NORDABEX.UMS.Client.ClientValidator;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.ELDATO.Rates;
    using NORDABEX.UMS.Interfaces;

    /// <summary>
    /// Summary description for EditUsageTier.
    /// </summary>
    public class EditUsageTier : NordabexForm
    {
        private NordabexLblTxtGrp ltgTierNo;
        private NordabexLblTxtGrp ltgCostPerUnit;
        private NordabexOKCancelBtnGrp btnOkCancel;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgUnitVolume;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker dtpEffectiveDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpConsumptionDetails;
        public NordabexErrorProvider erpRateTier;
        private Validator objValidator;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgVolumeAllocation;
        private System.Windows.Forms.ToolTip ttptoolTip1;
        private NORDABEX.UMS.ELDATO.Rates.RateDetail objRateDetail = new NORDABEX.UMS.ELDATO.Rates.RateDetail();
        /// <summary>
        /// Replaced at load by the object cast from ELDATOProperty; IsTierNumberUnique may rewrite
        /// its FormMode and RateDetailID.
        /// </summary>
        private NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail objFormRateDetail = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail();
        /// <summary>
        /// Existing details of the rate, set through RateDetail and searched by tier number and
        /// effective date for duplicates.
        /// </summary>
        private DataTable dtbRateDetail = new DataTable();
        private Formatter objFormatter = new Formatter();
        /// <summary>
        /// True once TierUseInBill reports a nonzero RateDetailID for this detail; an edit then
        /// becomes a new row instead of an overwrite.
        /// </summary>
        private bool blnUsedInBilling = false;
        private NordabexCheckBox chkTierMultiplierExcluded;

        /// <summary>
        /// Backing field for AllowNegativeCost; it is applied to the charge box only in
        /// UsageTier_Load, so a change made after load has no effect.
        /// </summary>
        private bool blnNegativeCost;
        /// <summary>
        /// Initializes a new instance of the EditUsageTier class.
        /// </summary>
        public EditUsageTier()
        {
            this.InitializeComponent();
            // Making the group's Cancel button the form's CancelButton lets the Escape key press
            // it.
            this.CancelButton = this.btnOkCancel.NordabexCancelBtn;
            this.ttptoolTip1 = new System.Windows.Forms.ToolTip(this.components);

        }

        /// <summary>
        /// Releases the unmanaged resources used by the EditUsageTier 
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only 
        /// unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the error provider, tooltip, group box and check box, so disposing
            // it releases them with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.grpConsumptionDetails = new NordabexGroupBox(this.components);
            this.chkTierMultiplierExcluded = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.dtpEffectiveDate = new NordabexLblDatePicker();
            this.ltgTierNo = new NordabexLblTxtGrp();
            this.ltgVolumeAllocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgUnitVolume = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgCostPerUnit = new NordabexLblTxtGrp();
            this.btnOkCancel = new NordabexOKCancelBtnGrp();
            this.ttptoolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.erpRateTier = new NordabexErrorProvider(this.components);
            this.grpConsumptionDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.erpRateTier)).BeginInit();
            this.SuspendLayout();
            // 
            // grpConsumptionDetails
            // 
            this.grpConsumptionDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpConsumptionDetails.Controls.Add(this.chkTierMultiplierExcluded);
            this.grpConsumptionDetails.Controls.Add(this.dtpEffectiveDate);
            this.grpConsumptionDetails.Controls.Add(this.ltgTierNo);
            this.grpConsumptionDetails.Controls.Add(this.ltgVolumeAllocation);
            this.grpConsumptionDetails.Controls.Add(this.ltgUnitVolume);
            this.grpConsumptionDetails.Controls.Add(this.ltgCostPerUnit);
            this.grpConsumptionDetails.Location = new System.Drawing.Point(10, 10);
            this.grpConsumptionDetails.Name = "grpConsumptionDetails";
            this.grpConsumptionDetails.Size = new System.Drawing.Size(272, 179);
            this.grpConsumptionDetails.TabIndex = 1;
            this.grpConsumptionDetails.TabStop = false;
            this.grpConsumptionDetails.Tag = "grpConsumptionDetails";
            this.grpConsumptionDetails.Text = "Consumption details";
            // 
            // chkTierMultiplierExcluded
            // 
            this.chkTierMultiplierExcluded.AutoSize = true;
            this.chkTierMultiplierExcluded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTierMultiplierExcluded.Location = new System.Drawing.Point(10, 155);
            this.chkTierMultiplierExcluded.Name = "chkTierMultiplierExcluded";
            this.chkTierMultiplierExcluded.Size = new System.Drawing.Size(169, 18);
            this.chkTierMultiplierExcluded.TabIndex = 60;
            this.chkTierMultiplierExcluded.Text = "IGNORE TIER MULTIPLIER";
            this.chkTierMultiplierExcluded.UseVisualStyleBackColor = false;
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.DatePickerCausesValidation = true;
            this.dtpEffectiveDate.DatePickerEnabled = true;
            this.dtpEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEffectiveDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpEffectiveDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEffectiveDate.DatePickerValue = new System.DateTime(2003, 11, 30, 0, 0, 0, 0);
            this.dtpEffectiveDate.DatePickerWidth = 90;
            this.dtpEffectiveDate.IsMandatory = true;
            this.dtpEffectiveDate.IsRequired = false;
            this.dtpEffectiveDate.LabelText = "Effective date:";
            this.dtpEffectiveDate.LabelWidth = 76;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(130, 66);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(90, 36);
            this.dtpEffectiveDate.TabIndex = 30;
            this.dtpEffectiveDate.Tag = "dtpEffectiveDate";
            // 
            // ltgTierNo
            // 
            this.ltgTierNo.CurrencyDecimalDigits = 2;
            this.ltgTierNo.IsMandatory = true;
            this.ltgTierNo.IsRequired = false;
            this.ltgTierNo.LabelTabIndex = 0;
            this.ltgTierNo.LabelText = "Tier no.:";
            this.ltgTierNo.LabelWidth = 46;
            this.ltgTierNo.Location = new System.Drawing.Point(10, 20);
            this.ltgTierNo.Name = "ltgTierNo";
            this.ltgTierNo.Precision = ((byte) (15));
            this.ltgTierNo.Scale = ((byte) (5));
            this.ltgTierNo.Size = new System.Drawing.Size(67, 36);
            this.ltgTierNo.TabIndex = 10;
            this.ltgTierNo.Tag = "ltgTierNo";
            this.ltgTierNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgTierNo.TextBoxCausesValidation = true;
            this.ltgTierNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTierNo.TextBoxEnabled = true;
            this.ltgTierNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTierNo.TextBoxHeight = 20;
            this.ltgTierNo.TextBoxMaxLength = 3;
            this.ltgTierNo.TextBoxMultiline = false;
            this.ltgTierNo.TextBoxPasswordChar = '\0';
            this.ltgTierNo.TextBoxReadOnly = false;
            this.ltgTierNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgTierNo.TextBoxTabIndex = 1;
            this.ltgTierNo.TextBoxText = "";
            this.ltgTierNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgTierNo.TextBoxWidth = 67;
            this.ltgTierNo.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgTierNo.ViewEnabled = false;
            // 
            // ltgVolumeAllocation
            // 
            this.ltgVolumeAllocation.CurrencyDecimalDigits = 2;
            this.ltgVolumeAllocation.IsMandatory = true;
            this.ltgVolumeAllocation.IsRequired = false;
            this.ltgVolumeAllocation.LabelTabIndex = 0;
            this.ltgVolumeAllocation.LabelText = "Maximum number of units:";
            this.ltgVolumeAllocation.LabelWidth = 129;
            this.ltgVolumeAllocation.Location = new System.Drawing.Point(130, 112);
            this.ltgVolumeAllocation.Name = "ltgVolumeAllocation";
            this.ltgVolumeAllocation.Precision = ((byte) (15));
            this.ltgVolumeAllocation.Scale = ((byte) (5));
            this.ltgVolumeAllocation.Size = new System.Drawing.Size(134, 37);
            this.ltgVolumeAllocation.TabIndex = 50;
            this.ltgVolumeAllocation.Tag = "ltgMaxUnits";
            this.ltgVolumeAllocation.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgVolumeAllocation.TextBoxCausesValidation = true;
            this.ltgVolumeAllocation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgVolumeAllocation.TextBoxEnabled = true;
            this.ltgVolumeAllocation.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgVolumeAllocation.TextBoxHeight = 20;
            this.ltgVolumeAllocation.TextBoxMaxLength = 16;
            this.ltgVolumeAllocation.TextBoxMultiline = false;
            this.ltgVolumeAllocation.TextBoxPasswordChar = '\0';
            this.ltgVolumeAllocation.TextBoxReadOnly = false;
            this.ltgVolumeAllocation.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgVolumeAllocation.TextBoxTabIndex = 1;
            this.ltgVolumeAllocation.TextBoxText = "";
            this.ltgVolumeAllocation.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgVolumeAllocation.TextBoxWidth = 133;
            this.ltgVolumeAllocation.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgVolumeAllocation.ViewEnabled = false;
            // 
            // ltgUnitVolume
            // 
            this.ltgUnitVolume.CurrencyDecimalDigits = 2;
            this.ltgUnitVolume.IsMandatory = true;
            this.ltgUnitVolume.IsRequired = false;
            this.ltgUnitVolume.LabelTabIndex = 0;
            this.ltgUnitVolume.LabelText = "Number of units:";
            this.ltgUnitVolume.LabelWidth = 84;
            this.ltgUnitVolume.Location = new System.Drawing.Point(10, 112);
            this.ltgUnitVolume.Name = "ltgUnitVolume";
            this.ltgUnitVolume.Precision = ((byte) (15));
            this.ltgUnitVolume.Scale = ((byte) (5));
            this.ltgUnitVolume.Size = new System.Drawing.Size(110, 36);
            this.ltgUnitVolume.TabIndex = 40;
            this.ltgUnitVolume.Tag = "ltgUnitVolume";
            this.ltgUnitVolume.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUnitVolume.TextBoxCausesValidation = true;
            this.ltgUnitVolume.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUnitVolume.TextBoxEnabled = true;
            this.ltgUnitVolume.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUnitVolume.TextBoxHeight = 20;
            this.ltgUnitVolume.TextBoxMaxLength = 16;
            this.ltgUnitVolume.TextBoxMultiline = false;
            this.ltgUnitVolume.TextBoxPasswordChar = '\0';
            this.ltgUnitVolume.TextBoxReadOnly = false;
            this.ltgUnitVolume.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUnitVolume.TextBoxTabIndex = 1;
            this.ltgUnitVolume.TextBoxText = "";
            this.ltgUnitVolume.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgUnitVolume.TextBoxWidth = 110;
            this.ltgUnitVolume.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgUnitVolume.ViewEnabled = false;
            // 
            // ltgCostPerUnit
            // 
            this.ltgCostPerUnit.CurrencyDecimalDigits = 8;
            this.ltgCostPerUnit.IsMandatory = true;
            this.ltgCostPerUnit.IsRequired = false;
            this.ltgCostPerUnit.LabelTabIndex = 0;
            this.ltgCostPerUnit.LabelText = "Charge:";
            this.ltgCostPerUnit.LabelWidth = 44;
            this.ltgCostPerUnit.Location = new System.Drawing.Point(10, 66);
            this.ltgCostPerUnit.Name = "ltgCostPerUnit";
            this.ltgCostPerUnit.Precision = ((byte) (18));
            this.ltgCostPerUnit.Scale = ((byte) (8));
            this.ltgCostPerUnit.Size = new System.Drawing.Size(110, 36);
            this.ltgCostPerUnit.TabIndex = 20;
            this.ltgCostPerUnit.Tag = "ltgCharge";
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
            this.ltgCostPerUnit.TextBoxWidth = 110;
            this.ltgCostPerUnit.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgCostPerUnit.ViewEnabled = false;
            // 
            // btnOkCancel
            // 
            this.btnOkCancel.CancelBtnCausesValidation = true;
            this.btnOkCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOkCancel.CancelBtnEnabled = true;
            this.btnOkCancel.CancelBtnTag = "NordabexCancelBtn";
            this.btnOkCancel.CancelBtnText = "Cancel";
            this.btnOkCancel.CancelBtnVisible = true;
            this.btnOkCancel.Location = new System.Drawing.Point(127, 204);
            this.btnOkCancel.Name = "btnOkCancel";
            this.btnOkCancel.OKBtnCausesValidation = true;
            this.btnOkCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOkCancel.OKBtnEnabled = false;
            this.btnOkCancel.OKBtnTag = "NordabexOKBtn";
            this.btnOkCancel.OKBtnText = "OK";
            this.btnOkCancel.Size = new System.Drawing.Size(155, 23);
            this.btnOkCancel.TabIndex = 60;
            this.btnOkCancel.Tag = "btnOkCancel";
            this.btnOkCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
            this.btnOkCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.btnOkCancel_OKClicked);
            // 
            // erpRateTier
            // 
            this.erpRateTier.ContainerControl = this;
            // 
            // EditUsageTier
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(294, 234);
            this.Controls.Add(this.btnOkCancel);
            this.Controls.Add(this.grpConsumptionDetails);
            this.Name = "EditUsageTier";
            this.Tag = "frmEditUsageTier";
            this.Text = "Consumption Tier";
            this.Load += new System.EventHandler(this.UsageTier_Load);
            this.grpConsumptionDetails.ResumeLayout(false);
            this.grpConsumptionDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.erpRateTier)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Set by the caller before the form is shown to allow a negative charge.
        /// </summary>
        public bool AllowNegativeCost
        {
            get { return blnNegativeCost; }
            set { blnNegativeCost = value; }
        }
        #region Event Handling

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsageTier_Load(object sender, EventArgs e)
        {
            try
            {
                Globalization.GetCaptions(this);
                // FormMode is stored as a string on FormRateDetail, so the Edit value is compared
                // as its ToString text.
                int formMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
                objFormRateDetail = (FormRateDetail)ELDATOProperty;
                // Default date set before PopulateForm, so in Edit mode the values copied from the
                // detail can replace it.
                dtpEffectiveDate.DatePickerValue = DateTime.Parse("1990/01/01");
                // Negative charges can be typed here only when AllowNegativeCost is set. The decimal
                // parse below accepts a sign through NumberStyles.Currency.
                ltgCostPerUnit.NordabexTextBox.AllowNegative = blnNegativeCost;
                
                // Convert.ToInt32 turns a null ID into 0; a non-numeric ID throws and ends in the
                // general error message below.
                DataTable dtbTierUse = RemoteObjects.Invoke<IRates, DataTable>(objRates => objRates.TierUseInBill(Convert.ToInt32(objFormRateDetail.RateDetailID)));

                if (objFormRateDetail.FormMode == formMode.ToString())
                {
                    objFormatter.PopulateForm(objFormRateDetail, this);
                }
              
                // All three tests must pass: a null table, no rows, or a first row whose
                // RateDetailID is "0" all leave the tier treated as not billed.
                if ((dtbTierUse != null) && (dtbTierUse.Rows.Count > 0) && (dtbTierUse.Rows[0]["RateDetailID"].ToString() != "0"))
                {
                    blnUsedInBilling= true;

                }
                // Both are reset after the controls are filled, so the form opens with OK disabled
                // and the change flag clear whatever populating did.
                this.btnOkCancel.OKBtnEnabled = false;
                this.blnTextChanged = false;
            }
            catch (FacadeException FacadeError)
            {
                // Load errors are only shown; the form stays open with whatever was filled so far.
                MessageBox.Show(this, FacadeError.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, CustomMessage.Get(error, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler for Cancel button
        /// </summary>
        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            // DialogResult is set before Close so the caller reads Cancel.
            this.DialogResult = DialogResult.Cancel;

            // If nothing was changed, ELDATOProperty is cleared so that the caller sees no item to
            // process.
            if (this.blnTextChanged == false)
            {
                ELDATOProperty = null;
            }

            this.Close();
        }

        /// <summary>
        /// Event handler for OK button
        /// </summary>
        private void btnOkCancel_OKClicked()
        {
            // The order matters. The uniqueness check runs only after validation has passed, and
            // it can change FormMode, RateDetailID and the effective date before the form is
            // copied back into ELDATOProperty.
            if (ValidateData() && IsTierNumberUnique())
            {
                try
                {
                    // Runs only after both checks pass, so a rejected entry never reaches
                    // ELDATOProperty.
                    this.objFormatter.CloneFormToFormProperty(this, ELDATOProperty);
                    // The change flag is cleared before Close, as the copy into ELDATOProperty has
                    // already taken place.
                    this.blnTextChanged = false;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (FacadeException error)
                {
                    // A FacadeException is handed to CustomMessage together with the error
                    // provider and this form, so the message can be tied to them.
                    MessageBox.Show(this, CustomMessage.Get(error, erpRateTier, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception error)
                {
                    MessageBox.Show(this, CustomMessage.Get(error, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Shown for any failed check, including an empty or duplicate tier number from
                // IsTierNumberUnique.
                MessageBox.Show(this, CustomMessage.Get(NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates output data entered by the user in the screen.
        /// </summary>
        /// <returns>True, if the data entered is valid or False if it is not valid.</returns>
        private bool ValidateData()
        {
            try
            {
                // A fresh Validator on each call, so ValidationStatus reflects only this run.
                this.objValidator = new Validator(this.erpRateTier);

                // Earlier error marks on the four numeric fields are cleared; the effective date
                // is not touched.
                erpRateTier.SetError(this.ltgCostPerUnit, "");
                erpRateTier.SetError(this.ltgTierNo, "");
                erpRateTier.SetError(this.ltgUnitVolume, "");
                erpRateTier.SetError(this.ltgVolumeAllocation, "");

                // The box takes three characters, so values such as 999 fit the box but fail this
                // 1 to 255 range.
                objValidator.IsValid(this.ltgTierNo, "1", "255", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsWithInRange);
                objValidator.IsValid(this.ltgVolumeAllocation, ".00001", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNumeric);
                objValidator.IsValid(this.ltgUnitVolume, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsMandatory);

                // The cross-field check runs only when the basic checks passed.
                if (this.objValidator.ValidationStatus == true)
                {
                    // If the maximum fits 15 digits with 5 decimals, the number of units must lie
                    // between .00001 and the maximum: with a maximum of 100, 150 units fails.
                    if (this.objValidator.IsValidDecimalFormat(this.ltgVolumeAllocation, "15,5") == true)
                    {
                        this.objValidator.IsValid(this.ltgUnitVolume, ".00001", this.ltgVolumeAllocation.TextBoxText, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsWithInRange);
                    }
                    else
                    {
                        // When the maximum has a bad format, both fields are rechecked for format
                        // so each gets its own error mark.
                        this.objValidator.IsValidDecimalFormat(this.ltgVolumeAllocation, "15,5");
                        this.objValidator.IsValidDecimalFormat(this.ltgUnitVolume, "15,5");
                    }
                }
                // The charge is checked by parsing it with current-culture currency rules, so a
                // sign, currency symbol or group separators are accepted; for example "-5" or
                // "(5.00)" parse as minus five.
                if (ltgCostPerUnit.TextBoxText.Trim().Length > 0)
                {
                    System.Globalization.NumberFormatInfo numf = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

                    try
                    {
                        decimal.Parse(ltgCostPerUnit.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency, numf);
                    }

                    catch
                    {
                        // A bad charge returns false at once, skipping the final ValidationStatus
                        // read.
                        erpRateTier.SetError(ltgCostPerUnit, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.ErrorMoneyMessage));
                        return false;
                    }
                }
                else
                {
                    // An empty charge is reported through the mandatory check instead of the
                    // parse.
                    this.objValidator.IsValid(this.ltgCostPerUnit, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsMandatory);
                }
            }
            catch (FacadeException error)
            {
                // After an exception is shown, the method still returns whatever ValidationStatus
                // holds at that point.
                MessageBox.Show(this, error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, CustomMessage.Get(error, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return this.objValidator.ValidationStatus;
        }

        /// <summary>
        /// Primary key validation
        /// </summary>
        /// <returns></returns>
        private bool IsTierNumberUnique()
        {
           
            // An empty tier number fails here, which the OK handler reports as a validation error.
            if (ltgTierNo.TextBoxText != string.Empty)
            {

                // Editing a tier already used in billing: if the date is unchanged the user is
                // asked, and OK moves it to today. In both cases the mode becomes Add and the ID
                // "0", so the entry is saved as a new row. If the user cancels, the old date stays
                // and the duplicate check below can reject the entry.
                if (objFormRateDetail.FormMode == ((int)NORDABEX.UMS.FWK.UI.FormMode.Edit).ToString() && blnUsedInBilling==true)
                {
                    if (DateTime.Parse(objFormRateDetail.EffectiveDate) == dtpEffectiveDate.DatePickerValue)
                    {
                        DialogResult dlgResult = MessageBox.Show(this, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.TooLateToEditTierMessage1), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (dlgResult == System.Windows.Forms.DialogResult.OK)
                        {
                            dtpEffectiveDate.DatePickerValue = DateTime.Today;
                        }

                    }
                    objFormRateDetail.FormMode = ((int)NORDABEX.UMS.FWK.UI.FormMode.Add).ToString();
                    objFormRateDetail.RateDetailID = "0";
                }


                // The filter matches on the typed tier number and on the picker value formatted
                // with DateTime.ToString in the current culture, so it finds a row only when the
                // table's EffectiveDate compares equal under that format.
                DataRow[] objRow = dtbRateDetail.Select("TierNo = " + this.ltgTierNo.TextBoxText + " AND  EffectiveDate = '" + dtpEffectiveDate.DatePickerValue.ToString() + "'"); 

                // In Add mode any matching row is a duplicate.
                if (objFormRateDetail.FormMode == ((int)NORDABEX.UMS.FWK.UI.FormMode.Add).ToString())
                {
                    if (objRow.Length != 0)
                    {
                        this.erpRateTier.SetError(this.ltgTierNo, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.RateDetailTierExists.ToString()));
                        this.ltgTierNo.Focus();
                        return false;
                    }
                }
                else if (objFormRateDetail.FormMode == ((int)NORDABEX.UMS.FWK.UI.FormMode.Edit).ToString())
                {
                    // In Edit mode a match is a conflict only when the tier number or date
                    // changed, because with an unchanged key the match is the row being edited.
                    if (objFormRateDetail.TierNo != ltgTierNo.TextBoxText.ToString() || DateTime.Parse(objFormRateDetail.EffectiveDate) != dtpEffectiveDate.DatePickerValue)
                    {
                        if (objRow.Length != 0)
                        {
                            this.erpRateTier.SetError(this.ltgTierNo, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.RateDetailTierExists.ToString()));
                            this.ltgTierNo.Focus();
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }

                // Reached in Add mode with no match, in Edit mode with an unchanged key, and in
                // any other mode.
                return true;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Event handler for save menu item
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                // The save menu takes the same validate, check and close path as the OK button.
                btnOkCancel_OKClicked();
            }
            catch (Exception error)
            {
                MessageBox.Show(this, CustomMessage.Get(error, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Write-only; the table must be assigned before OK is pressed, since IsTierNumberUnique
        /// searches it.
        /// </summary>
        public DataTable RateDetail
        {
            set { dtbRateDetail = value; }
        }
        #endregion
    }
}
