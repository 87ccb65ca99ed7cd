/*
 * Runs a modal editor for one miscellaneous fee: its code, description, active flag and cost, a
 * general ledger code, and up to five tax codes (federal, state, county, city, other). PreLoadData
 * fills every combo from one remote prepopulate call, then either builds a blank record (Add) or
 * re-fetches the stored record by its MiscCodeID (Edit), and only then binds controls, so bound
 * values can find their combo items. Save stamps company and user columns in Add mode and sends
 * the form's XML to the create or edit service. The lookup buttons open child dialogs that add a
 * GL code or tax code, then reload the matching combo and select the new entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using CommonTaxType = NORDABEX.UMS.Client.Utils.Enumerations.TaxType;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class EditMiscFeeDetails : NordabexBaseEditForm
    {
        private System.ComponentModel.IContainer components;
        private FWK.UI.TabPage.NordabexTabPage tpgFeeDetails;
        private FWK.UI.TabPage.NordabexTabPage tpgTaxDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgOtherTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFederalTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountyTaxID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCityTaxID;
        private FWK.UI.GroupBox.NordabexGroupBox grpTaxDetail;
        private FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private FWK.UI.GroupBox.NordabexGroupBox grpFeeDetails;
        private FWK.UI.TabControl.NordabexTabControl tabEditMFD;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMiscCode;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMisc;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMiscCost;
        private FWK.UI.Button.NordabexButtonBase btnGlCodeLookUp;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgGLCodeID;
        /// <summary>
        /// Rows currently bound to lcgGLCodeID; PrePopulateCombo and LoadGLCodeGroup replace it,
        /// and RefreshGLCodes reads it to pick the newest code.
        /// </summary>
        private DataTable dtbGLCodeDetails;
        private DataTable dtbComboboxValues = new DataTable();
        /// <summary>
        /// Backing store for MiscFeeID; the form's own load and save paths never read it.
        /// </summary>
        private int intMiscCodeId;
        private FWK.UI.Button.NordabexButtonBase btnCityTx;
        private FWK.UI.Button.NordabexButtonBase btnCountyTx;
        private FWK.UI.Button.NordabexButtonBase btnStateTx;
        private FWK.UI.Button.NordabexButtonBase btnFedTx;
        private FWK.UI.Button.NordabexButtonBase btnOtherTx;
        /// <summary>
        /// Backing store for GLCodeID, likewise only reached through its property.
        /// </summary>
        private int intGLCodeID;

        public EditMiscFeeDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container, and with it the components built on it, before the base
        /// form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: the cost box allows 12 digits with 2 decimals, no negatives and 13
        /// typed characters. The GL combo's mandatory flag is worked out once here, from licensing
        /// and posting settings, so later changes to those settings don't affect an open form. All
        /// five tax lookup buttons share btnCityTx_Click, which tells them apart by sender.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabEditMFD = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgFeeDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpFeeDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMiscCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgMisc = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgMiscCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnGlCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tpgTaxDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpTaxDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnOtherTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCountyTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCityTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnStateTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnFedTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgOtherTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgFederalTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgStateTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountyTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCityTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tabEditMFD.SuspendLayout();
            this.tpgFeeDetails.SuspendLayout();
            this.grpFeeDetails.SuspendLayout();
            this.grpGeneralLedger.SuspendLayout();
            this.tpgTaxDetails.SuspendLayout();
            this.grpTaxDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(176, 305);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 100;
            // 
            // tabEditMFD
            // 
            this.tabEditMFD.Controls.Add(this.tpgFeeDetails);
            this.tabEditMFD.Controls.Add(this.tpgTaxDetails);
            this.tabEditMFD.ItemSize = new System.Drawing.Size(0, 18);
            this.tabEditMFD.Location = new System.Drawing.Point(10, 10);
            this.tabEditMFD.Name = "tabEditMFD";
            this.tabEditMFD.SelectedIndex = 0;
            this.tabEditMFD.Size = new System.Drawing.Size(321, 285);
            this.tabEditMFD.TabIndex = 1;
            this.tabEditMFD.Tag = "tabEditMFD";
            // 
            // tpgFeeDetails
            // 
            this.tpgFeeDetails.Controls.Add(this.grpFeeDetails);
            this.tpgFeeDetails.Controls.Add(this.grpGeneralLedger);
            this.tpgFeeDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgFeeDetails.Name = "tpgFeeDetails";
            this.tpgFeeDetails.Size = new System.Drawing.Size(313, 259);
            this.tpgFeeDetails.TabIndex = 0;
            // 
            // grpFeeDetails
            // 
            this.grpFeeDetails.Controls.Add(this.ltgMiscCost);
            this.grpFeeDetails.Controls.Add(this.ltgMisc);
            this.grpFeeDetails.Controls.Add(this.ltgMiscCode);
            this.grpFeeDetails.Controls.Add(this.chkIsActive);
            this.grpFeeDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFeeDetails.Location = new System.Drawing.Point(10, 20);
            this.grpFeeDetails.Name = "grpFeeDetails";
            this.grpFeeDetails.Size = new System.Drawing.Size(294, 158);
            this.grpFeeDetails.TabIndex = 10;
            this.grpFeeDetails.TabStop = false;
            this.grpFeeDetails.Tag = "grpFeeDetails";
            // 
            // ltgMiscCost
            // 
            this.ltgMiscCost.AllowNegative = false;
            this.ltgMiscCost.compareValidation = false;
            this.ltgMiscCost.ControlToCompare = null;
            this.ltgMiscCost.IsMandatory = true;
            this.ltgMiscCost.IsRequired = false;
            this.ltgMiscCost.LabelTabIndex = 0;
            this.ltgMiscCost.LabelText = "";
            this.ltgMiscCost.LabelWidth = 0;
            this.ltgMiscCost.Location = new System.Drawing.Point(10, 112);
            this.ltgMiscCost.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgMiscCost.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgMiscCost.Name = "ltgMiscCost";
            this.ltgMiscCost.Precision = ((byte)(12));
            this.ltgMiscCost.Scale = ((byte)(2));
            this.ltgMiscCost.Size = new System.Drawing.Size(110, 36);
            this.ltgMiscCost.TabIndex = 60;
            this.ltgMiscCost.Tag = "ltgFeeAmount";
            this.ltgMiscCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMiscCost.TextBoxCausesValidation = true;
            this.ltgMiscCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMiscCost.TextBoxEnabled = true;
            this.ltgMiscCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMiscCost.TextBoxHeight = 20;
            this.ltgMiscCost.TextBoxMaxLength = 13;
            this.ltgMiscCost.TextBoxMultiline = false;
            this.ltgMiscCost.TextBoxPasswordChar = '\0';
            this.ltgMiscCost.TextBoxReadOnly = false;
            this.ltgMiscCost.TextBoxTabIndex = 1;
            this.ltgMiscCost.TextBoxText = "";
            this.ltgMiscCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMiscCost.TextBoxWidth = 110;
            this.ltgMiscCost.ValueToCompare = null;
            // 
            // ltgMisc
            // 
            this.ltgMisc.Expression = "";
            this.ltgMisc.IsMandatory = true;
            this.ltgMisc.IsRequired = false;
            this.ltgMisc.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgMisc.LabelTabIndex = 0;
            this.ltgMisc.LabelText = "";
            this.ltgMisc.LabelWidth = 0;
            this.ltgMisc.Length = 0;
            this.ltgMisc.Location = new System.Drawing.Point(10, 66);
            this.ltgMisc.Name = "ltgMisc";
            this.ltgMisc.Size = new System.Drawing.Size(256, 36);
            this.ltgMisc.TabIndex = 40;
            this.ltgMisc.Tag = "ltgDescription";
            this.ltgMisc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMisc.TextBoxCausesValidation = true;
            this.ltgMisc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMisc.TextBoxEnabled = true;
            this.ltgMisc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMisc.TextBoxHeight = 20;
            this.ltgMisc.TextBoxMaxLength = 25;
            this.ltgMisc.TextBoxMultiline = false;
            this.ltgMisc.TextBoxPasswordChar = '\0';
            this.ltgMisc.TextBoxReadOnly = false;
            this.ltgMisc.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMisc.TextBoxTabIndex = 1;
            this.ltgMisc.TextBoxText = "";
            this.ltgMisc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgMisc.TextBoxWidth = 256;
            this.ltgMisc.Type = FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgMisc.ViewEnabled = false;
            // 
            // ltgMiscCode
            // 
            this.ltgMiscCode.Expression = "";
            this.ltgMiscCode.IsMandatory = true;
            this.ltgMiscCode.IsRequired = false;
            this.ltgMiscCode.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgMiscCode.LabelTabIndex = 0;
            this.ltgMiscCode.LabelText = "";
            this.ltgMiscCode.LabelWidth = 0;
            this.ltgMiscCode.Length = 0;
            this.ltgMiscCode.Location = new System.Drawing.Point(10, 20);
            this.ltgMiscCode.Name = "ltgMiscCode";
            this.ltgMiscCode.Size = new System.Drawing.Size(110, 36);
            this.ltgMiscCode.TabIndex = 20;
            this.ltgMiscCode.Tag = "ltgCode";
            this.ltgMiscCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMiscCode.TextBoxCausesValidation = true;
            this.ltgMiscCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMiscCode.TextBoxEnabled = true;
            this.ltgMiscCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMiscCode.TextBoxHeight = 20;
            this.ltgMiscCode.TextBoxMaxLength = 6;
            this.ltgMiscCode.TextBoxMultiline = false;
            this.ltgMiscCode.TextBoxPasswordChar = '\0';
            this.ltgMiscCode.TextBoxReadOnly = false;
            this.ltgMiscCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMiscCode.TextBoxTabIndex = 1;
            this.ltgMiscCode.TextBoxText = "";
            this.ltgMiscCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgMiscCode.TextBoxWidth = 110;
            this.ltgMiscCode.Type = FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgMiscCode.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(132, 38);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(56, 13);
            this.chkIsActive.TabIndex = 30;
            this.chkIsActive.Tag = "chkIsActive";
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.Controls.Add(this.lcgGLCodeID);
            this.grpGeneralLedger.Controls.Add(this.btnGlCodeLookUp);
            this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 178);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(294, 67);
            this.grpGeneralLedger.TabIndex = 70;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            // 
            // lcgGLCodeID
            // 
            this.lcgGLCodeID.AddBlankRow = false;
            this.lcgGLCodeID.ComboBoxCausesValidation = true;
            this.lcgGLCodeID.ComboBoxDataSource = null;
            this.lcgGLCodeID.ComboBoxDescriptionMember = "";
            this.lcgGLCodeID.ComboBoxDisplayMember = "";
            this.lcgGLCodeID.ComboBoxEnabled = true;
            this.lcgGLCodeID.ComboBoxItemHeight = 13;
            this.lcgGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgGLCodeID.ComboBoxMaxLength = 0;
            this.lcgGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgGLCodeID.ComboBoxSelectedItem = null;
            this.lcgGLCodeID.ComboBoxSelectedText = "";
            this.lcgGLCodeID.ComboBoxSelectedValue = null;
            this.lcgGLCodeID.ComboBoxShowDescription = false;
            this.lcgGLCodeID.ComboBoxSorted = false;
            this.lcgGLCodeID.ComboBoxTabIndex = 1;
            this.lcgGLCodeID.ComboBoxText = "";
            this.lcgGLCodeID.ComboBoxValueMember = "";
            this.lcgGLCodeID.ComboBoxWidth = 110;
            this.lcgGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgGLCodeID.IsMandatory = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost);
            this.lcgGLCodeID.IsRequired = false;
            this.lcgGLCodeID.LabelTabIndex = 0;
            this.lcgGLCodeID.LabelText = "";
            this.lcgGLCodeID.LabelWidth = 0;
            this.lcgGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgGLCodeID.Name = "lcgGLCodeID";
            this.lcgGLCodeID.Size = new System.Drawing.Size(110, 37);
            this.lcgGLCodeID.TabIndex = 80;
            this.lcgGLCodeID.Tag = "lcgCodeGroup";
            this.lcgGLCodeID.ViewEnabled = false;
            // 
            // btnGlCodeLookUp
            // 
            this.btnGlCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGlCodeLookUp.Image = null;
            this.btnGlCodeLookUp.Location = new System.Drawing.Point(125, 35);
            this.btnGlCodeLookUp.Name = "btnGlCodeLookUp";
            this.btnGlCodeLookUp.SelectNextWhenDisabled = true;
            this.btnGlCodeLookUp.Size = new System.Drawing.Size(24, 23);
            this.btnGlCodeLookUp.TabIndex = 45;
            this.btnGlCodeLookUp.TabStop = false;
            this.btnGlCodeLookUp.ActivityForm = FWK.UI.UMSActivity.Select;
            this.btnGlCodeLookUp.BackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatAppearance.BorderSize = 0;
            this.btnGlCodeLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGlCodeLookUp.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnGlCodeLookUp.UseVisualStyleBackColor = false;
            this.btnGlCodeLookUp.Click += new System.EventHandler(this.btnGlCodeLookUp_Click);
            // 
            // tpgTaxDetails
            // 
            this.tpgTaxDetails.Controls.Add(this.grpTaxDetail);
            this.tpgTaxDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgTaxDetails.Name = "tpgTaxDetails";
            this.tpgTaxDetails.Size = new System.Drawing.Size(313, 259);
            this.tpgTaxDetails.TabIndex = 1;
            // 
            // grpTaxDetail
            // 
            this.grpTaxDetail.Controls.Add(this.btnOtherTx);
            this.grpTaxDetail.Controls.Add(this.btnCountyTx);
            this.grpTaxDetail.Controls.Add(this.btnCityTx);
            this.grpTaxDetail.Controls.Add(this.btnStateTx);
            this.grpTaxDetail.Controls.Add(this.btnFedTx);
            this.grpTaxDetail.Controls.Add(this.lcgOtherTaxID);
            this.grpTaxDetail.Controls.Add(this.lcgFederalTaxID);
            this.grpTaxDetail.Controls.Add(this.lcgStateTaxID);
            this.grpTaxDetail.Controls.Add(this.lcgCountyTaxID);
            this.grpTaxDetail.Controls.Add(this.lcgCityTaxID);
            this.grpTaxDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTaxDetail.Location = new System.Drawing.Point(10, 20);
            this.grpTaxDetail.Name = "grpTaxDetail";
            this.grpTaxDetail.Size = new System.Drawing.Size(294, 161);
            this.grpTaxDetail.TabIndex = 90;
            this.grpTaxDetail.TabStop = false;
            this.grpTaxDetail.Tag = "grpTaxDetail";
            // 
            // btnOtherTx
            // 
            this.btnOtherTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOtherTx.Image = null;
            this.btnOtherTx.Location = new System.Drawing.Point(249, 82);
            this.btnOtherTx.Name = "btnOtherTx";
            this.btnOtherTx.SelectNextWhenDisabled = true;
            this.btnOtherTx.Size = new System.Drawing.Size(20, 20);
            this.btnOtherTx.TabIndex = 145;
            this.btnOtherTx.TabStop = false;
            this.btnOtherTx.Tag = "btnLookUp";
            this.btnOtherTx.Text = "...";
            this.btnOtherTx.Click += new System.EventHandler(this.btnCityTx_Click);
            // 
            // btnCountyTx
            // 
            this.btnCountyTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCountyTx.Image = null;
            this.btnCountyTx.Location = new System.Drawing.Point(105, 82);
            this.btnCountyTx.Name = "btnCountyTx";
            this.btnCountyTx.SelectNextWhenDisabled = true;
            this.btnCountyTx.Size = new System.Drawing.Size(20, 20);
            this.btnCountyTx.TabIndex = 144;
            this.btnCountyTx.TabStop = false;
            this.btnCountyTx.Tag = "btnLookUp";
            this.btnCountyTx.Text = "...";
            this.btnCountyTx.Click += new System.EventHandler(this.btnCityTx_Click);
            // 
            // btnCityTx
            // 
            this.btnCityTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCityTx.Image = null;
            this.btnCityTx.Location = new System.Drawing.Point(105, 35);
            this.btnCityTx.Name = "btnCityTx";
            this.btnCityTx.SelectNextWhenDisabled = true;
            this.btnCityTx.Size = new System.Drawing.Size(20, 20);
            this.btnCityTx.TabIndex = 143;
            this.btnCityTx.TabStop = false;
            this.btnCityTx.Tag = "btnLookUp";
            this.btnCityTx.Text = "...";
            this.btnCityTx.Click += new System.EventHandler(this.btnCityTx_Click);
            // 
            // btnStateTx
            // 
            this.btnStateTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStateTx.Image = null;
            this.btnStateTx.Location = new System.Drawing.Point(105, 129);
            this.btnStateTx.Name = "btnStateTx";
            this.btnStateTx.SelectNextWhenDisabled = true;
            this.btnStateTx.Size = new System.Drawing.Size(20, 20);
            this.btnStateTx.TabIndex = 142;
            this.btnStateTx.TabStop = false;
            this.btnStateTx.Tag = "btnLookUp";
            this.btnStateTx.Text = "...";
            this.btnStateTx.Click += new System.EventHandler(this.btnCityTx_Click);
            // 
            // btnFedTx
            // 
            this.btnFedTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFedTx.Image = null;
            this.btnFedTx.Location = new System.Drawing.Point(250, 35);
            this.btnFedTx.Name = "btnFedTx";
            this.btnFedTx.SelectNextWhenDisabled = true;
            this.btnFedTx.Size = new System.Drawing.Size(20, 20);
            this.btnFedTx.TabIndex = 141;
            this.btnFedTx.TabStop = false;
            this.btnFedTx.Tag = "btnLookUp";
            this.btnFedTx.Text = "...";
            this.btnFedTx.Click += new System.EventHandler(this.btnCityTx_Click);
            // 
            // lcgOtherTaxID
            // 
            this.lcgOtherTaxID.AddBlankRow = false;
            this.lcgOtherTaxID.ComboBoxCausesValidation = true;
            this.lcgOtherTaxID.ComboBoxDataSource = null;
            this.lcgOtherTaxID.ComboBoxDescriptionMember = "";
            this.lcgOtherTaxID.ComboBoxDisplayMember = "";
            this.lcgOtherTaxID.ComboBoxEnabled = true;
            this.lcgOtherTaxID.ComboBoxItemHeight = 13;
            this.lcgOtherTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgOtherTaxID.ComboBoxMaxLength = 0;
            this.lcgOtherTaxID.ComboBoxSelectedIndex = -1;
            this.lcgOtherTaxID.ComboBoxSelectedItem = null;
            this.lcgOtherTaxID.ComboBoxSelectedText = "";
            this.lcgOtherTaxID.ComboBoxSelectedValue = null;
            this.lcgOtherTaxID.ComboBoxShowDescription = false;
            this.lcgOtherTaxID.ComboBoxSorted = false;
            this.lcgOtherTaxID.ComboBoxTabIndex = 1;
            this.lcgOtherTaxID.ComboBoxText = "";
            this.lcgOtherTaxID.ComboBoxValueMember = "";
            this.lcgOtherTaxID.ComboBoxWidth = 90;
            this.lcgOtherTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgOtherTaxID.IsMandatory = false;
            this.lcgOtherTaxID.IsRequired = false;
            this.lcgOtherTaxID.LabelTabIndex = 0;
            this.lcgOtherTaxID.LabelText = "";
            this.lcgOtherTaxID.LabelWidth = 0;
            this.lcgOtherTaxID.Location = new System.Drawing.Point(150, 67);
            this.lcgOtherTaxID.Name = "lcgOtherTaxID";
            this.lcgOtherTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgOtherTaxID.TabIndex = 140;
            this.lcgOtherTaxID.Tag = "lcgOtherTax";
            this.lcgOtherTaxID.ViewEnabled = false;
            // 
            // lcgFederalTaxID
            // 
            this.lcgFederalTaxID.AddBlankRow = false;
            this.lcgFederalTaxID.ComboBoxCausesValidation = true;
            this.lcgFederalTaxID.ComboBoxDataSource = null;
            this.lcgFederalTaxID.ComboBoxDescriptionMember = "";
            this.lcgFederalTaxID.ComboBoxDisplayMember = "";
            this.lcgFederalTaxID.ComboBoxEnabled = true;
            this.lcgFederalTaxID.ComboBoxItemHeight = 13;
            this.lcgFederalTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgFederalTaxID.ComboBoxMaxLength = 0;
            this.lcgFederalTaxID.ComboBoxSelectedIndex = -1;
            this.lcgFederalTaxID.ComboBoxSelectedItem = null;
            this.lcgFederalTaxID.ComboBoxSelectedText = "";
            this.lcgFederalTaxID.ComboBoxSelectedValue = null;
            this.lcgFederalTaxID.ComboBoxShowDescription = false;
            this.lcgFederalTaxID.ComboBoxSorted = false;
            this.lcgFederalTaxID.ComboBoxTabIndex = 1;
            this.lcgFederalTaxID.ComboBoxText = "";
            this.lcgFederalTaxID.ComboBoxValueMember = "";
            this.lcgFederalTaxID.ComboBoxWidth = 90;
            this.lcgFederalTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFederalTaxID.IsMandatory = false;
            this.lcgFederalTaxID.IsRequired = false;
            this.lcgFederalTaxID.LabelTabIndex = 0;
            this.lcgFederalTaxID.LabelText = "";
            this.lcgFederalTaxID.LabelWidth = 0;
            this.lcgFederalTaxID.Location = new System.Drawing.Point(150, 20);
            this.lcgFederalTaxID.Name = "lcgFederalTaxID";
            this.lcgFederalTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgFederalTaxID.TabIndex = 130;
            this.lcgFederalTaxID.Tag = "lcgFederalTax";
            this.lcgFederalTaxID.ViewEnabled = false;
            // 
            // lcgStateTaxID
            // 
            this.lcgStateTaxID.AddBlankRow = false;
            this.lcgStateTaxID.ComboBoxCausesValidation = true;
            this.lcgStateTaxID.ComboBoxDataSource = null;
            this.lcgStateTaxID.ComboBoxDescriptionMember = "";
            this.lcgStateTaxID.ComboBoxDisplayMember = "";
            this.lcgStateTaxID.ComboBoxEnabled = true;
            this.lcgStateTaxID.ComboBoxItemHeight = 13;
            this.lcgStateTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateTaxID.ComboBoxMaxLength = 0;
            this.lcgStateTaxID.ComboBoxSelectedIndex = -1;
            this.lcgStateTaxID.ComboBoxSelectedItem = null;
            this.lcgStateTaxID.ComboBoxSelectedText = "";
            this.lcgStateTaxID.ComboBoxSelectedValue = null;
            this.lcgStateTaxID.ComboBoxShowDescription = false;
            this.lcgStateTaxID.ComboBoxSorted = false;
            this.lcgStateTaxID.ComboBoxTabIndex = 1;
            this.lcgStateTaxID.ComboBoxText = "";
            this.lcgStateTaxID.ComboBoxValueMember = "";
            this.lcgStateTaxID.ComboBoxWidth = 90;
            this.lcgStateTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgStateTaxID.IsMandatory = false;
            this.lcgStateTaxID.IsRequired = false;
            this.lcgStateTaxID.LabelTabIndex = 0;
            this.lcgStateTaxID.LabelText = "";
            this.lcgStateTaxID.LabelWidth = 0;
            this.lcgStateTaxID.Location = new System.Drawing.Point(10, 114);
            this.lcgStateTaxID.Name = "lcgStateTaxID";
            this.lcgStateTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgStateTaxID.TabIndex = 120;
            this.lcgStateTaxID.Tag = "lcgStateTax";
            this.lcgStateTaxID.ViewEnabled = false;
            // 
            // lcgCountyTaxID
            // 
            this.lcgCountyTaxID.AddBlankRow = false;
            this.lcgCountyTaxID.ComboBoxCausesValidation = true;
            this.lcgCountyTaxID.ComboBoxDataSource = null;
            this.lcgCountyTaxID.ComboBoxDescriptionMember = "";
            this.lcgCountyTaxID.ComboBoxDisplayMember = "";
            this.lcgCountyTaxID.ComboBoxEnabled = true;
            this.lcgCountyTaxID.ComboBoxItemHeight = 13;
            this.lcgCountyTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountyTaxID.ComboBoxMaxLength = 0;
            this.lcgCountyTaxID.ComboBoxSelectedIndex = -1;
            this.lcgCountyTaxID.ComboBoxSelectedItem = null;
            this.lcgCountyTaxID.ComboBoxSelectedText = "";
            this.lcgCountyTaxID.ComboBoxSelectedValue = null;
            this.lcgCountyTaxID.ComboBoxShowDescription = false;
            this.lcgCountyTaxID.ComboBoxSorted = false;
            this.lcgCountyTaxID.ComboBoxTabIndex = 1;
            this.lcgCountyTaxID.ComboBoxText = "";
            this.lcgCountyTaxID.ComboBoxValueMember = "";
            this.lcgCountyTaxID.ComboBoxWidth = 90;
            this.lcgCountyTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCountyTaxID.IsMandatory = false;
            this.lcgCountyTaxID.IsRequired = false;
            this.lcgCountyTaxID.LabelTabIndex = 0;
            this.lcgCountyTaxID.LabelText = "";
            this.lcgCountyTaxID.LabelWidth = 0;
            this.lcgCountyTaxID.Location = new System.Drawing.Point(10, 67);
            this.lcgCountyTaxID.Name = "lcgCountyTaxID";
            this.lcgCountyTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountyTaxID.TabIndex = 110;
            this.lcgCountyTaxID.Tag = "lcgCountyTax";
            this.lcgCountyTaxID.ViewEnabled = false;
            // 
            // lcgCityTaxID
            // 
            this.lcgCityTaxID.AddBlankRow = false;
            this.lcgCityTaxID.ComboBoxCausesValidation = true;
            this.lcgCityTaxID.ComboBoxDataSource = null;
            this.lcgCityTaxID.ComboBoxDescriptionMember = "";
            this.lcgCityTaxID.ComboBoxDisplayMember = "";
            this.lcgCityTaxID.ComboBoxEnabled = true;
            this.lcgCityTaxID.ComboBoxItemHeight = 13;
            this.lcgCityTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgCityTaxID.ComboBoxMaxLength = 0;
            this.lcgCityTaxID.ComboBoxSelectedIndex = -1;
            this.lcgCityTaxID.ComboBoxSelectedItem = null;
            this.lcgCityTaxID.ComboBoxSelectedText = "";
            this.lcgCityTaxID.ComboBoxSelectedValue = null;
            this.lcgCityTaxID.ComboBoxShowDescription = false;
            this.lcgCityTaxID.ComboBoxSorted = false;
            this.lcgCityTaxID.ComboBoxTabIndex = 1;
            this.lcgCityTaxID.ComboBoxText = "";
            this.lcgCityTaxID.ComboBoxValueMember = "";
            this.lcgCityTaxID.ComboBoxWidth = 90;
            this.lcgCityTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCityTaxID.IsMandatory = false;
            this.lcgCityTaxID.IsRequired = false;
            this.lcgCityTaxID.LabelTabIndex = 0;
            this.lcgCityTaxID.LabelText = "";
            this.lcgCityTaxID.LabelWidth = 0;
            this.lcgCityTaxID.Location = new System.Drawing.Point(10, 20);
            this.lcgCityTaxID.Name = "lcgCityTaxID";
            this.lcgCityTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgCityTaxID.TabIndex = 100;
            this.lcgCityTaxID.Tag = "lcgCityTax";
            this.lcgCityTaxID.ViewEnabled = false;
            // 
            // EditMiscFeeDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(341, 335);
            this.Controls.Add(this.tabEditMFD);
            this.Name = "EditMiscFeeDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditMiscFeeDetails";
            this.Text = "Edit Misc Fee Details";
            this.Controls.SetChildIndex(this.tabEditMFD, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.tabEditMFD.ResumeLayout(false);
            this.tpgFeeDetails.ResumeLayout(false);
            this.grpFeeDetails.ResumeLayout(false);
            this.grpGeneralLedger.ResumeLayout(false);
            this.tpgTaxDetails.ResumeLayout(false);
            this.grpTaxDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Public Method

        /// <summary>
        /// Returns false after showing an error, so the caller can stop opening the form; any
        /// failure in combo filling or fetching lands in the two catch blocks.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Combos must hold their items before SetDataBindings runs, or the bound IDs would
                // have nothing to select.
                PrePopulateCombo();
                DisplayTextInUpperCase();
                DataTable dtbMiscCode = new DataTable("tblMiscCode");
                // In Add mode a fresh table is built unless the caller already passed a DataSet
                // holding tblMiscCode, in which case that DataSet is kept as is.
                if (FormMode == NordabexFormMode.Add)
                {
                    if (DataSource != null)
                    {
                        if (DataSource.GetType() == typeof(DataSet))
                        {
                            if (!((DataSet)DataSource).Tables.Contains("tblMiscCode"))
                                dtbMiscCode = BuildDataSource(dtbMiscCode);
                        }
                        else
                            dtbMiscCode = BuildDataSource(dtbMiscCode);
                    }
                    else
                        dtbMiscCode = BuildDataSource(dtbMiscCode);
                }
                else if (FormMode == NordabexFormMode.Edit)
                {
                    // Edit mode expects DataSource to be a DataTable whose first row carries
                    // MiscCodeID; the stored record is fetched again and replaces it, so the form
                    // shows server values, not the caller's copy.
                    dtbMiscCode = RemoteObjects.Invoke<ICompany, DataTable>((objMiscFeeDetailBO) =>
                    {
                        return objMiscFeeDetailBO.FetchMiscFee(Convert.ToInt32(((DataTable)DataSource).Rows[0]["MiscCodeID"]));
                    });
                    DataSource = dtbMiscCode;

                }
                SetDataBindings();
                return true;
            }
            catch (FacadeException exp)
            {
                // Service-layer errors already carry a user-facing message and are shown as they
                // come.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                // Any other failure is turned into a standard message for the AddRow error type.
                MessageBox.Show(this, CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.AddRow), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Returns true only when the remote call finishes without an exception; a false return
        /// leaves the form open with an error shown.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // The columns must exist before the Add branch writes to them.
                AddColumns();
                if (FormMode == NordabexFormMode.Add)
                {
                    ((DataSet)DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID.ToString();
                    ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
                    // Only the first row of the first table is stamped with company and user
                    // before the form's XML is sent.
                    RemoteObjects.Invoke<ICompany>((objMiscFeeDetailBO) =>
                    {
                        objMiscFeeDetailBO.CreateMiscFee(this.GetXML());
                    });
                }
                else if (FormMode == NordabexFormMode.Edit)
                {
                    RemoteObjects.Invoke<ICompany>((objMiscFeeDetailBO) =>
                    {
                        objMiscFeeDetailBO.EditMiscFee(this.GetXML());
                    });
                }
                return true;
            }
            catch (FacadeException exp)
            {
                // Service errors are passed together with the form and its validation provider for
                // message lookup, unlike PreLoadData, which shows them raw.
                MessageBox.Show(this, CustomMessage.Get(exp, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Edit), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// One remote call returns a DataSet whose tables are looked up by name: CodeGroup,
        /// Federal, State, County, City, Other. A name that is missing gives a null table, and the
        /// next Rows access throws into PreLoadData's catch.
        /// </summary>
        private void PrePopulateCombo()
        {
            DataSet dstPrePopulate = null;
            DataTable dtbFederal = null;
            DataTable dtbState = null;
            DataTable dtbCounty = null;
            DataTable dtbCity = null;
            DataTable dtbOther = null;
            dstPrePopulate = RemoteObjects.Invoke<ICompanyUtils, DataSet>((objMiscFeePopulate) =>
            {
                return objMiscFeePopulate.MiscellaneousFeePrePopulate(NORDABEXInit.CompanyID);
            });
            dtbGLCodeDetails = dstPrePopulate.Tables["CodeGroup"];
            // The blank row is switched on before any Bind, so the user can leave the GL code
            // unset.
            lcgGLCodeID.AddBlankRow = true;
            // An empty table is not bound at all, so the combo keeps whatever source it already
            // had.
            if (dtbGLCodeDetails.Rows.Count > 0)
                lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
            //Federal Tax
            dtbFederal = dstPrePopulate.Tables["Federal"];
            lcgFederalTaxID.AddBlankRow = true;
            if (dtbFederal.Rows.Count > 0)
                lcgFederalTaxID.Bind(dtbFederal, "TaxCode", "TaxID", "Tax");
            // When the company doesn't calculate this tax level, both the combo and its lookup
            // button are disabled, so no code of that level can be chosen or created here. The
            // same pattern repeats for the other four levels.
            if (!NORDABEXInit.WillCalcFedTax)
            {
                lcgFederalTaxID.ComboBoxEnabled = false;
                btnFedTx.Enabled = false;
            }
            //State Tax
            dtbState = dstPrePopulate.Tables["State"];
            lcgStateTaxID.AddBlankRow = true;
            if (dtbState.Rows.Count > 0)
                lcgStateTaxID.Bind(dtbState, "TaxCode", "TaxID", "Tax");
            if (!NORDABEXInit.WillCalcStateTax)
            {
                lcgStateTaxID.ComboBoxEnabled = false;
                btnStateTx.Enabled = false;
            }
            //County Tax
            dtbCounty = dstPrePopulate.Tables["County"];
            lcgCountyTaxID.AddBlankRow = true;
            if (dtbCounty.Rows.Count > 0)
                lcgCountyTaxID.Bind(dtbCounty, "TaxCode", "TaxID", "Tax");
            if (!NORDABEXInit.WillCalcCountyTax)
            {
                lcgCountyTaxID.ComboBoxEnabled = false;
                btnCountyTx.Enabled = false;
            }
            //City Tax
            dtbCity = dstPrePopulate.Tables["City"];
            lcgCityTaxID.AddBlankRow = true;
            if (dtbCity.Rows.Count > 0)
                lcgCityTaxID.Bind(dtbCity, "TaxCode", "TaxID", "Tax");
            if (!NORDABEXInit.WillCalcCityTax)
            {
                lcgCityTaxID.ComboBoxEnabled = false;
                btnCityTx.Enabled = false;
            }
            //Other Tax
            dtbOther = dstPrePopulate.Tables["Other"];
            lcgOtherTaxID.AddBlankRow = true;
            if (dtbOther.Rows.Count > 0)
                lcgOtherTaxID.Bind(dtbOther, "TaxCode", "TaxID", "Tax");
            if (!NORDABEXInit.WillCalcOtherTax)
            {
                lcgOtherTaxID.ComboBoxEnabled = false;
                btnOtherTx.Enabled = false;
            }
        }
        /// <summary>
        /// Safe to call more than once: each column is added only if absent. Columns added by name
        /// are string-typed, which is why Save writes ToString values into them.
        /// </summary>
        private void AddColumns()
        {
            if (!((DataSet)DataSource).Tables[0].Columns.Contains("CompanyID"))
            {
                ((DataSet)DataSource).Tables[0].Columns.Add("CompanyID");
            }
            if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
            {
                ((DataSet)DataSource).Tables[0].Columns.Add("UserAltered");
            }
        }
        /// <summary>
        /// Plain accessor over intMiscCodeId with no checks.
        /// </summary>
        public int MiscFeeID
        {
            get
            {
                return intMiscCodeId;
            }
            set
            {
                intMiscCodeId = value;
            }
        }
        /// <summary>
        /// Plain accessor over intGLCodeID with no checks.
        /// </summary>
        public int GLCodeID
        {
            get
            {
                return intGLCodeID;
            }
            set
            {
                intGLCodeID = value;
            }
        }

        /// <summary>
        /// Asks the server for the accounting type on every click. The Advanced path always reloads
        /// the GL codes after its dialog closes. The Basic path reloads only if the dialog returns
        /// OK and the child's active box is checked.
        /// </summary>
        private void btnGlCodeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetAccountingType() == NORDABEX.UMS.Shared.Models.AccountingType.Advanced)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(NORDABEX.UMS.Shared.Models.GLCodeTypeType.Normal);
                    RefreshGLCodes();
                    return;
                }

                // Basic accounting path: the code is created in Add mode as a charge-related code.
                using (CodeLibrary.EditGLCodeDetails frm = new CodeLibrary.EditGLCodeDetails())
                {
                    frm.FormParent = this;
                    frm.FormMode = NordabexFormMode.Add;
                    frm.GLType = (int)NORDABEX.UMS.Shared.Models.GLCodeTypeType.Normal;
                    DialogResult res = frm.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        // The child form's active checkbox is found by name; if it isn't found,
                        // the reload happens anyway.
                        Control[] ctrl = frm.Controls.Find("chkIsActive", true);
                        if (ctrl.Length > 0)
                        {
                            FWK.UI.CheckBox.NordabexCheckBox chkbox = ctrl[0] as FWK.UI.CheckBox.NordabexCheckBox;
                            // An inactive new code is left out of the reload, which by
                            // LoadGLCodeGroup's own comment lists only active codes.
                            if (!chkbox.Checked)
                                return;
                        }
                        RefreshGLCodes();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects the highest GLCodeID and takes it to be the one just created; with IDs 3, 7 and
        /// 12 it selects 12. The row-count guard keeps Compute from returning DBNull, which
        /// Convert.ToInt32 would reject.
        /// </summary>
        private void RefreshGLCodes()
        {
            LoadGLCodeGroup();
            if (dtbGLCodeDetails.Rows.Count > 0)
            {
                object objGLCodeID = dtbGLCodeDetails.Compute("Max(GLCodeID)", "");
                lcgGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objGLCodeID);
                lcgGLCodeID.Focus();
            }
            // Runs even when no codes came back, so the base form is told about the reload either
            // way.
            NotifyStateChange();
        }

        /// <summary>
        /// Opens the advanced GL code editor on a new, empty code of the given type. The dialog's
        /// result isn't inspected, so the caller reloads the list whatever the user did.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(NORDABEX.UMS.Shared.Models.GLCodeTypeType GLCodeType)
        {
            using (EditAdvancedAccountingGLCodeWindow f = new EditAdvancedAccountingGLCodeWindow())
            {
                f.OwnerForm = this;

                var viewModel = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });

                f.DataContext = viewModel;

                f.ShowDialog();
            }
        }

        /// <summary>
        /// Uses AccessManager.CompanyID, whereas the other remote calls in this form pass
        /// NORDABEXInit.CompanyID.
        /// </summary>
        private NORDABEX.UMS.Shared.Models.AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke<ICodeLibrary, NORDABEX.UMS.Shared.Models.AccountingType>(objCodeLib =>
            {
                return objCodeLib.GetAccountingType(AccessManager.CompanyID);
            });
        }

        /// <summary>
        /// Reloads only the active charge-related GL codes. These are the same kind created by the
        /// two lookup paths.
        /// </summary>
        private void LoadGLCodeGroup()
        {
            // Replaces dtbGLCodeDetails with the service's list for this company and the Normal
            // type.
            dtbGLCodeDetails = RemoteObjects.Invoke<ICompanyUtils, DataTable>((objMiscFeePopulate) =>
            {
                return objMiscFeePopulate.ListGLCodeGroupsOnType(NORDABEXInit.CompanyID, 1, (int)NORDABEX.UMS.Shared.Models.GLCodeTypeType.Normal);
            });
            lcgGLCodeID.AddBlankRow = true;
            // Unlike PrePopulateCombo, this binds even an empty table, which clears the old
            // choices.
            lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
        }

        /// <summary>
        /// Handles all five tax buttons. The sender picks the tax type passed to the child form; a
        /// sender that matches none leaves the type at 0.
        /// </summary>
        private void btnCityTx_Click(object sender, EventArgs e)
        {
            try
            {
                int intTaxType = 0;
                if (sender == btnCityTx)
                    intTaxType = (int)CommonTaxType.City;
                else if (sender == btnFedTx)
                    intTaxType = (int)CommonTaxType.Federal;
                else if (sender == btnCountyTx)
                    intTaxType = (int)CommonTaxType.County;
                else if (sender == btnStateTx)
                    intTaxType = (int)CommonTaxType.State;
                else if (sender == btnOtherTx)
                    intTaxType = (int)CommonTaxType.Other;
                // The tax code dialog always opens in Add mode, centred on this form.
                using (EditTaxCode frmTaxInfo = new EditTaxCode())
                {
                    frmTaxInfo.StartPosition = FormStartPosition.CenterParent;
                    frmTaxInfo.FormMode = NordabexFormMode.Add;
                    frmTaxInfo.TaxType = intTaxType;
                    frmTaxInfo.FormID = 141;
                    frmTaxInfo.ShowDialog(this);

                    // A nonzero intTaxID after the dialog closes means a code was saved;
                    // cancelling leaves every combo untouched.
                    if (frmTaxInfo.intTaxID != 0)
                    {
                        #region Refresh Combo
                        // The whole prepopulate set is fetched again, but only the table for the
                        // clicked level is rebound below.
                        DataSet dstPrePopulate = RemoteObjects.Invoke<ICompanyUtils, DataSet>((objMiscFeePopulate) =>
                        {
                            return objMiscFeePopulate.MiscellaneousFeePrePopulate(NORDABEXInit.CompanyID);
                        });
                        if (sender == btnCityTx)
                        {
                            DataTable dtbCity = dstPrePopulate.Tables["City"];
                            lcgCityTaxID.Bind(dtbCity, "TaxCode", "TaxID", "Tax");
                            // The combo is focused first, then given the new ID, so the new code
                            // shows as selected.
                            lcgCityTaxID.Focus();
                            lcgCityTaxID.ComboBoxSelectedValue = frmTaxInfo.intTaxID;
                        }
                        else if (sender == btnFedTx)
                        {
                            DataTable dtbFederal = dstPrePopulate.Tables["Federal"];
                            lcgFederalTaxID.Bind(dtbFederal, "TaxCode", "TaxID", "Tax");
                            lcgFederalTaxID.Focus();
                            lcgFederalTaxID.ComboBoxSelectedValue = frmTaxInfo.intTaxID;
                        }
                        else if (sender == btnCountyTx)
                        {
                            DataTable dtbCounty = dstPrePopulate.Tables["County"];
                            lcgCountyTaxID.Bind(dtbCounty, "TaxCode", "TaxID", "Tax");
                            lcgCountyTaxID.Focus();
                            lcgCountyTaxID.ComboBoxSelectedValue = frmTaxInfo.intTaxID;
                        }
                        else if (sender == btnStateTx)
                        {
                            DataTable dtbState = dstPrePopulate.Tables["State"];
                            lcgStateTaxID.Bind(dtbState, "TaxCode", "TaxID", "Tax");
                            lcgStateTaxID.Focus();
                            lcgStateTaxID.ComboBoxSelectedValue = frmTaxInfo.intTaxID;
                        }
                        else if (sender == btnOtherTx)
                        {
                            DataTable dtbOther = dstPrePopulate.Tables["Other"];
                            lcgOtherTaxID.Bind(dtbOther, "TaxCode", "TaxID", "Tax");
                            lcgOtherTaxID.Focus();
                            lcgOtherTaxID.ComboBoxSelectedValue = frmTaxInfo.intTaxID;
                        }
                        #endregion
                    }

                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the code box is forced to upper case, and only when the setting is on; it is never
        /// switched back to normal here.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgMiscCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        #endregion
    }
}
