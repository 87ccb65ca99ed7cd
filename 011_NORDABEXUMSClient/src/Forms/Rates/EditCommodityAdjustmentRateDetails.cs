/*
 * Edits a commodity adjustment rate in a Windows Forms dialog built on EditRateBaseClass. The Load
 * handler reads the rate's form mode from ELDATOProperty and fills the controls. For an existing
 * rate, or for a new rate cloned from one, it first fetches the rate, its usage settings, its
 * tiers and its measurement types from remote services. Tier rows live in the DataTable
 * dtbRateDetail: add, edit, delete and move handlers change that table, then rebind the grid
 * through RefreshGrid, which also marks the form as changed. Deleted tiers are queued in
 * arlDelList for the edit call. On OK, ValidateData and the minimum-usage tab must both pass; the
 * form is then copied into the rate entities, serialized to XML and sent to the create or edit
 * service, and the dialog closes.
 */
using NORDABEX.UMS.Interfaces;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using Microsoft.Extensions.DependencyInjection;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Shared.Models.Rates;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Controls.Rates;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;


namespace NORDABEX.UMS.Client.Forms.Rates
{
    using RateDetail = NORDABEX.UMS.ELDATO.Rates.RateDetail;
    using RateUsage = NORDABEX.UMS.ELDATO.Rates.RateUsage;
    /// <summary>
    /// Controls such as lcgServiceID, ltgRateCode, ltgRate, lcgRateTypeID, ocgEditRateBase and
    /// eprBase, and the flags blnTextChanged and InsufficientData, are not declared here; they come
    /// from the base form and are configured and read by this class.
    /// </summary>
    public class EditCommodityAdjustmentRateDetails : NORDABEX.UMS.Client.Forms.Rates.EditRateBaseClass
    {
        #region Section:  Class Scoped Variables
        //Local Objects
        private Container components = null;  //Component Designer variable
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAmountDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMaxAmount;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsAmtOverride;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUsageGLCodeID;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpCommodityAdjustmentDetail;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChargeCalculation;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDailyRate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsStairStep;
        /// <summary>
        /// Taken from ELDATOProperty on Load. Its FormMode decides between the Add and Edit paths
        /// throughout the form, and it is filled from the controls just before saving.
        /// </summary>
        private NordabexRate objRate;
        /// <summary>
        /// Created on Load, filled from the fetched tblRateUsage table for Edit or clone, refilled
        /// from the controls on OK and serialized as the usage XML.
        /// </summary>
        private RateUsage objRateUsage;
        /// <summary>
        /// Rebuilt by GetRateDetails on every save with one entry per row of dtbRateDetail, then
        /// serialized as the tier XML.
        /// </summary>
        private RateDetail[] objRateDetail;
        /// <summary>
        /// Intermediate holder paired with objRate. The Formatter copies dataset rows and control
        /// values into it and from it into the entity. Its FormMode is held as text.
        /// </summary>
        private FormNordabexRate objFormRate;
        /// <summary>
        /// Intermediate holder paired with objRateUsage, used the same way as objFormRate.
        /// </summary>
        private FormRateUsage objFormRateUsage;
        private FWK.UI.Button.ImageButton btnMoveDown;
        private FWK.UI.Button.ImageButton btnMoveUp;
        /// <summary>
        /// Parallel to objRateDetail; each entry is the intermediate copy of one tier row made
        /// during GetRateDetails.
        /// </summary>
        private NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail[] objFormRateDetail;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid grdTierDetail;
        /// <summary>
        /// Created in the Load handler. Every dataset, form and entity copy and every XML
        /// serialization goes through it, so the tier handlers and the OK handler rely on Load
        /// having run.
        /// </summary>
        private NORDABEX.UMS.Client.Common.Formatter objFormatter;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp tbgEditCommRateDetail;
        /// <summary>
        /// Each entry is a RateDetailID, the base64 text of the row's Version_No and the current
        /// user id, joined with 'ß'. The list is serialized on every save, but only the edit call
        /// receives it.
        /// </summary>
        private ArrayList arlDelList;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCodeGroup;
        private NordabexGroupBox grpProprateChange;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkProrateChange;
        private NordabexGroupBox grpRounding;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRoundUsageDirectionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRoundUsageIncrementID;
        /// <summary>
        /// Holds the RoundDirection and RoundIncrement tables bound to the two rounding combos in
        /// the constructor.
        /// </summary>
        private DataSet dsRounding;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkRoundToNearUnit;
        private NordabexGroupBox grpConsumptionSetUp;
        private NordabexLblComboGrp lcgMeasureUnitID;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkOverrideUsageCalculation;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnMeasureUnit;
        private NordabexGroupBox grpRateUsageMeasurement;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstRateUsageMeasurementType;
        /// <summary>
        /// Working table of tiers. Load creates it empty from RateDetail's properties, then
        /// replaces it with the fetched tblRateTier table for Edit or clone. The grid index of a
        /// row is used directly as its index in this table.
        /// </summary>
        private DataTable dtbRateDetail;
        /// <summary>
        /// Whole result of FetchRateUsageMeasurementType. Its XML, including rows hidden by the
        /// service filter, is sent on save.
        /// </summary>
        private DataSet dsRateUsageMeasurementType;
        /// <summary>
        /// Table bound to the measurement type list; its IsSelected column carries the check state
        /// read by validation and save.
        /// </summary>
        private DataTable dtbRateUsageMeasurementType;
        /// <summary>
        /// Tab page for minimum usage. It gets the rate or clone id on Load, receives the checked
        /// measurement types, and is validated and read on OK.
        /// </summary>
        private RateUsageMinimumTabPage tpRateMinimumUsage;

        #endregion

        #region Section:  Properties
        /// <summary>
        /// Stamped as UserAltered on the rate, the usage settings and every tier before saving.
        /// </summary>
        int UserID { get { return NORDABEXInit.UserIDNo; } }
        /// <summary>
        /// Company used for the remote lookups in the constructor and the Load handler.
        /// </summary>
        private int CompanyID { get { return NORDABEXInit.CompanyID; } }


        #endregion

        #region Section:  Constructor and destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EditCommodityAdjustmentRateDetails()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The rounding combos are bound here, before Load runs, so their defaults are already
            // selected when Load disables the increment combo and attaches the direction-change
            // handler.
            try
            {
                Globalization.GetCaptions(this);
                DataSet ds = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate(CompanyID));
                // Both rounding combos store the ID column and display the text column of their
                // table from this dataset.
                this.dsRounding = RemoteObjects.Invoke<ICodeLibrary, DataSet>(objCodeLibrary => objCodeLibrary.ListRounding());
                this.lcgRoundUsageDirectionID.ComboBoxDisplayMember = "RoundDirection";
                this.lcgRoundUsageDirectionID.ComboBoxValueMember = "RoundDirectionID";
                this.lcgRoundUsageDirectionID.ComboBoxDataSource = dsRounding.Tables["RoundDirection"];
                // "4" is the direction the Load handler treats as the default: while it is
                // selected, the increment combo is disabled and held at "1".
                this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = "4";
                this.lcgRoundUsageIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                this.lcgRoundUsageIncrementID.ComboBoxValueMember = "RoundIncrementID";
                this.lcgRoundUsageIncrementID.ComboBoxDataSource = dsRounding.Tables["RoundIncrement"];
                this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
            catch (ExceptionManager.FacadeException ufe)
            {
                // Any facade error is shown first. Only the insufficient-data code then changes
                // InsufficientData on the base; other errors leave it as it was.
                MessageBox.Show(this.Owner, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                //if the exception is data not found, allow add, else block 
                if (ufe.ErrorCode == (int)Enumerations.ClientExceptionName.ELDATOInsufficientData) base.InsufficientData = false;
            }

            // Created after the try block, so the deletion queue exists even when the remote calls
            // above fail.
            arlDelList = new ArrayList();
        }

        /// <summary>
        /// The designer container is disposed only when called through Dispose(), not from a
        /// finalizer; the base then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAmountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMaxAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.chkIsAmtOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            
            this.btnCodeGroup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgUsageGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();

            this.tpCommodityAdjustmentDetail = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpConsumptionSetUp = new NordabexGroupBox(this.components);
            this.grpRateUsageMeasurement = new NordabexGroupBox(this.components);
            this.lstRateUsageMeasurementType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnMeasureUnit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgMeasureUnitID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkOverrideUsageCalculation = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpRounding = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRoundUsageIncrementID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRoundUsageDirectionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpChargeCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkRoundToNearUnit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tbgEditCommRateDetail = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp();
            this.btnMoveDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grdTierDetail = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid(this.components);
            this.chkIsDailyRate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsStairStep = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpProprateChange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkProrateChange = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpRateMinimumUsage = new RateUsageMinimumTabPage();
            this.grpServiceDetail.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.grpRateDetails.SuspendLayout();
            this.tpcEditRateBase.SuspendLayout();
            this.eprBase.BeginInit();
            this.grpAmountDetails.SuspendLayout();
            
            this.grpGeneralLedger.SuspendLayout();
            this.tpCommodityAdjustmentDetail.SuspendLayout();
            this.grpConsumptionSetUp.SuspendLayout();
            this.grpRateUsageMeasurement.SuspendLayout();
            this.grpRounding.SuspendLayout();
            this.grpChargeCalculation.SuspendLayout();
            this.grdTierDetail.BeginInit();
            this.grpProprateChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpServiceDetail
            // 
            this.grpServiceDetail.Size = new System.Drawing.Size(486, 67);
            this.grpServiceDetail.Text = "Service detail";

