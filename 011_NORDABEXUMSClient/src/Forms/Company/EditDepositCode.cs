/*
 * Edits one deposit code on two tabs, one for deposit and service details and one for refund and
 * interest details, which are kept in DataSets. PreLoadData first pulls lookup tables into
 * dsDepositCode and binds the combos. It then pulls the record and its child tables into
 * dsDepositDetails and copies the values onto the controls. DepositID must be set before
 * PreLoadData runs, because the record is fetched by intDepositID. Combo handlers enable, disable
 * and reset dependent fields, and the exception buttons open dialogs that edit dsDepositDetails
 * tables directly. Save writes the controls back into dsDepositDetails, marks service rows with
 * FormMode codes, serializes the DataSet to XML and sends it to CreateDeposit or EditDeposit.
 */
#region

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Form built on NordabexBaseEditForm whose overrides PreLoadData, IsValidData and Save supply
    /// the load, validate and persist steps; the base form supplies ocgOKCancel, eprValidate,
    /// FormMode, SetError/ClearError and NotifyStateChange.
    /// </summary>
    public class EditDepositCode : NordabexBaseEditForm
    {
        #region Constructor

        /// <summary>
        /// Builds the controls first, so lcgCodeGroup exists before its mandatory flag is set.
        /// </summary>
        public EditDepositCode()
            : base()
        {
            this.InitializeComponent();

            // The GL code group is mandatory only when all three hold: the accounting interface is
            // licensed, it has not expired, and GL is required to post. For example, a licensed
            // but expired interface leaves the code group optional.
            lcgCodeGroup.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
        }

        #endregion Constructor

        #region Designer generated code

        private NordabexTabControl tabEditDepositCode;
        private NordabexTabPage tpgDepositDetails;
        private NordabexTabPage tpgRefundAID;
        private NordabexGroupBox grpServiceDetails;
        private NordabexLblComboGrp lcgService;
        private NordabexGroupBox grpDepositDetails;
        private NordabexLblStrTxtGrp ltgDepositCode;
        private NordabexGroupBox grpDepositApplicationDetails;
        private NordabexLblComboGrp lcgCodeType;
        private NordabexLblComboGrp lcgApplyTo;
        private NordabexLabel lblApplyTTS;
        private NordabexCheckedListBox clbApplyTTS;
        private NordabexGroupBox grpGeneralLedger;
        private NordabexLblComboGrp lcgCodeGroup;
        private NordabexGroupBox grpRefundDays;
        private NordabexLblComboGrp lcgRefundPortion;
        private NordabexLblDecTxtGrp ltgRefundPercent;
        private NordabexButtonBase btnRefundExceptions;
        private NordabexButtonBase btnInterestExceptions;
        private NordabexGroupBox grpInterestDetails;
        private NordabexLblIntTxtGrp ltgInterestDays;
        private NordabexLblComboGrp lcgApplyInterestTo;
        private NordabexLblIntTxtGrp ltgRefundDays;
        private NordabexButtonBase btnGlCodeLookUp;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Fields

        private NordabexLblCurTxtGrp ltgDepositCost;
        private NordabexLblStrTxtGrp ltgDeposit;
        private NordabexLblDecTxtGrp ltgInterestPercent;
        private NordabexLblCurTxtGrp ltgRefundFixedCost;
        /// <summary>
        /// Lookup tables Services, ApplyTo, ApplyInterest, CodeType and RefundPortion from
        /// DepositPrePopulate; the object is replaced in PreLoadData, and GetSeviceID reads its
        /// Services table.
        /// </summary>
        private DataSet dsDepositCode = new DataSet();
        /// <summary>
        /// Holds the edited record: DepositDetails plus the DepositService, InterestService,
        /// RefundException, InterestApplication and DeletedException tables. The exception dialogs
        /// and the Add* methods change it in place, and Save serializes the whole set.
        /// </summary>
        private DataSet dsDepositDetails = new DataSet();
        /// <summary>
        /// Id of the deposit being edited, set through DepositID; it is passed to
        /// ListDepositDetails and written into the detail and service rows on save.
        /// </summary>
        private int intDepositID;
        /// <summary>
        /// GL code groups from LoadGLCodeGroup; RefreshGLCodes reads it to pick the highest
        /// GLCodeID after a new code is added.
        /// </summary>
        private DataTable dtbGLCode = new DataTable();
        private NordabexCheckBox chkIsCompound;
        private NordabexCheckBox chkIsActive;
        private NordabexCheckBox chkWillCEAOC;
        private NordabexLabel lblInterestApplyTTS;
        private NordabexCheckedListBox clbInterestApplyTTS;

        #endregion Fields

        /// <summary>
        /// Designer layout: the tab control holds tpgDepositDetails and tpgRefundAID, and it wires
        /// combo, text box, list and button events to the handlers below. lblInterestApplyTTS,
        /// clbInterestApplyTTS and chkWillCEAOC are assigned a second time near the end, and those
        /// later values win. For example, chkWillCEAOC sets Checked to true and then CheckState to
        /// Unchecked, so it starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabEditDepositCode = new NordabexTabControl(this.components);
            this.tpgDepositDetails = new NordabexTabPage(this.components);
            this.grpGeneralLedger = new NordabexGroupBox(this.components);
            this.lcgCodeGroup = new NordabexLblComboGrp();
            this.btnGlCodeLookUp = new NordabexButtonBase();
            this.grpDepositApplicationDetails = new NordabexGroupBox(this.components);
            this.lblApplyTTS = new NordabexLabel(this.components);
            this.clbApplyTTS = new NordabexCheckedListBox(this.components);
            this.lcgApplyTo = new NordabexLblComboGrp();
            this.grpDepositDetails = new NordabexGroupBox(this.components);
            this.chkIsActive = new NordabexCheckBox(this.components);
            this.lcgCodeType = new NordabexLblComboGrp();
            this.ltgDepositCode = new NordabexLblStrTxtGrp();
            this.ltgDeposit = new NordabexLblStrTxtGrp();
            this.ltgDepositCost = new NordabexLblCurTxtGrp();
            this.chkWillCEAOC = new NordabexCheckBox(this.components);
            this.grpServiceDetails = new NordabexGroupBox(this.components);
            this.lcgService = new NordabexLblComboGrp();
            this.tpgRefundAID = new NordabexTabPage(this.components);
            this.grpInterestDetails = new NordabexGroupBox(this.components);
            this.lcgApplyInterestTo = new NordabexLblComboGrp();
            this.ltgInterestDays = new NordabexLblIntTxtGrp();
            this.ltgInterestPercent = new NordabexLblDecTxtGrp();
            this.chkIsCompound = new NordabexCheckBox(this.components);
            this.btnInterestExceptions = new NordabexButtonBase();
            this.lblInterestApplyTTS = new NordabexLabel(this.components);
            this.clbInterestApplyTTS = new NordabexCheckedListBox(this.components);
            this.grpRefundDays = new NordabexGroupBox(this.components);
            this.ltgRefundDays = new NordabexLblIntTxtGrp();
            this.ltgRefundFixedCost = new NordabexLblCurTxtGrp();
            this.lcgRefundPortion = new NordabexLblComboGrp();
            this.btnRefundExceptions = new NordabexButtonBase();
            this.ltgRefundPercent = new NordabexLblDecTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabEditDepositCode.SuspendLayout();
            this.tpgDepositDetails.SuspendLayout();
            this.grpGeneralLedger.SuspendLayout();
            this.grpDepositApplicationDetails.SuspendLayout();
            this.grpDepositDetails.SuspendLayout();
            this.grpServiceDetails.SuspendLayout();
            this.tpgRefundAID.SuspendLayout();
            this.grpInterestDetails.SuspendLayout();
            this.grpRefundDays.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(279, 546);
            this.ocgOKCancel.TabIndex = 250;
            // 
            // tabEditDepositCode
            // 
            this.tabEditDepositCode.Controls.Add(this.tpgDepositDetails);
            this.tabEditDepositCode.Controls.Add(this.tpgRefundAID);
            this.tabEditDepositCode.Location = new System.Drawing.Point(10, 10);
            this.tabEditDepositCode.Name = "tabEditDepositCode";
            this.tabEditDepositCode.SelectedIndex = 0;
            this.tabEditDepositCode.Size = new System.Drawing.Size(424, 521);
            this.tabEditDepositCode.TabIndex = 1;
            this.tabEditDepositCode.Tag = "tabEditDepositCode";
            // 
            // tpgDepositDetails
            // 
            this.tpgDepositDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgDepositDetails.Controls.Add(this.grpGeneralLedger);
            this.tpgDepositDetails.Controls.Add(this.grpDepositDetails);
            this.tpgDepositDetails.Controls.Add(this.grpDepositApplicationDetails);
            this.tpgDepositDetails.Controls.Add(this.grpServiceDetails);
            this.tpgDepositDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgDepositDetails.Name = "tpgDepositDetails";
            this.tpgDepositDetails.Size = new System.Drawing.Size(416, 495);
            this.tpgDepositDetails.TabIndex = 0;
            this.tpgDepositDetails.Tag = "tpgDepositDetails";
            this.tpgDepositDetails.Text = "Deposit Details";
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGeneralLedger.Controls.Add(this.lcgCodeGroup);
            this.grpGeneralLedger.Controls.Add(this.btnGlCodeLookUp);
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 418);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(396, 67);
            this.grpGeneralLedger.TabIndex = 140;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
            // 
            // lcgCodeGroup
            // 
            this.lcgCodeGroup.AddBlankRow = false;
            this.lcgCodeGroup.ComboBoxCausesValidation = true;
            this.lcgCodeGroup.ComboBoxDataSource = null;
            this.lcgCodeGroup.ComboBoxDescriptionMember = "";
            this.lcgCodeGroup.ComboBoxDisplayMember = "";
            this.lcgCodeGroup.ComboBoxEnabled = true;
            this.lcgCodeGroup.ComboBoxItemHeight = 13;
            this.lcgCodeGroup.ComboBoxMaxDropDownItems = 8;
            this.lcgCodeGroup.ComboBoxMaxLength = 0;
            this.lcgCodeGroup.ComboBoxSelectedIndex = -1;
            this.lcgCodeGroup.ComboBoxSelectedItem = null;
            this.lcgCodeGroup.ComboBoxSelectedText = "";
            this.lcgCodeGroup.ComboBoxSelectedValue = null;
            this.lcgCodeGroup.ComboBoxShowDescription = false;
            this.lcgCodeGroup.ComboBoxSorted = false;
            this.lcgCodeGroup.ComboBoxTabIndex = 1;
            this.lcgCodeGroup.ComboBoxText = "";
            this.lcgCodeGroup.ComboBoxValueMember = "";
            this.lcgCodeGroup.ComboBoxWidth = 90;
            this.lcgCodeGroup.IsRequired = false;
            this.lcgCodeGroup.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCodeGroup.LabelTabIndex = 0;
            this.lcgCodeGroup.LabelText = "Code group:";
            this.lcgCodeGroup.LabelWidth = 65;
            this.lcgCodeGroup.Location = new System.Drawing.Point(10, 20);
            this.lcgCodeGroup.Name = "lcgCodeGroup";
            this.lcgCodeGroup.SelectedValue = null;
            this.lcgCodeGroup.Size = new System.Drawing.Size(90, 37);
            this.lcgCodeGroup.TabIndex = 150;
            this.lcgCodeGroup.Tag = "lcgCodeGroup";
            this.lcgCodeGroup.ViewEnabled = false;
            // 
            // btnGlCodeLookUp
            // 
            this.btnGlCodeLookUp.Location = new System.Drawing.Point(110, 35);
            this.btnGlCodeLookUp.Name = "btnGlCodeLookUp";
            this.btnGlCodeLookUp.SelectNextWhenDisabled = true;
            this.btnGlCodeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnGlCodeLookUp.TabIndex = 160;
            this.btnGlCodeLookUp.TabStop = false;
            this.btnGlCodeLookUp.Tag = "btnLookUp";
            this.btnGlCodeLookUp.Text = "...";
            this.btnGlCodeLookUp.Click += new System.EventHandler(this.btnGlCodeLookUp_Click);
            // 
            // grpDepositApplicationDetails
            // 
            this.grpDepositApplicationDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositApplicationDetails.Controls.Add(this.lblApplyTTS);
            this.grpDepositApplicationDetails.Controls.Add(this.clbApplyTTS);
            this.grpDepositApplicationDetails.Controls.Add(this.lcgApplyTo);
            this.grpDepositApplicationDetails.Location = new System.Drawing.Point(10, 266);
            this.grpDepositApplicationDetails.Name = "grpDepositApplicationDetails";
            this.grpDepositApplicationDetails.Size = new System.Drawing.Size(396, 142);
            this.grpDepositApplicationDetails.TabIndex = 100;
            this.grpDepositApplicationDetails.TabStop = false;
            this.grpDepositApplicationDetails.Tag = "grpDepositApplicationDetails";
            this.grpDepositApplicationDetails.Text = "Deposit application details";
            // 
            // lblApplyTTS
            // 
            this.lblApplyTTS.IsLabelFromResource = true;
            this.lblApplyTTS.Location = new System.Drawing.Point(10, 67);
            this.lblApplyTTS.Name = "lblApplyTTS";
            this.lblApplyTTS.Size = new System.Drawing.Size(104, 13);
            this.lblApplyTTS.TabIndex = 120;
            this.lblApplyTTS.Tag = "lblApplyTTS";
            this.lblApplyTTS.Text = "Apply to this service:";
            // 
            // clbApplyTTS
            // 
            this.clbApplyTTS.CheckMember = null;
            this.clbApplyTTS.CheckOnClick = true;
            this.clbApplyTTS.Location = new System.Drawing.Point(10, 83);
            this.clbApplyTTS.Name = "clbApplyTTS";
            this.clbApplyTTS.Size = new System.Drawing.Size(278, 49);
            this.clbApplyTTS.TabIndex = 130;
            this.clbApplyTTS.Tag = "clbApplyTTS";
            this.clbApplyTTS.SelectedIndexChanged += new System.EventHandler(this.clbApplyTTS_SelectedIndexChanged);
            // 
            // lcgApplyTo
            // 
            this.lcgApplyTo.AddBlankRow = false;
            this.lcgApplyTo.ComboBoxCausesValidation = true;
            this.lcgApplyTo.ComboBoxDataSource = null;
            this.lcgApplyTo.ComboBoxDescriptionMember = "";
            this.lcgApplyTo.ComboBoxDisplayMember = "";
            this.lcgApplyTo.ComboBoxEnabled = true;
            this.lcgApplyTo.ComboBoxItemHeight = 13;
            this.lcgApplyTo.ComboBoxMaxDropDownItems = 8;
            this.lcgApplyTo.ComboBoxMaxLength = 0;
            this.lcgApplyTo.ComboBoxSelectedIndex = -1;
            this.lcgApplyTo.ComboBoxSelectedItem = null;
            this.lcgApplyTo.ComboBoxSelectedText = "";
            this.lcgApplyTo.ComboBoxSelectedValue = null;
            this.lcgApplyTo.ComboBoxShowDescription = false;
            this.lcgApplyTo.ComboBoxSorted = false;
            this.lcgApplyTo.ComboBoxTabIndex = 1;
            this.lcgApplyTo.ComboBoxText = "";
            this.lcgApplyTo.ComboBoxValueMember = "";
            this.lcgApplyTo.ComboBoxWidth = 278;
            this.lcgApplyTo.IsMandatory = true;
            this.lcgApplyTo.IsRequired = false;
            this.lcgApplyTo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgApplyTo.LabelTabIndex = 0;
            this.lcgApplyTo.LabelText = "Apply to:";
            this.lcgApplyTo.LabelWidth = 48;
            this.lcgApplyTo.Location = new System.Drawing.Point(10, 20);
            this.lcgApplyTo.Name = "lcgApplyTo";
            this.lcgApplyTo.SelectedValue = null;
            this.lcgApplyTo.Size = new System.Drawing.Size(278, 37);
            this.lcgApplyTo.TabIndex = 110;
            this.lcgApplyTo.Tag = "lcgApplyTo";
            this.lcgApplyTo.ViewEnabled = false;
            this.lcgApplyTo.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgApplyTo_ComboBoxSelectedIndexChanged);
            // 
            // grpDepositDetails
            // 
            this.grpDepositDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositDetails.Controls.Add(this.chkIsActive);
            this.grpDepositDetails.Controls.Add(this.lcgCodeType);
            this.grpDepositDetails.Controls.Add(this.ltgDepositCode);
            this.grpDepositDetails.Controls.Add(this.ltgDeposit);
            this.grpDepositDetails.Controls.Add(this.ltgDepositCost);
            this.grpDepositDetails.Controls.Add(this.chkWillCEAOC);
            this.grpDepositDetails.Location = new System.Drawing.Point(10, 20);
            this.grpDepositDetails.Name = "grpDepositDetails";
            this.grpDepositDetails.Size = new System.Drawing.Size(396, 159);
            this.grpDepositDetails.TabIndex = 10;
            this.grpDepositDetails.TabStop = false;
            this.grpDepositDetails.Tag = "grpDepositDetails";
            this.grpDepositDetails.Text = "Deposit details";
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(98, 35);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 30;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // lcgCodeType
            // 
            this.lcgCodeType.AddBlankRow = false;
            this.lcgCodeType.ComboBoxCausesValidation = true;
            this.lcgCodeType.ComboBoxDataSource = null;
            this.lcgCodeType.ComboBoxDescriptionMember = "";
            this.lcgCodeType.ComboBoxDisplayMember = "";
            this.lcgCodeType.ComboBoxEnabled = true;
            this.lcgCodeType.ComboBoxItemHeight = 13;
            this.lcgCodeType.ComboBoxMaxDropDownItems = 8;
            this.lcgCodeType.ComboBoxMaxLength = 0;
            this.lcgCodeType.ComboBoxSelectedIndex = -1;
            this.lcgCodeType.ComboBoxSelectedItem = null;
            this.lcgCodeType.ComboBoxSelectedText = "";
            this.lcgCodeType.ComboBoxSelectedValue = null;
            this.lcgCodeType.ComboBoxShowDescription = false;
            this.lcgCodeType.ComboBoxSorted = false;
            this.lcgCodeType.ComboBoxTabIndex = 1;
            this.lcgCodeType.ComboBoxText = "";
            this.lcgCodeType.ComboBoxValueMember = "";
            this.lcgCodeType.ComboBoxWidth = 256;
            this.lcgCodeType.IsMandatory = true;
            this.lcgCodeType.IsRequired = false;
            this.lcgCodeType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCodeType.LabelTabIndex = 0;
            this.lcgCodeType.LabelText = "Code type:";
            this.lcgCodeType.LabelWidth = 58;
            this.lcgCodeType.Location = new System.Drawing.Point(130, 112);
            this.lcgCodeType.Name = "lcgCodeType";
            this.lcgCodeType.SelectedValue = null;
            this.lcgCodeType.Size = new System.Drawing.Size(256, 37);
            this.lcgCodeType.TabIndex = 70;
            this.lcgCodeType.Tag = "lcgCodeType";
            this.lcgCodeType.ViewEnabled = false;
            // 
            // ltgDepositCode
            // 
            this.ltgDepositCode.IsMandatory = true;
            this.ltgDepositCode.LabelText = "Deposit code:";
            this.ltgDepositCode.Location = new System.Drawing.Point(10, 20);
            this.ltgDepositCode.Name = "ltgDepositCode";
            this.ltgDepositCode.Size = new System.Drawing.Size(85, 36);
            this.ltgDepositCode.TabIndex = 20;
            this.ltgDepositCode.Tag = "ltgDepositCode";
            this.ltgDepositCode.TextBoxMaxLength = 6;
            this.ltgDepositCode.TextBoxTabIndex = 1;
            // 
            // ltgDeposit
            // 
            this.ltgDeposit.IsMandatory = true;
            this.ltgDeposit.LabelText = "Description:";
            this.ltgDeposit.Location = new System.Drawing.Point(10, 66);
            this.ltgDeposit.Name = "ltgDeposit";
            this.ltgDeposit.Size = new System.Drawing.Size(256, 36);
            this.ltgDeposit.TabIndex = 50;
            this.ltgDeposit.Tag = "ltgDescription";
            this.ltgDeposit.TextBoxMaxLength = 25;
            this.ltgDeposit.TextBoxTabIndex = 1;
            // 
            // ltgDepositCost
            // 
            this.ltgDepositCost.AllowNegative = false;
            this.ltgDepositCost.compareValidation = true;
            this.ltgDepositCost.IsMandatory = true;
            this.ltgDepositCost.LabelText = "Deposit amount:";
            this.ltgDepositCost.Location = new System.Drawing.Point(10, 112);
            this.ltgDepositCost.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgDepositCost.MinimumValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.ltgDepositCost.Name = "ltgDepositCost";
            this.ltgDepositCost.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ltgDepositCost.Precision = ((byte)(15));
            this.ltgDepositCost.Scale = ((byte)(5));
            this.ltgDepositCost.Size = new System.Drawing.Size(110, 36);
            this.ltgDepositCost.TabIndex = 60;
            this.ltgDepositCost.Tag = "ltgDepositCost";
            this.ltgDepositCost.TextBoxMaxLength = 16;
            this.ltgDepositCost.TextBoxTabIndex = 1;
            this.ltgDepositCost.TextBoxText = "0";
            this.ltgDepositCost.ValueToCompare = "0";
            this.ltgDepositCost.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgDepositCost_TextBoxValidated);
            // 
            // chkWillCEAOC
            // 
            this.chkWillCEAOC.AutoSize = true;
            this.chkWillCEAOC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillCEAOC.Location = new System.Drawing.Point(164, 35);
            this.chkWillCEAOC.Name = "chkWillCEAOC";
            this.chkWillCEAOC.Size = new System.Drawing.Size(204, 18);
            this.chkWillCEAOC.TabIndex = 40;
            this.chkWillCEAOC.Tag = "chkWillCEAOC";
            this.chkWillCEAOC.Text = "Create excess amount as opencredit";
            this.chkWillCEAOC.UseVisualStyleBackColor = false;
            // 
            // grpServiceDetails
            // 
            this.grpServiceDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceDetails.Controls.Add(this.lcgService);
            this.grpServiceDetails.Location = new System.Drawing.Point(10, 189);
            this.grpServiceDetails.Name = "grpServiceDetails";
            this.grpServiceDetails.Size = new System.Drawing.Size(396, 67);
            this.grpServiceDetails.TabIndex = 80;
            this.grpServiceDetails.TabStop = false;
            this.grpServiceDetails.Tag = "grpServiceDetails";
            this.grpServiceDetails.Text = "Service details";
            // 
            // lcgService
            // 
            this.lcgService.AddBlankRow = false;
            this.lcgService.ComboBoxCausesValidation = true;
            this.lcgService.ComboBoxDataSource = null;
            this.lcgService.ComboBoxDescriptionMember = "";
            this.lcgService.ComboBoxDisplayMember = "";
            this.lcgService.ComboBoxEnabled = true;
            this.lcgService.ComboBoxItemHeight = 13;
            this.lcgService.ComboBoxMaxDropDownItems = 8;
            this.lcgService.ComboBoxMaxLength = 0;
            this.lcgService.ComboBoxSelectedIndex = -1;
            this.lcgService.ComboBoxSelectedItem = null;
            this.lcgService.ComboBoxSelectedText = "";
            this.lcgService.ComboBoxSelectedValue = null;
            this.lcgService.ComboBoxShowDescription = false;
            this.lcgService.ComboBoxSorted = false;
            this.lcgService.ComboBoxTabIndex = 1;
            this.lcgService.ComboBoxText = "";
            this.lcgService.ComboBoxValueMember = "";
            this.lcgService.ComboBoxWidth = 278;
            this.lcgService.IsRequired = false;
            this.lcgService.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgService.LabelTabIndex = 0;
            this.lcgService.LabelText = "Service:";
            this.lcgService.LabelWidth = 46;
            this.lcgService.Location = new System.Drawing.Point(10, 20);
            this.lcgService.Name = "lcgService";
            this.lcgService.SelectedValue = null;
            this.lcgService.Size = new System.Drawing.Size(278, 37);
            this.lcgService.TabIndex = 90;
            this.lcgService.Tag = "lcgService";
            this.lcgService.ViewEnabled = false;
            // 
            // tpgRefundAID
            // 
            this.tpgRefundAID.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgRefundAID.Controls.Add(this.grpInterestDetails);
            this.tpgRefundAID.Controls.Add(this.grpRefundDays);
            this.tpgRefundAID.Location = new System.Drawing.Point(4, 22);
            this.tpgRefundAID.Name = "tpgRefundAID";
            this.tpgRefundAID.Size = new System.Drawing.Size(416, 495);
            this.tpgRefundAID.TabIndex = 1;
            this.tpgRefundAID.Tag = "tpgRefundAID";
            this.tpgRefundAID.Text = "Refund and Interest Details";
            // 
            // grpInterestDetails
            // 
            this.grpInterestDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInterestDetails.Controls.Add(this.lcgApplyInterestTo);
            this.grpInterestDetails.Controls.Add(this.ltgInterestDays);
            this.grpInterestDetails.Controls.Add(this.ltgInterestPercent);
            this.grpInterestDetails.Controls.Add(this.chkIsCompound);
            this.grpInterestDetails.Controls.Add(this.btnInterestExceptions);
            this.grpInterestDetails.Controls.Add(this.lblInterestApplyTTS);
            this.grpInterestDetails.Controls.Add(this.clbInterestApplyTTS);
            this.grpInterestDetails.Location = new System.Drawing.Point(10, 222);
            this.grpInterestDetails.Name = "grpInterestDetails";
            this.grpInterestDetails.Size = new System.Drawing.Size(396, 265);
            this.grpInterestDetails.TabIndex = 190;
            this.grpInterestDetails.TabStop = false;
            this.grpInterestDetails.Tag = "grpInterestDetails";
            this.grpInterestDetails.Text = "Interest details";
            // 
            // lcgApplyInterestTo
            // 
            this.lcgApplyInterestTo.AddBlankRow = false;
            this.lcgApplyInterestTo.ComboBoxCausesValidation = true;
            this.lcgApplyInterestTo.ComboBoxDataSource = null;
            this.lcgApplyInterestTo.ComboBoxDescriptionMember = "";
            this.lcgApplyInterestTo.ComboBoxDisplayMember = "";
            this.lcgApplyInterestTo.ComboBoxEnabled = true;
            this.lcgApplyInterestTo.ComboBoxItemHeight = 13;
            this.lcgApplyInterestTo.ComboBoxMaxDropDownItems = 8;
            this.lcgApplyInterestTo.ComboBoxMaxLength = 0;
            this.lcgApplyInterestTo.ComboBoxSelectedIndex = -1;
            this.lcgApplyInterestTo.ComboBoxSelectedItem = null;
            this.lcgApplyInterestTo.ComboBoxSelectedText = "";
            this.lcgApplyInterestTo.ComboBoxSelectedValue = null;
            this.lcgApplyInterestTo.ComboBoxShowDescription = false;
            this.lcgApplyInterestTo.ComboBoxSorted = false;
            this.lcgApplyInterestTo.ComboBoxTabIndex = 1;
            this.lcgApplyInterestTo.ComboBoxText = "";
            this.lcgApplyInterestTo.ComboBoxValueMember = "";
            this.lcgApplyInterestTo.ComboBoxWidth = 278;
            this.lcgApplyInterestTo.IsMandatory = true;
            this.lcgApplyInterestTo.IsRequired = false;
            this.lcgApplyInterestTo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgApplyInterestTo.LabelTabIndex = 0;
            this.lcgApplyInterestTo.LabelText = "Apply interest to:";
            this.lcgApplyInterestTo.LabelWidth = 85;
            this.lcgApplyInterestTo.Location = new System.Drawing.Point(10, 112);
            this.lcgApplyInterestTo.Name = "lcgApplyInterestTo";
            this.lcgApplyInterestTo.SelectedValue = null;
            this.lcgApplyInterestTo.Size = new System.Drawing.Size(278, 37);
            this.lcgApplyInterestTo.TabIndex = 230;
            this.lcgApplyInterestTo.Tag = "lcgApplyInterestTo";
            this.lcgApplyInterestTo.ViewEnabled = false;
            this.lcgApplyInterestTo.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgApplyInterestTo_ComboBoxSelectedIndexChanged);
            // 
            // ltgInterestDays
            // 
            this.ltgInterestDays.AllowLeadingZero = false;
            this.ltgInterestDays.AllowNegative = false;
            this.ltgInterestDays.compareValidation = false;
            this.ltgInterestDays.ControlToCompare = null;
            this.ltgInterestDays.IsMandatory = true;
            this.ltgInterestDays.IsRequired = false;
            this.ltgInterestDays.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Top;
            this.ltgInterestDays.LabelTabIndex = 0;
            this.ltgInterestDays.LabelText = "Interest days:";
            this.ltgInterestDays.LabelWidth = 70;
            this.ltgInterestDays.Location = new System.Drawing.Point(10, 66);
            this.ltgInterestDays.MaximumValue = ((long)(3650));
            this.ltgInterestDays.MinimumValue = ((long)(0));
            this.ltgInterestDays.Name = "ltgInterestDays";
            this.ltgInterestDays.Size = new System.Drawing.Size(85, 36);
            this.ltgInterestDays.TabIndex = 220;
            this.ltgInterestDays.Tag = "ltgInterestDays";
            this.ltgInterestDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgInterestDays.TextBoxCausesValidation = true;
            this.ltgInterestDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgInterestDays.TextBoxEnabled = true;
            this.ltgInterestDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgInterestDays.TextBoxHeight = 20;
            this.ltgInterestDays.TextBoxMaxLength = 4;
            this.ltgInterestDays.TextBoxMultiline = false;
            this.ltgInterestDays.TextBoxPasswordChar = '\0';
            this.ltgInterestDays.TextBoxReadOnly = false;
            this.ltgInterestDays.TextBoxTabIndex = 1;
            this.ltgInterestDays.TextBoxText = "0";
            this.ltgInterestDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgInterestDays.TextBoxWidth = 85;
            this.ltgInterestDays.ValueToCompare = null;
            this.ltgInterestDays.ViewEnabled = false;
            // 
            // ltgInterestPercent
            // 
            this.ltgInterestPercent.AllowNegative = false;
            this.ltgInterestPercent.compareValidation = false;
            this.ltgInterestPercent.ControlToCompare = null;
            this.ltgInterestPercent.IsMandatory = true;
            this.ltgInterestPercent.IsRequired = false;
            this.ltgInterestPercent.LabelTabIndex = 0;
            this.ltgInterestPercent.LabelText = "Interest rate:";
            this.ltgInterestPercent.LabelWidth = 66;
            this.ltgInterestPercent.Location = new System.Drawing.Point(10, 20);
            this.ltgInterestPercent.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ltgInterestPercent.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgInterestPercent.Name = "ltgInterestPercent";
            this.ltgInterestPercent.Precision = ((byte)(8));
            this.ltgInterestPercent.Scale = ((byte)(5));
            this.ltgInterestPercent.Size = new System.Drawing.Size(85, 36);
            this.ltgInterestPercent.TabIndex = 200;
            this.ltgInterestPercent.Tag = "ltgInterestPercent";
            this.ltgInterestPercent.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgInterestPercent.TextBoxCausesValidation = true;
            this.ltgInterestPercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgInterestPercent.TextBoxEnabled = true;
            this.ltgInterestPercent.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgInterestPercent.TextBoxHeight = 20;
            this.ltgInterestPercent.TextBoxMaxLength = 12;
            this.ltgInterestPercent.TextBoxMultiline = false;
            this.ltgInterestPercent.TextBoxPasswordChar = '\0';
            this.ltgInterestPercent.TextBoxReadOnly = false;
            this.ltgInterestPercent.TextBoxTabIndex = 1;
            this.ltgInterestPercent.TextBoxText = "0";
            this.ltgInterestPercent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgInterestPercent.TextBoxWidth = 85;
            this.ltgInterestPercent.ValueToCompare = null;
            // 
            // chkIsCompound
            // 
            this.chkIsCompound.AutoSize = true;
            this.chkIsCompound.Checked = true;
            this.chkIsCompound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsCompound.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsCompound.Location = new System.Drawing.Point(105, 32);
            this.chkIsCompound.Name = "chkIsCompound";
            this.chkIsCompound.Size = new System.Drawing.Size(120, 18);
            this.chkIsCompound.TabIndex = 210;
            this.chkIsCompound.Tag = "chkIsCompound";
            this.chkIsCompound.Text = "Compound interest";
            this.chkIsCompound.UseVisualStyleBackColor = false;
            // 
            // btnInterestExceptions
            // 
            this.btnInterestExceptions.Location = new System.Drawing.Point(10, 235);
            this.btnInterestExceptions.Name = "btnInterestExceptions";
            this.btnInterestExceptions.Size = new System.Drawing.Size(110, 23);
            this.btnInterestExceptions.TabIndex = 240;
            this.btnInterestExceptions.Tag = "btnInterestExceptions";
            this.btnInterestExceptions.Text = " Interest Exceptions";
            this.btnInterestExceptions.Click += new System.EventHandler(this.btnInterestExceptions_Click);
            // 
            // lblInterestApplyTTS
            // 
            this.lblInterestApplyTTS.IsLabelFromResource = true;
            this.lblInterestApplyTTS.Location = new System.Drawing.Point(10, 159);
            this.lblInterestApplyTTS.Name = "lblInterestApplyTTS";
            this.lblInterestApplyTTS.Size = new System.Drawing.Size(104, 13);
            this.lblInterestApplyTTS.TabIndex = 235;
            this.lblInterestApplyTTS.Tag = "lblApplyTTS";
            this.lblInterestApplyTTS.Text = "Apply to this service:";
            // 
            // clbInterestApplyTTS
            // 
            this.clbInterestApplyTTS.CheckMember = null;
            this.clbInterestApplyTTS.CheckOnClick = true;
            this.clbInterestApplyTTS.Location = new System.Drawing.Point(10, 180);
            this.clbInterestApplyTTS.Name = "clbInterestApplyTTS";
            this.clbInterestApplyTTS.Size = new System.Drawing.Size(278, 49);
            this.clbInterestApplyTTS.TabIndex = 235;
            this.clbInterestApplyTTS.Tag = "clbApplyTTS";
            this.clbInterestApplyTTS.SelectedIndexChanged += new System.EventHandler(this.clbInterestApplyTTS_SelectedIndexChanged);
            // 
            // grpRefundDays
            // 
            this.grpRefundDays.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRefundDays.Controls.Add(this.ltgRefundDays);
            this.grpRefundDays.Controls.Add(this.ltgRefundFixedCost);
            this.grpRefundDays.Controls.Add(this.lcgRefundPortion);
            this.grpRefundDays.Controls.Add(this.btnRefundExceptions);
            this.grpRefundDays.Controls.Add(this.ltgRefundPercent);
            this.grpRefundDays.Location = new System.Drawing.Point(10, 20);
            this.grpRefundDays.Name = "grpRefundDays";
            this.grpRefundDays.Size = new System.Drawing.Size(396, 192);
            this.grpRefundDays.TabIndex = 130;
            this.grpRefundDays.TabStop = false;
            this.grpRefundDays.Tag = "grpRefundDays";
            this.grpRefundDays.Text = "Refund details";
            // 
            // ltgRefundDays
            // 
            this.ltgRefundDays.AllowLeadingZero = false;
            this.ltgRefundDays.AllowNegative = false;
            this.ltgRefundDays.compareValidation = false;
            this.ltgRefundDays.ControlToCompare = null;
            this.ltgRefundDays.IsMandatory = true;
            this.ltgRefundDays.IsRequired = false;
            this.ltgRefundDays.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Top;
            this.ltgRefundDays.LabelTabIndex = 0;
            this.ltgRefundDays.LabelText = "Refund days:";
            this.ltgRefundDays.LabelWidth = 70;
            this.ltgRefundDays.Location = new System.Drawing.Point(10, 20);
            this.ltgRefundDays.MaximumValue = ((long)(32767));
            this.ltgRefundDays.MinimumValue = ((long)(0));
            this.ltgRefundDays.Name = "ltgRefundDays";
            this.ltgRefundDays.Size = new System.Drawing.Size(85, 36);
            this.ltgRefundDays.TabIndex = 140;
            this.ltgRefundDays.Tag = "ltgRefundDays";
            this.ltgRefundDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRefundDays.TextBoxCausesValidation = true;
            this.ltgRefundDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRefundDays.TextBoxEnabled = true;
            this.ltgRefundDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRefundDays.TextBoxHeight = 20;
            this.ltgRefundDays.TextBoxMaxLength = 5;
            this.ltgRefundDays.TextBoxMultiline = false;
            this.ltgRefundDays.TextBoxPasswordChar = '\0';
            this.ltgRefundDays.TextBoxReadOnly = false;
            this.ltgRefundDays.TextBoxTabIndex = 1;
            this.ltgRefundDays.TextBoxText = "0";
            this.ltgRefundDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRefundDays.TextBoxWidth = 85;
            this.ltgRefundDays.ValueToCompare = null;
            this.ltgRefundDays.ViewEnabled = false;
            // 
            // ltgRefundFixedCost
            // 
            this.ltgRefundFixedCost.AllowNegative = false;
            this.ltgRefundFixedCost.compareValidation = true;
            this.ltgRefundFixedCost.ControlToCompare = this.ltgDepositCost;
            this.ltgRefundFixedCost.IsMandatory = true;
            this.ltgRefundFixedCost.LabelText = "Refund fixed amount:";
            this.ltgRefundFixedCost.Location = new System.Drawing.Point(10, 113);
            this.ltgRefundFixedCost.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgRefundFixedCost.Name = "ltgRefundFixedCost";
            this.ltgRefundFixedCost.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ltgRefundFixedCost.Precision = ((byte)(15));
            this.ltgRefundFixedCost.Scale = ((byte)(5));
            this.ltgRefundFixedCost.Size = new System.Drawing.Size(115, 36);
            this.ltgRefundFixedCost.TabIndex = 160;
            this.ltgRefundFixedCost.Tag = "ltgRefundFixedCost";
            this.ltgRefundFixedCost.TextBoxMaxLength = 16;
            this.ltgRefundFixedCost.TextBoxTabIndex = 1;
            this.ltgRefundFixedCost.TextBoxText = "0.00";
            this.ltgRefundFixedCost.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgRefundFixedCost_TextBoxValidated);
            // 
            // lcgRefundPortion
            // 
            this.lcgRefundPortion.AddBlankRow = false;
            this.lcgRefundPortion.ComboBoxCausesValidation = true;
            this.lcgRefundPortion.ComboBoxDataSource = null;
            this.lcgRefundPortion.ComboBoxDescriptionMember = "";
            this.lcgRefundPortion.ComboBoxDisplayMember = "";
            this.lcgRefundPortion.ComboBoxEnabled = true;
            this.lcgRefundPortion.ComboBoxItemHeight = 13;
            this.lcgRefundPortion.ComboBoxMaxDropDownItems = 8;
            this.lcgRefundPortion.ComboBoxMaxLength = 0;
            this.lcgRefundPortion.ComboBoxSelectedIndex = -1;
            this.lcgRefundPortion.ComboBoxSelectedItem = null;
            this.lcgRefundPortion.ComboBoxSelectedText = "";
            this.lcgRefundPortion.ComboBoxSelectedValue = null;
            this.lcgRefundPortion.ComboBoxShowDescription = false;
            this.lcgRefundPortion.ComboBoxSorted = false;
            this.lcgRefundPortion.ComboBoxTabIndex = 1;
            this.lcgRefundPortion.ComboBoxText = "";
            this.lcgRefundPortion.ComboBoxValueMember = "";
            this.lcgRefundPortion.ComboBoxWidth = 278;
            this.lcgRefundPortion.IsMandatory = true;
            this.lcgRefundPortion.IsRequired = false;
            this.lcgRefundPortion.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgRefundPortion.LabelTabIndex = 0;
            this.lcgRefundPortion.LabelText = "Refund portion:";
            this.lcgRefundPortion.LabelWidth = 80;
            this.lcgRefundPortion.Location = new System.Drawing.Point(10, 66);
            this.lcgRefundPortion.Name = "lcgRefundPortion";
            this.lcgRefundPortion.SelectedValue = null;
            this.lcgRefundPortion.Size = new System.Drawing.Size(278, 37);
            this.lcgRefundPortion.TabIndex = 150;
            this.lcgRefundPortion.Tag = "lcgRefundPortion";
            this.lcgRefundPortion.ViewEnabled = false;
            this.lcgRefundPortion.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRefundPortion_ComboBoxSelectedIndexChanged);
            // 
            // btnRefundExceptions
            // 
            this.btnRefundExceptions.Location = new System.Drawing.Point(10, 159);
            this.btnRefundExceptions.Name = "btnRefundExceptions";
            this.btnRefundExceptions.Size = new System.Drawing.Size(110, 23);
            this.btnRefundExceptions.TabIndex = 180;
            this.btnRefundExceptions.Tag = "btnRefundExceptions";
            this.btnRefundExceptions.Text = "Refund Exceptions";
            this.btnRefundExceptions.Click += new System.EventHandler(this.btnRefundExceptions_Click);
            // 
            // ltgRefundPercent
            // 
            this.ltgRefundPercent.AllowNegative = false;
            this.ltgRefundPercent.compareValidation = false;
            this.ltgRefundPercent.ControlToCompare = null;
            this.ltgRefundPercent.IsMandatory = true;
            this.ltgRefundPercent.IsRequired = false;
            this.ltgRefundPercent.LabelTabIndex = 0;
            this.ltgRefundPercent.LabelText = "Refund percent:";
            this.ltgRefundPercent.LabelWidth = 84;
            this.ltgRefundPercent.Location = new System.Drawing.Point(135, 113);
            this.ltgRefundPercent.MaximumValue = new decimal(new int[] {
            10000,
            0,
            0,
            131072});
            this.ltgRefundPercent.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgRefundPercent.Name = "ltgRefundPercent";
            this.ltgRefundPercent.Precision = ((byte)(8));
            this.ltgRefundPercent.Scale = ((byte)(5));
            this.ltgRefundPercent.Size = new System.Drawing.Size(110, 36);
            this.ltgRefundPercent.TabIndex = 170;
            this.ltgRefundPercent.Tag = "ltgRefundPercent";
            this.ltgRefundPercent.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRefundPercent.TextBoxCausesValidation = true;
            this.ltgRefundPercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRefundPercent.TextBoxEnabled = true;
            this.ltgRefundPercent.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRefundPercent.TextBoxHeight = 20;
            this.ltgRefundPercent.TextBoxMaxLength = 12;
            this.ltgRefundPercent.TextBoxMultiline = false;
            this.ltgRefundPercent.TextBoxPasswordChar = '\0';
            this.ltgRefundPercent.TextBoxReadOnly = false;
            this.ltgRefundPercent.TextBoxTabIndex = 1;
            this.ltgRefundPercent.TextBoxText = "0.0";
            this.ltgRefundPercent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRefundPercent.TextBoxWidth = 110;
            this.ltgRefundPercent.ValueToCompare = null;
            // 
            // lblInterestApplyTTS
            // 
            this.lblInterestApplyTTS.AutoSize = true;
            this.lblInterestApplyTTS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblInterestApplyTTS.Location = new System.Drawing.Point(10, 159);
            this.lblInterestApplyTTS.Name = "lblInterestApplyTTS";
            this.lblInterestApplyTTS.Size = new System.Drawing.Size(105, 16);
            this.lblInterestApplyTTS.TabIndex = 235;
            this.lblInterestApplyTTS.Tag = "lblApplyTTS";
            this.lblInterestApplyTTS.Text = "Apply to this service:";
            // 
            // clbInterestApplyTTS
            // 
            this.clbInterestApplyTTS.CheckOnClick = true;
            this.clbInterestApplyTTS.Location = new System.Drawing.Point(10, 180);
            this.clbInterestApplyTTS.Name = "clbInterestApplyTTS";
            this.clbInterestApplyTTS.Size = new System.Drawing.Size(278, 49);
            this.clbInterestApplyTTS.TabIndex = 235;
            this.clbInterestApplyTTS.Tag = "clbApplyTTS";
            this.clbInterestApplyTTS.SelectedIndexChanged += new System.EventHandler(this.clbInterestApplyTTS_SelectedIndexChanged);
            // 
            // chkWillCEAOC
            // 
            this.chkWillCEAOC.Checked = true;
            this.chkWillCEAOC.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkWillCEAOC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillCEAOC.Location = new System.Drawing.Point(164, 35);
            this.chkWillCEAOC.Name = "chkWillCEAOC";
            this.chkWillCEAOC.Size = new System.Drawing.Size(210, 21);
            this.chkWillCEAOC.TabIndex = 45;
            this.chkWillCEAOC.Tag = "chkWillCEAOC";
            this.chkWillCEAOC.Text = "Create excess amount as opencredit";
            // 
            // EditDepositCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(444, 576);
            this.Controls.Add(this.tabEditDepositCode);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.Name = "EditDepositCode";
            this.Text = "Edit Deposit Code";
            this.Controls.SetChildIndex(this.tabEditDepositCode, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabEditDepositCode.ResumeLayout(false);
            this.tpgDepositDetails.ResumeLayout(false);
            this.grpGeneralLedger.ResumeLayout(false);
            this.grpDepositApplicationDetails.ResumeLayout(false);
            this.grpDepositApplicationDetails.PerformLayout();
            this.grpDepositDetails.ResumeLayout(false);
            this.grpDepositDetails.PerformLayout();
            this.grpServiceDetails.ResumeLayout(false);
            this.tpgRefundAID.ResumeLayout(false);
            this.grpInterestDetails.ResumeLayout(false);
            this.grpInterestDetails.PerformLayout();
            this.grpRefundDays.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the designer container; the finalizer path
            // skips managed objects.
            if (disposing)
            {
                // components is created in InitializeComponent, so it is null only if construction
                // failed before that line.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base form is disposed on both paths so that its own controls and eprValidate are
            // released.
            base.Dispose(disposing);
        }

        #region Public Methods

        /// <summary>
        /// Loads lookups and the record and fills the controls. It returns false only on a
        /// FacadeException; any other exception shows a message and still returns true, so the form
        /// opens with whatever was loaded so far.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Applied before any text is loaded so that the deposit code box already uses
                // upper-case casing.
                this.DisplayTextInUpperCase();

                // Every lookup binding below depends on this DataSet; a table that is absent
                // leaves its combo unbound rather than failing.
                this.dsDepositCode = RemoteObjects.Invoke<ICompanyUtils, DataSet>(objDepositUtils => objDepositUtils.DepositPrePopulate(NORDABEXInit.CompanyID));

                if (this.dsDepositCode.Tables["Services"] != null)
                {
                    // A blank row lets the deposit have no service; DisplayDepositDetails maps an
                    // empty ServiceID to -1 to match this.
                    this.lcgService.AddBlankRow = true;
                    this.lcgService.Bind(this.dsDepositCode.Tables["Services"], "Service", "ServiceID");
                }

                // GL groups are bound before DisplayDepositDetails runs, so setting
                // lcgCodeGroup.ComboBoxText there can find a matching item.
                this.LoadGLCodeGroup();

                if (this.dsDepositCode.Tables["ApplyTo"] != null)
                    this.lcgApplyTo.Bind(this.dsDepositCode.Tables["ApplyTo"], "FinalDepositType", "FinalDepositTypeID");

                if (this.dsDepositCode.Tables["ApplyInterest"] != null)
                    this.lcgApplyInterestTo.Bind(this.dsDepositCode.Tables["ApplyInterest"], "InterestApplication",
                        "InterestApplicationID");

                if (this.dsDepositCode.Tables["CodeType"] != null)
                    this.lcgCodeType.Bind(this.dsDepositCode.Tables["CodeType"], "DepositType", "DepositTypeID");

                if (this.dsDepositCode.Tables["RefundPortion"] != null)
                    this.lcgRefundPortion.Bind(this.dsDepositCode.Tables["RefundPortion"], "DepositRefundType",
                        "DepositRefundTypeID");

                // Fetches the record for intDepositID; for a new deposit the DepositDetails table
                // comes back without rows, and AddEditDepositDetails later creates one.
                this.dsDepositDetails = RemoteObjects.Invoke<ICompanyUtils, DataSet>(objDepositUtils => objDepositUtils.ListDepositDetails(this.intDepositID, NORDABEXInit.CompanyID));

                // Adding the DeletedException Table
                if (!this.dsDepositDetails.Tables.Contains("DeletedException"))
                {
                    // Copy takes RefundException's schema and rows, and Clear drops the rows, so
                    // DeletedException starts empty with the same columns. Both exception dialogs
                    // share this one table to collect removed exceptions.
                    var copyDepositException = this.dsDepositDetails.Tables["RefundException"].Copy();
                    copyDepositException.Clear();

                    copyDepositException.TableName = "DeletedException";

                    this.dsDepositDetails.Tables.Add(copyDepositException);
                }

                // The form switches to Edit mode only when a saved row exists; otherwise FormMode
                // keeps the value the base form gave it, and Save uses that value to choose the
                // create or edit call.
                if (this.dsDepositDetails.Tables["DepositDetails"] != null && this.dsDepositDetails.Tables["DepositDetails"].Rows.Count > 0)
                {
                    this.DisplayDepositDetails();
                    // Save compares FormMode against Edit to call EditDeposit instead of
                    // CreateDeposit.
                    this.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
                }

                if (this.dsDepositDetails.Tables["DepositService"] != null)
                {
                    var dt = this.dsDepositDetails.Tables["DepositService"];

                    this.clbApplyTTS.DisplayMember = "Service";
                    this.clbApplyTTS.ValueMember = "ServiceID";
                    this.clbApplyTTS.CheckMember = "Selected";
                    // The list is bound to a copy, so ticking items never changes DepositService
                    // itself; AddDepositServiceetails later reconciles the ticks against the
                    // original table. The Selected column sets each item's initial tick.
                    this.clbApplyTTS.DataSource = dt.Copy();
                }

                if (this.dsDepositDetails.Tables["InterestService"] != null)
                {
                    var dt = this.dsDepositDetails.Tables["InterestService"];

                    this.clbInterestApplyTTS.DisplayMember = "Service";
                    this.clbInterestApplyTTS.ValueMember = "ServiceID";
                    this.clbInterestApplyTTS.CheckMember = "Selected";
                    // Same copy-and-bind pattern as the deposit service list, feeding
                    // AddInterestServiceDetails.
                    this.clbInterestApplyTTS.DataSource = dt.Copy();
                }

                // Runs last so that amounts loaded by DisplayDepositDetails are shown with the
                // currency symbol.
                this.FormatCurrency();
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        public override void FormLoad()
        {
        }

        /// <summary>
        /// Both rules are checked even when the first one fails, so both lists can show an error at
        /// once. The result is false if either list needs a tick and has none.
        /// </summary>
        public override bool IsValidData()
        {
            bool valid = true;

            // Apply-to value 2 is the only choice that enables clbApplyTTS, and it requires at
            // least one ticked service.
            if (Convert.ToInt32(this.lcgApplyTo.NordabexCombo.SelectedValue) == 2 && this.clbApplyTTS.CheckedItems.Count < 1)
            {
                // The message's "~1." placeholder becomes a space, and the label loses its colon.
                // For example, "Apply to this service:" is appended as "Apply to this service".
                var error = string.Concat(Globalization.GetMessage(ClientExceptionName.MainNameRequired5).Replace("~1.", " "),
                    this.lblApplyTTS.Text.Replace(":", ""));
                this.SetError(this.clbApplyTTS, error);
                valid = false;
            }
            else
            {
                this.ClearError(this.clbApplyTTS);
                valid = true;
            }

            // For interest the enabling value is 4, the same value
            // lcgApplyInterestTo_ComboBoxSelectedIndexChanged uses.
            if (Convert.ToInt32(this.lcgApplyInterestTo.NordabexCombo.SelectedValue) == 4 && this.clbInterestApplyTTS.CheckedItems.Count < 1)
            {
                var error = string.Concat(Globalization.GetMessage(ClientExceptionName.MainNameRequired5).Replace("~1.", " "),
                    this.lblInterestApplyTTS.Text.Replace(":", ""));
                this.SetError(this.clbInterestApplyTTS, error);
                valid = false;
            }
            else
            {
                this.ClearError(this.clbInterestApplyTTS);
            }
            return valid;
        }

        /// <summary>
        /// The three Add* calls must run before GetXml, because the XML is taken from
        /// dsDepositDetails as they leave it. Any exception returns false, so the form can stay
        /// open.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                this.AddEditDepositDetails();
                this.AddDepositServiceetails();
                this.AddInterestServiceDetails();
                // GetXml writes current row values without row states, so rows removed with Delete
                // in the reconcile step are not in the XML.
                string strXML = this.dsDepositDetails.GetXml();

                // Rolls DepositService back after the XML is taken. If the server call fails and
                // the user saves again, the reconcile starts from the loaded rows instead of the
                // rows added or deleted by the first attempt.
                this.dsDepositDetails.Tables["DepositService"].RejectChanges();

                // Only Add and Edit send anything; any other mode falls through and still returns
                // true.
                if (this.FormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.Add)
                {
                    RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(objDepositCode => objDepositCode.CreateDeposit(strXML));
                }
                else if (this.FormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.Edit)
                {
                    RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(objDepositCode => objDepositCode.EditDeposit(strXML));
                }
            }
            catch (FacadeException exc)
            {
                // Facade errors go through CustomMessage with eprValidate and this form, while
                // other exceptions use only the exception.
                MessageBox.Show(this, CustomMessage.Get(exc, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #region Exposed Properties

        /// <summary>
        /// Must be set before the form loads, because PreLoadData fetches the record by this id.
        /// </summary>
        public int DepositID
        {
            get
            {
                return this.intDepositID;
            }
            set
            {
                this.intDepositID = value;
            }
        }
        #endregion

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Copies the first DepositDetails row onto the controls. In edit mode the service and code
        /// type combos are locked, so these two keys cannot change on an existing deposit.
        /// </summary>
        private void DisplayDepositDetails()
        {
            try
            {
                if (this.dsDepositDetails.Tables["DepositDetails"] != null && this.dsDepositDetails.Tables["DepositDetails"].Rows.Count > 0)
                {
                    var drow = dsDepositDetails.Tables["DepositDetails"].Rows[0];

                    // A DBNull ServiceID turns into an empty string through ToString, which maps
                    // to -1, so no service is selected.
                    this.lcgService.ComboBoxSelectedValue = (drow["ServiceID"].ToString() == String.Empty ? -1 : Convert.ToInt32(drow["ServiceID"]));
                    this.lcgService.ComboBoxEnabled = false;
                    this.ltgDepositCode.TextBoxText = drow["DepositCode"].ToString();
                    this.chkIsActive.Checked = (bool)drow["IsActive"];
                    this.ltgDeposit.TextBoxText = drow["Deposit"].ToString();
                    this.ltgDepositCost.TextBoxText = drow["DepositCost"].ToString();
                    this.lcgCodeType.ComboBoxSelectedValue = Convert.ToInt32(drow["DepositTypeID"]);
                    this.lcgCodeType.ComboBoxEnabled = false;

                    // The GL code is shown by its display text, not its id, and only when the row
                    // has a GLCodeID.
                    if (drow["GLCodeID"].ToString().Length > 0)
                    {
                        this.lcgCodeGroup.ComboBoxText = drow["GLCode"].ToString();
                    }

                    this.ltgRefundDays.TextBoxText = drow["RefundDays"].ToString();
                    // Setting the refund portion raises
                    // lcgRefundPortion_ComboBoxSelectedIndexChanged, which enables or resets the
                    // percent and fixed-amount boxes. For that reason RefundFixedCost and
                    // RefundPercent are written after it.
                    this.lcgRefundPortion.ComboBoxSelectedValue = Convert.ToInt32(drow["DepositRefundTypeID"]);
                    this.ltgRefundFixedCost.TextBoxText = drow["RefundFixedCost"].ToString();
                    this.ltgRefundPercent.TextBoxText = drow["RefundPercent"].ToString();
                    this.ltgInterestPercent.TextBoxText = drow["InterestPercent"].ToString();
                    this.ltgInterestDays.TextBoxText = drow["InterestDays"].ToString();
                    this.chkIsCompound.Checked = (bool)drow["IsCompound"];
                    // Setting FinalDepositTypeID fires lcgApplyTo_ComboBoxSelectedIndexChanged,
                    // which enables the service list or clears its ticks.
                    this.lcgApplyTo.ComboBoxSelectedValue = drow["FinalDepositTypeID"];
                    this.lcgApplyInterestTo.ComboBoxSelectedValue = Convert.ToInt32(drow["InterestApplicationID"]);
                    this.chkWillCEAOC.Checked = (bool)drow["WillCEAOC"];
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Apply-to value 2 enables the service list. Any other value unticks every item and
        /// disables the list, so no stale services reach AddDepositServiceetails. A null selection,
        /// as during binding, changes nothing.
        /// </summary>
        private void lcgApplyTo_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (this.lcgApplyTo.NordabexCombo.SelectedValue != null)
                {
                    if (Convert.ToInt32(this.lcgApplyTo.NordabexCombo.SelectedValue) == 2)
                    {
                        this.clbApplyTTS.Enabled = true;
                    }
                    else
                    {
                        for (int i = 0; i < clbApplyTTS.Items.Count; i++)
                        {
                            this.clbApplyTTS.SetItemChecked(i, false);
                        }

                        this.clbApplyTTS.Enabled = false;
                    }
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refund portion 4 enables the percent box and 3 enables the fixed amount. Each box that
        /// is not enabled is disabled and reset to zero. For example, choosing 3 enables the fixed
        /// amount and sets the percent to "0". Choosing 4 sets the fixed amount to zero in the
        /// current culture's currency format, such as "$0.00" under en-US.
        /// </summary>
        private void lcgRefundPortion_ComboBoxSelectedIndexChanged()
        {
            try
            {
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;

                if (this.lcgRefundPortion.NordabexCombo.SelectedValue != null)
                {
                    if (Convert.ToInt32(this.lcgRefundPortion.NordabexCombo.SelectedValue) == 4)
                    {
                        this.ltgRefundPercent.TextBoxEnabled = true;
                    }
                    else
                    {
                        this.ltgRefundPercent.TextBoxEnabled = false;
                        this.ltgRefundPercent.NordabexTextBox.Text = decimal.Parse("0",
                            CultureInfo.InvariantCulture.NumberFormat).ToString();
                    }

                    if (Convert.ToInt32(this.lcgRefundPortion.NordabexCombo.SelectedValue) == 3)
                    {
                        this.ltgRefundFixedCost.TextBoxEnabled = true;
                    }
                    else
                    {
                        this.ltgRefundFixedCost.TextBoxEnabled = false;
                        this.ltgRefundFixedCost.NordabexTextBox.Text = decimal.Parse("0", NumberStyles.Currency,
                            CultureInfo.CurrentCulture).ToString("c", nfi);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes every control into row 0 of DepositDetails, adding that row for a new deposit.
        /// The FormMode column is added on the first call only, and nothing happens when the table
        /// is absent.
        /// </summary>
        private void AddEditDepositDetails()
        {
            DataRow drow = null;

            var dt = this.dsDepositDetails.Tables["DepositDetails"];
            if (dt != null)
            {
                if (!dt.Columns.Contains("FormMode"))
                {
                    dt.Columns.Add("FormMode", typeof(int));
                }
                // A new deposit arrives with an empty table, so a row is created here; in edit
                // mode the loaded row is updated instead.
                if (dt.Rows.Count == 0)
                {
                    drow = dt.NewRow();
                    dt.Rows.Add(drow);
                }

                drow = dt.Rows[0];
                drow.BeginEdit();

                drow["DepositID"] = this.intDepositID;
                drow["DepositTypeID"] = Convert.ToInt32(this.lcgCodeType.ComboBoxSelectedValue);

                drow["ServiceID"] = Convert.ToInt32(this.lcgService.ComboBoxSelectedValue);
                drow["DepositCode"] = this.ltgDepositCode.TextBoxText.Trim();
                drow["Deposit"] = this.ltgDeposit.TextBoxText.Trim();

                // A selected GL code is stored as an int, and a null selection is stored as
                // DBNull.
                if (this.lcgCodeGroup.ComboBoxSelectedValue != null)
                {
                    drow["GLCodeID"] = Convert.ToInt32(this.lcgCodeGroup.ComboBoxSelectedValue);
                }
                else
                {
                    drow["GLCodeID"] = DBNull.Value;
                }

                drow["InterestApplicationID"] = Convert.ToInt32(this.lcgApplyInterestTo.ComboBoxSelectedValue);
                drow["FinalDepositTypeID"] = Convert.ToInt32(this.lcgApplyTo.ComboBoxSelectedValue);
                drow["DepositRefundTypeID"] = Convert.ToInt32(this.lcgRefundPortion.ComboBoxSelectedValue);
                // The text is parsed as currency, then stored as plain decimal text. For example,
                // "$1,250.50" under en-US becomes "1250.50".
                drow["DepositCost"] = decimal.Parse(this.ltgDepositCost.TextBoxText, NumberStyles.Currency,
                    CultureInfo.CurrentCulture).ToString();

                drow["RefundDays"] = this.ltgRefundDays.TextBoxText.Trim();
                drow["RefundFixedCost"] = decimal.Parse(this.ltgRefundFixedCost.TextBoxText, NumberStyles.Currency,
                    CultureInfo.CurrentCulture).ToString();
                drow["RefundPercent"] = this.ltgRefundPercent.TextBoxText.Trim();
                drow["InterestPercent"] = this.ltgInterestPercent.TextBoxText.Trim();
                drow["InterestDays"] = this.ltgInterestDays.TextBoxText.Trim();
                drow["IsActive"] = this.chkIsActive.Checked;
                drow["IsCompound"] = this.chkIsCompound.Checked;
                // The current add or edit mode travels inside the XML alongside the data.
                drow["FormMode"] = this.FormMode;
                drow["UserAltered"] = NORDABEXInit.UserIDNo;
                drow["WillCEAOC"] = this.chkWillCEAOC.Checked;

                drow["CompanyID"] = NORDABEXInit.CompanyID;

                drow.EndEdit();
            }
        }

        /// <summary>
        /// Reconciles the ticks in clbApplyTTS with the DepositService rows using FormMode codes.
        /// For an existing row that is ticked, a mode that is set and not 1 becomes 2, and
        /// otherwise it becomes 1. For an unticked row, a null mode or 1 deletes the row; any other
        /// mode becomes 3. A ticked service with no row gets a new row with mode 1.
        /// </summary>
        private void AddDepositServiceetails()
        {
            DataRow drow = null;

            if (this.dsDepositDetails.Tables.Contains("DepositService"))
            {
                var dt = this.dsDepositDetails.Tables["DepositService"];
                if (!dt.Columns.Contains("FormMode"))
                {
                    dt.Columns.Add("FormMode", typeof(int));
                }

                // The list's DataView is over the copied table in display order, so index i in
                // Items matches dv[i].
                DataView dv = (DataView)((CurrencyManager)this.clbApplyTTS.BindingContext[clbApplyTTS.DataSource]).List;
                for (int i = 0; i < this.clbApplyTTS.Items.Count; i++)
                {
                    // Matches on the numeric ServiceID, so the copied list row finds its
                    // counterpart in the original table.
                    string filter = "ServiceID = " + dv[i]["ServiceID"];
                    DataRow[] drows = dt.Select(filter);
                    if (drows.Length > 0)
                    {
                        drows[0].BeginEdit();
                        if (this.clbApplyTTS.GetItemCheckState(i) == CheckState.Checked)
                        {
                            // Example: a loaded row has DBNull FormMode, because the column was
                            // just added. If it is ticked it gets 1, and if it is unticked it is
                            // deleted and left out of the XML.
                            if (drows[0]["FormMode"] != DBNull.Value && (int)drows[0]["FormMode"] != 1)
                            {
                                drows[0]["FormMode"] = 2;
                            }
                            else
                            {
                                drows[0]["FormMode"] = 1;
                            }
                        }
                        else
                        {
                            if (drows[0]["FormMode"] == DBNull.Value || (int)drows[0]["FormMode"] == 1)
                            {
                                drows[0].Delete();
                                // Skips the UserAltered and DepositID updates, which would fail on
                                // a deleted row.
                                continue;
                            }
                            drows[0]["FormMode"] = 3;
                        }
                        drows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                        drows[0]["DepositID"] = intDepositID;
                        drows[0].EndEdit();
                    }
                    else
                    {
                        if (this.clbApplyTTS.GetItemCheckState(i) == CheckState.Checked)
                        {
                            drow = dt.NewRow();
                            drow["ServiceID"] = dv[i]["ServiceID"];
                            drow["UserAltered"] = NORDABEXInit.UserIDNo;
                            drow["DepositID"] = intDepositID;
                            drow["FormMode"] = 1;
                            dt.Rows.Add(drow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a ServiceID by service name in the lookup table. Single quotes are doubled for
        /// the Select expression, so "A'B" becomes Service = 'A''B'. It returns 0 when nothing
        /// matches, and null is treated as an empty name.
        /// </summary>
        private int GetSeviceID(string ServiceName)
        {
            int sid = 0;
            DataRow[] drow = dsDepositCode.Tables["Services"].Select("Service = '" + (ServiceName ?? string.Empty).Replace("'", "''") + "'");
            if (drow.Length > 0)
            {
                sid = Convert.ToInt32(drow[0]["ServiceID"]);
            }
            return sid;
        }

        private void btnRefundExceptions_Click(object sender, EventArgs e)
        {
            // The dialog gets the live RefundException and DeletedException tables, so its edits
            // land directly in dsDepositDetails and are included in the next Save.
            var refundExceptions = new SetupDepositExceptions
            {
                StartPosition = FormStartPosition.CenterParent,
                ExceptionType = 2,
                FormParent = this,
                FormID = 151,
                DeleteExceptionList = this.dsDepositDetails.Tables["DeletedException"],
                DepositException = this.dsDepositDetails.Tables["RefundException"],
                LabelTag = "lblRefundEIE",
                Refund = true
            };
            // The dialog result is not checked; changes stay in the shared tables either way.
            refundExceptions.ShowDialog(this);
        }

        private void btnInterestExceptions_Click(object sender, EventArgs e)
        {
            // Same dialog as for refunds, but with exception type 1 and the InterestApplication
            // table; DeletedException is shared by both.
            var interestExceptions = new SetupDepositExceptions
            {
                StartPosition = FormStartPosition.CenterParent,
                ExceptionType = 1,
                FormParent = this,
                FormID = 151,
                DeleteExceptionList = this.dsDepositDetails.Tables["DeletedException"],
                DepositException = this.dsDepositDetails.Tables["InterestApplication"],
                LabelTag = "lblInterestEIE",
                Interest = true
            };
            interestExceptions.ShowDialog(this);
        }

        /// <summary>
        /// Reformats both amount boxes as currency when the symbol is missing. For example,
        /// "1250.5" under en-US becomes "$1,250.50", while text that already contains the symbol is
        /// left alone. A parse failure is swallowed, so the box keeps what the user typed.
        /// </summary>
        private void FormatCurrency()
        {
            try
            {
                string CurrencySymbol;
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;

                CurrencySymbol = nfi.CurrencySymbol;

                if (this.ltgDepositCost.TextBoxText.Length > 0 && this.ltgDepositCost.TextBoxText.IndexOf(CurrencySymbol) == -1)
                {
                    this.ltgDepositCost.TextBoxText = decimal.Parse(this.ltgDepositCost.TextBoxText, NumberStyles.Currency,
                        CultureInfo.CurrentCulture).ToString("c", nfi);
                }

                if (this.ltgRefundFixedCost.TextBoxText.Length > 0 && this.ltgRefundFixedCost.TextBoxText.IndexOf(CurrencySymbol) == -1)
                {
                    this.ltgRefundFixedCost.TextBoxText = decimal.Parse(this.ltgRefundFixedCost.TextBoxText, NumberStyles.Currency,
                        CultureInfo.CurrentCulture).ToString("c", nfi);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Re-runs the currency formatting after validation so a typed plain number gains the
        /// symbol.
        /// </summary>
        private void ltgDepositCost_TextBoxValidated()
        {
            this.FormatCurrency();
        }

        private void clbApplyTTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a created and focused list reports a change, so data binding and programmatic
            // SetItemChecked calls do not mark the form as modified.
            if (this.clbApplyTTS.Created && this.clbApplyTTS.Focused)
            {
                this.NotifyStateChange();
            }
        }

        private void ltgRefundFixedCost_TextBoxValidated()
        {
            this.FormatCurrency();
        }

        /// <summary>
        /// Opens a dialog for adding a GL code, choosing the dialog by accounting type, which is
        /// queried remotely on each click. Any error is shown as its plain message.
        /// </summary>
        private void btnGlCodeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.GetAccountingType() == AccountingType.AdvancedAccounting)
                {
                    // The advanced window's outcome is not inspected; the codes are always
                    // reloaded afterwards.
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Other);
                    RefreshGLCodes();
                }
                else
                {
                    using (EditGLCodeDetails frm = new EditGLCodeDetails())
                    {
                        frm.FormParent = this;
                        frm.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                        frm.GLType = (int)GLCodeTypeType.Other;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            // The added code's active flag is read by finding the dialog's
                            // chkIsActive control by name; Find searches child controls too. An
                            // inactive new code leaves the combo unchanged.
                            if (frm.Controls.Find("chkIsActive", true).Length > 0 &&
                                !((NordabexCheckBox)frm.Controls.Find("chkIsActive", true)[0]).Checked)
                            {
                                return;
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
        /// Reloads the GL groups, selects the largest GLCodeID and marks the form changed. For
        /// example, with ids 3, 7 and 12, the id 12 is selected. It still marks the form changed
        /// when the table is empty.
        /// </summary>
        private void RefreshGLCodes()
        {
            this.LoadGLCodeGroup();
            if (dtbGLCode.Rows.Count > 0)
            {
                // Compute returns an object, and an empty filter string means all rows are
                // considered.
                var max = dtbGLCode.Compute("Max(GLCodeID)", "");
                this.lcgCodeGroup.ComboBoxSelectedValue = Convert.ToInt32(max);
                lcgCodeGroup.Focus();
            }

            NotifyStateChange();
        }

        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (var window = new EditAdvancedAccountingGLCodeWindow())
            {
                window.OwnerForm = this;
                // The new code's type is passed in through the inner view model.
                var viewModel = new EditAdvancedAccountingGLCodeViewModel(
                    new AdvancedAccountingGLCodeViewModel { GLCodeType = GLCodeType });
                window.DataContext = viewModel;
                window.ShowDialog();
            }
        }

        private AccountingType GetAccountingType()
        {
            // Uses AccessManager.CompanyID, while the other remote calls in this form pass
            // NORDABEXInit.CompanyID.
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }

        private void LoadGLCodeGroup()
        {
            // Requests code groups for both the UtilityBilling and Other types in one call.
            this.dtbGLCode = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objDepositUtils =>
                objDepositUtils.ListGLCodeGroupsOnType(NORDABEXInit.CompanyID, (int)GLCodeTypeType.UtilityBilling,
                    (int)GLCodeTypeType.Other));

            // When the call returns null, the combo keeps its previous binding.
            if (this.dtbGLCode != null)
            {
                this.lcgCodeGroup.AddBlankRow = true;
                // Binds GLCode as the display member, GLCodeID as the value and GLCodeDesc as the
                // description, with a blank row first.
                this.lcgCodeGroup.Bind(this.dtbGLCode, "GLCode", "GLCodeID", "GLCodeDesc");
            }
        }

        private void DisplayTextInUpperCase()
        {
            // Only the deposit code box is forced to upper case, and only when the client setting
            // is on.
            if (NORDABEXInit.IsTextUpperCase)
            {
                this.ltgDepositCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        #endregion Private Methods

        private void clbInterestApplyTTS_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the apply-to handler for interest: value 4 enables the interest service list,
        /// and any other value unticks and disables it. Exceptions are swallowed without a message.
        /// </summary>
        private void lcgApplyInterestTo_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (this.lcgApplyInterestTo.NordabexCombo.SelectedValue != null)
                {
                    if (Convert.ToInt32(this.lcgApplyInterestTo.NordabexCombo.SelectedValue) == 4)
                    {
                        this.clbInterestApplyTTS.Enabled = true;
                    }
                    else
                    {
                        for (int i = 0; i < clbInterestApplyTTS.Items.Count; i++)
                        {
                            this.clbInterestApplyTTS.SetItemChecked(i, false);
                        }

                        this.clbInterestApplyTTS.Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the same FormMode reconciliation as AddDepositServiceetails, here between
        /// clbInterestApplyTTS and the InterestService table. Existing rows get only UserAltered
        /// updated, while new rows also get DepositID.
        /// </summary>
        private void AddInterestServiceDetails()
        {
            DataRow drow = null;

            if (this.dsDepositDetails.Tables.Contains("InterestService"))
            {
                var dt = this.dsDepositDetails.Tables["InterestService"];
                if (!dt.Columns.Contains("FormMode"))
                {
                    dt.Columns.Add("FormMode", typeof(int));
                }

                // As with the deposit list, dv is the bound copy, so item i corresponds to dv[i].
                DataView dv = (DataView)((CurrencyManager)this.clbInterestApplyTTS.BindingContext[clbInterestApplyTTS.DataSource]).List;
                for (int i = 0; i < this.clbInterestApplyTTS.Items.Count; i++)
                {
                    string filter = "ServiceID = " + dv[i]["ServiceID"];
                    DataRow[] drows = dt.Select(filter);
                    if (drows.Length > 0)
                    {
                        drows[0].BeginEdit();
                        if (this.clbInterestApplyTTS.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (drows[0]["FormMode"] != DBNull.Value && (int)drows[0]["FormMode"] != 1)
                            {
                                drows[0]["FormMode"] = 2;
                            }
                            else
                            {
                                drows[0]["FormMode"] = 1;
                            }
                        }
                        else
                        {
                            if (drows[0]["FormMode"] == DBNull.Value || (int)drows[0]["FormMode"] == 1)
                            {
                                // Rows that were new or never marked are dropped, so they are not
                                // sent; rows already marked 2 or 3 instead become 3.
                                drows[0].Delete();
                                continue;
                            }
                            drows[0]["FormMode"] = 3;
                        }
                        drows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                        drows[0].EndEdit();
                    }
                    else
                    {
                        if (this.clbInterestApplyTTS.GetItemCheckState(i) == CheckState.Checked)
                        {
                            drow = dt.NewRow();
                            drow["ServiceID"] = dv[i]["ServiceID"];
                            drow["UserAltered"] = NORDABEXInit.UserIDNo;
                            drow["DepositID"] = intDepositID;
                            drow["FormMode"] = 1;
                            dt.Rows.Add(drow);
                        }
                    }
                }
            }
        }
    }
}
