/*
 * Edits one payment plan record across four tabs. FormLoad fetches every lookup list in one
 * DataSet from PaymentPrePopulate and binds the combos. In Add mode the base form builds a blank
 * record and defaults are written into it; in Edit mode the plan is fetched again by BillPlanID.
 * The plan type combo's CurrencyManager drives cmgrBillPlanID_PositionChanged, which switches the
 * budget controls on or off and, in Add mode, writes type-dependent defaults. The bill period
 * choice narrows the usage divisor list. Condition rows can only be managed once the plan exists,
 * which is why Save switches a newly created plan into Edit mode.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using System.ServiceModel;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.GroupBox;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Overrides FormLoad, Save, IsValidData and OnRefreshControl of NordabexBaseEditForm.
    /// FormMode, DataSource, SetDataBindings, GetXML and the add/edit dialog helpers used here all
    /// come from that base form.
    /// </summary>
    public class EditPaymentPlan : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Private Variables

        /// <summary>
        /// Lookup DataSet returned by PaymentPrePopulate, with its tables read by name. The row
        /// filter on its DivideUsage view is shared state, changed by the bill period handler.
        /// </summary>
        private DataSet dsPaymentDetail;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgPlan;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCalculations;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgConditions;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgSettlement;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBillPlanTypeID;
        private NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tabAddEditDelete;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSave;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBillPlanCode;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBillPlan;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBillPeriodID;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllowManualBudget;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUsageDivisor;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRoundMoneyID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRecalcFrequency;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpEvaluateBudget;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgVarIncrement;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgHiVar;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgLoVar;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdConditions;
        /// <summary>
        /// Plan table whose Rows[0] is the record being edited. It stays null until FormLoad sets
        /// it, and the handlers index Rows[0], so they need it set first. RefreshFrmData replaces
        /// it after each save.
        /// </summary>
        private DataTable dtbPaymentPlan;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSettlementMonth;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSettlementOpt;
        /// <summary>
        /// Starts as an empty table and is replaced by the BillPeriod lookup in FormLoad. Its
        /// DefaultView row filter limits which bill periods the combo offers for each plan type.
        /// </summary>
        private DataTable dtbBillPeriod = new DataTable();
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor

        public EditPaymentPlan()
        {
            InitializeComponent();
        }
        #endregion

        #region Window Dispose

        protected override void Dispose(bool disposing)
        {
            // Detaches the handler attached in InitializeComponent. This runs whatever the value
            // of disposing is.
            tabAddEditDelete.SelectedIndexChanged -= new System.EventHandler(this.tabAddEditDelete_SelectedIndexChanged);
            // The tables are disposed only on an explicit dispose, and only when the designer
            // container was created.
            if (disposing && components != null)
            {
                // Release the designer-generated services.
                components.Dispose();
                // Release any datatables
                if (dtbPaymentPlan != null)
                {
                    dtbPaymentPlan.Dispose();
                }
                if (dtbBillPeriod != null)
                {
                    dtbBillPeriod.Dispose();
                }
                if (dsPaymentDetail != null)
                {
                    dsPaymentDetail.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabAddEditDelete = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgPlan = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkAllowManualBudget = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgBillPeriodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgBillPlan = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgBillPlanCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgBillPlanTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tpgCalculations = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpEvaluateBudget = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgLoVar = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgHiVar = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.lcgVarIncrement = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRecalcFrequency = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRoundMoneyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgUsageDivisor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tpgConditions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grdConditions = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgSettlement = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.lcgSettlementOpt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgSettlementMonth = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tabAddEditDelete.SuspendLayout();
            this.tpgPlan.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.tpgCalculations.SuspendLayout();
            this.grpEvaluateBudget.SuspendLayout();
            this.tpgConditions.SuspendLayout();
            this.tpgSettlement.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(161, 351);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 180;
            // 
            // tabAddEditDelete
            // 
            this.tabAddEditDelete.Controls.Add(this.tpgPlan);
            this.tabAddEditDelete.Controls.Add(this.tpgCalculations);
            this.tabAddEditDelete.Controls.Add(this.tpgConditions);
            this.tabAddEditDelete.Controls.Add(this.tpgSettlement);
            this.tabAddEditDelete.Location = new System.Drawing.Point(10, 10);
            this.tabAddEditDelete.Name = "tabAddEditDelete";
            this.tabAddEditDelete.SelectedIndex = 0;
            this.tabAddEditDelete.Size = new System.Drawing.Size(308, 328);
            this.tabAddEditDelete.TabIndex = 0;
            this.tabAddEditDelete.SelectedIndexChanged += new System.EventHandler(this.tabAddEditDelete_SelectedIndexChanged);
            // 
            // tpgPlan
            // 
            this.tpgPlan.Controls.Add(this.grpDetails);
            this.tpgPlan.Location = new System.Drawing.Point(4, 22);
            this.tpgPlan.Name = "tpgPlan";
            this.tpgPlan.Size = new System.Drawing.Size(300, 302);
            this.tpgPlan.TabIndex = 0;
            this.tpgPlan.Tag = "tpgPlan";
            this.tpgPlan.Text = "Plan";
            // 
            // grpDetails
            // 
            this.grpDetails.Controls.Add(this.chkAllowManualBudget);
            this.grpDetails.Controls.Add(this.lcgBillPeriodID);
            this.grpDetails.Controls.Add(this.ltgBillPlan);
            this.grpDetails.Controls.Add(this.chkIsActive);
            this.grpDetails.Controls.Add(this.ltgBillPlanCode);
            this.grpDetails.Controls.Add(this.lcgBillPlanTypeID);
            this.grpDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDetails.Location = new System.Drawing.Point(10, 20);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(279, 231);
            this.grpDetails.TabIndex = 10;
            this.grpDetails.TabStop = false;
            this.grpDetails.Tag = "grpDetails";
            this.grpDetails.Text = "Details";
            // 
            // chkAllowManualBudget
            // 
            this.chkAllowManualBudget.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllowManualBudget.Location = new System.Drawing.Point(10, 206);
            this.chkAllowManualBudget.Name = "chkAllowManualBudget";
            this.chkAllowManualBudget.Size = new System.Drawing.Size(120, 15);
            this.chkAllowManualBudget.TabIndex = 70;
            this.chkAllowManualBudget.Tag = "chkAllowManualBudget";
            this.chkAllowManualBudget.Text = "Allow manual budget";
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.AddBlankRow = false;
            this.lcgBillPeriodID.ComboBoxCausesValidation = true;
            this.lcgBillPeriodID.ComboBoxDataSource = null;
            this.lcgBillPeriodID.ComboBoxDisplayMember = "";
            this.lcgBillPeriodID.ComboBoxEnabled = true;
            this.lcgBillPeriodID.ComboBoxItemHeight = 13;
            this.lcgBillPeriodID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPeriodID.ComboBoxMaxLength = 0;
            this.lcgBillPeriodID.ComboBoxSelectedIndex = -1;
            this.lcgBillPeriodID.ComboBoxSelectedItem = null;
            this.lcgBillPeriodID.ComboBoxSelectedText = "";
            this.lcgBillPeriodID.ComboBoxSelectedValue = null;
            this.lcgBillPeriodID.ComboBoxSorted = false;
            this.lcgBillPeriodID.ComboBoxTabIndex = 2;
            this.lcgBillPeriodID.ComboBoxText = "";
            this.lcgBillPeriodID.ComboBoxValueMember = "";
            this.lcgBillPeriodID.ComboBoxWidth = 90;
            this.lcgBillPeriodID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBillPeriodID.IsMandatory = true;
            this.lcgBillPeriodID.IsRequired = false;
            this.lcgBillPeriodID.LabelTabIndex = 0;
            this.lcgBillPeriodID.LabelText = "Bill period:";
            this.lcgBillPeriodID.LabelWidth = 56;
            this.lcgBillPeriodID.Location = new System.Drawing.Point(10, 159);
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            this.lcgBillPeriodID.Size = new System.Drawing.Size(90, 37);
            this.lcgBillPeriodID.TabIndex = 60;
            this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
            this.lcgBillPeriodID.ViewEnabled = false;
            this.lcgBillPeriodID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_ComboBoxSelectedIndexChanged);
            // 
            // ltgBillPlan
            // 
            this.ltgBillPlan.Expression = "";
            this.ltgBillPlan.IsMandatory = true;
            this.ltgBillPlan.IsRequired = false;
            this.ltgBillPlan.LabelTabIndex = 0;
            this.ltgBillPlan.LabelText = "Description:";
            this.ltgBillPlan.LabelWidth = 62;
            this.ltgBillPlan.Length = 0;
            this.ltgBillPlan.Location = new System.Drawing.Point(10, 113);
            this.ltgBillPlan.Name = "ltgBillPlan";
            this.ltgBillPlan.Size = new System.Drawing.Size(256, 36);
            this.ltgBillPlan.TabIndex = 50;
            this.ltgBillPlan.Tag = "ltgDescription";
            this.ltgBillPlan.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillPlan.TextBoxCausesValidation = true;
            this.ltgBillPlan.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillPlan.TextBoxEnabled = true;
            this.ltgBillPlan.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillPlan.TextBoxHeight = 20;
            this.ltgBillPlan.TextBoxMaxLength = 25;
            this.ltgBillPlan.TextBoxMultiline = false;
            this.ltgBillPlan.TextBoxPasswordChar = '\0';
            this.ltgBillPlan.TextBoxReadOnly = false;
            this.ltgBillPlan.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillPlan.TextBoxTabIndex = 2;
            this.ltgBillPlan.TextBoxText = "";
            this.ltgBillPlan.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBillPlan.TextBoxWidth = 256;
            this.ltgBillPlan.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alpha;
            this.ltgBillPlan.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(110, 85);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(100, 15);
            this.chkIsActive.TabIndex = 40;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            // 
            // ltgBillPlanCode
            // 
            this.ltgBillPlanCode.Expression = "";
            this.ltgBillPlanCode.IsMandatory = true;
            this.ltgBillPlanCode.IsRequired = false;
            this.ltgBillPlanCode.LabelTabIndex = 0;
            this.ltgBillPlanCode.LabelText = "Plan code:";
            this.ltgBillPlanCode.LabelWidth = 55;
            this.ltgBillPlanCode.Length = 0;
            this.ltgBillPlanCode.Location = new System.Drawing.Point(10, 67);
            this.ltgBillPlanCode.Name = "ltgBillPlanCode";
            this.ltgBillPlanCode.Size = new System.Drawing.Size(90, 36);
            this.ltgBillPlanCode.TabIndex = 30;
            this.ltgBillPlanCode.Tag = "ltgBillPlanCode";
            this.ltgBillPlanCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillPlanCode.TextBoxCausesValidation = true;
            this.ltgBillPlanCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillPlanCode.TextBoxEnabled = true;
            this.ltgBillPlanCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillPlanCode.TextBoxHeight = 20;
            this.ltgBillPlanCode.TextBoxMaxLength = 6;
            this.ltgBillPlanCode.TextBoxMultiline = false;
            this.ltgBillPlanCode.TextBoxPasswordChar = '\0';
            this.ltgBillPlanCode.TextBoxReadOnly = false;
            this.ltgBillPlanCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillPlanCode.TextBoxTabIndex = 2;
            this.ltgBillPlanCode.TextBoxText = "";
            this.ltgBillPlanCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBillPlanCode.TextBoxWidth = 90;
            this.ltgBillPlanCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NoExpression;
            this.ltgBillPlanCode.ViewEnabled = false;
            // 
            // lcgBillPlanTypeID
            // 
            this.lcgBillPlanTypeID.AddBlankRow = false;
            this.lcgBillPlanTypeID.ComboBoxCausesValidation = true;
            this.lcgBillPlanTypeID.ComboBoxDataSource = null;
            this.lcgBillPlanTypeID.ComboBoxDisplayMember = "";
            this.lcgBillPlanTypeID.ComboBoxEnabled = true;
            this.lcgBillPlanTypeID.ComboBoxItemHeight = 13;
            this.lcgBillPlanTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPlanTypeID.ComboBoxMaxLength = 0;
            this.lcgBillPlanTypeID.ComboBoxSelectedIndex = -1;
            this.lcgBillPlanTypeID.ComboBoxSelectedItem = null;
            this.lcgBillPlanTypeID.ComboBoxSelectedText = "";
            this.lcgBillPlanTypeID.ComboBoxSelectedValue = null;
            this.lcgBillPlanTypeID.ComboBoxSorted = false;
            this.lcgBillPlanTypeID.ComboBoxTabIndex = 2;
            this.lcgBillPlanTypeID.ComboBoxText = "";
            this.lcgBillPlanTypeID.ComboBoxValueMember = "";
            this.lcgBillPlanTypeID.ComboBoxWidth = 90;
            this.lcgBillPlanTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBillPlanTypeID.IsMandatory = true;
            this.lcgBillPlanTypeID.IsRequired = false;
            this.lcgBillPlanTypeID.LabelTabIndex = 0;
            this.lcgBillPlanTypeID.LabelText = "Plan type:";
            this.lcgBillPlanTypeID.LabelWidth = 53;
            this.lcgBillPlanTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgBillPlanTypeID.Name = "lcgBillPlanTypeID";
            this.lcgBillPlanTypeID.Size = new System.Drawing.Size(90, 37);
            this.lcgBillPlanTypeID.TabIndex = 20;
            this.lcgBillPlanTypeID.Tag = "lcgBillPlanTypeID";
            this.lcgBillPlanTypeID.ViewEnabled = false;
            // 
            // tpgCalculations
            // 
            this.tpgCalculations.Controls.Add(this.grpEvaluateBudget);
            this.tpgCalculations.Controls.Add(this.lcgRecalcFrequency);
            this.tpgCalculations.Controls.Add(this.lcgRoundMoneyID);
            this.tpgCalculations.Controls.Add(this.lcgUsageDivisor);
            this.tpgCalculations.Location = new System.Drawing.Point(4, 22);
            this.tpgCalculations.Name = "tpgCalculations";
            this.tpgCalculations.Size = new System.Drawing.Size(300, 302);
            this.tpgCalculations.TabIndex = 1;
            this.tpgCalculations.Tag = "tpgCalculations";
            this.tpgCalculations.Text = "Calculations";
            // 
            // grpEvaluateBudget
            // 
            this.grpEvaluateBudget.Controls.Add(this.ltgLoVar);
            this.grpEvaluateBudget.Controls.Add(this.ltgHiVar);
            this.grpEvaluateBudget.Controls.Add(this.lcgVarIncrement);
            this.grpEvaluateBudget.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEvaluateBudget.Location = new System.Drawing.Point(10, 161);
            this.grpEvaluateBudget.Name = "grpEvaluateBudget";
            this.grpEvaluateBudget.Size = new System.Drawing.Size(280, 113);
            this.grpEvaluateBudget.TabIndex = 110;
            this.grpEvaluateBudget.TabStop = false;
            this.grpEvaluateBudget.Tag = "grpEvaluateBudget";
            this.grpEvaluateBudget.Text = "Evaluate budget";
            // 
            // ltgLoVar
            // 
            this.ltgLoVar.AllowNegative = false;
            this.ltgLoVar.compareValidation = true;
            this.ltgLoVar.ControlToCompare = this.ltgHiVar;
            this.ltgLoVar.IsMandatory = true;
            this.ltgLoVar.IsRequired = false;
            this.ltgLoVar.LabelTabIndex = 0;
            this.ltgLoVar.LabelText = "Low evaluation:";
            this.ltgLoVar.LabelWidth = 81;
            this.ltgLoVar.Location = new System.Drawing.Point(110, 67);
            this.ltgLoVar.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ltgLoVar.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgLoVar.Name = "ltgLoVar";
            this.ltgLoVar.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
            this.ltgLoVar.Precision = ((byte)(8));
            this.ltgLoVar.Scale = ((byte)(5));
            this.ltgLoVar.Size = new System.Drawing.Size(90, 36);
            this.ltgLoVar.TabIndex = 140;
            this.ltgLoVar.Tag = "ltgLowEval";
            this.ltgLoVar.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLoVar.TextBoxCausesValidation = true;
            this.ltgLoVar.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLoVar.TextBoxEnabled = true;
            this.ltgLoVar.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLoVar.TextBoxHeight = 20;
            this.ltgLoVar.TextBoxMaxLength = 9;
            this.ltgLoVar.TextBoxMultiline = false;
            this.ltgLoVar.TextBoxPasswordChar = '\0';
            this.ltgLoVar.TextBoxReadOnly = false;
            this.ltgLoVar.TextBoxTabIndex = 2;
            this.ltgLoVar.TextBoxText = "";
            this.ltgLoVar.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgLoVar.TextBoxWidth = 90;
            this.ltgLoVar.ValueToCompare = null;
            // 
            // ltgHiVar
            // 
            this.ltgHiVar.AllowNegative = false;
            this.ltgHiVar.compareValidation = false;
            this.ltgHiVar.ControlToCompare = null;
            this.ltgHiVar.IsMandatory = true;
            this.ltgHiVar.IsRequired = false;
            this.ltgHiVar.LabelTabIndex = 0;
            this.ltgHiVar.LabelText = "High evaluation:";
            this.ltgHiVar.LabelWidth = 83;
            this.ltgHiVar.Location = new System.Drawing.Point(110, 20);
            this.ltgHiVar.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ltgHiVar.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgHiVar.Name = "ltgHiVar";
            this.ltgHiVar.Precision = ((byte)(8));
            this.ltgHiVar.Scale = ((byte)(5));
            this.ltgHiVar.Size = new System.Drawing.Size(100, 36);
            this.ltgHiVar.TabIndex = 130;
            this.ltgHiVar.Tag = "ltgHighEval";
            this.ltgHiVar.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgHiVar.TextBoxCausesValidation = true;
            this.ltgHiVar.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgHiVar.TextBoxEnabled = true;
            this.ltgHiVar.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgHiVar.TextBoxHeight = 20;
            this.ltgHiVar.TextBoxMaxLength = 9;
            this.ltgHiVar.TextBoxMultiline = false;
            this.ltgHiVar.TextBoxPasswordChar = '\0';
            this.ltgHiVar.TextBoxReadOnly = false;
            this.ltgHiVar.TextBoxTabIndex = 2;
            this.ltgHiVar.TextBoxText = "";
            this.ltgHiVar.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgHiVar.TextBoxWidth = 90;
            this.ltgHiVar.ValueToCompare = null;
            // 
            // lcgVarIncrement
            // 
            this.lcgVarIncrement.AddBlankRow = false;
            this.lcgVarIncrement.ComboBoxCausesValidation = true;
            this.lcgVarIncrement.ComboBoxDataSource = null;
            this.lcgVarIncrement.ComboBoxDisplayMember = "";
            this.lcgVarIncrement.ComboBoxEnabled = true;
            this.lcgVarIncrement.ComboBoxItemHeight = 13;
            this.lcgVarIncrement.ComboBoxMaxDropDownItems = 8;
            this.lcgVarIncrement.ComboBoxMaxLength = 0;
            this.lcgVarIncrement.ComboBoxSelectedIndex = -1;
            this.lcgVarIncrement.ComboBoxSelectedItem = null;
            this.lcgVarIncrement.ComboBoxSelectedText = "";
            this.lcgVarIncrement.ComboBoxSelectedValue = null;
            this.lcgVarIncrement.ComboBoxSorted = false;
            this.lcgVarIncrement.ComboBoxTabIndex = 2;
            this.lcgVarIncrement.ComboBoxText = "";
            this.lcgVarIncrement.ComboBoxValueMember = "";
            this.lcgVarIncrement.ComboBoxWidth = 90;
            this.lcgVarIncrement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgVarIncrement.IsMandatory = false;
            this.lcgVarIncrement.IsRequired = false;
            this.lcgVarIncrement.LabelTabIndex = 0;
            this.lcgVarIncrement.LabelText = "Frequency:";
            this.lcgVarIncrement.LabelWidth = 58;
            this.lcgVarIncrement.Location = new System.Drawing.Point(10, 20);
            this.lcgVarIncrement.Name = "lcgVarIncrement";
            this.lcgVarIncrement.Size = new System.Drawing.Size(90, 37);
            this.lcgVarIncrement.TabIndex = 120;
            this.lcgVarIncrement.Tag = "lcgFrequency";
            this.lcgVarIncrement.ViewEnabled = false;
            // 
            // lcgRecalcFrequency
            // 
            this.lcgRecalcFrequency.AddBlankRow = false;
            this.lcgRecalcFrequency.ComboBoxCausesValidation = true;
            this.lcgRecalcFrequency.ComboBoxDataSource = null;
            this.lcgRecalcFrequency.ComboBoxDisplayMember = "";
            this.lcgRecalcFrequency.ComboBoxEnabled = true;
            this.lcgRecalcFrequency.ComboBoxItemHeight = 13;
            this.lcgRecalcFrequency.ComboBoxMaxDropDownItems = 8;
            this.lcgRecalcFrequency.ComboBoxMaxLength = 0;
            this.lcgRecalcFrequency.ComboBoxSelectedIndex = -1;
            this.lcgRecalcFrequency.ComboBoxSelectedItem = null;
            this.lcgRecalcFrequency.ComboBoxSelectedText = "";
            this.lcgRecalcFrequency.ComboBoxSelectedValue = null;
            this.lcgRecalcFrequency.ComboBoxSorted = false;
            this.lcgRecalcFrequency.ComboBoxTabIndex = 2;
            this.lcgRecalcFrequency.ComboBoxText = "";
            this.lcgRecalcFrequency.ComboBoxValueMember = "";
            this.lcgRecalcFrequency.ComboBoxWidth = 154;
            this.lcgRecalcFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRecalcFrequency.IsMandatory = true;
            this.lcgRecalcFrequency.IsRequired = false;
            this.lcgRecalcFrequency.LabelTabIndex = 0;
            this.lcgRecalcFrequency.LabelText = "Re-calculate budget frequency:";
            this.lcgRecalcFrequency.LabelWidth = 155;
            this.lcgRecalcFrequency.Location = new System.Drawing.Point(10, 114);
            this.lcgRecalcFrequency.Name = "lcgRecalcFrequency";
            this.lcgRecalcFrequency.Size = new System.Drawing.Size(169, 37);
            this.lcgRecalcFrequency.TabIndex = 100;
            this.lcgRecalcFrequency.Tag = "lcgRecalcFrequency";
            this.lcgRecalcFrequency.ViewEnabled = false;
            // 
            // lcgRoundMoneyID
            // 
            this.lcgRoundMoneyID.AddBlankRow = false;
            this.lcgRoundMoneyID.ComboBoxCausesValidation = true;
            this.lcgRoundMoneyID.ComboBoxDataSource = null;
            this.lcgRoundMoneyID.ComboBoxDisplayMember = "";
            this.lcgRoundMoneyID.ComboBoxEnabled = true;
            this.lcgRoundMoneyID.ComboBoxItemHeight = 13;
            this.lcgRoundMoneyID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundMoneyID.ComboBoxMaxLength = 0;
            this.lcgRoundMoneyID.ComboBoxSelectedIndex = -1;
            this.lcgRoundMoneyID.ComboBoxSelectedItem = null;
            this.lcgRoundMoneyID.ComboBoxSelectedText = "";
            this.lcgRoundMoneyID.ComboBoxSelectedValue = null;
            this.lcgRoundMoneyID.ComboBoxSorted = false;
            this.lcgRoundMoneyID.ComboBoxTabIndex = 2;
            this.lcgRoundMoneyID.ComboBoxText = "";
            this.lcgRoundMoneyID.ComboBoxValueMember = "";
            this.lcgRoundMoneyID.ComboBoxWidth = 154;
            this.lcgRoundMoneyID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundMoneyID.IsMandatory = true;
            this.lcgRoundMoneyID.IsRequired = false;
            this.lcgRoundMoneyID.LabelTabIndex = 0;
            this.lcgRoundMoneyID.LabelText = "Round calculation to nearest:";
            this.lcgRoundMoneyID.LabelWidth = 146;
            this.lcgRoundMoneyID.Location = new System.Drawing.Point(10, 67);
            this.lcgRoundMoneyID.Name = "lcgRoundMoneyID";
            this.lcgRoundMoneyID.Size = new System.Drawing.Size(154, 37);
            this.lcgRoundMoneyID.TabIndex = 90;
            this.lcgRoundMoneyID.Tag = "lcgRoundMoneyID";
            this.lcgRoundMoneyID.ViewEnabled = false;
            // 
            // lcgUsageDivisor
            // 
            this.lcgUsageDivisor.AddBlankRow = false;
            this.lcgUsageDivisor.ComboBoxCausesValidation = true;
            this.lcgUsageDivisor.ComboBoxDataSource = null;
            this.lcgUsageDivisor.ComboBoxDisplayMember = "";
            this.lcgUsageDivisor.ComboBoxEnabled = true;
            this.lcgUsageDivisor.ComboBoxItemHeight = 13;
            this.lcgUsageDivisor.ComboBoxMaxDropDownItems = 8;
            this.lcgUsageDivisor.ComboBoxMaxLength = 0;
            this.lcgUsageDivisor.ComboBoxSelectedIndex = -1;
            this.lcgUsageDivisor.ComboBoxSelectedItem = null;
            this.lcgUsageDivisor.ComboBoxSelectedText = "";
            this.lcgUsageDivisor.ComboBoxSelectedValue = null;
            this.lcgUsageDivisor.ComboBoxSorted = false;
            this.lcgUsageDivisor.ComboBoxTabIndex = 2;
            this.lcgUsageDivisor.ComboBoxText = "";
            this.lcgUsageDivisor.ComboBoxValueMember = "";
            this.lcgUsageDivisor.ComboBoxWidth = 154;
            this.lcgUsageDivisor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgUsageDivisor.IsMandatory = true;
            this.lcgUsageDivisor.IsRequired = false;
            this.lcgUsageDivisor.LabelTabIndex = 0;
            this.lcgUsageDivisor.LabelText = "Divide usage by:";
            this.lcgUsageDivisor.LabelWidth = 85;
            this.lcgUsageDivisor.Location = new System.Drawing.Point(10, 20);
            this.lcgUsageDivisor.Name = "lcgUsageDivisor";
            this.lcgUsageDivisor.Size = new System.Drawing.Size(154, 37);
            this.lcgUsageDivisor.TabIndex = 80;
            this.lcgUsageDivisor.Tag = "lcgUsageDivisor";
            this.lcgUsageDivisor.ViewEnabled = false;
            // 
            // tpgConditions
            // 
            this.tpgConditions.Controls.Add(this.grdConditions);
            this.tpgConditions.Location = new System.Drawing.Point(4, 22);
            this.tpgConditions.Name = "tpgConditions";
            this.tpgConditions.Size = new System.Drawing.Size(300, 302);
            this.tpgConditions.TabIndex = 2;
            this.tpgConditions.Tag = "tpgConditions";
            this.tpgConditions.Text = "Conditions";
            // 
            // grdConditions
            // 
            this.grdConditions.AddBtnTag = "NordabexAddBtn";
            this.grdConditions.AddBtnText = "Add...";
            this.grdConditions.AddBtnVisible = true;
            this.grdConditions.DataMember = "";
            this.grdConditions.DataSource = null;
            this.grdConditions.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdConditions.DeleteBtnText = "Delete";
            this.grdConditions.DeleteBtnVisible = true;
            this.grdConditions.DeleteTitleID = 20;
            this.grdConditions.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdConditions.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdConditions.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdConditions.EditBtnTag = "NordabexEditBtn";
            this.grdConditions.EditBtnText = "Edit...";
            this.grdConditions.EditBtnVisible = true;
            this.grdConditions.EnableAddBtn = true;
            this.grdConditions.EnableDeleteBtn = true;
            this.grdConditions.EnableEditBtn = true;
            this.grdConditions.FlatMode = false;
            this.grdConditions.FormId = 0;
            this.grdConditions.GridSize = new System.Drawing.Size(280, 239);
            this.grdConditions.HeaderTextID = 0;
            this.grdConditions.Location = new System.Drawing.Point(10, 20);
            this.grdConditions.MessageID = 132;
            this.grdConditions.Name = "grdConditions";
            this.grdConditions.Position = -1;
            this.grdConditions.PrimaryKey = "BillPlanExcptID";
            this.grdConditions.ReadOnly = true;
            this.grdConditions.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdConditions.Size = new System.Drawing.Size(280, 273);
            this.grdConditions.TabIndex = 150;
            this.grdConditions.TableName = "BillPlanExcpt";
            this.grdConditions.TriBtnLocation = new System.Drawing.Point(45, 250);
            this.grdConditions.WillNotifyStateChange = false;
            this.grdConditions.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdConditions_EditClick);
            this.grdConditions.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdConditions_AddClick);
            this.grdConditions.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdConditions_DeleteClick);
            // 
            // tpgSettlement
            // 
            this.tpgSettlement.Controls.Add(this.lcgSettlementOpt);
            this.tpgSettlement.Controls.Add(this.lcgSettlementMonth);
            this.tpgSettlement.Location = new System.Drawing.Point(4, 22);
            this.tpgSettlement.Name = "tpgSettlement";
            this.tpgSettlement.Size = new System.Drawing.Size(300, 302);
            this.tpgSettlement.TabIndex = 3;
            this.tpgSettlement.Tag = "tpgSettlement";
            this.tpgSettlement.Text = "Settlement";
            // 
            // lcgSettlementOpt
            // 
            this.lcgSettlementOpt.AddBlankRow = false;
            this.lcgSettlementOpt.ComboBoxCausesValidation = true;
            this.lcgSettlementOpt.ComboBoxDataSource = null;
            this.lcgSettlementOpt.ComboBoxDisplayMember = "";
            this.lcgSettlementOpt.ComboBoxEnabled = true;
            this.lcgSettlementOpt.ComboBoxItemHeight = 13;
            this.lcgSettlementOpt.ComboBoxMaxDropDownItems = 8;
            this.lcgSettlementOpt.ComboBoxMaxLength = 0;
            this.lcgSettlementOpt.ComboBoxSelectedIndex = -1;
            this.lcgSettlementOpt.ComboBoxSelectedItem = null;
            this.lcgSettlementOpt.ComboBoxSelectedText = "";
            this.lcgSettlementOpt.ComboBoxSelectedValue = null;
            this.lcgSettlementOpt.ComboBoxSorted = false;
            this.lcgSettlementOpt.ComboBoxTabIndex = 2;
            this.lcgSettlementOpt.ComboBoxText = "";
            this.lcgSettlementOpt.ComboBoxValueMember = "";
            this.lcgSettlementOpt.ComboBoxWidth = 278;
            this.lcgSettlementOpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSettlementOpt.IsMandatory = true;
            this.lcgSettlementOpt.IsRequired = false;
            this.lcgSettlementOpt.LabelTabIndex = 0;
            this.lcgSettlementOpt.LabelText = "Type of settlement:";
            this.lcgSettlementOpt.LabelWidth = 99;
            this.lcgSettlementOpt.Location = new System.Drawing.Point(10, 67);
            this.lcgSettlementOpt.Name = "lcgSettlementOpt";
            this.lcgSettlementOpt.Size = new System.Drawing.Size(278, 37);
            this.lcgSettlementOpt.TabIndex = 170;
            this.lcgSettlementOpt.Tag = "lcgSettlementOpt";
            this.lcgSettlementOpt.ViewEnabled = false;
            // 
            // lcgSettlementMonth
            // 
            this.lcgSettlementMonth.AddBlankRow = false;
            this.lcgSettlementMonth.ComboBoxCausesValidation = true;
            this.lcgSettlementMonth.ComboBoxDataSource = null;
            this.lcgSettlementMonth.ComboBoxDisplayMember = "";
            this.lcgSettlementMonth.ComboBoxEnabled = true;
            this.lcgSettlementMonth.ComboBoxItemHeight = 13;
            this.lcgSettlementMonth.ComboBoxMaxDropDownItems = 8;
            this.lcgSettlementMonth.ComboBoxMaxLength = 0;
            this.lcgSettlementMonth.ComboBoxSelectedIndex = -1;
            this.lcgSettlementMonth.ComboBoxSelectedItem = null;
            this.lcgSettlementMonth.ComboBoxSelectedText = "";
            this.lcgSettlementMonth.ComboBoxSelectedValue = null;
            this.lcgSettlementMonth.ComboBoxSorted = false;
            this.lcgSettlementMonth.ComboBoxTabIndex = 2;
            this.lcgSettlementMonth.ComboBoxText = "";
            this.lcgSettlementMonth.ComboBoxValueMember = "";
            this.lcgSettlementMonth.ComboBoxWidth = 278;
            this.lcgSettlementMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSettlementMonth.IsMandatory = true;
            this.lcgSettlementMonth.IsRequired = false;
            this.lcgSettlementMonth.LabelTabIndex = 0;
            this.lcgSettlementMonth.LabelText = "Settlement month:";
            this.lcgSettlementMonth.LabelWidth = 95;
            this.lcgSettlementMonth.Location = new System.Drawing.Point(10, 20);
            this.lcgSettlementMonth.Name = "lcgSettlementMonth";
            this.lcgSettlementMonth.Size = new System.Drawing.Size(278, 37);
            this.lcgSettlementMonth.TabIndex = 160;
            this.lcgSettlementMonth.Tag = "lcgSettlementMonth";
            this.lcgSettlementMonth.ViewEnabled = false;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(80, 351);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 175;
            this.btnSave.Tag = "btnSave";
            this.btnSave.Text = "Save";
            // 
            // EditPaymentPlan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(326, 381);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabAddEditDelete);
            this.Name = "EditPaymentPlan";
            this.SaveButton = this.btnSave;
            this.Tag = "EditPaymentPlan";
            this.Text = "New Payment Plan";
            this.Controls.SetChildIndex(this.tabAddEditDelete, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.tabAddEditDelete.ResumeLayout(false);
            this.tpgPlan.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.tpgCalculations.ResumeLayout(false);
            this.grpEvaluateBudget.ResumeLayout(false);
            this.tpgConditions.ResumeLayout(false);
            this.tpgSettlement.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Base Form Overrides
        /// <summary>
        /// Order matters here. Combos are bound before the plan type CurrencyManager is looked up,
        /// and the plan table exists before the position handler writes to Rows[0]. Errors are
        /// shown in a message box instead of being thrown, so a failed load leaves the form open
        /// with whatever was already bound.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // Casing is applied before the base load runs.
                DisplayTextInUpperCase();
                base.FormLoad();
                // Populate Combos with info
                dsPaymentDetail = RemoteObjects.Invoke<ICompanyUtils, DataSet>(objComUtil => objComUtil.PaymentPrePopulate());

                // Settlement Month
                lcgSettlementMonth.ComboBoxDisplayMember = dsPaymentDetail.Tables["SettleMonth"].Columns[0].ToString();
                // SettleMonth is bound by column position: column 0 is shown and column 1 is the
                // value. Renaming its columns does not matter, but reordering them does.
                lcgSettlementMonth.ComboBoxValueMember = dsPaymentDetail.Tables["SettleMonth"].Columns[1].ToString();
                // The data source is assigned after the display and value members are set.
                lcgSettlementMonth.ComboBoxDataSource = dsPaymentDetail.Tables["SettleMonth"].DefaultView;
                // Settlement Method
                DataTable dtbSettlement = dsPaymentDetail.Tables["SettleType"];
                // SettleType is bound by fixed column names instead of by position.
                lcgSettlementOpt.ComboBoxDisplayMember = "CONST_NAME";
                lcgSettlementOpt.ComboBoxValueMember = "CONST_VAL";
                lcgSettlementOpt.ComboBoxDataSource = dtbSettlement.DefaultView;
                // Budget Recalc
                lcgRecalcFrequency.ComboBoxDisplayMember = dsPaymentDetail.Tables["EvalBudgetFreq"].Columns[0].ColumnName;
                // The recalc frequency combo binds the original EvalBudgetFreq view.
                lcgRecalcFrequency.ComboBoxValueMember = dsPaymentDetail.Tables["EvalBudgetFreq"].Columns[1].ColumnName;
                lcgRecalcFrequency.ComboBoxDataSource = dsPaymentDetail.Tables["EvalBudgetFreq"].DefaultView;
                // Variance Increment
                lcgVarIncrement.ComboBoxDisplayMember = dsPaymentDetail.Tables["EvalBudgetFreq"].Columns[0].ColumnName;
                lcgVarIncrement.ComboBoxValueMember = dsPaymentDetail.Tables["EvalBudgetFreq"].Columns[1].ColumnName;
                // The variance increment combo gets a Copy of the same table. Binding the same
                // DefaultView twice would give both combos one CurrencyManager within the
                // BindingContext, so selecting in one would move the other.
                lcgVarIncrement.ComboBoxDataSource = dsPaymentDetail.Tables["EvalBudgetFreq"].Copy().DefaultView;
                // Usage Divisor
                lcgUsageDivisor.ComboBoxDisplayMember = "CONST_NAME";
                // CONST_NAME is used for both display and value. The bill period handler filters
                // this same column against numeric IN lists.
                lcgUsageDivisor.ComboBoxValueMember = "CONST_NAME";
                lcgUsageDivisor.ComboBoxDataSource = dsPaymentDetail.Tables["DivideUsage"].DefaultView;
                // Cycle
                dtbBillPeriod = dsPaymentDetail.Tables["BillPeriod"];
                // Only bill periods 1, 2 and 3 are offered at first. They are sorted ascending, so
                // the first row selected is BillPeriodID 1.
                string strFilter = "BillPeriodID IN (1 ,2 ,3)";
                dtbBillPeriod.DefaultView.RowFilter = strFilter;
                dtbBillPeriod.DefaultView.Sort = "BillPeriodID ASC";
                lcgBillPeriodID.ComboBoxDisplayMember = "BillPeriod";
                lcgBillPeriodID.ComboBoxValueMember = "BillPeriodID";
                lcgBillPeriodID.ComboBoxDataSource = dtbBillPeriod.DefaultView;
                // Called directly, because the divisor filter has to be applied for the period
                // that is initially selected. dtbPaymentPlan is still null at this point in both
                // modes, so this call only filters and writes nothing.
                this.lcgBillPeriodID_ComboBoxSelectedIndexChanged();
                // Plan Type
                lcgBillPlanTypeID.ComboBoxDisplayMember = "BillPlanType";
                lcgBillPlanTypeID.ComboBoxValueMember = "BillPlanTypeID";
                lcgBillPlanTypeID.ComboBoxDataSource = dsPaymentDetail.Tables["PlanType"].DefaultView;

                // Plan Type Event
                CurrencyManager cmgrBillPlanID = (CurrencyManager)lcgBillPlanTypeID.NordabexCombo.BindingContext[lcgBillPlanTypeID.ComboBoxDataSource];
                if (cmgrBillPlanID != null)
                {
                    // Listens to the position of the PlanType view rather than to a combo event.
                    // It fires whenever the selected plan type row moves.
                    cmgrBillPlanID.PositionChanged += new EventHandler(this.cmgrBillPlanID_PositionChanged);
                }

                // Manual Budget
                if (((int)lcgBillPlanTypeID.ComboBoxSelectedValue) == 3)
                {
                    // Type 3 forces manual budget on and type 2 forces it off, and both lock the
                    // checkbox; any other type leaves it editable. A null selection, such as an
                    // empty PlanType table, makes the cast throw into the general catch.
                    this.chkAllowManualBudget.Checked = true;
                    this.chkAllowManualBudget.EnableControl(false);
                }
                else if (((int)lcgBillPlanTypeID.ComboBoxSelectedValue) == 2)
                {
                    this.chkAllowManualBudget.Checked = false;
                    this.chkAllowManualBudget.EnableControl(false);
                }
                else
                {
                    this.chkAllowManualBudget.EnableControl(true);
                }

                // Round Money
                lcgRoundMoneyID.ComboBoxDataSource = dsPaymentDetail.Tables["RoundMoney"].DefaultView;
                // For this combo the data source is assigned before the display and value members.
                lcgRoundMoneyID.ComboBoxDisplayMember = "RoundMoney";
                lcgRoundMoneyID.ComboBoxValueMember = "RoundMoneyID";

                // In Add mode the base form builds an empty data source, which is later used as a
                // DataSet.
                if (this.FormMode == FormModes.Add) base.BuildDataSource();

                // Retain data
                if (this.FormMode == FormModes.Edit)
                {
                    // Row 0 of the incoming table supplies only BillPlanID. The full record is
                    // fetched again and renamed PaymentPlan, the name that Save and RefreshFrmData
                    // look up, before bindings are rebuilt.
                    int intbillPlanID = Convert.ToInt32(((DataTable)this.DataSource).Rows[0]["BillPlanID"].ToString());
                    dtbPaymentPlan = RemoteObjects.Invoke<ICompany, DataTable>(objCom => objCom.FetchBillPlan(intbillPlanID));
                    dtbPaymentPlan.TableName = "PaymentPlan";
                    ((DataTable)this.DataSource).Clear();
                    this.DataSource = dtbPaymentPlan;
                    this.SetDataBindings();
                    // The plan type is locked once the plan exists.
                    lcgBillPlanTypeID.EnableControl(false);
                }

                //Set Default Values and Enablings
                if ((this.DataSource != null) && (this.FormMode == FormModes.Add))
                {
                    // Conditions need a saved BillPlanID, so their tab is disabled until the first
                    // save.
                    this.tpgConditions.EnableControl(false);
                    ((DataSet)this.DataSource).Tables[0].TableName = "PaymentPlan";
                    dtbPaymentPlan = ((DataSet)this.DataSource).Tables[0];
                    // New plan defaults: type 1, period 1, settlement option "1" stored as a
                    // string, the current month (1 to 12), and the manual budget flag copied from
                    // the checkbox.
                    dtbPaymentPlan.Rows[0]["BillPlanTypeID"] = 1;
                    dtbPaymentPlan.Rows[0]["BillPeriodID"] = 1;
                    dtbPaymentPlan.Rows[0]["SettlementOpt"] = "1";
                    dtbPaymentPlan.Rows[0]["SettlementMonth"] = DateTime.Today.Month;
                    dtbPaymentPlan.Rows[0]["AllowManualBudget"] = chkAllowManualBudget.Checked;
                    // Invoked directly so the defaults and enablings for the initial plan type are
                    // applied now that dtbPaymentPlan exists. The handler writes to its Rows[0] in
                    // Add mode.
                    cmgrBillPlanID_PositionChanged(cmgrBillPlanID, EventArgs.Empty);
                }
                // Styles are applied before PopulateConditionGrid, which then binds the grid to
                // the fetched PaymentPlanExc table.
                ApplyGridStyles();

                if (this.FormMode == FormModes.Edit)
                {
                    PopulateConditionGrid();
                }
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message; any other error is turned into a FORM_LOAD
                // message by CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, ErrorType.FORM_LOAD), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Narrows the DivideUsage rows to the two divisors that fit the selected period and writes
        /// a divisor into row 0. Example: in Edit mode, Monthly with a stored 4 filters to IN
        /// (11,12) and sets 12. BiMonthly with a stored 12 sets 6. Quarterly with a stored 5 sets
        /// 3. Monthly checks only the lower bound, so any stored value of 11 or more is kept.
        /// </summary>
        private void lcgBillPeriodID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Does nothing when there are no divisor rows or no bill period is selected.
                if (dsPaymentDetail.Tables["DivideUsage"].Rows.Count > 0 && lcgBillPeriodID.ComboBoxSelectedValue != null)
                {
                    string strFilter = "CONST_NAME";
                    // This unboxing cast needs the selected value to be a boxed int.
                    int period = (int)(lcgBillPeriodID.ComboBoxSelectedValue);
                    int intUsageDivisor = 0;
                    // The stored divisor is read only in Edit mode; Add mode starts from 0, which
                    // always falls to the period's default.
                    if (dtbPaymentPlan != null && this.FormMode == FormModes.Edit)
                    {
                        intUsageDivisor = Convert.ToInt32(dtbPaymentPlan.Rows[0]["UsageDivisor"]);
                    }

                    if (period == (int)BillPeriod.Monthly)
                    {
                        strFilter += " IN (11,12)";
                        if (intUsageDivisor < 11)
                            intUsageDivisor = 12;
                    }
                    else if (period == (int)BillPeriod.BiMonthly)
                    {
                        strFilter += " IN (5,6)";
                        if (intUsageDivisor < 5 || intUsageDivisor > 6)
                            intUsageDivisor = 6;
                    }
                    else if (period == (int)BillPeriod.Quarterly)
                    {
                        strFilter += " IN (3,4)";
                        if (intUsageDivisor < 3 || intUsageDivisor > 4)
                            intUsageDivisor = 3;
                    }

                    // For a period other than the three handled, the divisor stays 0 and the
                    // previous filter remains, but row 0 still receives the 0 below.
                    if (intUsageDivisor != 0)
                    {
                        dsPaymentDetail.Tables["DivideUsage"].DefaultView.RowFilter = strFilter;
                    }
                    if (dtbPaymentPlan != null)
                    {
                        // BeginEdit puts row 0 into edit mode, so the assignment is held as a
                        // proposed value until the edit is ended.
                        dtbPaymentPlan.Rows[0].BeginEdit();
                        dtbPaymentPlan.Rows[0]["UsageDivisor"] = intUsageDivisor;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Grid Events
        /// <summary>
        /// Builds the style for the conditions grid. It has two zero-width key columns followed by
        /// the condition, the count and the months. The style is added only if the grid has none
        /// yet, so repeated calls do not stack styles.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle dataGridTableStyle1 = new DataGridTableStyle();

            // 
            // dataGridTableStyle1
            // 
            dataGridTableStyle1.RowHeadersVisible = false;
            // This must match the table name set in PopulateConditionGrid, PaymentPlanExc, or the
            // style is not applied.
            dataGridTableStyle1.MappingName = "PaymentPlanExc";
            // 
            // dataGridTableStyle1.GridColumnStyles
            // 
            DataGridColumnStyle PlanCondition = new DataGridIntegerColumn();
            PlanCondition.HeaderText = "";
            PlanCondition.MappingName = "BillPlanConditionID";
            PlanCondition.NullText = "";
            // A width of 0 hides the column while keeping it in the style, from which
            // BuildDataSourceFromGridStyle creates columns.
            PlanCondition.Width = 0;
            dataGridTableStyle1.GridColumnStyles.Add(PlanCondition);
            DataGridColumnStyle PlanConditionID = new DataGridIntegerColumn();
            PlanConditionID.HeaderText = "";
            PlanConditionID.MappingName = "BillPlanExcptID";
            PlanConditionID.NullText = "";
            PlanConditionID.Width = 0;
            dataGridTableStyle1.GridColumnStyles.Add(PlanConditionID);
            DataGridColumnStyle strCondition = new DataGridStringColumn();
            strCondition.HeaderText = "";
            strCondition.MappingName = "BillPlanCondition";
            strCondition.NullText = "";
            strCondition.Width = 115;
            dataGridTableStyle1.GridColumnStyles.Add(strCondition);
            DataGridColumnStyle intExceptCount = new DataGridIntegerColumn();
            intExceptCount.HeaderText = "";
            intExceptCount.MappingName = "ExcptCount";
            intExceptCount.NullText = "";
            intExceptCount.Width = 80;
            dataGridTableStyle1.GridColumnStyles.Add(intExceptCount);
            DataGridColumnStyle intMonths = new DataGridIntegerColumn();
            intMonths.HeaderText = "";
            intMonths.MappingName = "Months";
            intMonths.NullText = "";
            intMonths.Width = 80;
            dataGridTableStyle1.GridColumnStyles.Add(intMonths);

            // Only the first style is ever added, even though a new style object is built on each
            // call.
            if (grdConditions.TableStyles.Count <= 0) grdConditions.TableStyles.Add(dataGridTableStyle1);
            grdConditions.BuildDataSourceFromGridStyle(dataGridTableStyle1);

            if (this.FormMode == FormModes.Edit)
            {
                // In Edit mode an empty table shaped by the style is added to the form's data
                // source and then read back by name.
                DataTable dt = grdConditions.BuildDataSourceFromGridStyle(dataGridTableStyle1);
                this.AddToDataSource(dt);
                dt = ((DataSet)this.DataSource).Tables["PaymentPlanExc"];
                // Set Id as the primary key in the Condition table.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["BillPlanExcptID"] };
                // The primary key set just above matches the grid's PrimaryKey, BillPlanExcptID.
                // UserAltered is added with an expression, the current user ID, so it is computed
                // rather than stored.
                if (!dt.Columns.Contains("UserAltered"))
                    dt.Columns.Add("UserAltered", typeof(int), NORDABEXInit.UserIDNo.ToString());
                // BillPlanID is added when it is missing and defaults to the plan's ID, so new
                // condition rows carry their parent plan.
                if (!dt.Columns.Contains("BillPlanID"))
                    dt.Columns.Add("BillPlanID", typeof(int));
                // This needs dtbPaymentPlan to be set already, which the Edit branch of FormLoad
                // does before this method runs.
                dt.Columns["BillPlanID"].DefaultValue = dtbPaymentPlan.Rows[0]["BillPlanID"];


                grdConditions.DataSource = dt;
            }
        }

        /// <summary>
        /// Fetches the exception rows for the plan and renames the table PaymentPlanExc so the grid
        /// style maps to it. It defaults BillPlanID on new rows and rebinds the grid. A null result
        /// leaves the grid bound as it was.
        /// </summary>
        private void PopulateConditionGrid()
        {
            try
            {
                DataTable dtb = null;
                // Needs dtbPaymentPlan with at least one row. Otherwise the exception is caught
                // and shown below.
                string strBillPlanID = dtbPaymentPlan.Rows[0]["BillPlanID"].ToString();
                if (strBillPlanID != null)
                {
                    dtb = RemoteObjects.Invoke<ICompany, DataTable>(objCom => objCom.FetchBillPlanException(Convert.ToInt32(strBillPlanID)));
                    if (dtb != null)
                    {
                        dtb.TableName = "PaymentPlanExc";
                        // The fetched table must contain a BillPlanID column; a missing column
                        // throws into the general catch.
                        dtb.Columns["BillPlanID"].DefaultValue = dtbPaymentPlan.Rows[0]["BillPlanID"];
                        grdConditions.DataSource = dtb;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdConditions_EditClick()
        {
            try
            {
                // The using block disposes the dialog after it closes. In Edit mode the conditions
                // are fetched again afterwards; in Add mode the conditions tab is disabled.
                using (EditPaymentPlanException popupPaymentCondition = new EditPaymentPlanException())
                {
                    popupPaymentCondition.StartPosition = FormStartPosition.CenterParent;
                    this.OpenEditDialog(popupPaymentCondition, grdConditions);
                    if (this.FormMode == FormModes.Edit) this.PopulateConditionGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdConditions_AddClick()
        {
            try
            {
                using (EditPaymentPlanException popupPaymentCondition = new EditPaymentPlanException())
                {
                    popupPaymentCondition.StartPosition = FormStartPosition.CenterParent;
                    // The same flow as editing, but through the base form's add dialog.
                    this.OpenAddDialog(popupPaymentCondition, grdConditions);
                    if (this.FormMode == FormModes.Edit) this.PopulateConditionGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdConditions_DeleteClick()
        {
            try
            {
                // Deleting acts only in Edit mode. The grid builds the XML of the selected rows,
                // the service deletes them, and the grid is fetched again.
                if (this.FormMode == FormModes.Edit)
                {
                    string strpayPlanExceptionXml = grdConditions.GetDeleteXML();
                    RemoteObjects.Invoke<ICompany>(objCom => objCom.DeleteBillPlanExcpt(strpayPlanExceptionXml));
                    PopulateConditionGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                // Delete failures are reported with the DELETE error type.
                MessageBox.Show(this, CustomMessage.Get(err, ErrorType.DELETE), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Stamps row 0 of PaymentPlan with the company and user, adding those columns when they
        /// are missing, then sends the XML to create or update the plan. When IsSaveClicked is set
        /// after a create, the form switches to Edit, enables conditions, fetches the new plan and
        /// locks the plan type. It returns false after showing a message on any failure.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (!((DataSet)this.DataSource).Tables["PaymentPlan"].Columns.Contains("CompanyID"))
                    ((DataSet)this.DataSource).Tables["PaymentPlan"].Columns.Add("CompanyID", typeof(int));
                ((DataSet)this.DataSource).Tables["PaymentPlan"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                if (!((DataSet)this.DataSource).Tables["PaymentPlan"].Columns.Contains("UserAltered"))
                    ((DataSet)this.DataSource).Tables["PaymentPlan"].Columns.Add("UserAltered", typeof(int));
                ((DataSet)this.DataSource).Tables["PaymentPlan"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;


                // The XML is built after stamping, so CompanyID and UserAltered are included in
                // it.
                string strBillPlanXml = this.GetXML();
                if (this.FormMode == FormModes.Add)
                {
                    int intBillPlanID = RemoteObjects.Invoke<ICompany, int>(objCom => objCom.CreateBillPlan(strBillPlanXml));
                    if (this.IsSaveClicked)
                    {
                        this.FormMode = FormModes.Edit;
                        this.tpgConditions.EnableControl(true);
                        this.RefreshFrmData(intBillPlanID);
                        lcgBillPlanTypeID.EnableControl(false);
                        PopulateConditionGrid();
                    }
                }
                else
                {
                    RemoteObjects.Invoke<ICompany>(objCom => objCom.EditBillPlan(strBillPlanXml));
                    if (this.IsSaveClicked)
                    {
                        // In Edit mode the ID already sits in row 0 of the current PaymentPlan
                        // table.
                        int intBillPlanID = Convert.ToInt32(((DataSet)this.DataSource).Tables["PaymentPlan"].Rows[0]["BillPlanID"].ToString());
                        this.RefreshFrmData(intBillPlanID);
                        PopulateConditionGrid();
                    }
                }
                return true;
            }
            catch (FacadeException fex)
            {
                // Unlike the other handlers, this passes the form's eprValidate and the form
                // itself to CustomMessage.
                MessageBox.Show(this, CustomMessage.Get(fex, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.SAVE), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// BudgetPlan and ManualFixedPlan enable the budget controls; every other type disables
        /// them. Example in Add mode with BudgetPlan: VarIncrement 1, HiVar and LoVar 50, manual
        /// budget checked and editable, RecalcFrequency 1, periods 1 to 3. For another type:
        /// VarIncrement 12, HiVar and LoVar 0, unchecked and locked, RecalcFrequency 12, and no
        /// period filter.
        /// </summary>
        private void cmgrBillPlanID_PositionChanged(object sender, EventArgs e)
        {
            // Does nothing while no plan type is selected.
            if (lcgBillPlanTypeID.ComboBoxSelectedValue != null)
            {
                int billPlanTypeID = (int)(lcgBillPlanTypeID.ComboBoxSelectedValue);

                if (this.FormMode == FormModes.Add)
                {
                    // Opens an edit on row 0 so the defaults below are held as proposed values.
                    dtbPaymentPlan.Rows[0].BeginEdit();
                    if ((billPlanTypeID == (int)BillPlanType.BudgetPlan) || (billPlanTypeID == (int)BillPlanType.ManualFixedPlan))
                    {
                        dtbPaymentPlan.Rows[0]["VarIncrement"] = 1;
                        lcgSettlementOpt.ComboBoxEnabled = true;
                        lcgVarIncrement.ComboBoxEnabled = true;
                        lcgBillPeriodID.ComboBoxEnabled = true;
                        dtbPaymentPlan.Rows[0]["HiVar"] = 50;
                        dtbPaymentPlan.Rows[0]["LoVar"] = 50;
                        ltgHiVar.TextBoxEnabled = true;
                        ltgLoVar.TextBoxEnabled = true;
                        // The usage divisor is toggled only once its combo is bound.
                        if (lcgUsageDivisor.ComboBoxDataSource != null)
                        {
                            lcgUsageDivisor.ComboBoxEnabled = true;
                        }
                        lcgRecalcFrequency.ComboBoxEnabled = true;
                        chkAllowManualBudget.Checked = true;
                    }
                    else
                    {
                        dtbPaymentPlan.Rows[0]["VarIncrement"] = 12;
                        lcgSettlementOpt.ComboBoxEnabled = false;
                        lcgVarIncrement.ComboBoxEnabled = false;
                        lcgBillPeriodID.ComboBoxEnabled = false;
                        dtbPaymentPlan.Rows[0]["HiVar"] = 0;
                        dtbPaymentPlan.Rows[0]["LoVar"] = 0;
                        ltgHiVar.TextBoxEnabled = false;
                        ltgLoVar.TextBoxEnabled = false;
                        if (lcgUsageDivisor.ComboBoxDataSource != null)
                        {
                            lcgUsageDivisor.ComboBoxEnabled = false;
                        }
                        lcgRecalcFrequency.ComboBoxEnabled = false;
                        chkAllowManualBudget.Checked = false;
                    }

                    // Copies the checkbox state after it has been set, so the row and the control
                    // agree.
                    dtbPaymentPlan.Rows[0]["AllowManualBudget"] = chkAllowManualBudget.Checked;
                    if (billPlanTypeID != (int)BillPlanType.BudgetPlan)
                    {
                        // Only BudgetPlan leaves the checkbox editable. ManualFixedPlan is checked
                        // but locked.
                        chkAllowManualBudget.Enabled = false;
                    }
                    else
                    {
                        chkAllowManualBudget.Enabled = true;
                    }
                    dtbPaymentPlan.Rows[0]["RoundMoneyID"] = "1";
                    dtbPaymentPlan.Rows[0]["SettlementMonth"] = DateTime.Today.Month;
                    // Together with the override below, the net value is 1 for BudgetPlan and
                    // ManualFixedPlan and 12 for every other type.
                    dtbPaymentPlan.Rows[0]["RecalcFrequency"] = (billPlanTypeID == (int)BillPlanType.BudgetPlan) ? 1 : 12;

                    if (billPlanTypeID == (int)BillPlanType.ManualFixedPlan)
                    {
                        dtbPaymentPlan.Rows[0]["RecalcFrequency"] = (billPlanTypeID == (int)BillPlanType.ManualFixedPlan) ? 1 : 12;
                    }

                    // Other types keep the empty filter, and an empty RowFilter shows every
                    // BillPeriod row.
                    string strFilter = "";
                    if (billPlanTypeID.Equals((int)BillPlanType.BudgetPlan))
                    {
                        strFilter = (billPlanTypeID == 1) ? "BillPeriodID IN (1 ,2 ,3)" : "BillPeriodID IN (1)";
                    }
                    else if (billPlanTypeID.Equals((int)BillPlanType.ManualFixedPlan))
                    {
                        strFilter = (billPlanTypeID == 3) ? "BillPeriodID IN (1 ,2 ,3)" : "BillPeriodID IN (1)";
                    }
                    dtbBillPeriod.DefaultView.RowFilter = strFilter;
                    // The combo is rebound to the view after its filter changes.
                    lcgBillPeriodID.ComboBoxDataSource = dtbBillPeriod.DefaultView;
                    lcgBillPeriodID.ComboBoxDisplayMember = "BillPeriod";
                    lcgBillPeriodID.ComboBoxValueMember = "BillPeriodID";
                    if (billPlanTypeID == (int)BillPlanType.LevelizedPlan)
                    {
                        //Default to Monthly when Rate is selected
                        dtbPaymentPlan.Rows[0]["BillPeriodID"] = 1;
                    }
                }
                else
                {
                    // In Edit mode only the enabled states change; stored values are left as they
                    // are.
                    if ((billPlanTypeID == (int)BillPlanType.BudgetPlan) || (billPlanTypeID == (int)BillPlanType.ManualFixedPlan))
                    {
                        lcgSettlementOpt.ComboBoxEnabled = true;
                        lcgVarIncrement.ComboBoxEnabled = true;
                        lcgBillPeriodID.ComboBoxEnabled = true;
                        ltgHiVar.TextBoxEnabled = true;
                        ltgLoVar.TextBoxEnabled = true;
                        if (lcgUsageDivisor.ComboBoxDataSource != null)
                        {
                            lcgUsageDivisor.ComboBoxEnabled = true;
                        }
                        lcgRecalcFrequency.ComboBoxEnabled = true;
                    }
                    else
                    {
                        lcgSettlementOpt.ComboBoxEnabled = false;
                        lcgVarIncrement.ComboBoxEnabled = false;
                        lcgBillPeriodID.ComboBoxEnabled = false;
                        ltgHiVar.TextBoxEnabled = false;
                        ltgLoVar.TextBoxEnabled = false;
                        if (lcgUsageDivisor.ComboBoxDataSource != null)
                        {
                            lcgUsageDivisor.ComboBoxEnabled = false;
                        }
                        lcgRecalcFrequency.ComboBoxEnabled = false;
                    }
                    if (billPlanTypeID != (int)BillPlanType.BudgetPlan)
                    {
                        chkAllowManualBudget.Enabled = false;
                    }
                    else
                    {
                        chkAllowManualBudget.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the plan again and puts it in place of any PaymentPlan table in the DataSet.
        /// AcceptChanges then marks every table in the DataSet unchanged before bindings are
        /// rebuilt, and dtbPaymentPlan is pointed at the table held by the DataSet.
        /// </summary>
        private void RefreshFrmData(int billPlanID)
        {
            dtbPaymentPlan = RemoteObjects.Invoke<ICompany, DataTable>(objCom => objCom.FetchBillPlan(billPlanID));
            dtbPaymentPlan.TableName = "PaymentPlan";
            if (((DataSet)this.DataSource).Tables.Contains("PaymentPlan")) ((DataSet)this.DataSource).Tables.Remove("PaymentPlan");
            ((DataSet)this.DataSource).Tables.Add(dtbPaymentPlan);
            ((DataSet)this.DataSource).AcceptChanges();
            this.DataMember = "PaymentPlan";
            this.SetDataBindings();
            dtbPaymentPlan = ((DataSet)this.DataSource).Tables["PaymentPlan"];
        }

        /// <summary>
        /// Both the plan code and the description need at least 4 characters. Both checks always
        /// run, so each failing control gets its own error. Example: a code of "AB" gets an error
        /// built from "Plan code" (colon trimmed) and "4". With the designer maximum of 6, a valid
        /// code is 4 to 6 characters.
        /// </summary>
        public override bool IsValidData()
        {
            bool isValid = true;

            if (ltgBillPlanCode.NordabexTextBox.Text.Length < 4)
            {
                this.SetError(ltgBillPlanCode, CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.MandatoryTextLength), ltgBillPlanCode.LabelText.TrimEnd(':'), "4"));
                isValid = false;
            }

            if (ltgBillPlan.NordabexTextBox.Text.Length < 4)
            {
                this.SetError(ltgBillPlan, CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.MandatoryTextLength), ltgBillPlan.LabelText.TrimEnd(':'), "4"));
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// A refresh request from the conditions grid fetches its rows again.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdConditions)
            {
                PopulateConditionGrid();
            }
        }
        #endregion
        /// <summary>
        /// Index 2 is the Conditions tab. In Add mode only message 377 is shown; the switch itself
        /// is not cancelled.
        /// </summary>
        private void tabAddEditDelete_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int intTabIndex = ((TabControl)sender).SelectedIndex;
                if (this.FormMode == FormModes.Add && intTabIndex == 2)
                {
                    MessageBox.Show(Globalization.GetMessage(377.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Upper casing applies only to the plan code, and only when the global flag is set. It
        /// replaces the Normal casing set by the designer on the inner text box.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgBillPlanCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

    }
}