            this.lcgServiceID.CmbBoxSelectedValueChanged += new NordabexBtnGrp.CmbBoxSelectedValueChangedHandler(lcgServiceID_CmbBoxSelectedValueChanged); ;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.grpProprateChange);
            this.tpGeneral.Controls.Add(this.grpGeneralLedger);
            this.tpGeneral.Controls.Add(this.grpAmountDetails);
            this.tpGeneral.Size = new System.Drawing.Size(478, 454);
            this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpAmountDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpProprateChange, 0);
            this.lcgRateTypeID.Enabled = true;
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.Size = new System.Drawing.Size(458, 241);
            //
            //ltgRateCode
            this.ltgRateCode.TextBoxMaxLength = 6;
            this.ltgRate.TextBoxMaxLength = 50;

            // 
            // ocgEditRateBase
            // 
            this.ocgEditRateBase.CancelBtnTag = "btnClose";
            this.ocgEditRateBase.CancelBtnText = "&Close";
            this.ocgEditRateBase.CancelBtnVisible = true;
            this.ocgEditRateBase.Location = new System.Drawing.Point(337, 577);
            this.ocgEditRateBase.TabIndex = 210;
            this.ocgEditRateBase.OKClicked += new NordabexBtnGrp.OKClickedHandler(this.ocgEditRateBase_OKClicked);
            // 
            // tpcEditRateBase
            // 
            this.tpcEditRateBase.Controls.Add(this.tpCommodityAdjustmentDetail);
            this.tpcEditRateBase.Controls.Add(this.tpRateMinimumUsage);
            this.tpcEditRateBase.Size = new System.Drawing.Size(486, 480);
            this.tpcEditRateBase.Controls.SetChildIndex(this.tpRateMinimumUsage, 0);
            this.tpcEditRateBase.Controls.SetChildIndex(this.tpCommodityAdjustmentDetail, 0);
            this.tpcEditRateBase.Controls.SetChildIndex(this.tpGeneral, 0);

            //
            // grpAmountDetails
            //
            this.grpAmountDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAmountDetails.Controls.Add(this.ltgMaxAmount);
            this.grpAmountDetails.Controls.Add(this.chkIsAmtOverride);
            this.grpAmountDetails.Location = new System.Drawing.Point(10, 271);
            this.grpAmountDetails.Name = "grpAmountDetails";
            this.grpAmountDetails.Size = new System.Drawing.Size(458, 66);
            this.grpAmountDetails.TabIndex = 90;
            this.grpAmountDetails.TabStop = false;
            this.grpAmountDetails.Tag = "grpAmountDetails";
            this.grpAmountDetails.Text = "Amount details";
            //
            //ltgMaxAmount
            //
            this.ltgMaxAmount.CurrencyDecimalDigits = 2;
            this.ltgMaxAmount.IsMandatory = false;
            this.ltgMaxAmount.IsRequired = false;
            this.ltgMaxAmount.LabelTabIndex = 0;
            this.ltgMaxAmount.LabelText = "Maximum amount:";
            this.ltgMaxAmount.LabelWidth = 92;
            this.ltgMaxAmount.Location = new System.Drawing.Point(10, 20);
            this.ltgMaxAmount.Name = "ltgMaxAmount";
            this.ltgMaxAmount.Precision = ((byte)(12));
            this.ltgMaxAmount.Scale = ((byte)(2));
            this.ltgMaxAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgMaxAmount.TabIndex = 100;
            this.ltgMaxAmount.Tag = "ltgMaxTax";
            this.ltgMaxAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMaxAmount.TextBoxCausesValidation = true;
            this.ltgMaxAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxAmount.TextBoxEnabled = true;
            this.ltgMaxAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMaxAmount.TextBoxHeight = 20;
            this.ltgMaxAmount.TextBoxMaxLength = 13;
            this.ltgMaxAmount.TextBoxMultiline = false;
            this.ltgMaxAmount.TextBoxPasswordChar = '\0';
            this.ltgMaxAmount.TextBoxReadOnly = false;
            this.ltgMaxAmount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMaxAmount.TextBoxTabIndex = 1;
            this.ltgMaxAmount.TextBoxText = "";
            this.ltgMaxAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaxAmount.TextBoxWidth = 110;
            this.ltgMaxAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgMaxAmount.ViewEnabled = false;
            //
            //chkIsAmtOverride
            //
            this.chkIsAmtOverride.AutoSize = true;
            this.chkIsAmtOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsAmtOverride.Location = new System.Drawing.Point(130, 37);
            this.chkIsAmtOverride.Name = "chkIsAmtOverride";
            this.chkIsAmtOverride.Size = new System.Drawing.Size(109, 18);
            this.chkIsAmtOverride.TabIndex = 110;
            this.chkIsAmtOverride.Tag = "chkIsAmtOverride";
            this.chkIsAmtOverride.Text = "Amount override";
            this.chkIsAmtOverride.UseVisualStyleBackColor = false;
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGeneralLedger.Controls.Add(this.btnCodeGroup);
            this.grpGeneralLedger.Controls.Add(this.lcgUsageGLCodeID);
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 347);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(139, 67);
            this.grpGeneralLedger.TabIndex = 120;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
            
            //
            //btnCodeGroup
            //
            this.btnCodeGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnCodeGroup.FlatAppearance.BorderSize = 0;
            this.btnCodeGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCodeGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCodeGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCodeGroup.Image = Properties.Resources.add_24;
            this.btnCodeGroup.Location = new System.Drawing.Point(108, 36);
            this.btnCodeGroup.Name = "btnCodeGroup";
            this.btnCodeGroup.ParentElement = null;
            this.btnCodeGroup.Size = new System.Drawing.Size(24, 23);
            this.btnCodeGroup.TabIndex = 131;
            this.btnCodeGroup.TabStop = false;
            this.btnCodeGroup.UseVisualStyleBackColor = false;
            this.btnCodeGroup.Click += new EventHandler(this.btnCodeGroup_Click);
            //
            //lcgUsageGLCodeID
            //
            this.lcgUsageGLCodeID.AddBlankRow = false;
            this.lcgUsageGLCodeID.ComboBoxCausesValidation = true;
            this.lcgUsageGLCodeID.ComboBoxDataSource = null;
            this.lcgUsageGLCodeID.ComboBoxDescriptionMember = "";
            this.lcgUsageGLCodeID.ComboBoxDisplayMember = "";
            this.lcgUsageGLCodeID.ComboBoxEnabled = true;
            this.lcgUsageGLCodeID.ComboBoxItemHeight = 13;
            this.lcgUsageGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgUsageGLCodeID.ComboBoxMaxLength = 0;
            this.lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgUsageGLCodeID.ComboBoxSelectedItem = null;
            this.lcgUsageGLCodeID.ComboBoxSelectedText = "";
            this.lcgUsageGLCodeID.ComboBoxSelectedValue = null;
            this.lcgUsageGLCodeID.ComboBoxShowDescription = false;
            this.lcgUsageGLCodeID.ComboBoxSorted = false;
            this.lcgUsageGLCodeID.ComboBoxTabIndex = 1;
            this.lcgUsageGLCodeID.ComboBoxText = "";
            this.lcgUsageGLCodeID.ComboBoxValueMember = "";
            this.lcgUsageGLCodeID.ComboBoxWidth = 90;
            this.lcgUsageGLCodeID.IsRequired = false;
            this.lcgUsageGLCodeID.LabelAlign = NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgUsageGLCodeID.LabelTabIndex = 0;
            this.lcgUsageGLCodeID.LabelText = "Code group:";
            this.lcgUsageGLCodeID.LabelWidth = 65;
            this.lcgUsageGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgUsageGLCodeID.Name = "lcgUsageGLCodeID";
            this.lcgUsageGLCodeID.SelectedValue = null;
            this.lcgUsageGLCodeID.Size = new System.Drawing.Size(90, 37);
            this.lcgUsageGLCodeID.TabIndex = 130;
            this.lcgUsageGLCodeID.Tag = "lcgCodeGroup";
            this.lcgUsageGLCodeID.ViewEnabled = false;
            // 
            // tpCommodityAdjustmentDetail
            // 
            this.tpCommodityAdjustmentDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpCommodityAdjustmentDetail.Controls.Add(this.grpConsumptionSetUp);
            this.tpCommodityAdjustmentDetail.Controls.Add(this.grpRounding);
            this.tpCommodityAdjustmentDetail.Controls.Add(this.grpChargeCalculation);
            this.tpCommodityAdjustmentDetail.Location = new System.Drawing.Point(4, 22);
            this.tpCommodityAdjustmentDetail.Name = "tpCommodityAdjustmentDetail";
            this.tpCommodityAdjustmentDetail.Size = new System.Drawing.Size(426, 310);
            this.tpCommodityAdjustmentDetail.TabIndex = 1;
            this.tpCommodityAdjustmentDetail.Tag = "tpCommodityAdjustmentDetail";
            this.tpCommodityAdjustmentDetail.Text = "Commodity Adjustment Details";
            //
            //grpConsumptionSetUp
            //
            this.grpConsumptionSetUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpConsumptionSetUp.Controls.Add(this.grpRateUsageMeasurement);
            this.grpConsumptionSetUp.Controls.Add(this.btnMeasureUnit);
            this.grpConsumptionSetUp.Controls.Add(this.lcgMeasureUnitID);
            this.grpConsumptionSetUp.Controls.Add(this.chkOverrideUsageCalculation);
            this.grpConsumptionSetUp.Location = new System.Drawing.Point(10, 320);
            this.grpConsumptionSetUp.Name = "grpConsumptionSetUp";
            this.grpConsumptionSetUp.Size = new System.Drawing.Size(458, 124);
            this.grpConsumptionSetUp.TabIndex = 202;
            this.grpConsumptionSetUp.TabStop = false;
            this.grpConsumptionSetUp.Tag = "grpConsumptionSetUp";
            this.grpConsumptionSetUp.Text = "Consumption setup";
            // 
            // grpRateUsageMeasurement
            // 
            this.grpRateUsageMeasurement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRateUsageMeasurement.Controls.Add(this.lstRateUsageMeasurementType);
            this.grpRateUsageMeasurement.Location = new System.Drawing.Point(234, 20);
            this.grpRateUsageMeasurement.Name = "grpRateUsageMeasurement";
            this.grpRateUsageMeasurement.Size = new System.Drawing.Size(214, 94);
            this.grpRateUsageMeasurement.TabIndex = 3;
            this.grpRateUsageMeasurement.TabStop = false;
            this.grpRateUsageMeasurement.Tag = "grpRateUsageMeasurement";
            this.grpRateUsageMeasurement.Text = "MEASUREMENT TYPES";
            // 
            // lstRateUsageMeasurementType
            // 
            this.lstRateUsageMeasurementType.CheckMember = null;
            this.lstRateUsageMeasurementType.CheckOnClick = true;
            this.lstRateUsageMeasurementType.FormattingEnabled = true;
            this.lstRateUsageMeasurementType.Location = new System.Drawing.Point(10, 20);
            this.lstRateUsageMeasurementType.Name = "lstRateUsageMeasurementType";
            this.lstRateUsageMeasurementType.Size = new System.Drawing.Size(195, 64);
            this.lstRateUsageMeasurementType.TabIndex = 0;
            //
            // btnMeasureUnit
            //
            this.btnMeasureUnit.Location = new System.Drawing.Point(200, 60);
            this.btnMeasureUnit.Name = "btnMeasureUnit";
            this.btnMeasureUnit.ParentElement = null;
            this.btnMeasureUnit.Size = new System.Drawing.Size(24, 23);
            this.btnMeasureUnit.TabIndex = 2;
            this.btnMeasureUnit.Tag = "btnLookUp";
            this.btnMeasureUnit.Text = "...";
            this.btnMeasureUnit.UseVisualStyleBackColor = true;
            this.btnMeasureUnit.Click += new EventHandler(this.btnMeasureUnit_Click);
            //
            //lcgMeasureUnitID
            //
            this.lcgMeasureUnitID.AddBlankRow = false;
            this.lcgMeasureUnitID.ComboBoxCausesValidation = true;
            this.lcgMeasureUnitID.ComboBoxDataSource = null;
            this.lcgMeasureUnitID.ComboBoxDescriptionMember = "";
            this.lcgMeasureUnitID.ComboBoxDisplayMember = "";
            this.lcgMeasureUnitID.ComboBoxEnabled = true;
            this.lcgMeasureUnitID.ComboBoxItemHeight = 13;
            this.lcgMeasureUnitID.ComboBoxMaxDropDownItems = 8;
            this.lcgMeasureUnitID.ComboBoxMaxLength = 0;
            this.lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
            this.lcgMeasureUnitID.ComboBoxSelectedItem = null;
            this.lcgMeasureUnitID.ComboBoxSelectedText = "";
            this.lcgMeasureUnitID.ComboBoxSelectedValue = null;
            this.lcgMeasureUnitID.ComboBoxShowDescription = false;
            this.lcgMeasureUnitID.ComboBoxSorted = false;
            this.lcgMeasureUnitID.ComboBoxTabIndex = 2;
            this.lcgMeasureUnitID.ComboBoxText = "";
            this.lcgMeasureUnitID.ComboBoxValueMember = "";
            this.lcgMeasureUnitID.ComboBoxWidth = 182;
            this.lcgMeasureUnitID.IsMandatory = true;
            this.lcgMeasureUnitID.IsRequired = false;
            this.lcgMeasureUnitID.LabelAlign = NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgMeasureUnitID.LabelTabIndex = 0;
            this.lcgMeasureUnitID.LabelText = "Unit of measure:";
            this.lcgMeasureUnitID.LabelWidth = 84;
            this.lcgMeasureUnitID.Location = new System.Drawing.Point(10, 45);
            this.lcgMeasureUnitID.Name = "lcgMeasureUnitID";
            this.lcgMeasureUnitID.SelectedValue = null;
            this.lcgMeasureUnitID.Size = new System.Drawing.Size(182, 37);
            this.lcgMeasureUnitID.TabIndex = 1;
            this.lcgMeasureUnitID.Tag = "lcgMeasureUnitID";
            this.lcgMeasureUnitID.ViewEnabled = false;
            //
            //chkOverrideUsageCalculation
            //
            this.chkOverrideUsageCalculation.AutoSize = true;
            this.chkOverrideUsageCalculation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOverrideUsageCalculation.Location = new System.Drawing.Point(10, 20);
            this.chkOverrideUsageCalculation.Name = "chkOverrideUsageCalculation";
            this.chkOverrideUsageCalculation.Size = new System.Drawing.Size(205, 18);
            this.chkOverrideUsageCalculation.TabIndex = 0;
            this.chkOverrideUsageCalculation.Tag = "chkOverrideUsageCalculation";
            this.chkOverrideUsageCalculation.Text = "OVERRIDE USAGE CALCULATION";
            this.chkOverrideUsageCalculation.UseVisualStyleBackColor = false;
            this.chkOverrideUsageCalculation.CheckedChanged += new EventHandler(this.chkOverrideUsageCalculation_CheckedChanged);
            // 
            // grpRounding
            // 
            this.grpRounding.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRounding.Controls.Add(this.lcgRoundUsageIncrementID);
            this.grpRounding.Controls.Add(this.lcgRoundUsageDirectionID);
            this.grpRounding.Location = new System.Drawing.Point(10, 247);
            this.grpRounding.Name = "grpRounding";
            this.grpRounding.Size = new System.Drawing.Size(458, 67);
            this.grpRounding.TabIndex = 201;
            this.grpRounding.TabStop = false;
            this.grpRounding.Tag = "grpRounding";
            this.grpRounding.Text = "Rounding";
            //
            // lcgRoundUsageIncrementID
            //
            this.lcgRoundUsageIncrementID.AddBlankRow = false;
            this.lcgRoundUsageIncrementID.ComboBoxCausesValidation = true;
            this.lcgRoundUsageIncrementID.ComboBoxDataSource = null;
            this.lcgRoundUsageIncrementID.ComboBoxDescriptionMember = "";
            this.lcgRoundUsageIncrementID.ComboBoxDisplayMember = "";
            this.lcgRoundUsageIncrementID.ComboBoxEnabled = true;
            this.lcgRoundUsageIncrementID.ComboBoxItemHeight = 13;
            this.lcgRoundUsageIncrementID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundUsageIncrementID.ComboBoxMaxLength = 0;
            this.lcgRoundUsageIncrementID.ComboBoxSelectedIndex = -1;
            this.lcgRoundUsageIncrementID.ComboBoxSelectedItem = null;
            this.lcgRoundUsageIncrementID.ComboBoxSelectedText = "";
            this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = null;
            this.lcgRoundUsageIncrementID.ComboBoxShowDescription = false;
            this.lcgRoundUsageIncrementID.ComboBoxSorted = false;
            this.lcgRoundUsageIncrementID.ComboBoxTabIndex = 1;
            this.lcgRoundUsageIncrementID.ComboBoxText = "";
            this.lcgRoundUsageIncrementID.ComboBoxValueMember = "";
            this.lcgRoundUsageIncrementID.ComboBoxWidth = 214;
            this.lcgRoundUsageIncrementID.IsRequired = false;
            this.lcgRoundUsageIncrementID.LabelAlign = NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRoundUsageIncrementID.LabelTabIndex = 0;
            this.lcgRoundUsageIncrementID.LabelText = "Round increment:";
            this.lcgRoundUsageIncrementID.LabelWidth = 91;
            this.lcgRoundUsageIncrementID.Location = new System.Drawing.Point(234, 20);
            this.lcgRoundUsageIncrementID.Name = "lcgRoundUsageIncrementID";
            this.lcgRoundUsageIncrementID.SelectedValue = null;
            this.lcgRoundUsageIncrementID.Size = new System.Drawing.Size(214, 37);
            this.lcgRoundUsageIncrementID.TabIndex = 132;
            this.lcgRoundUsageIncrementID.Tag = "lcgRoundUsageIncrementID";
            this.lcgRoundUsageIncrementID.ViewEnabled = false;
            //
            //lcgRoundUsageDirectionID
            //
            this.lcgRoundUsageDirectionID.AddBlankRow = false;
            this.lcgRoundUsageDirectionID.ComboBoxCausesValidation = true;
            this.lcgRoundUsageDirectionID.ComboBoxDataSource = null;
            this.lcgRoundUsageDirectionID.ComboBoxDescriptionMember = "";
            this.lcgRoundUsageDirectionID.ComboBoxDisplayMember = "";
            this.lcgRoundUsageDirectionID.ComboBoxEnabled = true;
            this.lcgRoundUsageDirectionID.ComboBoxItemHeight = 13;
            this.lcgRoundUsageDirectionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundUsageDirectionID.ComboBoxMaxLength = 0;
            this.lcgRoundUsageDirectionID.ComboBoxSelectedIndex = -1;
            this.lcgRoundUsageDirectionID.ComboBoxSelectedItem = null;
            this.lcgRoundUsageDirectionID.ComboBoxSelectedText = "";
            this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = null;
            this.lcgRoundUsageDirectionID.ComboBoxShowDescription = false;
            this.lcgRoundUsageDirectionID.ComboBoxSorted = false;
            this.lcgRoundUsageDirectionID.ComboBoxTabIndex = 1;
            this.lcgRoundUsageDirectionID.ComboBoxText = "";
            this.lcgRoundUsageDirectionID.ComboBoxValueMember = "";
            this.lcgRoundUsageDirectionID.ComboBoxWidth = 214;
            this.lcgRoundUsageDirectionID.IsMandatory = true;
            this.lcgRoundUsageDirectionID.IsRequired = false;
            this.lcgRoundUsageDirectionID.LabelAlign = NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRoundUsageDirectionID.LabelTabIndex = 0;
            this.lcgRoundUsageDirectionID.LabelText = "Round direction:";
            this.lcgRoundUsageDirectionID.LabelWidth = 85;
            this.lcgRoundUsageDirectionID.Location = new System.Drawing.Point(10, 20);
            this.lcgRoundUsageDirectionID.Name = "lcgRoundUsageDirectionID";
            this.lcgRoundUsageDirectionID.SelectedValue = null;
            this.lcgRoundUsageDirectionID.Size = new System.Drawing.Size(214, 37);
            this.lcgRoundUsageDirectionID.TabIndex = 131;
            this.lcgRoundUsageDirectionID.Tag = "lcgRoundUsageDirectionID";
            this.lcgRoundUsageDirectionID.ViewEnabled = false;
            //
            //grpChargeCalculation
            //
            this.grpChargeCalculation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChargeCalculation.Controls.Add(this.chkRoundToNearUnit);
            this.grpChargeCalculation.Controls.Add(this.tbgEditCommRateDetail);
            this.grpChargeCalculation.Controls.Add(this.btnMoveDown);
            this.grpChargeCalculation.Controls.Add(this.btnMoveUp);
            this.grpChargeCalculation.Controls.Add(this.grdTierDetail);
            this.grpChargeCalculation.Controls.Add(this.chkIsDailyRate);
            this.grpChargeCalculation.Controls.Add(this.chkIsStairStep);
            this.grpChargeCalculation.Location = new System.Drawing.Point(10, 20);
            this.grpChargeCalculation.Name = "grpChargeCalculation";
            this.grpChargeCalculation.Size = new System.Drawing.Size(458, 221);
            this.grpChargeCalculation.TabIndex = 140;
            this.grpChargeCalculation.TabStop = false;
            this.grpChargeCalculation.Tag = "grpChargeCalculation";
            this.grpChargeCalculation.Text = "Charge calculation";
            //
            //chkRoundToNearUnit
            //
            this.chkRoundToNearUnit.AutoSize = true;
            this.chkRoundToNearUnit.Enabled = false;
            this.chkRoundToNearUnit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRoundToNearUnit.Location = new System.Drawing.Point(251, 20);
            this.chkRoundToNearUnit.Name = "chkRoundToNearUnit";
            this.chkRoundToNearUnit.Size = new System.Drawing.Size(171, 18);
            this.chkRoundToNearUnit.TabIndex = 155;
            this.chkRoundToNearUnit.Text = "Round to nearest unit volume";
            this.chkRoundToNearUnit.UseVisualStyleBackColor = false;
            this.chkRoundToNearUnit.Visible = false;
            // 
            // tbgEditCommRateDetail
            // 
            this.tbgEditCommRateDetail.AddBtnCausesValidation = true;
            this.tbgEditCommRateDetail.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgEditCommRateDetail.AddBtnEnabled = true;
            this.tbgEditCommRateDetail.AddBtnText = "";
            this.tbgEditCommRateDetail.AddBtnVisible = true;
            this.tbgEditCommRateDetail.DeleteBtnCausesValidation = true;
            this.tbgEditCommRateDetail.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgEditCommRateDetail.DeleteBtnEnabled = true;
            this.tbgEditCommRateDetail.DeleteBtnText = "";
            this.tbgEditCommRateDetail.DeleteBtnVisible = true;
            this.tbgEditCommRateDetail.DeleteTitleID = ((int)(NORDABEX.UMS.Client.Utils.Enumerations.TextName.CommodityAdjustmentRate));
            this.tbgEditCommRateDetail.DialogMessage = true;
            this.tbgEditCommRateDetail.EditBtnCausesValidation = true;
            this.tbgEditCommRateDetail.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgEditCommRateDetail.EditBtnEnabled = true;
            this.tbgEditCommRateDetail.EditBtnText = "";
            this.tbgEditCommRateDetail.EditBtnVisible = true;
            this.tbgEditCommRateDetail.IsAddPermissionApplicable = true;
            this.tbgEditCommRateDetail.IsDeletePermissionApplicable = true;
            this.tbgEditCommRateDetail.IsEditPermissionApplicable = true;
            this.tbgEditCommRateDetail.Location = new System.Drawing.Point(173, 188);
            this.tbgEditCommRateDetail.Name = "tbgEditCommRateDetail";
            this.tbgEditCommRateDetail.PrimaryKey = null;
            this.tbgEditCommRateDetail.Size = new System.Drawing.Size(235, 23);
            this.tbgEditCommRateDetail.TabIndex = 210;
            this.tbgEditCommRateDetail.TableName = null;
            this.tbgEditCommRateDetail.AddClicked += new NordabexBtnGrp.AddClickedHandler(this.tbgEditCommRateDetail_AddClicked);
            this.tbgEditCommRateDetail.EditClicked += new NordabexBtnGrp.EditClickedHandler(this.tbgEditCommRateDetail_EditClicked);
            this.tbgEditCommRateDetail.DeleteClicked += new NordabexBtnGrp.DeleteClickedHandler(this.tbgEditCommRateDetail_DeleteClicked);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.FlatAppearance.BorderSize = 0;
            this.btnMoveDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMoveDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMoveDown.Image = ((System.Drawing.Image)(Properties.Resources.down_32));
            this.btnMoveDown.Location = new System.Drawing.Point(419, 130);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.ParentElement = null;
            this.btnMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnMoveDown.TabIndex = 190;
            this.btnMoveDown.UseVisualStyleBackColor = false;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.FlatAppearance.BorderSize = 0;
            this.btnMoveUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMoveUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMoveUp.Image = ((System.Drawing.Image)(Properties.Resources.up_32));
            this.btnMoveUp.Location = new System.Drawing.Point(419, 88);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.ParentElement = null;
            this.btnMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnMoveUp.TabIndex = 180;
            this.btnMoveUp.UseVisualStyleBackColor = false;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // grdTierDetail
            // 
            this.grdTierDetail.CaptionVisible = false;
            this.grdTierDetail.DataMember = "";
            this.grdTierDetail.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdTierDetail.Location = new System.Drawing.Point(10, 70);
            this.grdTierDetail.Name = "grdTierDetail";
            this.grdTierDetail.ParentElement = null;
            this.grdTierDetail.ReadOnly = true;
            this.grdTierDetail.RowHeadersVisible = false;
            this.grdTierDetail.Size = new System.Drawing.Size(399, 108);
            this.grdTierDetail.TabIndex = 170;
            this.grdTierDetail.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdTierDetail_EnterKeyPress);
            this.grdTierDetail.CurrentCellChanged += new System.EventHandler(this.grdTierDetail_CurrentCellChanged);
            this.grdTierDetail.DoubleClick += new System.EventHandler(this.grdTierDetail_DoubleClick);
            this.grdTierDetail.GotFocus += new System.EventHandler(this.grdTierDetail_GotFocus);
            // 
            // chkIsDailyRate
            // 
            this.chkIsDailyRate.AutoSize = true;
            this.chkIsDailyRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDailyRate.Location = new System.Drawing.Point(10, 45);
            this.chkIsDailyRate.Name = "chkIsDailyRate";
            this.chkIsDailyRate.Size = new System.Drawing.Size(291, 18);
            this.chkIsDailyRate.TabIndex = 160;
            this.chkIsDailyRate.Tag = "chkIsDailyRate";
            this.chkIsDailyRate.Text = "The tiers below apply to the average daily consumption";
            this.chkIsDailyRate.UseVisualStyleBackColor = false;
            // 
            // chkIsStairStep
            // 
            this.chkIsStairStep.AutoSize = true;
            this.chkIsStairStep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsStairStep.Location = new System.Drawing.Point(10, 20);
            this.chkIsStairStep.Name = "chkIsStairStep";
            this.chkIsStairStep.Size = new System.Drawing.Size(234, 18);
            this.chkIsStairStep.TabIndex = 150;
            this.chkIsStairStep.Tag = "chkIsStairStep";
            this.chkIsStairStep.Text = "Use stair-step method to determine  charge";
            this.chkIsStairStep.UseVisualStyleBackColor = false;
            //
            //grpProprateChange
            //
            this.grpProprateChange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProprateChange.Controls.Add(this.chkProrateChange);
            this.grpProprateChange.Location = new System.Drawing.Point(155, 348);
            this.grpProprateChange.Name = "grpProprateChange";
            this.grpProprateChange.Size = new System.Drawing.Size(313, 66);
            this.grpProprateChange.TabIndex = 121;
            this.grpProprateChange.TabStop = false;
            this.grpProprateChange.Tag = "grpProprateChange";
            this.grpProprateChange.Text = "Rate proration";
            //
            //chkProrateChange
            //
            this.chkProrateChange.AutoSize = true;
            this.chkProrateChange.Checked = true;
            this.chkProrateChange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProrateChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkProrateChange.Location = new System.Drawing.Point(10, 36);
            this.chkProrateChange.Name = "chkProrateChange";
            this.chkProrateChange.Size = new System.Drawing.Size(131, 18);
            this.chkProrateChange.TabIndex = 132;
            this.chkProrateChange.Tag = "chkProrateChange";
            this.chkProrateChange.Text = "Prorate rate changes";
            this.chkProrateChange.UseVisualStyleBackColor = false;
            //
            //tpRateMinimumUsage
            //
            this.tpRateMinimumUsage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpRateMinimumUsage.CloneRateID = 0;
            this.tpRateMinimumUsage.DataContext = null;
            this.tpRateMinimumUsage.ErrorContext = null;
            this.tpRateMinimumUsage.Location = new System.Drawing.Point(4, 22);
            this.tpRateMinimumUsage.Name = "tpRateMinimumUsage";
            this.tpRateMinimumUsage.Presenter = null;
            this.tpRateMinimumUsage.RateID = 0;
            this.tpRateMinimumUsage.Size = new System.Drawing.Size(478, 454);
            this.tpRateMinimumUsage.TabIndex = 2;
            this.tpRateMinimumUsage.Tag = "tpRateMinimumUsage";
            this.tpRateMinimumUsage.Text = "MINIMUM USAGE";
            //
            //EditCommodityAdjustmentRateDetails
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(506, 613);
            this.Name = "EditCommodityAdjustmentRateDetails";
            this.Text = "Edit Commodity Adjustment Rate Details - [Rate Code]";
            this.Load += new System.EventHandler(this.EditCommodityAdjustmentRateDetails_Load);
            this.grpServiceDetail.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.grpRateDetails.ResumeLayout(false);
            this.grpRateDetails.PerformLayout();
            this.tpcEditRateBase.ResumeLayout(false);
            this.eprBase.EndInit();
            this.grpAmountDetails.ResumeLayout(false);
            this.grpAmountDetails.PerformLayout();
            this.grpGeneralLedger.ResumeLayout(false);
            this.tpCommodityAdjustmentDetail.ResumeLayout(false);
            this.grpConsumptionSetUp.ResumeLayout(false);
            this.grpConsumptionSetUp.PerformLayout();
            this.grpRateUsageMeasurement.ResumeLayout(false);
            this.grpRounding.ResumeLayout(false);
            this.grpChargeCalculation.ResumeLayout(false);
            this.grpChargeCalculation.PerformLayout();
            this.grdTierDetail.EndInit();
            this.grpProprateChange.ResumeLayout(false);
            this.grpProprateChange.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Section:  Methods
        /// <summary>
        /// Function  to add custom datatable style
        /// </summary>
        private void AddCustomDataTableStyle()
        {
            // The style applies only while its MappingName matches the bound table's name. Load
            // therefore calls this after dtbRateDetail holds its final table. DataTable.Copy keeps
            // the table name, so the copies that RefreshGrid binds keep this style.
            DataGridTableStyle tsTierDetail = new DataGridTableStyle();
            tsTierDetail.RowHeadersVisible = false;
            tsTierDetail.MappingName = dtbRateDetail.TableName;

            DataGridColumnStyle cRateDetailID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            cRateDetailID.MappingName = "RateDetailID";
            cRateDetailID.HeaderText = "RateDetailID";
            // Zero width keeps RateDetailID as a styled grid column while hiding it from the user.
            cRateDetailID.Width = 0;
            tsTierDetail.GridColumnStyles.Add(cRateDetailID);

            DataGridColumnStyle cTierNo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            cTierNo.MappingName = "TierNo";
            cTierNo.HeaderText = "Tier No.";
            cTierNo.Width = 54;
            tsTierDetail.GridColumnStyles.Add(cTierNo);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn cCharge = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            cCharge.MappingName = "CostPerUnit";
            cCharge.HeaderText = "Charge ";
            cCharge.Width = 49;
            // Eight decimal places, so very small per-unit charges show in full in the grid.
            cCharge.CurrencyDecimalDigits = 8;
            tsTierDetail.GridColumnStyles.Add(cCharge);

            DataGridColumnStyle cRate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            // This column is named cRate but maps UnitVolume, shown as the number of units in a
            // tier.
            cRate.MappingName = "UnitVolume";
            cRate.HeaderText = "Number of Units ";
            cRate.Width = 92;
            tsTierDetail.GridColumnStyles.Add(cRate);


            // VolumeAllocation is shown as the maximum number of units for the tier.
            DataGridColumnStyle cMaxUsage = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            cMaxUsage.MappingName = "VolumeAllocation";
            cMaxUsage.HeaderText = "Max Number of Units ";
            cMaxUsage.Width = 115;
            tsTierDetail.GridColumnStyles.Add(cMaxUsage);

            DataGridColumnStyle cEffectiveDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            cEffectiveDate.MappingName = "EffectiveDate";
            cEffectiveDate.HeaderText = "Effective Date";
            cEffectiveDate.Width = 85;
            tsTierDetail.GridColumnStyles.Add(cEffectiveDate);

            // Hidden like RateDetailID; DateAltered stays in the grid's columns with zero width.
            DataGridColumnStyle cDateAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            cDateAltered.MappingName = "DateAltered";
            cDateAltered.HeaderText = "DateAltered";
            cDateAltered.Width = 0;
            tsTierDetail.GridColumnStyles.Add(cDateAltered);


            this.grdTierDetail.TableStyles.Add(tsTierDetail);
            // Sorting is off because the handlers index dtbRateDetail by the grid's
            // CurrentRowIndex, so grid order must stay the same as table order.
            this.grdTierDetail.TableStyles[0].AllowSorting = false;
        }

        /// <summary>
        /// Fuction to reorder tier datetable
        /// </summary>
        /// <param name="datestr"></param>
        private void ReOrderTier(string datestr)
        {
            // A null or unparsable date returns early and leaves every tier number unchanged.
            if (datestr == null) return;

            try
            {
                System.Convert.ToDateTime(datestr);
            }
            catch
            {
                return;
            }

            // Commits pending changes before renumbering. The second AcceptChanges after the loop
            // keeps the new TierNo values from staying marked as modified.
            dtbRateDetail.AcceptChanges();
            // Only tiers sharing the given effective date are renumbered; the date is written as
            // short-date text in the current culture, and '1 = 1' is a neutral leading term.
            string sWhere = " 1 = 1 AND EffectiveDate = '" + Convert.ToDateTime(datestr).ToShortDateString() + "'";
            {
                DataRow[] drRateDetail = dtbRateDetail.Select(sWhere);
                for (int i = 0; i < drRateDetail.Length; i++)
                {
                    drRateDetail[i].BeginEdit();
                    // Tiers are renumbered from 1 in the order Select returns them. For example,
                    // if tiers 1, 3 and 4 of one date remain after tier 2 is deleted, they become
                    // 1, 2 and 3.
                    drRateDetail[i]["TierNo"] = i + 1;
                    drRateDetail[i].EndEdit();
                }
            }
            dtbRateDetail.AcceptChanges();
        }

        /// <summary>
        /// Fuction to check uniqueueness of eade tier detail
        /// </summary>
        /// <param name="objDetail"></param>
        /// <returns></returns>
        private bool isUnique(RateDetail objDetail)
        {
            // In Edit mode the row under the grid cursor is the tier being edited and is skipped,
            // so keeping its own number is not a clash. In any other mode the value -1 matches no
            // row, so every row is checked.
            int currentRow = objDetail.FormMode == (int)Enumerations.FormMode.Edit ? this.grdTierDetail.CurrentRowIndex : -1;
            for (int i = 0; i < dtbRateDetail.Rows.Count; i++)
            {
                // A clash is any other row with the same TierNo, whatever its EffectiveDate.
                if (i != currentRow && objDetail.TierNo == Convert.ToByte(dtbRateDetail.Rows[i]["TierNo"]))
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Function to refresh grid
        /// </summary>
        private void RefreshGrid()
        {
            // The grid is bound to a copy. Later changes to dtbRateDetail appear only after the
            // next refresh, and grid row indexes match table rows only while both keep the same
            // order.
            this.grdTierDetail.DataSource = dtbRateDetail.Copy();
            this.grdTierDetail.Refresh();
            // Every refresh marks the form as changed and enables OK, so any tier add, edit,
            // delete or move counts as an unsaved edit.
            EnableButton();
        }

        /// <summary>
        /// Function to enable OK button
        /// </summary>
        private void EnableButton()
        {
            // Both the changed flag and the OK button are only ever switched on here, never off.
            if (!this.blnTextChanged)
                this.blnTextChanged = true;
            if (!this.ocgEditRateBase.NordabexOKBtn.Enabled)
                this.ocgEditRateBase.NordabexOKBtn.Enabled = true;

        }




        /// <summary>
        /// Procedure to get rate details
        /// </summary>  
        private void GetRateDetails()
        {
            // The arrays are reallocated on each save, so their length always equals the current
            // row count, which may be zero.
            objRateDetail = new RateDetail[dtbRateDetail.Rows.Count];
            objFormRateDetail = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail[dtbRateDetail.Rows.Count];
            for (int i = 0; i < dtbRateDetail.Rows.Count; i++)
            {
                objRateDetail[i] = new RateDetail();
                objFormRateDetail[i] = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail();
                // Row i is copied from the table into a form property object and from that into an
                // entity.
                objFormatter.CloneDatasetToFormProperty(dtbRateDetail, objFormRateDetail[i], i);
                objFormatter.CloneFormPropertyToEntity(objFormRateDetail[i], objRateDetail[i]);

                // Every tier is tagged with the RDType CAR detail type, and the current user is
                // stamped as UserAltered.
                objRateDetail[i].RDTypeID = (int)Enumerations.RDType.CAR;
                objRateDetail[i].UserAltered = UserID;
                // A tier is sent as an Add when the whole rate is new or when its RateDetailID is
                // 0. For example, when editing a stored rate, a row with ID 0 goes as Add with
                // today's DateAltered, while a row with ID 57 takes the rate's Edit mode.
                if (objRate.FormMode == (int)Enumerations.FormMode.Add || objRateDetail[i].RateDetailID == 0)
                {
                    objRateDetail[i].FormMode = (int)Enumerations.FormMode.Add;
                    objRateDetail[i].DateAltered = System.DateTime.Today;
                }
                else
                {
                    objRateDetail[i].FormMode = objRate.FormMode;
                }
            }
        }

        /// <summary>
        /// Procedure to move a row 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isUp"></param>
        private void MoveRow(int index, bool isUp)
        {
            // No bounds check is made here; callers rely on the up and down buttons being enabled
            // only where a neighbouring row exists.
            int destIndex = isUp ? index - 1 : index + 1;

            // The moving row's values are copied column by column into a new row, which is
            // inserted after the original is removed.
            DataRow dr = dtbRateDetail.NewRow();
            for (int i = 0; i < dtbRateDetail.Columns.Count; i++)
                dr[i] = dtbRateDetail.Rows[index][i];

            byte currTier = Convert.ToByte(dr["TierNo"]);
            byte destTier = Convert.ToByte(dtbRateDetail.Rows[destIndex]["TierNo"]);

            DateTime currEffectiveDate = Convert.ToDateTime(dr["EffectiveDate"]);
            DateTime destEffectiveDate = Convert.ToDateTime(dtbRateDetail.Rows[destIndex]["EffectiveDate"]);

            // Tier numbers swap only when the neighbour has the same effective date and its number
            // lies on the expected side. For example, moving tier 3 up past tier 2 of the same
            // date turns them into 2 and 3; moving past a row of another date changes only
            // position.
            if ((isUp && destTier < currTier && destEffectiveDate == currEffectiveDate) || (!isUp && destTier > currTier && destEffectiveDate == currEffectiveDate))
            {
                dr["TierNo"] = destTier;
                dtbRateDetail.Rows[destIndex]["TierNo"] = currTier;
            }

            dtbRateDetail.Rows.RemoveAt(index);
            dtbRateDetail.Rows.InsertAt(dr, destIndex);
            // Commits the move and any swap, so the rows do not stay marked as modified.
            dtbRateDetail.AcceptChanges();

            RefreshGrid();

            // The grid was just rebound, so the cursor is moved to the row's new position, every
            // row is unselected, and only destIndex is selected again.
            this.grdTierDetail.CurrentCell = new DataGridCell(destIndex, this.grdTierDetail.CurrentCell.ColumnNumber);
            for (int i = 0; i < (((DataTable)grdTierDetail.DataSource).Rows.Count); i++)
            {
                grdTierDetail.UnSelect(i);
            }
            grdTierDetail.Select(destIndex);
        }
        #endregion

        #region Section:  Event Handlers
        /// <summary>
        /// Adding a new tier
        /// </summary>
        private void tbgEditCommRateDetail_AddClicked()
        {
            try
            {
                NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail objFormRateDetailAdd = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail();
                
                // A new tier starts in Add mode, stored as text like every form property FormMode.
                objFormRateDetailAdd.FormMode = ((int)Enumerations.FormMode.Add).ToString();


	            NORDABEX.UMS.FWK.UI.NordabexForms.FormNavigatorClass objNavigatorChild = new FWK.UI.NordabexForms.FormNavigatorClass();
                using (EditUsageTier childForm = new EditUsageTier())
                {
                    // The child dialog allows negative per-unit costs and receives the full tier
                    // table.
                    childForm.AllowNegativeCost = true;
                    childForm.ELDATOProperty = objFormRateDetailAdd;
                    childForm.RateDetail = dtbRateDetail;
                    // Cancel returns early and leaves the tier table unchanged.
                    if (objNavigatorChild.ShowChildForm(childForm, this) == System.Windows.Forms.DialogResult.Cancel)
                        return;

                    // The child's returned form property is converted to an entity and appended to
                    // the table in Add mode through the Formatter.
                    objFormRateDetailAdd = (NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail)childForm.ELDATOProperty;
                    NORDABEX.UMS.ELDATO.Rates.RateDetail objRateDetailAdd = new NORDABEX.UMS.ELDATO.Rates.RateDetail(); ;
                    objFormatter.CloneFormPropertyToEntity(objFormRateDetailAdd, objRateDetailAdd);
                    this.objFormatter.AddRowToDataTable(objRateDetailAdd, this.dtbRateDetail, this.grdTierDetail, (int)Enumerations.FormMode.Add);

                    this.RefreshGrid();
                    // Runs after RefreshGrid, so the button states reflect the new row count.
                    EnableUpDownButtons();
                }
            }
            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Add), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Editing an existing tier
        /// </summary>
        private void tbgEditCommRateDetail_EditClicked()
        {
            try
            {
                Client.ELDATO.Rates.FormRateDetail objFormRateDetailEdit = new Client.ELDATO.Rates.FormRateDetail();
                objFormRateDetailEdit.FormMode = ((int)Enumerations.FormMode.Edit).ToString();

                RateDetail objRateDetailEdit = new RateDetail();
                // The form object is filled from the grid's current row. Because the charge column
                // is styled as currency, the charge arrives as formatted text.
                objFormatter.CloneGridToFormProperty(this.grdTierDetail, objFormRateDetailEdit);
                NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                // The charge text is parsed as currency in the current culture and stored back as
                // a plain decimal string. For example, "$1.25" under en-US becomes "1.25".
                decimal decRate = Decimal.Parse(objFormRateDetailEdit.CostPerUnit.Trim(), NumberStyles.Currency, numberFormatInfo);
                objFormRateDetailEdit.CostPerUnit = decRate.ToString();

                objFormatter.CloneFormPropertyToEntity(objFormRateDetailEdit, objRateDetailEdit);
	            NORDABEX.UMS.FWK.UI.NordabexForms.FormNavigatorClass objNavigatorChild = new FWK.UI.NordabexForms.FormNavigatorClass();
                using (EditUsageTier childForm = new EditUsageTier())
                {
                    childForm.AllowNegativeCost = true;
                    // The child dialog receives the prepared form object in Edit mode, plus the
                    // full tier table; negative costs are allowed here too.
                    childForm.ELDATOProperty = objFormRateDetailEdit;
                    childForm.RateDetail = dtbRateDetail;
                    if (objNavigatorChild.ShowChildForm(childForm, this) == System.Windows.Forms.DialogResult.Cancel)
                        return;

                    objFormRateDetailEdit = (NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail)childForm.ELDATOProperty;
                    objRateDetailEdit = new NORDABEX.UMS.ELDATO.Rates.RateDetail();
                    objFormatter.CloneFormPropertyToEntity(objFormRateDetailEdit, objRateDetailEdit);
                    // The write-back mode is taken from the FormMode the child returns, not fixed
                    // to Edit.
                    this.objFormatter.AddRowToDataTable(objRateDetailEdit, this.dtbRateDetail, this.grdTierDetail, Convert.ToInt32(objFormRateDetailEdit.FormMode));

                    this.RefreshGrid();
                }
            }

            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Edit failures are reported with the Add error type.
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Add), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deleting an existing tier
        /// </summary>
        private void tbgEditCommRateDetail_DeleteClicked()
        {
            try
            {
                string strDate = null;
                // The row index and effective date are read before any deletion, so ReOrderTier
                // can renumber that date group afterwards.
                int index = this.grdTierDetail.CurrentRowIndex;
                strDate = dtbRateDetail.Rows[index]["EffectiveDate"].ToString();
                // Proceeds only when the button group's deleteStatus is true. The flag is reset to
                // false at the end of this branch, ready for the next click.
                if (this.tbgEditCommRateDetail.deleteStatus == true)
                {
                    // At least one tier must remain: with a single row a message is shown and
                    // nothing is removed.
                    if (dtbRateDetail.Rows.Count == 1)
                    {
                        MessageBox.Show(Utils.Globalization.GetMessage(((int)Enumerations.ClientExceptionName.OneTierLeftIsRequired).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // When DeleteRow reports success, the row's ID, base64 Version_No and user
                        // id are queued, and the row is then removed from dtbRateDetail by index.
                        if (this.objFormatter.DeleteRow(this.dtbRateDetail, this.grdTierDetail, (int)Enumerations.FormMode.Delete))
                        {
                            string vcArrayIdx = dtbRateDetail.Rows[index]["RateDetailID"].ToString() + "ß" +
                            System.Convert.ToBase64String((byte[])dtbRateDetail.Rows[index]["Version_No"]) + "ß" +
                            NORDABEXInit.UserIDNo.ToString();
                            arlDelList.Add(vcArrayIdx);
                            dtbRateDetail.Rows.RemoveAt(index);
                        }

                        // Renumbering, refreshing and button updates run whether or not DeleteRow
                        // succeeded.
                        ReOrderTier(strDate);
                        RefreshGrid();
                        EnableUpDownButtons();

                    }
                    this.tbgEditCommRateDetail.deleteStatus = false;
                }
            }
            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// EditRate window loading
        /// </summary>
        private void EditCommodityAdjustmentRateDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The increment combo starts disabled; the direction handler below enables it for
                // any direction other than "4".
                this.lcgRoundUsageIncrementID.EnableControl(false); 
                // The GL code is marked mandatory only when the accounting interface is licensed
                // and posting requires a GL code.
                this.lcgUsageGLCodeID.IsMandatory = (NORDABEXInit.IsLicensed(NORDABEXInit.AccountingInterface) && NORDABEXInit.WillRequireGLToPost == true);
                // The round-to-nearest-unit box is shown and enabled only while stair-step is
                // checked.
                chkIsStairStep.CheckedChanged += (s, ev) => { this.chkRoundToNearUnit.Enabled = chkIsStairStep.Checked; this.chkRoundToNearUnit.Visible = chkIsStairStep.Checked; };
                this.lcgRoundUsageDirectionID.SelectedValueChanged += (s, ev) => {
                    // A null selection counts as the default, so the increment combo stays
                    // disabled and is reset to "1".
                    bool isNotDefault = this.lcgRoundUsageDirectionID.SelectedValue != null ? !this.lcgRoundUsageDirectionID.SelectedValue.ToString().Equals("4") : false;
                    this.lcgRoundUsageIncrementID.EnableControl(isNotDefault);
                    if (!isNotDefault)
                            this.lcgRoundUsageIncrementID.SelectedValue = "1";
                    };
                // ELDATOProperty must hold a NordabexRate before the form loads; any other value
                // fails the cast and ends in the general catch below.
                objRate = (NordabexRate)this.ELDATOProperty;
                Globalization.GetCaptions(this);
                PopulateCombos(CompanyID);                
                // Maximum amount starts as zero in the current culture's currency format, which
                // ValidateData later parses with NumberStyles.Currency.
                this.ltgMaxAmount.TextBoxText = decimal.Zero.ToString("c");
                // The rate type is fixed to 6 here, and the combo is disabled further down.
                this.lcgRateTypeID.ComboBoxSelectedValue = 6;
                DataSet dsRatesUsageRetrieve = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate(CompanyID));
                DataTable dtb = dsRatesUsageRetrieve.Tables["CodeGroup"];
                this.lcgUsageGLCodeID.AddBlankRow = true;
                // A copy is bound, with a blank first row, so the combo does not share the fetched
                // table.
                this.lcgUsageGLCodeID.Bind(dtb.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                //MeasureUnit
                this.lcgMeasureUnitID.AddBlankRow = true;
                this.lcgMeasureUnitID.Bind(dsRatesUsageRetrieve.Tables["Uom"].Copy(), "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
 
                this.objRateUsage = new RateUsage();
                this.objFormRate = new FormNordabexRate();
                this.objFormRateUsage = new FormRateUsage();
                // The rate's form mode is spread to the usage entity and to both form objects; the
                // form objects hold it as text.
                this.objRateUsage.FormMode = this.objRate.FormMode;
                this.objFormRate.FormMode = this.objRate.FormMode.ToString();
                this.objFormRateUsage.FormMode = this.objFormRate.FormMode;
                objFormatter = new NORDABEX.UMS.Client.Common.Formatter();

                RateDetail objRateDetail = new RateDetail();
                dtbRateDetail = new DataTable("RateDetail");
                // The empty table is shaped from RateDetail's properties and is used as-is for a
                // new rate without a clone source.
                objFormatter.CreateDataTableFromProperty(objRateDetail, dtbRateDetail);
                if (this.objRate.FormMode == (int)Enumerations.FormMode.Add)
                {
                    // A CloneRateID above 0 prefills a new rate from an existing rate's data;
                    // ClearCoreIDs is applied to the fetched dataset before it is copied.
                    if (this.objRate.CloneRateID > 0)
                    {
                        DataSet dsRates = RemoteObjects.Invoke<IRates2, DataSet>(objRates => objRates.FetchCommodityAdjustmentRate(objRate.CloneRateID, NORDABEXInit.HideOldRateTiers));
                        CloneRateHelper.ClearCoreIDs(dsRates);

                        objFormatter.CloneDatasetToEntity(dsRates.Tables["tblRate"], objFormRate, objRate);
                        objFormatter.CloneDatasetToEntity(dsRates.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                        objFormatter.PopulateForm(objFormRate, this);

                        // A RateChangeMethodID of 0 leaves proration unchecked; any other value
                        // checks it.
                        chkProrateChange.Checked = objRate.RateChangeMethodID != 0;

                        // The rounding combos are set from the usage entity, replacing the
                        // constructor's defaults.
                        this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = objRateUsage.RoundUsageDirectionID;
                        this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = objRateUsage.RoundUsageIncrementID;
                        objFormatter.PopulateForm(objFormRateUsage, this);

                        dtbRateDetail = dsRates.Tables["tblRateTier"];
                        // The fetched tier table replaces the empty one and gets an extra LocalRow
                        // column.
                        dtbRateDetail.Columns.Add("LocalRow");

                        // Measurement types come from the source rate and also go through
                        // ClearCoreIDs; the minimum-usage tab receives the source id as
                        // CloneRateID.
                        PopulateRateUsageReadMeasurementType(objRate.CloneRateID);
                        CloneRateHelper.ClearCoreIDs(dtbRateUsageMeasurementType);
                        tpRateMinimumUsage.CloneRateID = objRate.CloneRateID;
                    }
                    else
                        this.PopulateRateUsageReadMeasurementType(0);

                }
                else if (this.objRate.FormMode == (int)Enumerations.FormMode.Edit)
                {
                    // Edit fetches the stored rate by RateID; HideOldRateTiers is passed through
                    // to the fetch.
                    DataSet dsRates = RemoteObjects.Invoke<IRates2, DataSet>(objRates => objRates.FetchCommodityAdjustmentRate(objRate.RateID, NORDABEXInit.HideOldRateTiers));
                    objFormatter.CloneDatasetToEntity(dsRates.Tables["tblRate"], objFormRate, objRate);
                    objFormatter.CloneDatasetToEntity(dsRates.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                    objFormatter.PopulateForm(objFormRate, this);

                    chkProrateChange.Checked = objRate.RateChangeMethodID != 0;

                    this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = objRateUsage.RoundUsageDirectionID;
                    this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = objRateUsage.RoundUsageIncrementID;
                    objFormatter.PopulateForm(objFormRateUsage, this);

                    this.dtbRateDetail = dsRates.Tables["tblRateTier"];
                    this.dtbRateDetail.Columns.Add("LocalRow");

                    this.PopulateRateUsageReadMeasurementType(objRate.RateID);

                    tpRateMinimumUsage.RateID = objRate.RateID;

                    // In Edit the service cannot be changed; the rate code stays enabled but is
                    // removed from the tab order.
                    this.lcgServiceID.ComboBoxEnabled = false;
                    this.lcgServiceID.TabStop = false;
                    this.ltgRateCode.TabStop = false;
                    this.ltgRateCode.TextBoxEnabled = true;
                }
                else
                    this.lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;

                // The minimum-usage tab is disabled when viewing an existing rate with a
                // permission at or above Delete.
                if (this.objRate.FormMode == (int)Enumerations.FormMode.Edit && this.FormMode == (int)Enumerations.FormMode.View && this.PermissionID >= (int)AccessPermission.Delete)
                    this.tpRateMinimumUsage.Enable(false);
                 
                // Initialize runs after RateID or CloneRateID has been set. The ItemCheck handler
                // is attached next, and the current checked set is pushed to the tab.
                tpRateMinimumUsage.Initialize(); 
                // ItemCheck fires before the check state changes, so the handler passes the
                // pending index and new value on explicitly.
                lstRateUsageMeasurementType.ItemCheck += RateUsageMeasurementTypesSelected;
                ApplySelectedReadMeasurementTypesToMinimumControl();

                // The style is added once dtbRateDetail holds its final table. The DataSource is
                // cleared first so that rebinding picks up the style. This first binding uses the
                // table itself; RefreshGrid later binds copies.
                AddCustomDataTableStyle();
                this.grdTierDetail.DataSource = null;
                this.grdTierDetail.DataSource = dtbRateDetail;

                // Rate type is locked in every mode.
                lcgRateTypeID.ComboBoxEnabled = false;
                lcgRateTypeID.TabStop = false;

                // The enabled state first follows the checkbox's current value. The checkbox is
                // then set from the loaded data; when its value changes, CheckedChanged re-runs
                // the enable logic.
                EnableDisableUsageCalculationOverride();
                SetOverrideUsageCalculationChecked();
            }
            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void RateUsageMeasurementTypesSelected(object sender, ItemCheckEventArgs e)
        {
            // Passes the index and its new state, because CheckedIndices still shows the old state
            // while ItemCheck runs.
            ApplySelectedReadMeasurementTypesToMinimumControl(e.Index, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Starts from the checked indices and applies the pending change. For example, with items
        /// 0 and 2 checked, checking 3 gives {0, 2, 3}, and unchecking 2 gives {0}. Called without
        /// arguments, it uses the checked indices as they are.
        /// </summary>
        private void ApplySelectedReadMeasurementTypesToMinimumControl(int? index = null, bool include = false)
        {
            var included = lstRateUsageMeasurementType.CheckedIndices.OfType<int>();
            if (index != null)
            {
                if (include)
                {
                    included = included.Concat(new[] {index.Value});
                }
                else
                {
                    included = included.Where(p => p != index.Value);
                }
            }
            // Each index is mapped to its list item. Only DataRowView items are kept, and each
            // becomes a ReadMeasurementType built from the row's ID, code and description, wrapped
            // in a view model. The tab page receives them as an observable collection.
            var viewModels = included.Select(i => lstRateUsageMeasurementType.Items[i])
                .OfType<DataRowView>()
                .Select(r => new ReadMeasurementType()
                {
                    ReadMeasurementTypeID = r.Row.Field<int>("ReadMeasurementTypeID"),
                    Code = r.Row.Field<string>("ReadMeasurementTypeCode"),
                    Description = r.Row.Field<string>("ReadMeasurementTypeDesc")
                })
                .Select(p => new ReadMeasurementTypeViewModel(p))
                .ToObservableCollection();
            tpRateMinimumUsage.ApplyMeasurementTypes(viewModels);
        }

        /// <summary>
        /// Save trigger
        /// </summary>
        protected override void SaveToDB()
        {
            // A save requested by the base goes through the same validation and save path as the
            // OK button.
            this.ocgEditRateBase_OKClicked();
        }

        /// <summary>
        /// Event on current cell change of the tier grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdTierDetail_CurrentCellChanged(object sender, EventArgs e)
        {
            // Any move of the grid cursor recalculates the up and down buttons.
            EnableUpDownButtons();
        }

        /// <summary>
        /// Function to change buttonstates of the grid
        /// </summary>
        private void buttonStateChange()
        {
            // Down is enabled for every row but the last, and Up for every row but the first. For
            // example, with 3 rows, row 0 gets only Down, row 1 gets both, and row 2 gets only Up.
            int currentCell = this.grdTierDetail.CurrentCell.RowNumber;
            if (currentCell < this.dtbRateDetail.Rows.Count - 1 && currentCell >= 0)
            {
                this.btnMoveDown.Enabled  = true; ;
            }
            else
                this.btnMoveDown.Enabled = false;

            if (currentCell < this.dtbRateDetail.Rows.Count && currentCell > 0)
            {
                this.btnMoveUp.Enabled = true;
            }
            else
                this.btnMoveUp.Enabled = false;
        }

        /// <summary>
        /// Event to edit on datagrid double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdTierDetail_DoubleClick(object sender, EventArgs e)
        {
            // Opens the tier editor only while the edit button is enabled, so a double-click
            // follows the same permission as the button.
            if (grdTierDetail.CurrentCell.RowNumber == grdTierDetail.CurrentRowIndex && this.tbgEditCommRateDetail.NordabexEditBtn.Enabled)
                tbgEditCommRateDetail_EditClicked();
        }

        /// <summary>
        /// Event to check controls before form save
        /// </summary>
        private void ocgEditRateBase_OKClicked()
        {
            // Both checks run before anything is copied. A failure shows one general message; the
            // field-level errors are already set on eprBase.
            if ((!ValidateData()) || !tpRateMinimumUsage.IsValidData())
            {
                MessageBox.Show(this, CustomMessage.Get(Enumerations.ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Control values are copied into the form objects and entities first, so the fixed
                // values set below overwrite what the controls supplied.
                objFormatter.CloneFormToEntity(this, objFormRate, objRate);
                objFormatter.CloneFormToEntity(this, objFormRateUsage, objRateUsage);
                //we should default the following data before adding a Rate to db

                objRate.BillDateID = 1;
                // The selected service value is unboxed as an int; ValidateData has already
                // required a service.
                objRate.PrimeServiceID = (int)this.lcgServiceID.ComboBoxSelectedValue;
                // Proration is stored as 1 when checked and 0 when unchecked, matching how Load
                // reads it back.
                objRate.RateChangeMethodID = !chkProrateChange.Checked ? (Int16)0 : (Int16)1;

                objRate.UserAltered = UserID;
                objRateUsage.UserAltered = UserID;

                // DateAltered is set only for a new rate.
                if (objRate.FormMode == (int)Enumerations.FormMode.Add)
                {
                    objRate.DateAltered = System.DateTime.Today;
                    objRateUsage.DateAltered = System.DateTime.Today;
                }

                // Both rounding IDs are parsed from the text of the combos' selected values.
                objRateUsage.RoundUsageDirectionID = int.Parse(this.lcgRoundUsageDirectionID.ComboBoxSelectedValue.ToString());
                objRateUsage.RoundUsageIncrementID = int.Parse(this.lcgRoundUsageIncrementID.ComboBoxSelectedValue.ToString());
                // Without override, the measure unit is cleared and every selected measurement
                // type is unchecked in the table, so the XML sent below carries no selections.
                if (!chkOverrideUsageCalculation.Checked)
                {
                    objRate.MeasureUnitID = 0;
                    foreach (DataRow r in dtbRateUsageMeasurementType.Select("IsSelected = true"))
                    {
                        r["IsSelected"] = false;
                    }
                }

                // UsageCalcMethodID and RateOverrideID are always sent as 1.
                objRateUsage.UsageCalcMethodID = 1;
                objRateUsage.RateOverrideID = 1;

                // Tier entities are built from the table's current rows, including any reordering
                // and renumbering.
                GetRateDetails();

                // The deletion queue is serialized in every mode, but only the edit call below
                // takes it.
                string[] vcRetVals = (string[])arlDelList.ToArray(typeof(string));
                string strRateXML = objFormatter.GetXML(objRate);
                // A GL code ID of -1 is stored as 0 before the usage XML is built.
                if (objRateUsage.UsageGLCodeID == -1)
                    objRateUsage.UsageGLCodeID = 0;
                string strRateUsageXML = objFormatter.GetXML(objRateUsage);
                string strRateDetailXML = objFormatter.GetXML(objRateDetail);
                string strDelXML = objFormatter.GetXML(vcRetVals);
                // DataSet.GetXml includes every row, including rows hidden by the service filter
                // on the list's view.
                var rateUsageMeasurementTypeXml = dsRateUsageMeasurementType.GetXml();
                var rateUsageMinimum = tpRateMinimumUsage.GetRateUsageMinimum();
                try
                {
                    // Zero tiers blocks the save with the same message used when deleting the last
                    // tier, and the form stays open.
                    if (dtbRateDetail.Rows.Count == 0)
                    {
                        int TIER_REQUIRED = (int)Enumerations.ClientExceptionName.OneTierLeftIsRequired;
                        MessageBox.Show(Utils.Globalization.GetMessage(TIER_REQUIRED.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // A new rate, including a clone, goes to the create call; any other mode
                        // goes to the edit call with the deletion queue.
                        if (objRate.FormMode == (int)Enumerations.FormMode.Add)
                        {
                            NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IRates>(objRates => objRates.CreateCommodityAdjustmentRate(strRateXML, strRateUsageXML, strRateDetailXML, rateUsageMeasurementTypeXml, rateUsageMinimum));
                        }
                        else
                        {
                            NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IRates>(objRates => objRates.EditCommodityAdjustmentRate(strRateXML, strRateUsageXML, strRateDetailXML, strDelXML, rateUsageMeasurementTypeXml, rateUsageMinimum));
                        }
                        // The changed flag is cleared before Close, so the form is no longer
                        // marked as changed when it closes.
                        this.blnTextChanged = false;
                        Close();
                    }
                }
                catch (ExceptionManager.FacadeException ufe)
                {
                    // Facade errors are formatted with eprBase and this form, so the message can
                    // refer to the form's controls.
                    MessageBox.Show(this, CustomMessage.Get(ufe, this.eprBase, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Update), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Event to move a row up
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                int index = this.grdTierDetail.CurrentRowIndex;
                // Moves only when the current row is selected; EnableUpDownButtons selects it
                // whenever there is more than one tier.
                if (grdTierDetail.IsSelected(index))
                    MoveRow(index, true);
                // After the second row moves to the top, Up is turned off and Down is turned on as
                // long as the grid has rows.
                if (index == 1)
                {
                    this.btnMoveUp.Enabled = false;
                    if (this.grdTierDetail != null && grdTierDetail.DataSource != null && ((DataTable)grdTierDetail.DataSource).Rows.Count > 0)
                    {
                        this.btnMoveDown.Enabled = true;
                    }
                }
            }
            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event to move a row down
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                int index = this.grdTierDetail.CurrentRowIndex;
                // Moves down only when the current row is selected; the button itself is enabled
                // only above the last row.
                if (grdTierDetail.IsSelected(index))
                    MoveRow(index, false);
            }
            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validating all fields before saving
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            bool flag = true; 
            ClientValidator.Validator validator = new ClientValidator.Validator(this.eprBase);
            // Clears earlier errors on the four controls this method sets directly; the validator
            // records its own results.
            eprBase.SetError(ltgMaxAmount, "");
            eprBase.SetError(this.ltgRate, "");
            eprBase.SetError(this.lstRateUsageMeasurementType, "");
            eprBase.SetError(this.lcgMeasureUnitID, "");
            validator.IsValid(this.lcgServiceID, Enumerations.ValidMethods.IsMandatory);
            validator.IsValid(this.lcgRateTypeID, Enumerations.ValidMethods.IsMandatory);
            validator.IsValid(this.lcgBillPeriodID, Enumerations.ValidMethods.IsMandatory);
            validator.IsValid(this.ltgRate, Enumerations.ValidMethods.IsMandatory);
            validator.IsValid(this.ltgRateCode, Enumerations.ValidMethods.IsMandatory);

            // The GL code is required only when the interface is licensed, not expired and posting
            // requires a GL code; the mandatory flag set in Load does not check expiry.
            if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)
                validator.IsValid(this.lcgUsageGLCodeID, Enumerations.ValidMethods.IsMandatory);

            if (chkOverrideUsageCalculation.Checked)
            {
                validator.IsValid(this.lcgMeasureUnitID, Enumerations.ValidMethods.IsMandatory);
            }

            // A non-empty maximum must parse as currency in the current culture. A parse failure
            // returns false at once and skips the remaining checks.
            if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
            {
                NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                try
                {
                    decimal.Parse(ltgMaxAmount.TextBoxText.Trim(), NumberStyles.Currency, numberFormatInfo);
                }
                catch
                {
                    eprBase.SetError(ltgMaxAmount, Utils.Globalization.GetMessage(Enumerations.ClientExceptionName.InvalidMaximumCharge));
                    return false;
                }
            }
            else
                validator.IsValid(this.ltgMaxAmount, Enumerations.ValidMethods.IsMandatory);
            // With override on, at least one selected measurement type must belong to the chosen
            // service's type. Without a service type, the filter '1 = 0' matches nothing, so the
            // check fails.
            if(this.chkOverrideUsageCalculation.Checked)
            {
                var svcType = this.lcgServiceID.ComboBoxSelectedItem as System.Data.DataRowView;
                var selectExpressionString = "1 = 0";
                if (svcType != null && svcType["ServiceTypeID"] != null && svcType["ServiceTypeID"] != DBNull.Value)
                {
                    selectExpressionString = $"IsSelected = true AND ServiceTypeID = {svcType["ServiceTypeID"]}";
                }

                if (this.dtbRateUsageMeasurementType.Select(selectExpressionString).Count() == 0)
                {
                    eprBase.SetError(this.lstRateUsageMeasurementType, Utils.Globalization.GetMessage(Enumerations.ClientExceptionName.AtLeastOneServiceRequired.ToString()));
                    flag = false;
                }
            }
            // All three results must hold; ValidateRateData comes from the base form and runs only
            // when the validator has passed.
            return validator.ValidationStatus && ValidateRateData() && flag;
        }

        /// <summary>
        /// Function to enable/disable the move up, Move down buttons
        /// </summary>
        private void EnableUpDownButtons()
        {
            int currentCell;
            try
            {
                // With more than one tier the current row is selected, so the IsSelected check in
                // the move handlers passes.
                if (dtbRateDetail.Rows.Count > 1)
                {
                    grdTierDetail.Select(grdTierDetail.CurrentRowIndex);
                }
                currentCell = this.grdTierDetail.CurrentCell.RowNumber;
                if (currentCell < this.dtbRateDetail.Rows.Count - 1 && currentCell >= 0)
                {
                    this.btnMoveDown.Enabled = true;
                }
                else
                    this.btnMoveDown.Enabled = false;

                // Up is allowed for every row after the first; Down, above, for every row before
                // the last.
                if (currentCell < this.dtbRateDetail.Rows.Count && currentCell > 0)
                {
                    this.btnMoveUp.Enabled = true;
                }
                else
                    this.btnMoveUp.Enabled = false;
                if (dtbRateDetail.Rows.Count == 0 || dtbRateDetail.Rows.Count == 1)
                {
                    //move up and down buttons should always be disabled when theres only one tier
                    this.btnMoveDown.Enabled = false;
                    this.btnMoveUp.Enabled = false;
                }
                //disable updown if merely viewing
                if (objRate.FormMode == (int)Enumerations.FormMode.Edit && this.FormMode == (int)Enumerations.FormMode.View &&
                    this.PermissionID == (int)AccessPermission.Delete || this.PermissionID != (int)AccessPermission.Delete &&
                    this.FormMode == (int)Enumerations.FormMode.View)
                {
                    // Since && binds tighter than ||, both buttons go off in View mode when either
                    // an existing rate is open with exactly Delete permission, or the permission
                    // is anything other than Delete.
                    this.btnMoveUp.Enabled = false;
                    this.btnMoveDown.Enabled = false;
                }


            }
            catch (ExceptionManager.FacadeException ufe)
            {
                MessageBox.Show(this, ufe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event Triggered on Enter Key Press
        /// </summary>
        private void grdTierDetail_EnterKeyPress()
        {
            // The Enter key opens the tier editor only while the edit button is enabled.
            if (tbgEditCommRateDetail.EditBtnEnabled)
            {
                tbgEditCommRateDetail_EditClicked();
            }
        }

        /// <summary>
        /// Event Triggered on Grid Got Focus
        /// </summary>
        private void grdTierDetail_GotFocus(object sender, EventArgs e)
        {
            // Focusing the grid recalculates the move buttons and reselects the current row.
            EnableUpDownButtons();
        }

        /// <summary>
        /// Event Triggered on Click of GL Code Add Button
        /// </summary>
        private void btnCodeGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // The accounting type is fetched remotely on each click. Advanced accounting opens
                // the view-model based GL code window and always refreshes the codes afterwards;
                // otherwise the classic GL code dialog is used.
                if (GetAccountingType() == AccountingType.Advanced)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Rate);
                    RefreshGLCodes();
                }
                else
                {
                    // Not Advanced Accounting
                    using (EditGLCodeDetails editGLDetails = new EditGLCodeDetails())
                    {
                        editGLDetails.FormMode = (int)(Enumerations.FormMode.Add);
                        editGLDetails.GLType = (int)GLCodeTypeType.Rate;

                        if (editGLDetails.ShowDialog(this) == DialogResult.OK)
                        {
                            // If the new code was saved inactive, the code list is not refreshed.
                            // The checkbox is located by its control name in the dialog.
                            if (editGLDetails.Controls.Find("chkIsActive", true).Length > 0 && !(editGLDetails.Controls.Find("chkIsActive", true)[0] as NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox).Checked)
                                return;
                            this.RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error here is shown with its raw message.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Function to refresh GL Codes
        /// </summary>
        private void RefreshGLCodes()
        {
            DataSet dsRatesUsageRetrieve = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate(NORDABEXInit.CompanyID));
            // The full prepopulate result is fetched again, and its CodeGroup table is rebound
            // without a copy.
            lcgUsageGLCodeID.Bind(dsRatesUsageRetrieve.Tables["CodeGroup"], "GLCode", "GLCodeID", "GLCodeDesc");
            if (dsRatesUsageRetrieve.Tables["CodeGroup"].Rows.Count > 0)
            {
                // Selects the code with the largest GLCodeID. For example, IDs 3, 12 and 7 select
                // 12.
                object max = dsRatesUsageRetrieve.Tables["CodeGroup"].Compute("Max(GLCodeID)", "");
                lcgUsageGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(max);
                lcgUsageGLCodeID.Focus();
            }
            // OK is enabled even when no codes came back.
            ocgEditRateBase.OKBtnEnabled = true;
        }  

        /// <summary>
        /// Function to show the advanced accounting GL code dialog
        /// </summary>
        /// <param name="GLCodeType"></param>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (EditAdvancedAccountingGLCodeWindow editGLCodeWindow = new EditAdvancedAccountingGLCodeWindow())
            {
                editGLCodeWindow.OwnerForm = this;
                // The window's view model starts from an empty GL code of the requested type.
                EditAdvancedAccountingGLCodeViewModel editGLCodeViewModel = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });
                editGLCodeWindow.DataContext = editGLCodeViewModel;
                editGLCodeWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Function to get accounting type for the company
        /// </summary>
        /// <returns></returns>
        private AccountingType GetAccountingType()
        {
            return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID));
        }

        /// <summary>
        ///  Event triggered to handlle selected index change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a change made while the combo has focus enables OK and marks the form as
            // changed, so programmatic selections do not count.
            if ((sender as ComboBox).Focused)
            {
                this.ocgEditRateBase.OKBtnEnabled = true;
                blnTextChanged = true;
            }
        }  
        #endregion

        #region Section: Populate Methods
        private void PopulateRateUsageReadMeasurementType(int rateId)
        {
            // A rateId of 0 fetches the list for a new rate with no clone source.
            dsRateUsageMeasurementType = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.FetchRateUsageMeasurementType(AccessManager.CompanyID, rateId));
            // When no tables come back, the list stays unbound and dtbRateUsageMeasurementType
            // keeps its previous value.
            if (dsRateUsageMeasurementType.Tables.Count > 0)
            {
                dtbRateUsageMeasurementType = dsRateUsageMeasurementType.Tables["tblRateUsageMeasurementType"];
                lstRateUsageMeasurementType.DataSource = dtbRateUsageMeasurementType;
                lstRateUsageMeasurementType.DisplayMember = "ReadMeasurementTypeDesc";
                lstRateUsageMeasurementType.ValueMember = "ReadMeasurementTypeID";
                // CheckMember ties each item's check state to IsSelected, which validation,
                // SetOverrideUsageCalculationChecked and the OK handler read.
                lstRateUsageMeasurementType.CheckMember = "IsSelected";

                // The filter is applied immediately, so the list shows only types matching the
                // current service.
                FilterRateUsageMeasurementType();
            }
        }

        private void FilterRateUsageMeasurementType()
        {
            if (dtbRateUsageMeasurementType != null)
            {
                var selectedItem = this.lcgServiceID.ComboBoxSelectedItem as System.Data.DataRowView;
                if (selectedItem != null && selectedItem["ServiceTypeID"] != null && selectedItem["ServiceTypeID"] != DBNull.Value)
                {
                    // Only types matching the selected service's ServiceTypeID are listed. The
                    // filter is on DefaultView, so hidden rows, and their IsSelected values, stay
                    // in the table.
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = " + selectedItem["ServiceTypeID"].ToString(); 
                }
                else
                { 
                    // With no service type selected, only rows whose ServiceTypeID is 0 are
                    // listed.
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = 0"; 
                } 
            }
        }

        private void lcgServiceID_CmbBoxSelectedValueChanged()
        {
            // Wired to lcgServiceID in InitializeComponent, so changing the service refilters the
            // measurement type list.
            FilterRateUsageMeasurementType();
        }

 
        #endregion
        #region Section: Event Handlers
        private void chkOverrideUsageCalculation_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the unit combo and the measurement list enabled only while override is
            // checked.
            EnableDisableUsageCalculationOverride();
        }
        #endregion

        #region Methods for Enabling/Disabling UI
        private void EnableDisableUsageCalculationOverride()
        {
            lcgMeasureUnitID.Enabled = chkOverrideUsageCalculation.Checked;
            lstRateUsageMeasurementType.Enabled = chkOverrideUsageCalculation.Checked;
        }

        #endregion

        private void SetOverrideUsageCalculationChecked()
        {
            // Override is checked when a unit with an ID above 0 is selected or any measurement
            // type row is selected. For example, unit 0 with no selected types leaves it
            // unchecked, which disables both controls.
            if ((lcgMeasureUnitID.ComboBoxSelectedValue != null && Convert.ToInt32(this.lcgMeasureUnitID.ComboBoxSelectedValue) > 0)
                || dtbRateUsageMeasurementType.Select("IsSelected = true").Count() > 0)
            {
                chkOverrideUsageCalculation.Checked = true;
            }
            else
            {
                chkOverrideUsageCalculation.Checked = false;
            }
        }

        private void btnMeasureUnit_Click(object sender, EventArgs e)
        {
            using (EditUnitOfMeasure editUnitOfMeasureDetails = new EditUnitOfMeasure())
            {
                editUnitOfMeasureDetails.FormMode = (int)(Enumerations.FormMode.Add);

                // Only an OK result refreshes the list. The unit list is re-fetched and bound to
                // the table's DefaultView, the new unit's ID from the dialog is selected, and OK
                // is enabled.
                if (editUnitOfMeasureDetails.ShowDialog(this) == DialogResult.OK)
                {
                    DataSet dsRateRetrieve = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate(this.CompanyID));

                    this.lcgMeasureUnitID.Bind(dsRateRetrieve.Tables["Uom"].DefaultView, "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
                    this.lcgMeasureUnitID.ComboBoxSelectedValue = editUnitOfMeasureDetails.MeasureUnitID;
                    ocgEditRateBase.OKBtnEnabled = true;
                }
            }
        }
    }
}
