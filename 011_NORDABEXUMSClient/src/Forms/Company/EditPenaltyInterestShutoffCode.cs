/*
 * Backs a tabbed edit dialog for a penalty, interest or shut-off fee code. PreLoadData fetches the
 * lookup tables in one remote call and binds the combos, then either loads an existing record
 * (FormMode 2) or builds a default one (add mode, forced to 1). The record is kept as one
 * DataTable row named tblSlip. The fields on the Calculation tab live in a separate view model,
 * not in that row: PreLoadData copies them into the view model, and Save copies them back into the
 * row before sending it with the combined tier list. The check boxes for advanced delinquency and
 * prorating, and the Final Bill tab, enable or disable dependent controls at load time and
 * whenever they change.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// The OK/Cancel group ocgOKCancel, the error provider eprValidate, FormMode, DataSource and
    /// the validation helpers come from NordabexBaseEditForm. Designer-created controls are bound
    /// to the record through SetDataBindings. The Calculation tab hosts a view whose state lives
    /// only in its view model.
    /// </summary>
    public class EditPenaltyInterestShutoffCode : NordabexBaseEditForm
    {
        private FWK.UI.TabControl.NordabexTabControl tabEditPISC;
        private FWK.UI.TabPage.NordabexTabPage tpgFeeDetails;
        private FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private FWK.UI.GroupBox.NordabexGroupBox grpFeeDetails;
        private FWK.UI.TabPage.NordabexTabPage tpgCalculation;
        private FWK.UI.TabPage.NordabexTabPage tpgTaxesAndInclusions;
        private FWK.UI.GroupBox.NordabexGroupBox grpTaxes;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgOtherTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFederalTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountyTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCityTaxID;
        private FWK.UI.GroupBox.NordabexGroupBox grpInclusions;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only ever disposed in Dispose.
        /// </summary>
        private DataTable dtbComboboxValues = new DataTable();
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBudgetBillOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSLIPTypeID;
        /// <summary>
        /// Holds the DataSet returned by DelinquencyPrePopulate. Its named tables (BillOption,
        /// Delinquency, BillPeriod, CodeGroup, Scope, Comparision, and City, Federal, County,
        /// State, Other) feed every combo box and the view model's lists.
        /// </summary>
        private DataSet dsDeliquency = new DataSet();
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgGLCodeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSLIP;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSLIPCode;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeFinalBill;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeTax;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeInactiveAccount;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeMisc;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeLate;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeNSF;
        private FWK.UI.Button.NordabexButtonBase btnGlCodeLookUp;
        /// <summary>
        /// Set only in edit mode, from row 0 of the caller's DataSource. It is used to fetch the
        /// full record and its tiers and is passed to the view model.
        /// </summary>
        private int intSLIPCodeID;
        private FWK.UI.Button.NordabexButtonBase btnCityTx;
        private FWK.UI.Button.NordabexButtonBase btnCountyTx;
        private FWK.UI.Button.NordabexButtonBase btnStateTx;
        private FWK.UI.Button.NordabexButtonBase btnFedTx;
        private FWK.UI.Button.NordabexButtonBase btnOtherTx;
        private FWK.UI.TabPage.NordabexTabPage tpgFinalBill;
        private FWK.UI.TabPage.NordabexTabPage tpgAdvanced;
        /// <summary>
        /// The single-row record being edited. In edit mode it is fetched by code; in add mode it
        /// comes from BuildDataSource. It is renamed tblSlip because Save and the SlipType logic
        /// look the table up by that name.
        /// </summary>
        private DataTable dtbSlipTaxDetails = new DataTable();
        /// <summary>
        /// Starts as an empty table named CodeGroup. It is replaced by the prepopulated CodeGroup
        /// table on load and by a fresh remote list whenever RefreshGLCodes runs.
        /// </summary>
        private DataTable dtbGLCodeDetails = new DataTable("CodeGroup");
        private FWK.UI.GroupBox.NordabexGroupBox grpFinalBill;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp tblFinalBillDelinCount;
        private FWK.UI.Label.NordabexLabel lblDelinquentFee;
        private FWK.UI.GroupBox.NordabexGroupBox grpTax;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgFeeWaiveCount;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgWaiveMonth;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludePenalty;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeInterest;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeShutOff;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeWorkOrder;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeLien;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeReinstateDebt;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeBankrupts;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeDeferredCharges;
        private FWK.UI.GroupBox.NordabexGroupBox grpAdvDelqOptions;
        private FWK.UI.CheckBox.NordabexCheckBox chkUseAdvDelq;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMaxDays;
        private FWK.UI.TextBox.IntegerTextBox NordabexTextBox;
        private FWK.UI.Label.NordabexLabel lblMandatory;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMinDays;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsProrate;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDelqPeriodID;
        private FWK.UI.Label.NordabexLabel NordabexLabel;
        /// <summary>
        /// Backing field for SlipType. At 0 no fee type is preset and the type combo stays editable
        /// in add mode.
        /// </summary>
        private int intSlipTypeID;
        /// <summary>
        /// Windows Forms host that places the Calculation view inside tpgCalculation, filling the
        /// whole page.
        /// </summary>
        private Presentation.Forms.FormElementHost delinquencyCodeCalculationHost;
        private Views.Delinquency.EditPenaltyInterestShutoffCodeCalculationView _editPenaltyInterestShutoffCodeCalculationView;
        /// <summary>
        /// Holds the minimum past-due bills, scope, minimum fee and percent, print notice cost and
        /// both tier collections. It is the only store for those values until Save writes them into
        /// the tblSlip row.
        /// </summary>
        private ViewModels.Delinquency.EditPenaltyInterestShutoffCodeCalculationViewModel _editPenaltyInterestShutoffCalculationVM;
        public EditPenaltyInterestShutoffCode()
        {
            // Must run first: it creates _editPenaltyInterestShutoffCodeCalculationView, which the
            // next call uses as the target for its DataContext.
            InitializeComponent();
            // Creates the view model, subscribes to its changes and attaches it to the view
            // created above.
            InitializeEditPenaltyInterestShutoffCalculation();
            // Pressing Esc now triggers the base form's Cancel button.
            CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The DataTables are disposed only together with components, inside this same check.
            if (disposing && components != null)
            {
                components.Dispose();
                dsDeliquency?.Dispose();
                dtbSlipTaxDetails?.Dispose();
                dtbComboboxValues?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabEditPISC = new FWK.UI.TabControl.NordabexTabControl(components);
            tpgFeeDetails = new FWK.UI.TabPage.NordabexTabPage(components);
            grpGeneralLedger = new FWK.UI.GroupBox.NordabexGroupBox(components);
            lcgGLCodeID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            btnGlCodeLookUp = new FWK.UI.Button.NordabexButtonBase();
            grpFeeDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
            ltgSLIP = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            lcgBudgetBillOptionID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ltgSLIPCode = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            chkIsActive = new FWK.UI.CheckBox.NordabexCheckBox(components);
            lcgSLIPTypeID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            tpgTaxesAndInclusions = new FWK.UI.TabPage.NordabexTabPage(components);
            grpInclusions = new FWK.UI.GroupBox.NordabexGroupBox(components);
            chkIncludeDeferredCharges = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeBankrupts = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeFinalBill = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeTax = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeInactiveAccount = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeMisc = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeNSF = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludePenalty = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeInterest = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeShutOff = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeWorkOrder = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeLien = new FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeReinstateDebt = new FWK.UI.CheckBox.NordabexCheckBox(components);
            grpTaxes = new FWK.UI.GroupBox.NordabexGroupBox(components);
            btnOtherTx = new FWK.UI.Button.NordabexButtonBase();
            btnFedTx = new FWK.UI.Button.NordabexButtonBase();
            btnCountyTx = new FWK.UI.Button.NordabexButtonBase();
            btnStateTx = new FWK.UI.Button.NordabexButtonBase();
            btnCityTx = new FWK.UI.Button.NordabexButtonBase();
            lcgOtherTaxID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            lcgFederalTaxID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            lcgStateTaxID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            lcgCountyTaxID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            lcgCityTaxID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            tpgCalculation = new FWK.UI.TabPage.NordabexTabPage(components);
            this.delinquencyCodeCalculationHost = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this._editPenaltyInterestShutoffCodeCalculationView = new NORDABEX.UMS.Client.Views.Delinquency.EditPenaltyInterestShutoffCodeCalculationView();
            tpgFinalBill = new FWK.UI.TabPage.NordabexTabPage(components);
            grpFinalBill = new FWK.UI.GroupBox.NordabexGroupBox(components);
            lblDelinquentFee = new FWK.UI.Label.NordabexLabel(components);
            tblFinalBillDelinCount = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            tpgAdvanced = new FWK.UI.TabPage.NordabexTabPage(components);
            grpAdvDelqOptions = new FWK.UI.GroupBox.NordabexGroupBox(components);
            ltgMaxDays = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            NordabexTextBox = new FWK.UI.TextBox.IntegerTextBox(components);
            lblMandatory = new FWK.UI.Label.NordabexLabel(components);
            ltgMinDays = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            chkIsProrate = new FWK.UI.CheckBox.NordabexCheckBox(components);
            lcgDelqPeriodID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            chkUseAdvDelq = new FWK.UI.CheckBox.NordabexCheckBox(components);
            grpTax = new FWK.UI.GroupBox.NordabexGroupBox(components);
            ltgWaiveMonth = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            ltgFeeWaiveCount = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            chkIncludeLate = new FWK.UI.CheckBox.NordabexCheckBox(components);
            NordabexLabel = new FWK.UI.Label.NordabexLabel(components);
            ((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
            tabEditPISC.SuspendLayout();
            tpgFeeDetails.SuspendLayout();
            grpGeneralLedger.SuspendLayout();
            grpFeeDetails.SuspendLayout();
            tpgTaxesAndInclusions.SuspendLayout();
            grpInclusions.SuspendLayout();
            grpTaxes.SuspendLayout();
            tpgCalculation.SuspendLayout();
            tpgFinalBill.SuspendLayout();
            grpFinalBill.SuspendLayout();
            tpgAdvanced.SuspendLayout();
            grpAdvDelqOptions.SuspendLayout();
            ltgMaxDays.SuspendLayout();
            grpTax.SuspendLayout();
            SuspendLayout();

            //
            // ocgOKCancel
            //
            ocgOKCancel.CancelBtnVisible = true;
            ocgOKCancel.Location = new System.Drawing.Point(234, 436);
            ocgOKCancel.TabIndex = 310;
            ocgOKCancel.Tag = "ocgOKCancel";
            //
            // tabEditPISC
            //
            tabEditPISC.Controls.Add(tpgFeeDetails);
            tabEditPISC.Controls.Add(tpgTaxesAndInclusions);
            tabEditPISC.Controls.Add(tpgCalculation);
            tabEditPISC.Controls.Add(tpgFinalBill);
            tabEditPISC.Controls.Add(tpgAdvanced);
            tabEditPISC.Location = new System.Drawing.Point(10, 10);
            tabEditPISC.Name = "tabEditPISC";
            tabEditPISC.SelectedIndex = 0;
            tabEditPISC.Size = new System.Drawing.Size(379, 420);
            tabEditPISC.TabIndex = 1;
            //
            // tpgFeeDetails
            //
            tpgFeeDetails.BackgroundImageLayout = ImageLayout.None;
            tpgFeeDetails.Controls.Add(grpGeneralLedger);
            tpgFeeDetails.Controls.Add(grpFeeDetails);
            tpgFeeDetails.Location = new System.Drawing.Point(4, 22);
            tpgFeeDetails.Name = "tpgFeeDetails";
            tpgFeeDetails.Size = new System.Drawing.Size(371, 394);
            tpgFeeDetails.TabIndex = 0;
            //
            // grpGeneralLedger
            //
            grpGeneralLedger.BackgroundImageLayout = ImageLayout.None;
            grpGeneralLedger.Controls.Add(lcgGLCodeID);
            grpGeneralLedger.Controls.Add(btnGlCodeLookUp);
            grpGeneralLedger.Location = new System.Drawing.Point(10, 236);
            grpGeneralLedger.Name = "grpGeneralLedger";
            grpGeneralLedger.Size = new System.Drawing.Size(351, 67);
            grpGeneralLedger.TabIndex = 70;
            grpGeneralLedger.TabStop = false;
            //
            // lcgGLCodeID
            //
            lcgGLCodeID.AddBlankRow = false;
            lcgGLCodeID.ComboBoxCausesValidation = true;
            lcgGLCodeID.ComboBoxDataSource = null;
            lcgGLCodeID.ComboBoxDescriptionMember = "";
            lcgGLCodeID.ComboBoxDisplayMember = "";
            lcgGLCodeID.ComboBoxEnabled = true;
            lcgGLCodeID.ComboBoxItemHeight = 13;
            lcgGLCodeID.ComboBoxMaxDropDownItems = 8;
            lcgGLCodeID.ComboBoxMaxLength = 0;
            lcgGLCodeID.ComboBoxSelectedIndex = -1;
            lcgGLCodeID.ComboBoxSelectedItem = null;
            lcgGLCodeID.ComboBoxSelectedText = "";
            lcgGLCodeID.ComboBoxSelectedValue = null;
            lcgGLCodeID.ComboBoxShowDescription = false;
            lcgGLCodeID.ComboBoxSorted = false;
            lcgGLCodeID.ComboBoxTabIndex = 1;
            lcgGLCodeID.ComboBoxText = "";
            lcgGLCodeID.ComboBoxValueMember = "";
            lcgGLCodeID.ComboBoxWidth = 306;
            lcgGLCodeID.IsRequired = false;
            lcgGLCodeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgGLCodeID.LabelTabIndex = 0;
            lcgGLCodeID.LabelText = "";
            lcgGLCodeID.LabelWidth = 0;
            lcgGLCodeID.Location = new System.Drawing.Point(10, 20);
            lcgGLCodeID.Name = "lcgGLCodeID";
            lcgGLCodeID.SelectedValue = null;
            lcgGLCodeID.Size = new System.Drawing.Size(306, 37);
            lcgGLCodeID.TabIndex = 80;
            lcgGLCodeID.Tag = "lcgCodeGroup";
            lcgGLCodeID.ViewEnabled = false;
            //
            // btnGlCodeLookUp
            //
            btnGlCodeLookUp.BackColor = System.Drawing.Color.Transparent;
            btnGlCodeLookUp.FlatAppearance.BorderSize = 0;
            btnGlCodeLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnGlCodeLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnGlCodeLookUp.FlatStyle = FlatStyle.Flat;
            btnGlCodeLookUp.Image = (System.Drawing.Image)Properties.Resources.add_24;
            btnGlCodeLookUp.Location = new System.Drawing.Point(321, 35);
            btnGlCodeLookUp.Name = "btnGlCodeLookUp";
            btnGlCodeLookUp.ParentElement = null;
            btnGlCodeLookUp.SelectNextWhenDisabled = true;
            btnGlCodeLookUp.Size = new System.Drawing.Size(24, 23);
            btnGlCodeLookUp.TabIndex = 45;
            btnGlCodeLookUp.TabStop = false;
            btnGlCodeLookUp.UseVisualStyleBackColor = false;
            btnGlCodeLookUp.Click += new System.EventHandler(btnGlCodeLookUp_Click);
            //
            // grpFeeDetails
            //
            grpFeeDetails.BackgroundImageLayout = ImageLayout.None;
            grpFeeDetails.Controls.Add(ltgSLIP);
            grpFeeDetails.Controls.Add(lcgBudgetBillOptionID);
            grpFeeDetails.Controls.Add(ltgSLIPCode);
            grpFeeDetails.Controls.Add(chkIsActive);
            grpFeeDetails.Controls.Add(lcgSLIPTypeID);
            grpFeeDetails.Location = new System.Drawing.Point(10, 20);
            grpFeeDetails.Name = "grpFeeDetails";
            grpFeeDetails.Size = new System.Drawing.Size(351, 206);
            grpFeeDetails.TabIndex = 10;
            grpFeeDetails.TabStop = false;
            //
            // ltgSLIP
            //
            ltgSLIP.IsMandatory = true;
            ltgSLIP.LabelText = "";
            ltgSLIP.Location = new System.Drawing.Point(10, 113);
            ltgSLIP.Name = "ltgSLIP";
            ltgSLIP.Size = new System.Drawing.Size(331, 36);
            ltgSLIP.TabIndex = 50;
            ltgSLIP.Tag = "ltgDescription";
            ltgSLIP.TextBoxMaxLength = 25;
            ltgSLIP.TextBoxTabIndex = 1;
            //
            // lcgBudgetBillOptionID
            //
            lcgBudgetBillOptionID.AddBlankRow = false;
            lcgBudgetBillOptionID.ComboBoxCausesValidation = true;
            lcgBudgetBillOptionID.ComboBoxDataSource = null;
            lcgBudgetBillOptionID.ComboBoxDescriptionMember = "";
            lcgBudgetBillOptionID.ComboBoxDisplayMember = "";
            lcgBudgetBillOptionID.ComboBoxEnabled = true;
            lcgBudgetBillOptionID.ComboBoxItemHeight = 13;
            lcgBudgetBillOptionID.ComboBoxItems.AddRange(new object[] { "Actual amount", "Budget amount" });
            lcgBudgetBillOptionID.ComboBoxMaxDropDownItems = 8;
            lcgBudgetBillOptionID.ComboBoxMaxLength = 0;
            lcgBudgetBillOptionID.ComboBoxSelectedIndex = -1;
            lcgBudgetBillOptionID.ComboBoxSelectedItem = null;
            lcgBudgetBillOptionID.ComboBoxSelectedText = "";
            lcgBudgetBillOptionID.ComboBoxSelectedValue = null;
            lcgBudgetBillOptionID.ComboBoxShowDescription = false;
            lcgBudgetBillOptionID.ComboBoxSorted = false;
            lcgBudgetBillOptionID.ComboBoxTabIndex = 1;
            lcgBudgetBillOptionID.ComboBoxText = "";
            lcgBudgetBillOptionID.ComboBoxValueMember = "";
            lcgBudgetBillOptionID.ComboBoxWidth = 331;
            lcgBudgetBillOptionID.IsMandatory = true;
            lcgBudgetBillOptionID.IsRequired = false;
            lcgBudgetBillOptionID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgBudgetBillOptionID.LabelTabIndex = 0;
            lcgBudgetBillOptionID.LabelText = "";
            lcgBudgetBillOptionID.LabelWidth = 0;
            lcgBudgetBillOptionID.Location = new System.Drawing.Point(10, 159);
            lcgBudgetBillOptionID.Name = "lcgBudgetBillOptionID";
            lcgBudgetBillOptionID.SelectedValue = null;
            lcgBudgetBillOptionID.Size = new System.Drawing.Size(331, 37);
            lcgBudgetBillOptionID.TabIndex = 60;
            lcgBudgetBillOptionID.Tag = "lcgBillOption";
            lcgBudgetBillOptionID.ViewEnabled = false;
            //
            // ltgSLIPCode
            //
            ltgSLIPCode.IsMandatory = true;
            ltgSLIPCode.LabelText = "";
            ltgSLIPCode.Location = new System.Drawing.Point(10, 67);
            ltgSLIPCode.Name = "ltgSLIPCode";
            ltgSLIPCode.Size = new System.Drawing.Size(90, 36);
            ltgSLIPCode.TabIndex = 30;
            ltgSLIPCode.Tag = "ltgCode";
            ltgSLIPCode.TextBoxMaxLength = 6;
            ltgSLIPCode.TextBoxTabIndex = 1;
            //
            // chkIsActive
            //
            chkIsActive.AutoSize = true;
            chkIsActive.Checked = true;
            chkIsActive.CheckState = CheckState.Checked;
            chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIsActive.Location = new System.Drawing.Point(110, 85);
            chkIsActive.Name = "chkIsActive";
            chkIsActive.Size = new System.Drawing.Size(62, 18);
            chkIsActive.TabIndex = 40;
            chkIsActive.Tag = "chkActive";
            chkIsActive.Text = "Active";
            chkIsActive.UseVisualStyleBackColor = false;
            //
            // lcgSLIPTypeID
            //
            lcgSLIPTypeID.AddBlankRow = false;
            lcgSLIPTypeID.ComboBoxCausesValidation = true;
            lcgSLIPTypeID.ComboBoxDataSource = null;
            lcgSLIPTypeID.ComboBoxDescriptionMember = "";
            lcgSLIPTypeID.ComboBoxDisplayMember = "";
            lcgSLIPTypeID.ComboBoxEnabled = true;
            lcgSLIPTypeID.ComboBoxItemHeight = 13;
            lcgSLIPTypeID.ComboBoxItems.AddRange(new object[] { "Interest" });
            lcgSLIPTypeID.ComboBoxMaxDropDownItems = 8;
            lcgSLIPTypeID.ComboBoxMaxLength = 0;
            lcgSLIPTypeID.ComboBoxSelectedIndex = -1;
            lcgSLIPTypeID.ComboBoxSelectedItem = null;
            lcgSLIPTypeID.ComboBoxSelectedText = "";
            lcgSLIPTypeID.ComboBoxSelectedValue = null;
            lcgSLIPTypeID.ComboBoxShowDescription = false;
            lcgSLIPTypeID.ComboBoxSorted = false;
            lcgSLIPTypeID.ComboBoxTabIndex = 1;
            lcgSLIPTypeID.ComboBoxText = "";
            lcgSLIPTypeID.ComboBoxValueMember = "";
            lcgSLIPTypeID.ComboBoxWidth = 331;
            lcgSLIPTypeID.IsMandatory = true;
            lcgSLIPTypeID.IsRequired = false;
            lcgSLIPTypeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgSLIPTypeID.LabelTabIndex = 0;
            lcgSLIPTypeID.LabelText = "";
            lcgSLIPTypeID.LabelWidth = 0;
            lcgSLIPTypeID.Location = new System.Drawing.Point(10, 20);
            lcgSLIPTypeID.Name = "lcgSLIPTypeID";
            lcgSLIPTypeID.SelectedValue = null;
            lcgSLIPTypeID.Size = new System.Drawing.Size(331, 37);
            lcgSLIPTypeID.TabIndex = 20;
            lcgSLIPTypeID.Tag = "lcgFeeType";
            lcgSLIPTypeID.ViewEnabled = false;
            //
            // tpgTaxesAndInclusions
            //
            tpgTaxesAndInclusions.BackgroundImageLayout = ImageLayout.None;
            tpgTaxesAndInclusions.Controls.Add(grpInclusions);
            tpgTaxesAndInclusions.Controls.Add(grpTaxes);
            tpgTaxesAndInclusions.Location = new System.Drawing.Point(4, 22);
            tpgTaxesAndInclusions.Name = "tpgTaxesAndInclusions";
            tpgTaxesAndInclusions.Size = new System.Drawing.Size(371, 394);
            tpgTaxesAndInclusions.TabIndex = 2;
            //
            // grpInclusions
            //
            grpInclusions.BackgroundImageLayout = ImageLayout.None;
            grpInclusions.Controls.Add(chkIncludeDeferredCharges);
            grpInclusions.Controls.Add(chkIncludeBankrupts);
            grpInclusions.Controls.Add(chkIncludeFinalBill);
            grpInclusions.Controls.Add(chkIncludeTax);
            grpInclusions.Controls.Add(chkIncludeInactiveAccount);
            grpInclusions.Controls.Add(chkIncludeMisc);
            grpInclusions.Controls.Add(chkIncludeNSF);
            grpInclusions.Controls.Add(chkIncludePenalty);
            grpInclusions.Controls.Add(chkIncludeInterest);
            grpInclusions.Controls.Add(chkIncludeShutOff);
            grpInclusions.Controls.Add(chkIncludeWorkOrder);
            grpInclusions.Controls.Add(chkIncludeLien);
            grpInclusions.Controls.Add(chkIncludeReinstateDebt);
            grpInclusions.Location = new System.Drawing.Point(10, 191);
            grpInclusions.Name = "grpInclusions";
            grpInclusions.Size = new System.Drawing.Size(351, 160);
            grpInclusions.TabIndex = 240;
            grpInclusions.TabStop = false;
            //
            // chkIncludeDeferredCharges
            //
            chkIncludeDeferredCharges.AutoSize = true;
            chkIncludeDeferredCharges.FlatStyle = FlatStyle.System;
            chkIncludeDeferredCharges.Location = new System.Drawing.Point(230, 104);
            chkIncludeDeferredCharges.Name = "chkIncludeDeferredCharges";
            chkIncludeDeferredCharges.Size = new System.Drawing.Size(114, 18);
            chkIncludeDeferredCharges.TabIndex = 131;
            chkIncludeDeferredCharges.Tag = "chkIncludeDeferredCharges";
            chkIncludeDeferredCharges.Text = "Deferred charges";
            chkIncludeDeferredCharges.UseVisualStyleBackColor = true;
            //
            // chkIncludeBankrupts
            //
            chkIncludeBankrupts.AutoSize = true;
            chkIncludeBankrupts.FlatStyle = FlatStyle.System;
            chkIncludeBankrupts.Location = new System.Drawing.Point(10, 132);
            chkIncludeBankrupts.Name = "chkIncludeBankrupts";
            chkIncludeBankrupts.Size = new System.Drawing.Size(126, 18);
            chkIncludeBankrupts.TabIndex = 130;
            chkIncludeBankrupts.Tag = "chkIncludeBankrupts";
            chkIncludeBankrupts.Text = "Bankrupt customers";
            chkIncludeBankrupts.UseVisualStyleBackColor = true;
            //
            // chkIncludeFinalBill
            //
            chkIncludeFinalBill.AutoSize = true;
            chkIncludeFinalBill.FlatStyle = FlatStyle.System;
            chkIncludeFinalBill.Location = new System.Drawing.Point(10, 104);
            chkIncludeFinalBill.Name = "chkIncludeFinalBill";
            chkIncludeFinalBill.Size = new System.Drawing.Size(74, 18);
            chkIncludeFinalBill.TabIndex = 110;
            chkIncludeFinalBill.Tag = "chkFinalBill";
            chkIncludeFinalBill.Text = "Final bills";
            chkIncludeFinalBill.UseVisualStyleBackColor = false;
            chkIncludeFinalBill.CheckedChanged += new System.EventHandler(this.chkIncludeFinalBill_CheckedChanged);
            //
            // chkIncludeTax
            //
            chkIncludeTax.AutoSize = true;
            chkIncludeTax.Checked = true;
            chkIncludeTax.CheckState = CheckState.Checked;
            chkIncludeTax.FlatStyle = FlatStyle.System;
            chkIncludeTax.Location = new System.Drawing.Point(120, 48);
            chkIncludeTax.Name = "chkIncludeTax";
            chkIncludeTax.Size = new System.Drawing.Size(61, 18);
            chkIncludeTax.TabIndex = 50;
            chkIncludeTax.Tag = "chkIncludeTax";
            chkIncludeTax.Text = "Taxes";
            chkIncludeTax.UseVisualStyleBackColor = false;
            //
            // chkIncludeInactiveAccount
            //
            chkIncludeInactiveAccount.AutoSize = true;
            chkIncludeInactiveAccount.FlatStyle = FlatStyle.System;
            chkIncludeInactiveAccount.Location = new System.Drawing.Point(120, 104);
            chkIncludeInactiveAccount.Name = "chkIncludeInactiveAccount";
            chkIncludeInactiveAccount.Size = new System.Drawing.Size(117, 18);
            chkIncludeInactiveAccount.TabIndex = 120;
            chkIncludeInactiveAccount.Tag = "chkInactiveAccounts";
            chkIncludeInactiveAccount.Text = "Inactive accounts";
            chkIncludeInactiveAccount.UseVisualStyleBackColor = false;
            //
            // chkIncludeMisc
            //
            chkIncludeMisc.AutoSize = true;
            chkIncludeMisc.Checked = true;
            chkIncludeMisc.CheckState = CheckState.Checked;
            chkIncludeMisc.FlatStyle = FlatStyle.System;
            chkIncludeMisc.Location = new System.Drawing.Point(10, 76);
            chkIncludeMisc.Name = "chkIncludeMisc";
            chkIncludeMisc.Size = new System.Drawing.Size(80, 18);
            chkIncludeMisc.TabIndex = 70;
            chkIncludeMisc.Tag = "chkIncludeMisc";
            chkIncludeMisc.Text = "Misc. fees";
            chkIncludeMisc.UseVisualStyleBackColor = false;
            //
            // chkIncludeNSF
            //
            chkIncludeNSF.AutoSize = true;
            chkIncludeNSF.Checked = true;
            chkIncludeNSF.CheckState = CheckState.Checked;
            chkIncludeNSF.FlatStyle = FlatStyle.System;
            chkIncludeNSF.Location = new System.Drawing.Point(120, 76);
            chkIncludeNSF.Name = "chkIncludeNSF";
            chkIncludeNSF.Size = new System.Drawing.Size(76, 18);
            chkIncludeNSF.TabIndex = 80;
            chkIncludeNSF.Tag = "chkIncludeNSF";
            chkIncludeNSF.Text = "NSF fees";
            chkIncludeNSF.UseVisualStyleBackColor = false;
            //
            // chkIncludePenalty
            //
            chkIncludePenalty.AutoSize = true;
            chkIncludePenalty.Checked = true;
            chkIncludePenalty.CheckState = CheckState.Checked;
            chkIncludePenalty.FlatStyle = FlatStyle.System;
            chkIncludePenalty.Location = new System.Drawing.Point(10, 20);
            chkIncludePenalty.Name = "chkIncludePenalty";
            chkIncludePenalty.Size = new System.Drawing.Size(90, 18);
            chkIncludePenalty.TabIndex = 10;
            chkIncludePenalty.Tag = "chkIncludePenalty";
            chkIncludePenalty.Text = "Penalty fees";
            chkIncludePenalty.UseVisualStyleBackColor = false;
            //
            // chkIncludeInterest
            //
            chkIncludeInterest.AutoSize = true;
            chkIncludeInterest.Checked = true;
            chkIncludeInterest.CheckState = CheckState.Checked;
            chkIncludeInterest.FlatStyle = FlatStyle.System;
            chkIncludeInterest.Location = new System.Drawing.Point(120, 19);
            chkIncludeInterest.Name = "chkIncludeInterest";
            chkIncludeInterest.Size = new System.Drawing.Size(90, 18);
            chkIncludeInterest.TabIndex = 20;
            chkIncludeInterest.Tag = "chkIncludeInterest";
            chkIncludeInterest.Text = "Interest fees";
            chkIncludeInterest.UseVisualStyleBackColor = false;
            //
            // chkIncludeShutOff
            //
            chkIncludeShutOff.AutoSize = true;
            chkIncludeShutOff.Checked = true;
            chkIncludeShutOff.CheckState = CheckState.Checked;
            chkIncludeShutOff.FlatStyle = FlatStyle.System;
            chkIncludeShutOff.Location = new System.Drawing.Point(230, 20);
            chkIncludeShutOff.Name = "chkIncludeShutOff";
            chkIncludeShutOff.Size = new System.Drawing.Size(92, 18);
            chkIncludeShutOff.TabIndex = 30;
            chkIncludeShutOff.Tag = "chkIncludeShutOff";
            chkIncludeShutOff.Text = "Shut-off fees";
            chkIncludeShutOff.UseVisualStyleBackColor = false;
            //
            // chkIncludeWorkOrder
            //
            chkIncludeWorkOrder.AutoSize = true;
            chkIncludeWorkOrder.Checked = true;
            chkIncludeWorkOrder.CheckState = CheckState.Checked;
            chkIncludeWorkOrder.FlatStyle = FlatStyle.System;
            chkIncludeWorkOrder.Location = new System.Drawing.Point(230, 48);
            chkIncludeWorkOrder.Name = "chkIncludeWorkOrder";
            chkIncludeWorkOrder.Size = new System.Drawing.Size(118, 18);
            chkIncludeWorkOrder.TabIndex = 60;
            chkIncludeWorkOrder.Tag = "chkIncludeWorkOrder";
            chkIncludeWorkOrder.Text = "Service order fees";
            chkIncludeWorkOrder.UseVisualStyleBackColor = false;
            //
            // chkIncludeLien
            //
            chkIncludeLien.AutoSize = true;
            chkIncludeLien.Checked = true;
            chkIncludeLien.CheckState = CheckState.Checked;
            chkIncludeLien.FlatStyle = FlatStyle.System;
            chkIncludeLien.Location = new System.Drawing.Point(10, 48);
            chkIncludeLien.Name = "chkIncludeLien";
            chkIncludeLien.Size = new System.Drawing.Size(75, 18);
            chkIncludeLien.TabIndex = 40;
            chkIncludeLien.Tag = "chkIncludeLien";
            chkIncludeLien.Text = "Lien fees";
            chkIncludeLien.UseVisualStyleBackColor = false;
            //
            // chkIncludeReinstateDebt
            //
            chkIncludeReinstateDebt.AutoSize = true;
            chkIncludeReinstateDebt.Checked = true;
            chkIncludeReinstateDebt.CheckState = CheckState.Checked;
            chkIncludeReinstateDebt.FlatStyle = FlatStyle.System;
            chkIncludeReinstateDebt.Location = new System.Drawing.Point(230, 76);
            chkIncludeReinstateDebt.Name = "chkIncludeReinstateDebt";
            chkIncludeReinstateDebt.Size = new System.Drawing.Size(110, 18);
            chkIncludeReinstateDebt.TabIndex = 90;
            chkIncludeReinstateDebt.Tag = "chkIncludeBaddebt";
            chkIncludeReinstateDebt.Text = "Re-instated debt";
            chkIncludeReinstateDebt.UseVisualStyleBackColor = false;
            //
            // grpTaxes
            //
            grpTaxes.BackgroundImageLayout = ImageLayout.None;
            grpTaxes.Controls.Add(btnOtherTx);
            grpTaxes.Controls.Add(btnFedTx);
            grpTaxes.Controls.Add(btnCountyTx);
            grpTaxes.Controls.Add(btnStateTx);
            grpTaxes.Controls.Add(btnCityTx);
            grpTaxes.Controls.Add(lcgOtherTaxID);
            grpTaxes.Controls.Add(lcgFederalTaxID);
            grpTaxes.Controls.Add(lcgStateTaxID);
            grpTaxes.Controls.Add(lcgCountyTaxID);
            grpTaxes.Controls.Add(lcgCityTaxID);
            grpTaxes.Location = new System.Drawing.Point(10, 20);
            grpTaxes.Name = "grpTaxes";
            grpTaxes.Size = new System.Drawing.Size(351, 161);
            grpTaxes.TabIndex = 180;
            grpTaxes.TabStop = false;
            //
            // btnOtherTx
            //
            btnOtherTx.BackColor = System.Drawing.Color.Transparent;
            btnOtherTx.FlatAppearance.BorderSize = 0;
            btnOtherTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnOtherTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnOtherTx.FlatStyle = FlatStyle.Flat;
            btnOtherTx.Image = (System.Drawing.Image)Properties.Resources.add_24;
            btnOtherTx.Location = new System.Drawing.Point(320, 82);
            btnOtherTx.Name = "btnOtherTx";
            btnOtherTx.ParentElement = null;
            btnOtherTx.SelectNextWhenDisabled = true;
            btnOtherTx.Size = new System.Drawing.Size(24, 23);
            btnOtherTx.TabIndex = 235;
            btnOtherTx.TabStop = false;
            btnOtherTx.UseVisualStyleBackColor = false;
            btnOtherTx.Click += new System.EventHandler(this.btnCityTx_Click);
            //
            // btnFedTx
            //
            btnFedTx.BackColor = System.Drawing.Color.Transparent;
            btnFedTx.FlatAppearance.BorderSize = 0;
            btnFedTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnFedTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnFedTx.FlatStyle = FlatStyle.Flat;
            btnFedTx.Image = (System.Drawing.Image)Properties.Resources.add_24;
            btnFedTx.Location = new System.Drawing.Point(320, 35);
            btnFedTx.Name = "btnFedTx";
            btnFedTx.ParentElement = null;
            btnFedTx.SelectNextWhenDisabled = true;
            btnFedTx.Size = new System.Drawing.Size(24, 23);
            btnFedTx.TabIndex = 234;
            btnFedTx.TabStop = false;
            btnFedTx.UseVisualStyleBackColor = false;
            btnFedTx.Click += new System.EventHandler(this.btnCityTx_Click);
            //
            // btnCountyTx
            //
            btnCountyTx.BackColor = System.Drawing.Color.Transparent;
            btnCountyTx.FlatAppearance.BorderSize = 0;
            btnCountyTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCountyTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCountyTx.FlatStyle = FlatStyle.Flat;
            btnCountyTx.Image = (System.Drawing.Image)Properties.Resources.add_24;
            btnCountyTx.Location = new System.Drawing.Point(150, 82);
            btnCountyTx.Name = "btnCountyTx";
            btnCountyTx.ParentElement = null;
            btnCountyTx.SelectNextWhenDisabled = true;
            btnCountyTx.Size = new System.Drawing.Size(24, 23);
            btnCountyTx.TabIndex = 233;
            btnCountyTx.TabStop = false;
            btnCountyTx.UseVisualStyleBackColor = false;
            btnCountyTx.Click += new System.EventHandler(this.btnCityTx_Click);
            //
            // btnStateTx
            //
            btnStateTx.BackColor = System.Drawing.Color.Transparent;
            btnStateTx.FlatAppearance.BorderSize = 0;
            btnStateTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnStateTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnStateTx.FlatStyle = FlatStyle.Flat;
            btnStateTx.Image = (System.Drawing.Image)Properties.Resources.add_24;
            btnStateTx.Location = new System.Drawing.Point(150, 129);
            btnStateTx.Name = "btnStateTx";
            btnStateTx.ParentElement = null;
            btnStateTx.SelectNextWhenDisabled = true;
            btnStateTx.Size = new System.Drawing.Size(24, 23);
            btnStateTx.TabIndex = 232;
            btnStateTx.TabStop = false;
            btnStateTx.UseVisualStyleBackColor = false;
            btnStateTx.Click += new System.EventHandler(this.btnCityTx_Click);
            //
            // btnCityTx
            //
            btnCityTx.BackColor = System.Drawing.Color.Transparent;
            btnCityTx.FlatAppearance.BorderSize = 0;
            btnCityTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCityTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCityTx.FlatStyle = FlatStyle.Flat;
            btnCityTx.Image = (System.Drawing.Image)Properties.Resources.add_24;
            btnCityTx.Location = new System.Drawing.Point(150, 35);
            btnCityTx.Name = "btnCityTx";
            btnCityTx.ParentElement = null;
            btnCityTx.SelectNextWhenDisabled = true;
            btnCityTx.Size = new System.Drawing.Size(24, 23);
            btnCityTx.TabIndex = 231;
            btnCityTx.TabStop = false;
            btnCityTx.UseVisualStyleBackColor = false;
            btnCityTx.Click += new System.EventHandler(this.btnCityTx_Click);
            //
            // lcgOtherTaxID
            //
            lcgOtherTaxID.AddBlankRow = false;
            lcgOtherTaxID.ComboBoxCausesValidation = true;
            lcgOtherTaxID.ComboBoxDataSource = null;
            lcgOtherTaxID.ComboBoxDescriptionMember = "";
            lcgOtherTaxID.ComboBoxDisplayMember = "";
            lcgOtherTaxID.ComboBoxEnabled = true;
            lcgOtherTaxID.ComboBoxItemHeight = 13;
            lcgOtherTaxID.ComboBoxMaxDropDownItems = 8;
            lcgOtherTaxID.ComboBoxMaxLength = 0;
            lcgOtherTaxID.ComboBoxSelectedIndex = -1;
            lcgOtherTaxID.ComboBoxSelectedItem = null;
            lcgOtherTaxID.ComboBoxSelectedText = "";
            lcgOtherTaxID.ComboBoxSelectedValue = null;
            lcgOtherTaxID.ComboBoxShowDescription = false;
            lcgOtherTaxID.ComboBoxSorted = false;
            lcgOtherTaxID.ComboBoxTabIndex = 1;
            lcgOtherTaxID.ComboBoxText = "";
            lcgOtherTaxID.ComboBoxValueMember = "";
            lcgOtherTaxID.ComboBoxWidth = 135;
            lcgOtherTaxID.IsRequired = false;
            lcgOtherTaxID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgOtherTaxID.LabelTabIndex = 0;
            lcgOtherTaxID.LabelText = "";
            lcgOtherTaxID.LabelWidth = 0;
            lcgOtherTaxID.Location = new System.Drawing.Point(180, 67);
            lcgOtherTaxID.Name = "lcgOtherTaxID";
            lcgOtherTaxID.SelectedValue = null;
            lcgOtherTaxID.Size = new System.Drawing.Size(135, 37);
            lcgOtherTaxID.TabIndex = 230;
            lcgOtherTaxID.Tag = "lcgOtherTax";
            lcgOtherTaxID.ViewEnabled = false;
            //
            // lcgFederalTaxID
            //
            lcgFederalTaxID.AddBlankRow = false;
            lcgFederalTaxID.ComboBoxCausesValidation = true;
            lcgFederalTaxID.ComboBoxDataSource = null;
            lcgFederalTaxID.ComboBoxDescriptionMember = "";
            lcgFederalTaxID.ComboBoxDisplayMember = "";
            lcgFederalTaxID.ComboBoxEnabled = true;
            lcgFederalTaxID.ComboBoxItemHeight = 13;
            lcgFederalTaxID.ComboBoxMaxDropDownItems = 8;
            lcgFederalTaxID.ComboBoxMaxLength = 0;
            lcgFederalTaxID.ComboBoxSelectedIndex = -1;
            lcgFederalTaxID.ComboBoxSelectedItem = null;
            lcgFederalTaxID.ComboBoxSelectedText = "";
            lcgFederalTaxID.ComboBoxSelectedValue = null;
            lcgFederalTaxID.ComboBoxShowDescription = false;
            lcgFederalTaxID.ComboBoxSorted = false;
            lcgFederalTaxID.ComboBoxTabIndex = 1;
            lcgFederalTaxID.ComboBoxText = "";
            lcgFederalTaxID.ComboBoxValueMember = "";
            lcgFederalTaxID.ComboBoxWidth = 135;
            lcgFederalTaxID.IsRequired = false;
            lcgFederalTaxID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgFederalTaxID.LabelTabIndex = 0;
            lcgFederalTaxID.LabelText = "";
            lcgFederalTaxID.LabelWidth = 0;
            lcgFederalTaxID.Location = new System.Drawing.Point(180, 20);
            lcgFederalTaxID.Name = "lcgFederalTaxID";
            lcgFederalTaxID.SelectedValue = null;
            lcgFederalTaxID.Size = new System.Drawing.Size(135, 37);
            lcgFederalTaxID.TabIndex = 220;
            lcgFederalTaxID.Tag = "lcgFederalTax";
            lcgFederalTaxID.ViewEnabled = false;
            //
            // lcgStateTaxID
            //
            lcgStateTaxID.AddBlankRow = false;
            lcgStateTaxID.ComboBoxCausesValidation = true;
            lcgStateTaxID.ComboBoxDataSource = null;
            lcgStateTaxID.ComboBoxDescriptionMember = "";
            lcgStateTaxID.ComboBoxDisplayMember = "";
            lcgStateTaxID.ComboBoxEnabled = true;
            lcgStateTaxID.ComboBoxItemHeight = 13;
            lcgStateTaxID.ComboBoxMaxDropDownItems = 8;
            lcgStateTaxID.ComboBoxMaxLength = 0;
            lcgStateTaxID.ComboBoxSelectedIndex = -1;
            lcgStateTaxID.ComboBoxSelectedItem = null;
            lcgStateTaxID.ComboBoxSelectedText = "";
            lcgStateTaxID.ComboBoxSelectedValue = null;
            lcgStateTaxID.ComboBoxShowDescription = false;
            lcgStateTaxID.ComboBoxSorted = false;
            lcgStateTaxID.ComboBoxTabIndex = 1;
            lcgStateTaxID.ComboBoxText = "";
            lcgStateTaxID.ComboBoxValueMember = "";
            lcgStateTaxID.ComboBoxWidth = 135;
            lcgStateTaxID.IsRequired = false;
            lcgStateTaxID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgStateTaxID.LabelTabIndex = 0;
            lcgStateTaxID.LabelText = "";
            lcgStateTaxID.LabelWidth = 0;
            lcgStateTaxID.Location = new System.Drawing.Point(10, 114);
            lcgStateTaxID.Name = "lcgStateTaxID";
            lcgStateTaxID.SelectedValue = null;
            lcgStateTaxID.Size = new System.Drawing.Size(135, 37);
            lcgStateTaxID.TabIndex = 210;
            lcgStateTaxID.Tag = "lcgStateTax";
            lcgStateTaxID.ViewEnabled = false;
            //
            // lcgCountyTaxID
            //
            lcgCountyTaxID.AddBlankRow = false;
            lcgCountyTaxID.ComboBoxCausesValidation = true;
            lcgCountyTaxID.ComboBoxDataSource = null;
            lcgCountyTaxID.ComboBoxDescriptionMember = "";
            lcgCountyTaxID.ComboBoxDisplayMember = "";
            lcgCountyTaxID.ComboBoxEnabled = true;
            lcgCountyTaxID.ComboBoxItemHeight = 13;
            lcgCountyTaxID.ComboBoxMaxDropDownItems = 8;
            lcgCountyTaxID.ComboBoxMaxLength = 0;
            lcgCountyTaxID.ComboBoxSelectedIndex = -1;
            lcgCountyTaxID.ComboBoxSelectedItem = null;
            lcgCountyTaxID.ComboBoxSelectedText = "";
            lcgCountyTaxID.ComboBoxSelectedValue = null;
            lcgCountyTaxID.ComboBoxShowDescription = false;
            lcgCountyTaxID.ComboBoxSorted = false;
            lcgCountyTaxID.ComboBoxTabIndex = 1;
            lcgCountyTaxID.ComboBoxText = "";
            lcgCountyTaxID.ComboBoxValueMember = "";
            lcgCountyTaxID.ComboBoxWidth = 135;
            lcgCountyTaxID.IsRequired = false;
            lcgCountyTaxID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgCountyTaxID.LabelTabIndex = 0;
            lcgCountyTaxID.LabelText = "";
            lcgCountyTaxID.LabelWidth = 0;
            lcgCountyTaxID.Location = new System.Drawing.Point(10, 67);
            lcgCountyTaxID.Name = "lcgCountyTaxID";
            lcgCountyTaxID.SelectedValue = null;
            lcgCountyTaxID.Size = new System.Drawing.Size(135, 37);
            lcgCountyTaxID.TabIndex = 200;
            lcgCountyTaxID.Tag = "lcgCountyTax";
            lcgCountyTaxID.ViewEnabled = false;
            //
            // lcgCityTaxID
            //
            lcgCityTaxID.AddBlankRow = false;
            lcgCityTaxID.ComboBoxCausesValidation = true;
            lcgCityTaxID.ComboBoxDataSource = null;
            lcgCityTaxID.ComboBoxDescriptionMember = "";
            lcgCityTaxID.ComboBoxDisplayMember = "";
            lcgCityTaxID.ComboBoxEnabled = true;
            lcgCityTaxID.ComboBoxItemHeight = 13;
            lcgCityTaxID.ComboBoxMaxDropDownItems = 8;
            lcgCityTaxID.ComboBoxMaxLength = 0;
            lcgCityTaxID.ComboBoxSelectedIndex = -1;
            lcgCityTaxID.ComboBoxSelectedItem = null;
            lcgCityTaxID.ComboBoxSelectedText = "";
            lcgCityTaxID.ComboBoxSelectedValue = null;
            lcgCityTaxID.ComboBoxShowDescription = false;
            lcgCityTaxID.ComboBoxSorted = false;
            lcgCityTaxID.ComboBoxTabIndex = 1;
            lcgCityTaxID.ComboBoxText = "";
            lcgCityTaxID.ComboBoxValueMember = "";
            lcgCityTaxID.ComboBoxWidth = 135;
            lcgCityTaxID.IsRequired = false;
            lcgCityTaxID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgCityTaxID.LabelTabIndex = 0;
            lcgCityTaxID.LabelText = "";
            lcgCityTaxID.LabelWidth = 0;
            lcgCityTaxID.Location = new System.Drawing.Point(10, 20);
            lcgCityTaxID.Name = "lcgCityTaxID";
            lcgCityTaxID.SelectedValue = null;
            lcgCityTaxID.Size = new System.Drawing.Size(135, 37);
            lcgCityTaxID.TabIndex = 190;
            lcgCityTaxID.Tag = "lcgCityTax";
            lcgCityTaxID.ViewEnabled = false;
            //
            // tpgCalculation
            //
            tpgCalculation.BackgroundImageLayout = ImageLayout.None;
            tpgCalculation.Controls.Add(this.delinquencyCodeCalculationHost);
            tpgCalculation.Location = new System.Drawing.Point(4, 22);
            tpgCalculation.Name = "tpgCalculation";
            tpgCalculation.Size = new System.Drawing.Size(371, 394);
            tpgCalculation.TabIndex = 1;
            //
            // delinquencyCodeCalculationHost
            //
            this.delinquencyCodeCalculationHost.BackColorTransparent = true;
            this.delinquencyCodeCalculationHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delinquencyCodeCalculationHost.Location = new System.Drawing.Point(0, 0);
            this.delinquencyCodeCalculationHost.Name = "delinquencyCodeCalculationHost";
            this.delinquencyCodeCalculationHost.Size = new System.Drawing.Size(371, 394);
            this.delinquencyCodeCalculationHost.TabIndex = 0;
            this.delinquencyCodeCalculationHost.Child = this._editPenaltyInterestShutoffCodeCalculationView;
            //
            // tpgFinalBill
            //
            tpgFinalBill.BackgroundImageLayout = ImageLayout.None;
            tpgFinalBill.Controls.Add(grpFinalBill);
            tpgFinalBill.Location = new System.Drawing.Point(4, 25);
            tpgFinalBill.Name = "tpgFinalBill";
            tpgFinalBill.Size = new System.Drawing.Size(371, 391);
            tpgFinalBill.TabIndex = 3;
            tpgFinalBill.Tag = "tpgFinalBill";
            tpgFinalBill.Text = "Final Bills";
            //
            // grpFinalBill
            //
            grpFinalBill.BackgroundImageLayout = ImageLayout.None;
            grpFinalBill.Controls.Add(lblDelinquentFee);
            grpFinalBill.Controls.Add(tblFinalBillDelinCount);
            grpFinalBill.Location = new System.Drawing.Point(10, 20);
            grpFinalBill.Name = "grpFinalBill";
            grpFinalBill.Size = new System.Drawing.Size(351, 102);
            grpFinalBill.TabIndex = 0;
            grpFinalBill.TabStop = false;
            //
            // lblDelinquentFee
            //
            lblDelinquentFee.IsLabelFromResource = true;
            lblDelinquentFee.Location = new System.Drawing.Point(10, 80);
            lblDelinquentFee.Name = "lblDelinquentFee";
            lblDelinquentFee.Size = new System.Drawing.Size(291, 13);
            lblDelinquentFee.TabIndex = 1;
            lblDelinquentFee.Tag = "lblDelinquentFee";
            lblDelinquentFee.Text = "0 means a delinquent fee will be charged until the bill is paid.";
            //
            // tblFinalBillDelinCount
            //
            tblFinalBillDelinCount.AllowLeadingZero = false;
            tblFinalBillDelinCount.AllowNegative = true;
            tblFinalBillDelinCount.compareValidation = false;
            tblFinalBillDelinCount.ControlToCompare = null;
            tblFinalBillDelinCount.IsMandatory = false;
            tblFinalBillDelinCount.IsRequired = false;
            tblFinalBillDelinCount.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            tblFinalBillDelinCount.LabelTabIndex = 0;
            tblFinalBillDelinCount.LabelText = "Number of times to charge this delinquent fee on final bill.";
            tblFinalBillDelinCount.LabelWidth = 275;
            tblFinalBillDelinCount.Location = new System.Drawing.Point(10, 30);
            tblFinalBillDelinCount.MaximumValue = 999L;
            tblFinalBillDelinCount.MinimumValue = 0L;
            tblFinalBillDelinCount.Name = "tblFinalBillDelinCount";
            tblFinalBillDelinCount.Size = new System.Drawing.Size(272, 36);
            tblFinalBillDelinCount.TabIndex = 0;
            tblFinalBillDelinCount.Tag = "ltgDelinForFinalBill";
            tblFinalBillDelinCount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            tblFinalBillDelinCount.TextBoxCausesValidation = true;
            tblFinalBillDelinCount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            tblFinalBillDelinCount.TextBoxEnabled = true;
            tblFinalBillDelinCount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            tblFinalBillDelinCount.TextBoxHeight = 20;
            tblFinalBillDelinCount.TextBoxMaxLength = 3;
            tblFinalBillDelinCount.TextBoxMultiline = false;
            tblFinalBillDelinCount.TextBoxPasswordChar = '\0';
            tblFinalBillDelinCount.TextBoxReadOnly = false;
            tblFinalBillDelinCount.TextBoxTabIndex = 2;
            tblFinalBillDelinCount.TextBoxText = "";
            tblFinalBillDelinCount.TextBoxTextAlign = HorizontalAlignment.Right;
            tblFinalBillDelinCount.TextBoxWidth = 67;
            tblFinalBillDelinCount.ValueToCompare = null;
            tblFinalBillDelinCount.ViewEnabled = false;
            //
            // tpgAdvanced
            //
            tpgAdvanced.BackgroundImageLayout = ImageLayout.None;
            tpgAdvanced.Controls.Add(grpAdvDelqOptions);
            tpgAdvanced.Controls.Add(grpTax);
            tpgAdvanced.Location = new System.Drawing.Point(4, 25);
            tpgAdvanced.Name = "tpgAdvanced";
            tpgAdvanced.Size = new System.Drawing.Size(371, 391);
            tpgAdvanced.TabIndex = 4;
            tpgAdvanced.Tag = "tpgAdvanced";
            tpgAdvanced.Text = "Advanced";
            //
            // grpAdvDelqOptions
            //
            grpAdvDelqOptions.BackgroundImageLayout = ImageLayout.None;
            grpAdvDelqOptions.Controls.Add(ltgMaxDays);
            grpAdvDelqOptions.Controls.Add(ltgMinDays);
            grpAdvDelqOptions.Controls.Add(chkIsProrate);
            grpAdvDelqOptions.Controls.Add(lcgDelqPeriodID);
            grpAdvDelqOptions.Controls.Add(chkUseAdvDelq);
            grpAdvDelqOptions.Location = new System.Drawing.Point(10, 156);
            grpAdvDelqOptions.Name = "grpAdvDelqOptions";
            grpAdvDelqOptions.Size = new System.Drawing.Size(351, 163);
            grpAdvDelqOptions.TabIndex = 1;
            grpAdvDelqOptions.TabStop = false;
            //
            // ltgMaxDays
            //
            ltgMaxDays.AllowLeadingZero = false;
            ltgMaxDays.AllowNegative = true;
            ltgMaxDays.compareValidation = false;
            ltgMaxDays.Controls.Add(NordabexTextBox);
            ltgMaxDays.Controls.Add(lblMandatory);
            ltgMaxDays.ControlToCompare = null;
            ltgMaxDays.IsMandatory = false;
            ltgMaxDays.IsRequired = false;
            ltgMaxDays.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            ltgMaxDays.LabelTabIndex = 0;
            ltgMaxDays.LabelText = "Maximum Days";
            ltgMaxDays.LabelWidth = 78;
            ltgMaxDays.Location = new System.Drawing.Point(134, 105);
            ltgMaxDays.MaximumValue = 32676L;
            ltgMaxDays.MinimumValue = 0L;
            ltgMaxDays.Name = "ltgMaxDays";
            ltgMaxDays.Size = new System.Drawing.Size(75, 36);
            ltgMaxDays.TabIndex = 4;
            ltgMaxDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            ltgMaxDays.TextBoxCausesValidation = true;
            ltgMaxDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            ltgMaxDays.TextBoxEnabled = true;
            ltgMaxDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            ltgMaxDays.TextBoxHeight = 20;
            ltgMaxDays.TextBoxMaxLength = 32767;
            ltgMaxDays.TextBoxMultiline = false;
            ltgMaxDays.TextBoxPasswordChar = '\0';
            ltgMaxDays.TextBoxReadOnly = false;
            ltgMaxDays.TextBoxTabIndex = 2;
            ltgMaxDays.TextBoxText = "";
            ltgMaxDays.TextBoxTextAlign = HorizontalAlignment.Right;
            ltgMaxDays.TextBoxWidth = 75;
            ltgMaxDays.ValueToCompare = null;
            ltgMaxDays.ViewEnabled = false;
            //
            // NordabexTextBox
            //
            NordabexTextBox.AllowLeadingZero = false;
            NordabexTextBox.AllowNegative = true;
            NordabexTextBox.compareValidation = false;
            NordabexTextBox.ControlToCompare = null;
            NordabexTextBox.Location = new System.Drawing.Point(0, 16);
            NordabexTextBox.MaximumValue = 9223372036854775807L;
            NordabexTextBox.MinimumValue = -9223372036854775808L;
            NordabexTextBox.Name = "NordabexTextBox";
            NordabexTextBox.Size = new System.Drawing.Size(67, 20);
            NordabexTextBox.TabIndex = 2;
            NordabexTextBox.TextAlign = HorizontalAlignment.Right;
            NordabexTextBox.ValueToCompare = null;
            //
            // lblMandatory
            //
            lblMandatory.IsLabelFromResource = true;
            lblMandatory.Location = new System.Drawing.Point(50, 0);
            lblMandatory.Name = "lblMandatory";
            lblMandatory.Size = new System.Drawing.Size(0, 13);
            lblMandatory.TabIndex = 1;
            //
            // ltgMinDays
            //
            ltgMinDays.AllowLeadingZero = false;
            ltgMinDays.AllowNegative = true;
            ltgMinDays.compareValidation = false;
            ltgMinDays.ControlToCompare = null;
            ltgMinDays.IsMandatory = false;
            ltgMinDays.IsRequired = false;
            ltgMinDays.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            ltgMinDays.LabelTabIndex = 0;
            ltgMinDays.LabelText = "";
            ltgMinDays.LabelWidth = 0;
            ltgMinDays.Location = new System.Drawing.Point(10, 105);
            ltgMinDays.MaximumValue = 32676L;
            ltgMinDays.MinimumValue = 0L;
            ltgMinDays.Name = "ltgMinDays";
            ltgMinDays.Size = new System.Drawing.Size(75, 36);
            ltgMinDays.TabIndex = 3;
            ltgMinDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            ltgMinDays.TextBoxCausesValidation = true;
            ltgMinDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            ltgMinDays.TextBoxEnabled = true;
            ltgMinDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            ltgMinDays.TextBoxHeight = 20;
            ltgMinDays.TextBoxMaxLength = 32767;
            ltgMinDays.TextBoxMultiline = false;
            ltgMinDays.TextBoxPasswordChar = '\0';
            ltgMinDays.TextBoxReadOnly = false;
            ltgMinDays.TextBoxTabIndex = 2;
            ltgMinDays.TextBoxText = "";
            ltgMinDays.TextBoxTextAlign = HorizontalAlignment.Right;
            ltgMinDays.TextBoxWidth = 75;
            ltgMinDays.ValueToCompare = null;
            ltgMinDays.ViewEnabled = false;
            //
            // chkIsProrate
            //
            chkIsProrate.AutoSize = true;
            chkIsProrate.FlatStyle = FlatStyle.System;
            chkIsProrate.Location = new System.Drawing.Point(134, 73);
            chkIsProrate.Name = "chkIsProrate";
            chkIsProrate.Size = new System.Drawing.Size(25, 13);
            chkIsProrate.TabIndex = 2;
            chkIsProrate.UseVisualStyleBackColor = false;
            chkIsProrate.CheckedChanged += new System.EventHandler(this.chkIsProrate_CheckedChanged);
            //
            // lcgDelqPeriodID
            //
            lcgDelqPeriodID.AddBlankRow = false;
            lcgDelqPeriodID.ComboBoxCausesValidation = true;
            lcgDelqPeriodID.ComboBoxDataSource = null;
            lcgDelqPeriodID.ComboBoxDescriptionMember = "";
            lcgDelqPeriodID.ComboBoxDisplayMember = "";
            lcgDelqPeriodID.ComboBoxEnabled = true;
            lcgDelqPeriodID.ComboBoxItemHeight = 13;
            lcgDelqPeriodID.ComboBoxMaxDropDownItems = 8;
            lcgDelqPeriodID.ComboBoxMaxLength = 0;
            lcgDelqPeriodID.ComboBoxSelectedIndex = -1;
            lcgDelqPeriodID.ComboBoxSelectedItem = null;
            lcgDelqPeriodID.ComboBoxSelectedText = "";
            lcgDelqPeriodID.ComboBoxSelectedValue = null;
            lcgDelqPeriodID.ComboBoxShowDescription = false;
            lcgDelqPeriodID.ComboBoxSorted = false;
            lcgDelqPeriodID.ComboBoxTabIndex = 2;
            lcgDelqPeriodID.ComboBoxText = "";
            lcgDelqPeriodID.ComboBoxValueMember = "";
            lcgDelqPeriodID.ComboBoxWidth = 100;
            lcgDelqPeriodID.IsRequired = false;
            lcgDelqPeriodID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgDelqPeriodID.LabelTabIndex = 0;
            lcgDelqPeriodID.LabelText = "";
            lcgDelqPeriodID.LabelWidth = 0;
            lcgDelqPeriodID.Location = new System.Drawing.Point(10, 54);
            lcgDelqPeriodID.Name = "lcgDelqPeriodID";
            lcgDelqPeriodID.SelectedValue = null;
            lcgDelqPeriodID.Size = new System.Drawing.Size(100, 37);
            lcgDelqPeriodID.TabIndex = 1;
            lcgDelqPeriodID.ViewEnabled = false;
            //
            // chkUseAdvDelq
            //
            chkUseAdvDelq.AutoSize = true;
            chkUseAdvDelq.FlatStyle = FlatStyle.System;
            chkUseAdvDelq.Location = new System.Drawing.Point(10, 20);
            chkUseAdvDelq.Name = "chkUseAdvDelq";
            chkUseAdvDelq.Padding = new Padding(5);
            chkUseAdvDelq.Size = new System.Drawing.Size(35, 23);
            chkUseAdvDelq.TabIndex = 0;
            chkUseAdvDelq.UseVisualStyleBackColor = false;
            chkUseAdvDelq.CheckedChanged += new System.EventHandler(this.chkUseAdvDelq_CheckedChanged);
            //
            // grpTax
            //
            grpTax.BackgroundImageLayout = ImageLayout.None;
            grpTax.Controls.Add(ltgWaiveMonth);
            grpTax.Controls.Add(ltgFeeWaiveCount);
            grpTax.Location = new System.Drawing.Point(10, 20);
            grpTax.Name = "grpTax";
            grpTax.Size = new System.Drawing.Size(351, 126);
            grpTax.TabIndex = 0;
            grpTax.TabStop = false;
            grpTax.Tag = "grpWaive";
            grpTax.Text = "Taxes";
            //
            // ltgWaiveMonth
            //
            ltgWaiveMonth.AllowLeadingZero = false;
            ltgWaiveMonth.AllowNegative = true;
            ltgWaiveMonth.compareValidation = false;
            ltgWaiveMonth.ControlToCompare = null;
            ltgWaiveMonth.IsMandatory = false;
            ltgWaiveMonth.IsRequired = false;
            ltgWaiveMonth.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            ltgWaiveMonth.LabelTabIndex = 0;
            ltgWaiveMonth.LabelText = "How many months without a fee before fee is waived again:";
            ltgWaiveMonth.LabelWidth = 288;
            ltgWaiveMonth.Location = new System.Drawing.Point(10, 79);
            ltgWaiveMonth.MaximumValue = 12L;
            ltgWaiveMonth.MinimumValue = 0L;
            ltgWaiveMonth.Name = "ltgWaiveMonth";
            ltgWaiveMonth.Size = new System.Drawing.Size(286, 36);
            ltgWaiveMonth.TabIndex = 1;
            ltgWaiveMonth.Tag = "ltgWaiveMonth";
            ltgWaiveMonth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            ltgWaiveMonth.TextBoxCausesValidation = true;
            ltgWaiveMonth.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            ltgWaiveMonth.TextBoxEnabled = true;
            ltgWaiveMonth.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            ltgWaiveMonth.TextBoxHeight = 20;
            ltgWaiveMonth.TextBoxMaxLength = 2;
            ltgWaiveMonth.TextBoxMultiline = false;
            ltgWaiveMonth.TextBoxPasswordChar = '\0';
            ltgWaiveMonth.TextBoxReadOnly = false;
            ltgWaiveMonth.TextBoxTabIndex = 2;
            ltgWaiveMonth.TextBoxText = "12";
            ltgWaiveMonth.TextBoxTextAlign = HorizontalAlignment.Right;
            ltgWaiveMonth.TextBoxWidth = 67;
            ltgWaiveMonth.ValueToCompare = null;
            ltgWaiveMonth.ViewEnabled = false;
            //
            // ltgFeeWaiveCount
            //
            ltgFeeWaiveCount.AllowLeadingZero = false;
            ltgFeeWaiveCount.AllowNegative = true;
            ltgFeeWaiveCount.compareValidation = false;
            ltgFeeWaiveCount.ControlToCompare = null;
            ltgFeeWaiveCount.IsMandatory = false;
            ltgFeeWaiveCount.IsRequired = false;
            ltgFeeWaiveCount.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            ltgFeeWaiveCount.LabelTabIndex = 0;
            ltgFeeWaiveCount.LabelText = "How many fees to waive";
            ltgFeeWaiveCount.LabelWidth = 123;
            ltgFeeWaiveCount.Location = new System.Drawing.Point(10, 24);
            ltgFeeWaiveCount.MaximumValue = 999L;
            ltgFeeWaiveCount.MinimumValue = 0L;
            ltgFeeWaiveCount.Name = "ltgFeeWaiveCount";
            ltgFeeWaiveCount.Size = new System.Drawing.Size(128, 36);
            ltgFeeWaiveCount.TabIndex = 0;
            ltgFeeWaiveCount.Tag = "ltgDaystoWaive";
            ltgFeeWaiveCount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            ltgFeeWaiveCount.TextBoxCausesValidation = true;
            ltgFeeWaiveCount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            ltgFeeWaiveCount.TextBoxEnabled = true;
            ltgFeeWaiveCount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            ltgFeeWaiveCount.TextBoxHeight = 20;
            ltgFeeWaiveCount.TextBoxMaxLength = 3;
            ltgFeeWaiveCount.TextBoxMultiline = false;
            ltgFeeWaiveCount.TextBoxPasswordChar = '\0';
            ltgFeeWaiveCount.TextBoxReadOnly = false;
            ltgFeeWaiveCount.TextBoxTabIndex = 2;
            ltgFeeWaiveCount.TextBoxText = "0";
            ltgFeeWaiveCount.TextBoxTextAlign = HorizontalAlignment.Right;
            ltgFeeWaiveCount.TextBoxWidth = 67;
            ltgFeeWaiveCount.ValueToCompare = null;
            ltgFeeWaiveCount.ViewEnabled = false;
            //
            // chkIncludeLate
            //
            chkIncludeLate.AutoSize = true;
            chkIncludeLate.FlatStyle = FlatStyle.System;
            chkIncludeLate.Location = new System.Drawing.Point(10, 20);
            chkIncludeLate.Name = "chkIncludeLate";
            chkIncludeLate.Size = new System.Drawing.Size(82, 15);
            chkIncludeLate.TabIndex = 250;
            chkIncludeLate.Tag = "chkIncludeLate";
            chkIncludeLate.UseVisualStyleBackColor = false;
            //
            // NordabexLabel
            //
            NordabexLabel.IsLabelFromResource = true;
            NordabexLabel.Location = new System.Drawing.Point(0, 0);
            NordabexLabel.Name = "NordabexLabel";
            NordabexLabel.Size = new System.Drawing.Size(73, 13);
            NordabexLabel.TabIndex = 0;
            NordabexLabel.Text = "Mininum Days";
            //
            // EditPenaltyInterestShutoffCode
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new System.Drawing.Size(399, 466);
            Controls.Add(tabEditPISC);
            Name = "EditPenaltyInterestShutoffCode";
            Tag = "EditPenaltyInterestShutoffCode";
            Text = "Edit Penalty/Interest/Shutoff Code";
            Controls.SetChildIndex(tabEditPISC, 0);
            Controls.SetChildIndex(ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
            tabEditPISC.ResumeLayout(false);
            tpgFeeDetails.ResumeLayout(false);
            grpGeneralLedger.ResumeLayout(false);
            grpFeeDetails.ResumeLayout(false);
            grpFeeDetails.PerformLayout();
            tpgTaxesAndInclusions.ResumeLayout(false);
            grpInclusions.ResumeLayout(false);
            grpInclusions.PerformLayout();
            grpTaxes.ResumeLayout(false);
            tpgCalculation.ResumeLayout(false);
            tpgFinalBill.ResumeLayout(false);
            grpFinalBill.ResumeLayout(false);
            grpFinalBill.PerformLayout();
            tpgAdvanced.ResumeLayout(false);
            grpAdvDelqOptions.ResumeLayout(false);
            grpAdvDelqOptions.PerformLayout();
            ltgMaxDays.ResumeLayout(false);
            ltgMaxDays.PerformLayout();
            grpTax.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// Any property change in the calculation view model, including a tier edit, is reported to
        /// the base form as a state change, so the form sees the Calculation tab as modified just
        /// like its bound controls.
        /// </summary>
        private void _editPenaltyInterestShutoffCalculationVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyStateChange();
        }

        #endregion

        /// <summary>
        /// Runs before the form is shown. It returns false after showing an error box if any remote
        /// call or data access throws, and true once the record is bound and the dependent controls
        /// are enabled.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // IsMandatory is set here and not in Design Time because it links to a value that could be disabled
                // via the client. 
                lcgGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
                // Both day boxes start at "0". If advanced options are off, IsValidData never
                // compares them, because it checks only while ltgMaxDays is enabled.
                ltgMaxDays.TextBoxText = "0";
                ltgMinDays.TextBoxText = "0";
                dsDeliquency = new DataSet();
                // One remote call returns every lookup table the form needs, keyed by company.
                dsDeliquency = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) => objCompanyUtils.DelinquencyPrePopulate(NORDABEXInit.CompanyID));
                var tblBillOptions = dsDeliquency.Tables["BillOption"];
                lcgBudgetBillOptionID.Bind(dsDeliquency.Tables["BillOption"], "BudgetBillOption", "BudgetBillOptionID");
                var tblSLIPTypes = dsDeliquency.Tables["Delinquency"];
                lcgSLIPTypeID.Bind(dsDeliquency.Tables["Delinquency"], "SLIPType", "SLIPTypeID");
                var tblComparision = dsDeliquency.Tables["Comparision"];
                lcgDelqPeriodID.Bind(dsDeliquency.Tables["BillPeriod"], "BillPeriod", "BillPeriodID");
                // The GL code combo gets a blank row, so no GL code is a valid choice unless
                // IsMandatory was set above.
                dtbGLCodeDetails = dsDeliquency.Tables["CodeGroup"];
                lcgGLCodeID.AddBlankRow = true;
                lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
                var tblCity = dsDeliquency.Tables["City"];
                lcgCityTaxID.AddBlankRow = true;
                lcgCityTaxID.Bind(dsDeliquency.Tables["City"], "TaxCode", "TaxID", "Tax");
                // The comparison and scope tables go to the view model, which feeds the
                // Calculation tab's own lists.
                _editPenaltyInterestShutoffCalculationVM.ComparisonMethodLists = dsDeliquency.Tables["Comparision"];
                _editPenaltyInterestShutoffCalculationVM.SLIPScopeLists = dsDeliquency.Tables["Scope"];
                // Each tax combo and its add button are enabled or disabled together, following
                // the matching company-wide flag for calculating that tax.
                if (!NORDABEXInit.WillCalcCityTax)
                {
                    lcgCityTaxID.ComboBoxEnabled = false;
                    btnCityTx.Enabled = false;
                }
                else
                {
                    lcgCityTaxID.ComboBoxEnabled = true;
                    btnCityTx.Enabled = true;
                }
                var tblFederal = dsDeliquency.Tables["Federal"];
                lcgFederalTaxID.AddBlankRow = true;
                lcgFederalTaxID.Bind(dsDeliquency.Tables["Federal"], "TaxCode", "TaxID", "Tax");
                if (!NORDABEXInit.WillCalcFedTax)
                {
                    lcgFederalTaxID.ComboBoxEnabled = false;
                    btnFedTx.Enabled = false;
                }
                else
                {
                    lcgFederalTaxID.ComboBoxEnabled = true;
                    btnFedTx.Enabled = true;
                }
                var tblCounty = dsDeliquency.Tables["County"];
                lcgCountyTaxID.AddBlankRow = true;
                lcgCountyTaxID.Bind(dsDeliquency.Tables["County"], "TaxCode", "TaxID", "Tax");
                if (!NORDABEXInit.WillCalcCountyTax)
                {
                    lcgCountyTaxID.ComboBoxEnabled = false;
                    btnCountyTx.Enabled = false;
                }
                else
                {
                    lcgCountyTaxID.ComboBoxEnabled = true;
                    btnCountyTx.Enabled = true;
                }
                var tblState = dsDeliquency.Tables["State"];
                lcgStateTaxID.AddBlankRow = true;
                lcgStateTaxID.Bind(dsDeliquency.Tables["State"], "TaxCode", "TaxID", "Tax");
                if (!NORDABEXInit.WillCalcStateTax)
                {
                    lcgStateTaxID.ComboBoxEnabled = false;
                    btnStateTx.Enabled = false;
                }
                else
                {
                    lcgStateTaxID.ComboBoxEnabled = true;
                    btnStateTx.Enabled = true;
                }
                var tblOther = dsDeliquency.Tables["Other"];
                lcgOtherTaxID.AddBlankRow = true;
                lcgOtherTaxID.Bind(dsDeliquency.Tables["Other"], "TaxCode", "TaxID", "Tax");
                if (!NORDABEXInit.WillCalcOtherTax)
                {
                    lcgOtherTaxID.ComboBoxEnabled = false;
                    btnOtherTx.Enabled = false;
                }
                else
                {
                    lcgOtherTaxID.ComboBoxEnabled = true;
                    btnOtherTx.Enabled = true;
                }

                // Must run before binding so that the code text box already has its casing set.
                DisplayTextInUpperCase();

                // Mode 2 is edit. The fee type cannot change for an existing code, so its combo is
                // locked.
                if (FormMode == 2)
                {
                    lcgSLIPTypeID.ComboBoxEnabled = false;
                    // Needs the caller to have set DataSource to a table with at least one row
                    // that carries SLIPCodeID. Otherwise the access throws and the general catch
                    // returns false.
                    intSLIPCodeID = Convert.ToInt32(((DataTable)DataSource).Rows[0]["SLIPCodeID"]);
                    _editPenaltyInterestShutoffCalculationVM.SLIPCodeID = intSLIPCodeID;
                    //query has been fetch according to slipcode
                    dtbSlipTaxDetails = RemoteObjects.Invoke((ICompany objCompany) => objCompany.FetchDeliquency(intSLIPCodeID));
                    dtbSlipTaxDetails.TableName = "tblSlip";
                    // The freshly fetched full record replaces the caller's stub table as the
                    // bound data.
                    DataSource = dtbSlipTaxDetails;
                    // Each calculation field is copied from row 0 into the view model. A DBNull in
                    // any of these columns makes the Convert call throw, which ends the load
                    // through the general catch.
                    _editPenaltyInterestShutoffCalculationVM.MinBillPastDue = Convert.ToInt32(((DataTable)DataSource).Rows[0]["MinNoPastDueBills"]);
                    _editPenaltyInterestShutoffCalculationVM.SLIPScopeID = Convert.ToInt32(((DataTable)DataSource).Rows[0]["SLIPScopeID"]);
                    _editPenaltyInterestShutoffCalculationVM.MinCalculationFee = Convert.ToDecimal(((DataTable)DataSource).Rows[0]["MinCalcCost"]);
                    _editPenaltyInterestShutoffCalculationVM.MinCalculationPercent = Convert.ToDecimal(((DataTable)DataSource).Rows[0]["MinCalcPercent"]);
                    _editPenaltyInterestShutoffCalculationVM.AdditionalDelq = Convert.ToBoolean(((DataTable)DataSource).Rows[0]["IsAdditionalDelq"]);
                    _editPenaltyInterestShutoffCalculationVM.PrintNoticeCost = Convert.ToDecimal(((DataTable)DataSource).Rows[0]["PrintNoticeCost"]);

                    // Tiers come from a separate call and are split on IsAdditionalDelq. For
                    // example, tiers flagged false, false, true give two regular tiers and one
                    // additional tier.
                    var slipTierList = RemoteObjects.Invoke((ICompany objCompany) => objCompany.FetchTieredDelinquency(intSLIPCodeID));
                    _editPenaltyInterestShutoffCalculationVM.SlipTier = new ViewModels.Delinquency.SLIPTierViewModelCollection(slipTierList
                        .Where(p => p.IsAdditionalDelq == false));
                    _editPenaltyInterestShutoffCalculationVM.AdditionalSlipTier = new ViewModels.Delinquency.SLIPTierViewModelCollection(slipTierList
                        .Where(p => p.IsAdditionalDelq == true));

                    SetDataBindings();
                }
                else
                {
                    // Any mode other than 2 is treated as add and set to 1, so that Save later
                    // takes the create path.
                    FormMode = 1;
                    // Add defaults: code ID 0, scope 1, one past-due bill, zero fee, percent and
                    // print cost, no additional delinquency and empty tier lists.
                    _editPenaltyInterestShutoffCalculationVM.SLIPCodeID = Convert.ToInt32("0");
                    _editPenaltyInterestShutoffCalculationVM.SLIPScopeID = Convert.ToInt32("1");
                    _editPenaltyInterestShutoffCalculationVM.MinBillPastDue = Convert.ToInt32("1");
                    _editPenaltyInterestShutoffCalculationVM.MinCalculationPercent = Convert.ToDecimal("0");
                    _editPenaltyInterestShutoffCalculationVM.MinCalculationFee = Convert.ToDecimal("0");
                    _editPenaltyInterestShutoffCalculationVM.AdditionalDelq = false;
                    _editPenaltyInterestShutoffCalculationVM.SlipTier =
                        new ViewModels.Delinquency.SLIPTierViewModelCollection(Enumerable.Empty<ViewModels.Delinquency.SLIPTierViewModel>());
                    _editPenaltyInterestShutoffCalculationVM.AdditionalSlipTier =
                        new ViewModels.Delinquency.SLIPTierViewModelCollection(Enumerable.Empty<ViewModels.Delinquency.SLIPTierViewModel>());
                    _editPenaltyInterestShutoffCalculationVM.PrintNoticeCost = Convert.ToDecimal("0");
                    dtbSlipTaxDetails = BuildDataSource(dtbSlipTaxDetails);
                    // The new row defaults to bill option 2, fee type 1 and active. It is indexed
                    // directly, so BuildDataSource has to return a table that already holds one
                    // row.
                    dtbSlipTaxDetails.Rows[0]["BudgetBillOptionID"] = 2;
                    dtbSlipTaxDetails.Rows[0]["SLIPTypeID"] = 1;
                    dtbSlipTaxDetails.Rows[0]["IsActive"] = true;
                    // The Mode and IncludeArrangements columns are added only when missing, so the
                    // assignments that follow and the arrangement default further down don't fail
                    // on an unknown column.
                    if (!dtbSlipTaxDetails.Columns.Contains("Mode"))
                        dtbSlipTaxDetails.Columns.Add(new DataColumn("Mode", typeof(Int32)));
                    if(!dtbSlipTaxDetails.Columns.Contains("IncludeArrangements"))
                        dtbSlipTaxDetails.Columns.Add(new DataColumn("IncludeArrangements", typeof(Boolean)));
                    dtbSlipTaxDetails.Rows[0]["Mode"] = 1;
                    dtbSlipTaxDetails.TableName = "tblSlip";
                    DataSource = dtbSlipTaxDetails;
                    // A caller-supplied SlipType preselects the fee type and locks the combo, but
                    // only if the combo has items to select from.
                    if (SlipType > 0 && lcgSLIPTypeID.ComboBoxItems.Count > 0)
                    {
                        lcgSLIPTypeID.ComboBoxSelectedValue = SlipType;
                        lcgSLIPTypeID.EnableControl(false);
                    }
                }
                SetDataBindings();
                // Applied again after SetDataBindings, so the preset type stays selected and is
                // also written into the bound tblSlip row.
                if (FormMode == 1 && SlipType > 0 && lcgSLIPTypeID.ComboBoxItems.Count > 0)
                {
                    lcgSLIPTypeID.ComboBoxSelectedValue = SlipType;
                    lcgSLIPTypeID.EnableControl(false);
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["SLIPTypeID"] = Convert.ToInt32(lcgSLIPTypeID.ComboBoxSelectedValue);
                }
                if (dtbSlipTaxDetails.Rows.Count > 0)
                {
                    // The Final Bill tab follows the loaded IncludeFinalBill value, just as the
                    // check box handler does later. A DBNull there would fail the cast and end in
                    // the general catch.
                    if ((bool)dtbSlipTaxDetails.Rows[0]["IncludeFinalBill"] == true)
                    {
                        tpgFinalBill.EnableControl(true);
                    }
                    else
                    {
                        tpgFinalBill.EnableControl(false);
                    }
                }
                // If Payment Arrangement is not enabled, default `Include Arrangements` to true
                if (!NORDABEXInit.IsPaymentArrangementEnabled)
                {
                    dtbSlipTaxDetails.Rows[0]["IncludeArrangements"] = true;
                }
                // Sets the advanced-option controls to match the loaded value of chkUseAdvDelq.
                toggleAdvDelqOptions();
                // Clears the change flags raised while the view model was being filled, so a
                // record that was only loaded doesn't count as edited.
                _editPenaltyInterestShutoffCalculationVM.ResetHasChanges();
                return true;
            }
            catch (FacadeException fEx)
            {
                // Facade errors show their own message. Any other exception is shown through
                // CustomMessage. Either way the load is reported as failed.
                MessageBox.Show(this, fEx.Message, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Validates the view model, copies its values into the tblSlip row, then creates or
        /// updates the code remotely. It returns false and keeps the dialog open if validation
        /// fails or a call throws.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // Data annotation validation is switched on here, and every property is raised
                // again, so IsValid covers every field and the view can show the errors on each
                // field.
                _editPenaltyInterestShutoffCalculationVM.IsDataAnnotationValidationEnabled = true;
                _editPenaltyInterestShutoffCalculationVM.NotifyAllPropertiesChanged();
                if (!_editPenaltyInterestShutoffCalculationVM.IsValid)
                {
                    // The error is attached to the whole tab control, because the invalid field
                    // sits inside the hosted view. DialogResult None stops the dialog from
                    // closing.
                    SetError(tabEditPISC, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InvalidForm.ToString())); // SHOW TOOLTIP
                    DialogResult = DialogResult.None;
                    SetControlFocus();
                    MessageBox.Show(this, FWK.UI.ResourceHolder.GetMessage("123"), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    return false;
                }
                // Each column the code sets below is added only when missing. This matters because
                // a row from BuildDataSource or FetchDeliquency may lack it, and setting an
                // unknown column throws.
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("UserAltered"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("UserAltered", typeof(Int32)));
                if(!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("Mode"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("Mode", typeof(Int32)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("CompanyID"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("CompanyID", typeof(Int32)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("DateAltered"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("DelqPeriodID"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("DelqPeriodID", typeof(Int32)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("SLIPScopeID"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("SLIPScopeID", typeof(Int32)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("MinCalcCost"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("MinCalcCost", typeof(Decimal)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("MinCalcPercent"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("MinCalcPercent", typeof(Decimal)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("IsAdditionalDelq"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("IsAdditionalDelq", typeof(bool)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("MinNoPastDueBills"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("MinNoPastDueBills", typeof(Int32)));
                if (!((DataSet)DataSource).Tables["tblSlip"].Columns.Contains("PrintNoticeCost"))
                    ((DataSet)DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("PrintNoticeCost", typeof(Int32)));
                ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["SLIPScopeID"] = _editPenaltyInterestShutoffCalculationVM.SLIPScopeID;
                ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["MinCalcCost"] = _editPenaltyInterestShutoffCalculationVM.MinCalculationFee;
                ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["MinCalcPercent"] = _editPenaltyInterestShutoffCalculationVM.MinCalculationPercent;
                ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["IsAdditionalDelq"] = _editPenaltyInterestShutoffCalculationVM.AdditionalDelq;
                ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["MinNoPastDueBills"] = _editPenaltyInterestShutoffCalculationVM.MinBillPastDue;
                ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["PrintNoticeCost"] = _editPenaltyInterestShutoffCalculationVM.PrintNoticeCost;

                // Create path: stamps the row with time, user, company, mode 1 and delinquency
                // period 1, then sends the record with its tiers.
                if (FormMode == 1)
                {
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["DateAltered"] = DateTime.Now;
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["Mode"] = FormMode;
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["DateAltered"] = DateTime.Now;
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["DelqPeriodID"] = 1;
                    // Regular tiers come first, then additional ones, in a single list. Each tier
                    // still carries its own IsAdditionalDelq flag, which is what splits them again
                    // on the next load.
                    var tierDelqList = new ViewModels.Delinquency.SLIPTierViewModelCollection(
                        _editPenaltyInterestShutoffCalculationVM.SlipTier.Concat(_editPenaltyInterestShutoffCalculationVM.AdditionalSlipTier));
                    RemoteObjects.Invoke((ICompany objCompany) => objCompany.CreateShutoff(GetXML(), tierDelqList.ToListModel(), NORDABEXInit.UserIDNo));
                }
                else
                {
                    ((DataSet)DataSource).Tables["tblSlip"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    // Edit path: only UserAltered is stamped before sending the record and tiers
                    // for update.
                    var tierDelqList = new ViewModels.Delinquency.SLIPTierViewModelCollection(
                        _editPenaltyInterestShutoffCalculationVM.SlipTier.Concat(_editPenaltyInterestShutoffCalculationVM.AdditionalSlipTier));
                    RemoteObjects.Invoke((ICompany objCompany) => objCompany.EditDeliquency(GetXML(), tierDelqList.ToListModel(), NORDABEXInit.UserIDNo));
                    
                }
                return true;
            }
            catch (FacadeException fEx)
            {
                // Facade errors are formatted with the error provider and the form passed to
                // CustomMessage. Other exceptions use the field error type. Both make Save return
                // false.
                MessageBox.Show(this, CustomMessage.Get(fEx, eprValidate, this), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Field), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Checks if the user entered form data is valid and save can be performed. 
        /// </summary>
        /// <returns>True - If form is valid otherwise false. </returns>
        public override bool IsValidData()
        {
            // Runs the base checks first; the form-specific checks run only if those pass.
            try
            {
                bool valFailed = true;

                if (!base.IsValidData())
                {
                    valFailed = false;
                }
                else
                {
                    // Runs only when prorating is on, because ltgMaxDays is enabled only then.
                    // Maximum must be strictly greater than minimum: min 10 with max 10 fails, min
                    // 10 with max 11 passes.
                    if (ltgMaxDays.Enabled)
                    {
                        // Convert.ToInt16 throws on an empty or non-numeric box. The catch below
                        // then shows the message and treats the form as invalid.
                        if (Convert.ToInt16(ltgMaxDays.TextBoxText) <= Convert.ToInt16(ltgMinDays.TextBoxText))
                        {
                            SetError(ltgMaxDays, "Maximum days should be greater than minimum days");
                            SetError(ltgMinDays, "Minimum days should be less than maximum days");
                            valFailed = false;
                        }
                    }
                    // Reads the view model's IsValid without switching on annotation validation,
                    // which only Save does.
                    if (!_editPenaltyInterestShutoffCalculationVM.IsValid)
                    {
                        valFailed = false;
                    }
                }
                return valFailed;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Field), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Adds a GL code and then reselects the list. The dialog shown depends on the company's
        /// accounting type.
        /// </summary>
        private void btnGlCodeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetAccountingType() == Shared.Models.AccountingType.Advanced)
                {
                    // Advanced accounting uses its own dialog with the credit memo code type and
                    // always refreshes when it closes.
                    ShowAdvancedAccountingEditGLCodeDialog(Shared.Models.GLCodeTypeType.CreditMemo);
                    RefreshGLCodes();
                }
                else
                {
                    using (CodeLibrary.EditGLCodeDetails frmEditSLIPCode = new CodeLibrary.EditGLCodeDetails())
                    {
                        frmEditSLIPCode.FormParent = this;
                        frmEditSLIPCode.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                        frmEditSLIPCode.GLType = (int)Shared.Models.GLCodeTypeType.WorkOrderType;
                        // Refreshes only when the dialog closes with OK.
                        if (frmEditSLIPCode.ShowDialog(this) == DialogResult.OK)
                        {
                            // If the dialog's Active box is found and unchecked, the refresh is
                            // skipped.
                            if (frmEditSLIPCode.Controls.Find("chkIsActive", true).Length != 0)
                            {
                                if (!((CheckBox)frmEditSLIPCode.Controls.Find("chkIsActive", true)[0]).Checked)
                                {
                                    return;
                                }
                            }
                            RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Fetches the work-order GL code list again and rebinds the combo. It selects the highest
        /// GLCodeID: with IDs 3, 7 and 12, 12 is chosen.
        /// </summary>
        private void RefreshGLCodes()
        {
            dtbGLCodeDetails = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) => objCompanyUtils.ListGLCodeGroupsOnType(NORDABEXInit.CompanyID, (int)Shared.Models.GLCodeTypeType.WorkOrderType, 1));
            // With an empty result the combo keeps its old list and selection, but a state change
            // is still reported.
            if (dtbGLCodeDetails.Rows.Count > 0)
            {
                lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
                var intMaxRowValue = dtbGLCodeDetails.Compute("Max(GLCodeID)", "");
                lcgGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(intMaxRowValue);
                lcgGLCodeID.Focus();
            }
            NotifyStateChange();
        }

        /// <summary>
        /// Shows the advanced accounting GL code window modally, owned by this form, with a new
        /// code of the given type preset in its view model.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(Shared.Models.GLCodeTypeType GLCodeType)
        {
            using (Client.Common.Windows.Accounting.EditAdvancedAccountingGLCodeWindow window = new Client.Common.Windows.Accounting.EditAdvancedAccountingGLCodeWindow())
            {
                window.OwnerForm = this;
                var viewModel = new Client.Common.ViewModels.Accounting.EditAdvancedAccountingGLCodeViewModel(new ViewModels.Accounting.AdvancedAccountingGLCodeViewModel
                {
                    GLCodeType = GLCodeType
                });
                window.DataContext = viewModel;
                window.ShowDialog();
            }
        }


        /// <summary>
        /// The company ID comes from AccessManager, not from NORDABEXInit.
        /// </summary>
        private Shared.Models.AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke((ICodeLibrary objCodeLib) => objCodeLib.GetAccountingType(FWK.UI.AccessManager.CompanyID));
        }

        /// <summary>
        /// Created for WMS enhancement to Add New Tax code Form through Service Orders Tax grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCityTx_Click(object sender, EventArgs e)
        {
            // All five tax add buttons share this handler and tell themselves apart by sender. An
            // unrecognised sender leaves the tax type at 0.
            try
            {
                using (EditTaxCode editTaxCode = new EditTaxCode())
                {
                    int intTaxTypeId = 0;
                    if (sender == btnCityTx)
                    {
                        intTaxTypeId = 4;
                    }
                    else if (sender == btnFedTx)
                    {
                        intTaxTypeId = 1;
                    }
                    else if (sender == btnCountyTx)
                    {
                        intTaxTypeId = 3;
                    }
                    else if (sender == btnStateTx)
                    {
                        intTaxTypeId = 2;
                    }
                    else if (sender == btnOtherTx)
                    {
                        intTaxTypeId = 5;
                    }
                    editTaxCode.StartPosition = FormStartPosition.CenterParent;
                    editTaxCode.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                    editTaxCode.FormParent = this;
                    editTaxCode.FormID = FormID;
                    editTaxCode.TaxType = intTaxTypeId; //1-Federal Tax,2-State Tax,3-County Tax,4-City Tax, 5-Other Tax
                    // A zero intTaxID means no tax code was saved, so the combos are left alone.
                    // Otherwise every lookup is fetched again and the new code is selected.
                    editTaxCode.ShowDialog(this);
                    if (editTaxCode.intTaxID == 0)
                        return;
                    // The whole prepopulate set is fetched, but only the combo whose button was
                    // pressed is rebound. The new tax ID is selected in it and a change is
                    // reported.
                    var dsTaxes = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) => objCompanyUtils.DelinquencyPrePopulate(NORDABEXInit.CompanyID));
                    /*Added below logic to re-populate the drop down combo on edit tax known as refresh behavior*/
                    if (sender == btnCityTx)
                    {
                        var dtbCityTax = dsTaxes.Tables["City"];
                        lcgCityTaxID.Bind(dtbCityTax, "TaxCode", "TaxID", "Tax");
                        lcgCityTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
                        lcgCityTaxID.Focus();
                        NotifyStateChange();
                    }
                    else if (sender == btnFedTx)
                    {
                        var dtbFederal = dsTaxes.Tables["Federal"];
                        lcgFederalTaxID.Bind(dtbFederal, "TaxCode", "TaxID", "Tax");
                        lcgFederalTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
                        lcgFederalTaxID.Focus();
                        NotifyStateChange();
                    }
                    else if (sender == btnCountyTx)
                    {
                        var dtbCountyTax = dsTaxes.Tables["County"];
                        lcgCountyTaxID.Bind(dtbCountyTax, "TaxCode", "TaxID", "Tax");
                        lcgCountyTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
                        lcgCountyTaxID.Focus();
                        NotifyStateChange();
                    }
                    else if (sender == btnStateTx)
                    {
                        var dtbStateTax = dsTaxes.Tables["State"];
                        lcgStateTaxID.Bind(dtbStateTax, "TaxCode", "TaxID", "Tax");
                        lcgStateTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
                        lcgStateTaxID.Focus();
                        NotifyStateChange();
                    }
                    else if (sender == btnOtherTx)
                    {
                        var dtbOtherTax = dsTaxes.Tables["Other"];
                        lcgOtherTaxID.Bind(dtbOtherTax, "TaxCode", "TaxID", "Tax");
                        lcgOtherTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
                        lcgOtherTaxID.Focus();
                        NotifyStateChange();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Must be set before PreLoadData for the fee type preset to take effect in add mode.
        /// </summary>
        public int SlipType
        {
            get { return intSlipTypeID; }
            set { intSlipTypeID = value; }
        }

        /// <summary>
        /// Enables or disables the Final Bill tab as the box is ticked, the same rule PreLoadData
        /// applies to the loaded value.
        /// </summary>
        private void chkIncludeFinalBill_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIncludeFinalBill.Checked)
            {
                tpgFinalBill.EnableControl(true);
            }
            else
            {
                tpgFinalBill.EnableControl(false);
            }
        }
        /// <summary>
        /// To display the City,county,state,other short code in upper case
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            // Only the code text box is switched to upper case. When the flag is off, nothing is
            // changed.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgSLIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        private void chkUseAdvDelq_CheckedChanged(object sender, EventArgs e)
        {
            toggleAdvDelqOptions();
        }

        /// <summary>
        /// With advanced delinquency off, the period, minimum days, prorate box and maximum days
        /// are all disabled. With it on, the first three are enabled and maximum days follows the
        /// prorate box.
        /// </summary>
        private void toggleAdvDelqOptions()
        {
            if (chkUseAdvDelq.Checked)
            {
                lcgDelqPeriodID.Enabled = true;
                ltgMinDays.Enabled = true;
                chkIsProrate.Enabled = true;
                toggleProrateOption();
            }
            else
            {
                lcgDelqPeriodID.Enabled = false;
                ltgMinDays.Enabled = false;
                chkIsProrate.Enabled = false;
                ltgMaxDays.Enabled = false;
            }
        }

        private void chkIsProrate_CheckedChanged(object sender, EventArgs e)
        {
            toggleProrateOption();
        }
        //Controls the Max textbox, used for both
        //loading and toggling the checkbox on and off
        private void toggleProrateOption()
        {
            // Enabling maximum days also turns on the max-over-min check in IsValidData.
            if (chkIsProrate.Checked)
            {
                ltgMaxDays.Enabled = true;
            }
            else
            {
                ltgMaxDays.Enabled = false;
            }
        }

        private void InitializeEditPenaltyInterestShutoffCalculation()
        {
            // The view model must exist before it is subscribed and attached. The handler forwards
            // every property change to NotifyStateChange.
            _editPenaltyInterestShutoffCalculationVM = new ViewModels.Delinquency.EditPenaltyInterestShutoffCodeCalculationViewModel();
            _editPenaltyInterestShutoffCalculationVM.PropertyChanged += _editPenaltyInterestShutoffCalculationVM_PropertyChanged;
            _editPenaltyInterestShutoffCodeCalculationView.DataContext = _editPenaltyInterestShutoffCalculationVM;
        }
    }
}
