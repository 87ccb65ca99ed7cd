/*
 * Edit dialog for one work order code record. PreLoadData fills every lookup combo from a single
 * remote prepopulate call and disables the tax lookups the company does not calculate. In add mode
 * it then builds a blank record; in edit mode it fetches the stored record by ID. Save stamps
 * user, company and, when adding, the date onto the first row of tblWorkOrderCode, then sends
 * GetXML() to the remote create or edit call. The lookup buttons open child add dialogs, rebind
 * the matching combo and select the new entry. intWorkOrderCodeID links loading, saving and the
 * WorkOrderCodeID property.
 */
using System;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.ExceptionManager;
using System.ComponentModel;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using System.Drawing;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Base edit form hooks used here: PreLoadData loads the data and Save persists it; both return
    /// false after they have already shown the error to the user.
    /// </summary>
    public class EditWorkOrderCode : NordabexBaseEditForm
    {
        #region "variables"
        private IContainer components;
        private NordabexLblComboGrp lcgGLCodeID;
        private NordabexLblComboGrp lcgMeterDispositionID;
        private NordabexLblStrTxtGrp ltgWorkOrderCode;
        private NordabexLblCurTxtGrp ltgWorkOrderCost;
        private NordabexLblStrTxtGrp ltgWorkOrder;
        private NordabexCheckBox chkIsActive;
        private NordabexLblComboGrp lcgOtherTaxID;
        private NordabexLblComboGrp lcgFederalTaxID;
        private NordabexLblComboGrp lcgStateTaxID;
        private NordabexLblComboGrp lcgCountyTaxID;
        private NordabexTabPage tpgGeneral;
        private NordabexGroupBox grpGeneralLedger;
        private NordabexTabPage tpgTaxDetail;
        private NordabexGroupBox grpTaxes;
        private NordabexTabControl tabEditWorkOrderCode;
        private NordabexLblComboGrp lcgCityTaxID;
        private NordabexGroupBox grpWorkOrderDet;
        private NordabexButtonBase btnGlCodeLookUp;
        private NordabexButtonBase btnCity;
        private NordabexButtonBase btnCounty;
        private NordabexButtonBase btnState;
        private NordabexButtonBase btnFederal;
        private NordabexButtonBase btnOther;

        /// <summary>
        /// Stays 0 until edit mode reads it from the incoming row, or until an add-mode Save stores
        /// the ID returned by the create call.
        /// </summary>
        private int intWorkOrderCodeID = 0;
        /// <summary>
        /// Record being edited; PreLoadData replaces this initial empty table in both add and edit
        /// mode.
        /// </summary>
        private DataTable dtbWorkOrdercode = new DataTable();
        /// <summary>
        /// GL code group rows bound to lcgGLCodeID; RefreshGLCodes takes the highest GLCodeID in
        /// this table to pick the newly added group.
        /// </summary>
        private DataTable dtbGLCodeDetails = new DataTable();


        #endregion "variables"

        #region "constructor"
        public EditWorkOrderCode()
        {
            InitializeComponent();
            // Maps the form's cancel action to the Cancel button of the shared OK/Cancel group.
            base.CancelButton = ocgOKCancel.NordabexCancelBtn;
        }
        #endregion "constructor"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                // The record table is released only on the disposing path, together with the
                // designer components.
                if (dtbWorkOrdercode != null) dtbWorkOrdercode.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// All five tax lookup buttons share btnCity_Click, which tells them apart by sender. The
        /// charge field accepts 0 up to the largest decimal value, with two decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tabEditWorkOrderCode = new NordabexTabControl(components);
            tpgGeneral = new NordabexTabPage(components);
            grpGeneralLedger = new NordabexGroupBox(components);
            lcgGLCodeID = new NordabexLblComboGrp();
            btnGlCodeLookUp = new NordabexButtonBase();
            grpWorkOrderDet = new NordabexGroupBox(components);
            lcgMeterDispositionID = new NordabexLblComboGrp();
            ltgWorkOrderCode = new NordabexLblStrTxtGrp();
            ltgWorkOrderCost = new NordabexLblCurTxtGrp();
            ltgWorkOrder = new NordabexLblStrTxtGrp();
            chkIsActive = new NordabexCheckBox(components);
            tpgTaxDetail = new NordabexTabPage(components);
            grpTaxes = new NordabexGroupBox(components);
            btnOther = new NordabexButtonBase();
            btnFederal = new NordabexButtonBase();
            btnState = new NordabexButtonBase();
            btnCounty = new NordabexButtonBase();
            btnCity = new NordabexButtonBase();
            lcgOtherTaxID = new NordabexLblComboGrp();
            lcgFederalTaxID = new NordabexLblComboGrp();
            lcgStateTaxID = new NordabexLblComboGrp();
            lcgCountyTaxID = new NordabexLblComboGrp();
            lcgCityTaxID = new NordabexLblComboGrp();
            tabEditWorkOrderCode.SuspendLayout();
            tpgGeneral.SuspendLayout();
            grpGeneralLedger.SuspendLayout();
            grpWorkOrderDet.SuspendLayout();
            tpgTaxDetail.SuspendLayout();
            grpTaxes.SuspendLayout();
            this.SuspendLayout();

            // ocgOKCancel
            this.ocgOKCancel.Location = ((System.Drawing.Point)(new System.Drawing.Point(181, 363)));
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 150;
            // 
            // tabEditWorkOrderCode
            // 
            this.tabEditWorkOrderCode.Controls.Add(this.tpgGeneral);
            this.tabEditWorkOrderCode.Controls.Add(this.tpgTaxDetail);
            this.tabEditWorkOrderCode.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 10)));
            this.tabEditWorkOrderCode.Name = "tabEditWorkOrderCode";
            this.tabEditWorkOrderCode.SelectedIndex = 0;
            this.tabEditWorkOrderCode.Size = ((System.Drawing.Size)(new System.Drawing.Size(326, 338)));
            this.tabEditWorkOrderCode.TabIndex = 1;
            this.tabEditWorkOrderCode.Tag = "tabEditWorkOrderCode";
            // 
            // tpgGeneral
            // 
            this.tpgGeneral.Controls.Add(this.grpGeneralLedger);
            this.tpgGeneral.Controls.Add(this.grpWorkOrderDet);
            this.tpgGeneral.Location = ((System.Drawing.Point)(new System.Drawing.Point(4, 22)));
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.Size = ((System.Drawing.Size)(new System.Drawing.Size(318, 312)));
            this.tpgGeneral.TabIndex = 0;
            this.tpgGeneral.Tag = "tpgGeneral";
            this.tpgGeneral.Text = "General";
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.Controls.Add(this.lcgGLCodeID);
            this.grpGeneralLedger.Controls.Add(this.btnGlCodeLookUp);
            this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralLedger.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 235)));
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = ((System.Drawing.Size)(new System.Drawing.Size(298, 67)));
            this.grpGeneralLedger.TabIndex = 70;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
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
            this.lcgGLCodeID.ComboBoxWidth = 90;
            this.lcgGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgGLCodeID.IsMandatory = false;
            this.lcgGLCodeID.IsRequired = false;
            this.lcgGLCodeID.LabelTabIndex = 0;
            this.lcgGLCodeID.LabelText = "Code group:";
            this.lcgGLCodeID.LabelWidth = 64;
            this.lcgGLCodeID.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 20)));
            this.lcgGLCodeID.Name = "lcgGLCodeID";
            this.lcgGLCodeID.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 37)));
            this.lcgGLCodeID.TabIndex = 80;
            this.lcgGLCodeID.Tag = "lcgCodeGroup";
            this.lcgGLCodeID.ViewEnabled = false;
            // 
            // btnGlCodeLookUp
            // 
            this.btnGlCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGlCodeLookUp.Image = null;
            this.btnGlCodeLookUp.Location = ((System.Drawing.Point)(new System.Drawing.Point(110, 35)));
            this.btnGlCodeLookUp.Name = "btnGlCodeLookUp";
            this.btnGlCodeLookUp.SelectNextWhenDisabled = true;
            this.btnGlCodeLookUp.Size = ((System.Drawing.Size)(new System.Drawing.Size(20, 20)));
            this.btnGlCodeLookUp.TabIndex = 45;
            this.btnGlCodeLookUp.TabStop = false;
            this.btnGlCodeLookUp.Tag = "btnLookUp";
            this.btnGlCodeLookUp.Text = "...";
            this.btnGlCodeLookUp.Click += new System.EventHandler(this.btnGlCodeLookUp_Click);
            // 
            // grpWorkOrderDet
            // 
            this.grpWorkOrderDet.Controls.Add(this.lcgMeterDispositionID);
            this.grpWorkOrderDet.Controls.Add(this.ltgWorkOrderCode);
            this.grpWorkOrderDet.Controls.Add(this.ltgWorkOrderCost);
            this.grpWorkOrderDet.Controls.Add(this.ltgWorkOrder);
            this.grpWorkOrderDet.Controls.Add(this.chkIsActive);
            this.grpWorkOrderDet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpWorkOrderDet.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 20)));
            this.grpWorkOrderDet.Name = "grpWorkOrderDet";
            this.grpWorkOrderDet.Size = ((System.Drawing.Size)(new System.Drawing.Size(298, 205)));
            this.grpWorkOrderDet.TabIndex = 10;
            this.grpWorkOrderDet.TabStop = false;
            this.grpWorkOrderDet.Tag = "grpWorkOrderDet";
            this.grpWorkOrderDet.Text = "Work order";
            // 
            // lcgMeterDispositionID
            // 
            this.lcgMeterDispositionID.AddBlankRow = false;
            this.lcgMeterDispositionID.ComboBoxCausesValidation = true;
            this.lcgMeterDispositionID.ComboBoxDataSource = null;
            this.lcgMeterDispositionID.ComboBoxDescriptionMember = "";
            this.lcgMeterDispositionID.ComboBoxDisplayMember = "";
            this.lcgMeterDispositionID.ComboBoxEnabled = true;
            this.lcgMeterDispositionID.ComboBoxItemHeight = 13;
            this.lcgMeterDispositionID.ComboBoxMaxDropDownItems = 8;
            this.lcgMeterDispositionID.ComboBoxMaxLength = 0;
            this.lcgMeterDispositionID.ComboBoxSelectedIndex = -1;
            this.lcgMeterDispositionID.ComboBoxSelectedItem = null;
            this.lcgMeterDispositionID.ComboBoxSelectedText = "";
            this.lcgMeterDispositionID.ComboBoxSelectedValue = null;
            this.lcgMeterDispositionID.ComboBoxShowDescription = false;
            this.lcgMeterDispositionID.ComboBoxSorted = false;
            this.lcgMeterDispositionID.ComboBoxTabIndex = 1;
            this.lcgMeterDispositionID.ComboBoxText = "";
            this.lcgMeterDispositionID.ComboBoxValueMember = "";
            this.lcgMeterDispositionID.ComboBoxWidth = 278;
            this.lcgMeterDispositionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgMeterDispositionID.IsMandatory = true;
            this.lcgMeterDispositionID.IsRequired = false;
            this.lcgMeterDispositionID.LabelTabIndex = 0;
            this.lcgMeterDispositionID.LabelText = "Meter disposition:";
            this.lcgMeterDispositionID.LabelWidth = 90;
            this.lcgMeterDispositionID.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 158)));
            this.lcgMeterDispositionID.Name = "lcgMeterDispositionID";
            this.lcgMeterDispositionID.Size = ((System.Drawing.Size)(new System.Drawing.Size(278, 37)));
            this.lcgMeterDispositionID.TabIndex = 60;
            this.lcgMeterDispositionID.Tag = "lcgMeterDispositionID";
            this.lcgMeterDispositionID.ViewEnabled = false;
            // 
            // ltgWorkOrderCode
            // 
            this.ltgWorkOrderCode.Expression = "";
            this.ltgWorkOrderCode.IsMandatory = true;
            this.ltgWorkOrderCode.IsRequired = false;
            this.ltgWorkOrderCode.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgWorkOrderCode.LabelTabIndex = 0;
            this.ltgWorkOrderCode.LabelText = "Code:";
            this.ltgWorkOrderCode.LabelWidth = 32;
            this.ltgWorkOrderCode.Length = 0;
            this.ltgWorkOrderCode.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 20)));
            this.ltgWorkOrderCode.Name = "ltgWorkOrderCode";
            this.ltgWorkOrderCode.Size = ((System.Drawing.Size)(new System.Drawing.Size(67, 36)));
            this.ltgWorkOrderCode.TabIndex = 20;
            this.ltgWorkOrderCode.Tag = "ltgCode";
            this.ltgWorkOrderCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgWorkOrderCode.TextBoxCausesValidation = true;
            this.ltgWorkOrderCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgWorkOrderCode.TextBoxEnabled = true;
            this.ltgWorkOrderCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgWorkOrderCode.TextBoxHeight = 20;
            this.ltgWorkOrderCode.TextBoxMaxLength = 6;
            this.ltgWorkOrderCode.TextBoxMultiline = false;
            this.ltgWorkOrderCode.TextBoxPasswordChar = '\0';
            this.ltgWorkOrderCode.TextBoxReadOnly = false;
            this.ltgWorkOrderCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgWorkOrderCode.TextBoxTabIndex = 1;
            this.ltgWorkOrderCode.TextBoxText = "";
            this.ltgWorkOrderCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgWorkOrderCode.TextBoxWidth = 67;
            this.ltgWorkOrderCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgWorkOrderCode.ViewEnabled = false;
            // 
            // ltgWorkOrderCost
            // 
            this.ltgWorkOrderCost.AllowNegative = false;
            this.ltgWorkOrderCost.compareValidation = false;
            this.ltgWorkOrderCost.ControlToCompare = null;
            this.ltgWorkOrderCost.IsMandatory = true;
            this.ltgWorkOrderCost.IsRequired = false;
            this.ltgWorkOrderCost.LabelTabIndex = 0;
            this.ltgWorkOrderCost.LabelText = "Charge:";
            this.ltgWorkOrderCost.LabelWidth = 42;
            this.ltgWorkOrderCost.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 112)));
            this.ltgWorkOrderCost.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgWorkOrderCost.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.ltgWorkOrderCost.Name = "ltgWorkOrderCost";
            this.ltgWorkOrderCost.Precision = 12;
            this.ltgWorkOrderCost.Scale = 2;
            this.ltgWorkOrderCost.Size = ((System.Drawing.Size)(new System.Drawing.Size(110, 36)));
            this.ltgWorkOrderCost.TabIndex = 50;
            this.ltgWorkOrderCost.Tag = "ltgCharge";
            this.ltgWorkOrderCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgWorkOrderCost.TextBoxCausesValidation = true;
            this.ltgWorkOrderCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgWorkOrderCost.TextBoxEnabled = true;
            this.ltgWorkOrderCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgWorkOrderCost.TextBoxHeight = 20;
            this.ltgWorkOrderCost.TextBoxMaxLength = 16;
            this.ltgWorkOrderCost.TextBoxMultiline = false;
            this.ltgWorkOrderCost.TextBoxPasswordChar = '\0';
            this.ltgWorkOrderCost.TextBoxReadOnly = false;
            this.ltgWorkOrderCost.TextBoxTabIndex = 1;
            this.ltgWorkOrderCost.TextBoxText = "0.00";
            this.ltgWorkOrderCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgWorkOrderCost.TextBoxWidth = 110;
            this.ltgWorkOrderCost.ValueToCompare = null;
            // 
            // ltgWorkOrder
            // 
            this.ltgWorkOrder.Expression = "";
            this.ltgWorkOrder.IsMandatory = true;
            this.ltgWorkOrder.IsRequired = false;
            this.ltgWorkOrder.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgWorkOrder.LabelTabIndex = 0;
            this.ltgWorkOrder.LabelText = "Description:";
            this.ltgWorkOrder.LabelWidth = 62;
            this.ltgWorkOrder.Length = 0;
            this.ltgWorkOrder.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 66)));
            this.ltgWorkOrder.Name = "ltgWorkOrder";
            this.ltgWorkOrder.Size = ((System.Drawing.Size)(new System.Drawing.Size(278, 36)));
            this.ltgWorkOrder.TabIndex = 40;
            this.ltgWorkOrder.Tag = "ltgDescription";
            this.ltgWorkOrder.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgWorkOrder.TextBoxCausesValidation = true;
            this.ltgWorkOrder.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgWorkOrder.TextBoxEnabled = true;
            this.ltgWorkOrder.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgWorkOrder.TextBoxHeight = 20;
            this.ltgWorkOrder.TextBoxMaxLength = 25;
            this.ltgWorkOrder.TextBoxMultiline = false;
            this.ltgWorkOrder.TextBoxPasswordChar = '\0';
            this.ltgWorkOrder.TextBoxReadOnly = false;
            this.ltgWorkOrder.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgWorkOrder.TextBoxTabIndex = 1;
            this.ltgWorkOrder.TextBoxText = "";
            this.ltgWorkOrder.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgWorkOrder.TextBoxWidth = 278;
            this.ltgWorkOrder.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgWorkOrder.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = ((System.Drawing.Point)(new System.Drawing.Point(87, 38)));
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = ((System.Drawing.Size)(new System.Drawing.Size(100, 15)));
            this.chkIsActive.TabIndex = 30;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            // 
            // tpgTaxDetail
            // 
            this.tpgTaxDetail.Controls.Add(this.grpTaxes);
            this.tpgTaxDetail.Location = ((System.Drawing.Point)(new System.Drawing.Point(4, 22)));
            this.tpgTaxDetail.Name = "tpgTaxDetail";
            this.tpgTaxDetail.Size = ((System.Drawing.Size)(new System.Drawing.Size(318, 312)));
            this.tpgTaxDetail.TabIndex = 1;
            this.tpgTaxDetail.Tag = "tpgTaxDetail";
            this.tpgTaxDetail.Text = "Tax Detail";
            // 
            // grpTaxes
            // 
            this.grpTaxes.Controls.Add(this.btnOther);
            this.grpTaxes.Controls.Add(this.btnFederal);
            this.grpTaxes.Controls.Add(this.btnState);
            this.grpTaxes.Controls.Add(this.btnCounty);
            this.grpTaxes.Controls.Add(this.btnCity);
            this.grpTaxes.Controls.Add(this.lcgOtherTaxID);
            this.grpTaxes.Controls.Add(this.lcgFederalTaxID);
            this.grpTaxes.Controls.Add(this.lcgStateTaxID);
            this.grpTaxes.Controls.Add(this.lcgCountyTaxID);
            this.grpTaxes.Controls.Add(this.lcgCityTaxID);
            this.grpTaxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTaxes.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 20)));
            this.grpTaxes.Name = "grpTaxes";
            this.grpTaxes.Size = ((System.Drawing.Size)(new System.Drawing.Size(298, 161)));
            this.grpTaxes.TabIndex = 90;
            this.grpTaxes.TabStop = false;
            this.grpTaxes.Tag = "grpTaxes";
            this.grpTaxes.Text = "Taxes";
            // 
            // btnOther
            // 
            this.btnOther.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOther.Image = null;
            this.btnOther.Location = ((System.Drawing.Point)(new System.Drawing.Point(235, 84)));
            this.btnOther.Name = "btnOther";
            this.btnOther.SelectNextWhenDisabled = true;
            this.btnOther.Size = ((System.Drawing.Size)(new System.Drawing.Size(20, 20)));
            this.btnOther.TabIndex = 145;
            this.btnOther.Tag = "btnLookUp";
            this.btnOther.Text = "...";
            this.btnOther.TabStop = false;
            this.btnOther.Click += new System.EventHandler(this.btnCity_Click);
            // 
            // btnFederal
            // 
            this.btnFederal.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFederal.Image = null;
            this.btnFederal.Location = ((System.Drawing.Point)(new System.Drawing.Point(235, 36)));
            this.btnFederal.Name = "btnFederal";
            this.btnFederal.SelectNextWhenDisabled = true;
            this.btnFederal.Size = ((System.Drawing.Size)(new System.Drawing.Size(20, 20)));
            this.btnFederal.TabIndex = 144;
            this.btnFederal.Tag = "btnLookUp";
            this.btnFederal.Text = "...";
            this.btnFederal.TabStop = false;
            this.btnFederal.Click += new System.EventHandler(this.btnCity_Click);
            // 
            // btnState
            // 
            this.btnState.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnState.Image = null;
            this.btnState.Location = ((System.Drawing.Point)(new System.Drawing.Point(107, 131)));
            this.btnState.Name = "btnState";
            this.btnState.SelectNextWhenDisabled = true;
            this.btnState.Size = ((System.Drawing.Size)(new System.Drawing.Size(20, 20)));
            this.btnState.TabIndex = 143;
            this.btnState.Tag = "btnLookUp";
            this.btnState.Text = "...";
            this.btnState.TabStop = false;
            this.btnState.Click += new System.EventHandler(this.btnCity_Click);
            //
            // btnCounty
            //
            this.btnCounty.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCounty.Image = null;
            this.btnCounty.Location = ((System.Drawing.Point)(new System.Drawing.Point(105, 84)));
            this.btnCounty.Name = "btnCounty";
            this.btnCounty.SelectNextWhenDisabled = true;
            this.btnCounty.Size = ((System.Drawing.Size)(new System.Drawing.Size(20, 20)));
            this.btnCounty.TabIndex = 142;
            this.btnCounty.Tag = "btnLookUp";
            this.btnCounty.Text = "...";
            this.btnCounty.TabStop = false;
            this.btnCounty.Click += new System.EventHandler(this.btnCity_Click);
            //
            // btnCity
            //
            this.btnCity.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCity.Image = null;
            this.btnCity.Location = ((System.Drawing.Point)(new System.Drawing.Point(105, 36)));
            this.btnCity.Name = "btnCity";
            this.btnCity.SelectNextWhenDisabled = true;
            this.btnCity.Size = ((System.Drawing.Size)(new System.Drawing.Size(20, 20)));
            this.btnCity.TabIndex = 141;
            this.btnCity.Tag = "btnLookUp";
            this.btnCity.Text = "...";
            this.btnCity.TabStop = false;
            this.btnCity.Click += new System.EventHandler(this.btnCity_Click);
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
            this.lcgOtherTaxID.LabelText = "Other:";
            this.lcgOtherTaxID.LabelWidth = 35;
            this.lcgOtherTaxID.Location = ((System.Drawing.Point)(new System.Drawing.Point(140, 67)));
            this.lcgOtherTaxID.Name = "lcgOtherTaxID";
            this.lcgOtherTaxID.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 37)));
            this.lcgOtherTaxID.TabIndex = 140;
            this.lcgOtherTaxID.Tag = "lcgOtherTaxID";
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
            this.lcgFederalTaxID.LabelText = "Federal:";
            this.lcgFederalTaxID.LabelWidth = 44;
            this.lcgFederalTaxID.Location = ((System.Drawing.Point)(new System.Drawing.Point(140, 20)));
            this.lcgFederalTaxID.Name = "lcgFederalTaxID";
            this.lcgFederalTaxID.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 37)));
            this.lcgFederalTaxID.TabIndex = 130;
            this.lcgFederalTaxID.Tag = "lcgFederalTaxID";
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
            this.lcgStateTaxID.LabelText = "State:";
            this.lcgStateTaxID.LabelWidth = 33;
            this.lcgStateTaxID.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 114)));
            this.lcgStateTaxID.Name = "lcgStateTaxID";
            this.lcgStateTaxID.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 37)));
            this.lcgStateTaxID.TabIndex = 120;
            this.lcgStateTaxID.Tag = "lcgStateTaxID";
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
            this.lcgCountyTaxID.LabelText = "County:";
            this.lcgCountyTaxID.LabelWidth = 42;
            this.lcgCountyTaxID.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 67)));
            this.lcgCountyTaxID.Name = "lcgCountyTaxID";
            this.lcgCountyTaxID.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 37)));
            this.lcgCountyTaxID.TabIndex = 110;
            this.lcgCountyTaxID.Tag = "lcgCountyTaxID";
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
            this.lcgCityTaxID.LabelText = "City:";
            this.lcgCityTaxID.LabelWidth = 26;
            this.lcgCityTaxID.Location = ((System.Drawing.Point)(new System.Drawing.Point(10, 20)));
            this.lcgCityTaxID.Name = "lcgCityTaxID";
            this.lcgCityTaxID.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 37)));
            this.lcgCityTaxID.TabIndex = 100;
            this.lcgCityTaxID.Tag = "lcgCityTaxID";
            this.lcgCityTaxID.ViewEnabled = false;
            // 
            // EditWorkOrderCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = ((System.Drawing.Size)(new System.Drawing.Size(346, 393)));
            this.Controls.Add(this.tabEditWorkOrderCode);
            this.Name = "EditWorkOrderCode";
            this.Tag = "EditWorkOrderCode";
            this.Text = "Edit Work Order Code ";
            this.Controls.SetChildIndex(this.tabEditWorkOrderCode, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.tabEditWorkOrderCode.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.grpGeneralLedger.ResumeLayout(false);
            this.grpWorkOrderDet.ResumeLayout(false);
            this.tpgTaxDetail.ResumeLayout(false);
            this.grpTaxes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion "Windows Form Designer generated code"

        #region "overrides"

        /// <summary>
        /// Steps run in this order: text casing, combo data, tax enable state, then the
        /// mode-specific record load. Returns true on success; a failure shows a message and
        /// returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            // Sets the casing before any data is bound so that loaded and typed codes display the
            // same way.
            DisplayTextInUpperCase();

            try
            {
                //Load Control Data
                PopulateCombo();

                // Runs after PopulateCombo, so the disabled tax combos are already bound but
                // cannot be changed.
                EnableComboControl();
                if (base.FormMode == ADD_MODE)
                {
                    // The new record starts from the first row that BuildDataSource returns;
                    // Rows[0] requires that at least one row exists.
                    dtbWorkOrdercode = base.BuildDataSource("WorkOrderCode");
                    dtbWorkOrdercode.TableName = "tblWorkOrderCode";

                    // The check avoids a duplicate-column exception if the built table already has
                    // a Mode column.
                    if (!dtbWorkOrdercode.Columns.Contains("Mode"))
                    {
                        dtbWorkOrdercode.Columns.Add(new DataColumn("Mode", typeof(System.Int32)));
                    }
                    dtbWorkOrdercode.Rows[0]["Mode"] = ADD_MODE;
                }
                else if (base.FormMode == EDIT_MODE)
                {
                    // Takes the ID from the first row of the table the caller supplied as
                    // DataSource.
                    intWorkOrderCodeID = Convert.ToInt32(((DataTable)DataSource).Rows[0]["WorkOrderCodeID"]);

                    // Reloads the full record from the server instead of using the row the caller
                    // passed.
                    dtbWorkOrdercode = RemoteObjects.Invoke<ICodeLibrary, DataTable>((objCodeLibrary) =>
                        objCodeLibrary.FetchWorkOrderCode(intWorkOrderCodeID));
                    dtbWorkOrdercode.TableName = "tblWorkOrderCode";
                    // Replaces the caller's table so that bindings and Save work on the server
                    // copy.
                    DataSource = dtbWorkOrdercode;

                    SetDataBindings();

                }
                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message; other errors are mapped through
                // CustomMessage as a Save error.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }
        
        /// <summary>
        /// One remote call returns a DataSet keyed by table name: CodeGroup, MeterDispostion, City,
        /// Federal, County, Other and State. Failures are shown here and not rethrown, so
        /// PreLoadData goes on with any combos that were not bound.
        /// </summary>
        private void PopulateCombo()
        {
            DataSet dstComboData = null;
            try
            {
                dstComboData = RemoteObjects.Invoke<ICodeLibraryUtils, DataSet>((objCodeLibUtils) =>
                    objCodeLibUtils.PrepopulateWorkOrderCode(NORDABEXInit.CompanyID));

                // Kept in a field because RefreshGLCodes later replaces it and searches it.
                dtbGLCodeDetails = dstComboData.Tables["CodeGroup"];

                // The blank row lets the GL group stay unset when it is not mandatory.
                lcgGLCodeID.AddBlankRow = true;
                lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");

                // The table key is spelled "MeterDispostion" and must match the DataSet exactly.
                // This is the only combo here that gets no blank row.
                lcgMeterDispositionID.Bind(dstComboData.Tables["MeterDispostion"], "MeterDisposition", "MeterDispositionID");

                // Each tax combo gets a blank row so that its tax can be left unset.
                lcgCityTaxID.AddBlankRow = true;
                lcgCityTaxID.Bind(dstComboData.Tables["City"], "TaxCode", "TaxID", "Tax");

                lcgFederalTaxID.AddBlankRow = true;
                lcgFederalTaxID.Bind(dstComboData.Tables["Federal"], "TaxCode", "TaxID", "Tax");

                lcgCountyTaxID.AddBlankRow = true;
                lcgCountyTaxID.Bind(dstComboData.Tables["County"], "TaxCode", "TaxID", "Tax");

                lcgOtherTaxID.AddBlankRow = true;
                lcgOtherTaxID.Bind(dstComboData.Tables["Other"], "TaxCode", "TaxID", "Tax");

                lcgStateTaxID.AddBlankRow = true;
                lcgStateTaxID.Bind(dstComboData.Tables["State"], "TaxCode", "TaxID", "Tax");

                return;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Populate), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Only drops the local reference; the DataSet is not disposed here.
                dstComboData = null;
            }


        }

        /// <summary>
        /// Each tax flag that is off disables both its combo and its lookup button. Nothing here
        /// enables them again.
        /// </summary>
        private void EnableComboControl()
        {
            if (!NORDABEXInit.WillCalcCityTax)
            {
                lcgCityTaxID.ComboBoxEnabled = false;
                btnCity.Enabled = false;
            }

            if (!NORDABEXInit.WillCalcFedTax)
            {
                lcgFederalTaxID.ComboBoxEnabled = false;
                btnFederal.Enabled = false;
            }

            if (!NORDABEXInit.WillCalcCountyTax)
            {
                lcgCountyTaxID.ComboBoxEnabled = false;
                btnCounty.Enabled = false;
            }

            if (!NORDABEXInit.WillCalcOtherTax)
            {
                lcgOtherTaxID.ComboBoxEnabled = false;
                btnOther.Enabled = false;
            }

            if (!NORDABEXInit.WillCalcStateTax)
            {
                lcgStateTaxID.ComboBoxEnabled = false;
                btnState.Enabled = false;
            }

            // Initialize isRequired checker for GLCodeID
            var isGLRequired = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
            // GL is mandatory only when the accounting interface is licensed, not expired, and GL
            // is required to post. For example, a licensed but expired interface makes it
            // optional.
            lcgGLCodeID.IsMandatory = isGLRequired;
            lcgGLCodeID.CausesValidation = isGLRequired;
        }
        /// <summary>
        /// Reads DataSource as a DataSet containing tblWorkOrderCode and adds any missing audit
        /// columns before writing to row 0. Only add mode sets DateAltered. Failures show a message
        /// and return false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // These checks let Save run again after a failed attempt without adding the
                // columns a second time.
                if (!((DataSet)DataSource).Tables["tblWorkOrderCode"].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables["tblWorkOrderCode"].Columns.Add(new DataColumn("UserAltered", typeof(System.Int32)));
                }

                if (!((DataSet)DataSource).Tables["tblWorkOrderCode"].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables["tblWorkOrderCode"].Columns.Add(new DataColumn("CompanyID", typeof(System.Int32)));
                }

                if (!((DataSet)DataSource).Tables["tblWorkOrderCode"].Columns.Contains("DateAltered"))
                {
                    ((DataSet)DataSource).Tables["tblWorkOrderCode"].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                }

                ((DataSet)DataSource).Tables["tblWorkOrderCode"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                ((DataSet)DataSource).Tables["tblWorkOrderCode"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;

                // Add mode stores the new ID returned by the create call; edit mode sends the same
                // XML to the edit call and expects no result.
                if (base.FormMode == ADD_MODE)
                {
                    ((DataSet)DataSource).Tables["tblWorkOrderCode"].Rows[0]["DateAltered"] = DateTime.Now;

                    // After a successful add, callers can read the new ID through WorkOrderCodeID.
                    intWorkOrderCodeID = RemoteObjects.Invoke<ICodeLibrary, int>((objCodeLibrary) =>
                        objCodeLibrary.CreateWorkOrderCode(GetXML()));
                    
                }
                else
                {
                    RemoteObjects.Invoke<ICodeLibrary>((objCodeLibrary) =>
                        objCodeLibrary.EditWorkOrderCode(GetXML()));
                }

                return true;

            }
            catch (FacadeException ex)
            {
                // For facade errors, the exception, eprValidate and this form all go to
                // CustomMessage.Get.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion "overrides"

        #region "properties"
        /// <summary>
        /// Returns 0 in add mode until Save has succeeded.
        /// </summary>
        protected internal int WorkOrderCodeID
        {
            get { return intWorkOrderCodeID; }
        }
        #endregion "properties"

        #region "events"
        /// <summary>
        /// If accounting is not Advanced, opens EditGLCodeDetails in add mode with GLType 1. If it
        /// is Advanced, opens the advanced window for an Income code. Any exception is shown as its
        /// raw message.
        /// </summary>
        private void btnGlCodeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks the server for the accounting type on every click.
                if (GetAccountingType() != AccountingType.Advanced)
                {
                    // The using block disposes the child form after its dialog closes.
                    using (EditGLCodeDetails objForm = new EditGLCodeDetails())
                    {
                        // Set the Parent Form of the Child window.
                        objForm.FormParent = this;

                        // Pass the operation as Add Mode to Child window.
                        objForm.FormMode = ADD_MODE;
                        objForm.GLType = 1;

                        // Display the New Form.
                        if (objForm.ShowDialog(this) == DialogResult.OK)
                        {
                            // Recursive search by control name. If the child's Active box is
                            // unchecked, no refresh happens, so an inactive new code is never
                            // selected.
                            if (objForm.Controls.Find("chkIsActive", true).Length > 0
                                && !((NordabexCheckBox)objForm.Controls.Find("chkIsActive", true)[0]).Checked)
                            {
                                return;
                            }

                            RefreshGLCodes();
                        }
                    }
                }
                else
                {
                    // The advanced window's result is not checked, so the list refreshes even
                    // after a cancel.
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Income);
                    RefreshGLCodes();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the GL list and then selects the highest GLCodeID, on the rule that the newest
        /// group has the largest ID. For example, with IDs 3, 7 and 12 it selects 12. Change
        /// listeners are notified even when the list is empty.
        /// </summary>
        private void RefreshGLCodes()
        {
            //Load GL Code Group
            LoadGLCodeGroup();

            //Select the newly added
            if (dtbGLCodeDetails.Rows.Count > 0)
            {
                // Compute returns an object. The row-count check above ensures the table has at
                // least one row.
                object maxGLId = dtbGLCodeDetails.Compute("Max(GLCodeID)", "");
                lcgGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxGLId);
                lcgGLCodeID.Focus();
            }

            base.NotifyStateChange();
        }

        /// <summary>
        /// Builds the view model with the given GL code type and shows the window modally, owned by
        /// this form.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (var form = new EditAdvancedAccountingGLCodeWindow())
            {
                form.OwnerForm = this;
                var vm = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel()
                {
                    GLCodeType = GLCodeType
                });

                form.DataContext = vm;

                form.ShowDialog();
            }
        }

        /// <summary>
        /// Uses AccessManager.CompanyID, while the other remote calls in this form use
        /// NORDABEXInit.CompanyID.
        /// </summary>
        private AccountingType GetAccountingType()
        {
            AccountingType type = RemoteObjects.Invoke<ICodeLibrary, AccountingType>((objCodeLibrary) =>
                objCodeLibrary.GetAccountingType(AccessManager.CompanyID));

            return type;
        }

        /// <summary>
        /// Replaces dtbGLCodeDetails with Income groups only, so later Max(GLCodeID) lookups search
        /// only that list.
        /// </summary>
        private void LoadGLCodeGroup()
        {
            dtbGLCodeDetails = RemoteObjects.Invoke<ICompanyUtils, DataTable>((objCompanyUtils) =>
                objCompanyUtils.ListGLCodeGroupsOnType(NORDABEXInit.CompanyID, (int)GLCodeTypeType.Income, 1));

            lcgGLCodeID.AddBlankRow = true;
            lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
        }

        /// <summary>
        /// Shared click handler for the five tax lookup buttons. The sender picks the tax type
        /// passed to EditTaxCode; a sender that matches no button leaves it at 0. After OK, the
        /// whole prepopulate DataSet is fetched again, but only the clicked button's combo is
        /// rebound and set to the child's new intTaxID.
        /// </summary>
        private void btnCity_Click(object sender, EventArgs e)
        {
            try
            {
                using (Forms.Company.EditTaxCode objForm = new Forms.Company.EditTaxCode())
                {
                    int taxType = 0;

                    if (sender == this.btnCity) { taxType = (int)Enumerations.TaxType.City; }
                    else if (sender == this.btnFederal) { taxType = (int)Enumerations.TaxType.Federal; }
                    else if (sender == this.btnCounty) { taxType = (int)Enumerations.TaxType.County; }
                    else if (sender == this.btnState) { taxType = (int)Enumerations.TaxType.State; }
                    else if (sender == this.btnOther) { taxType = (int)Enumerations.TaxType.Other; }

                    objForm.StartPosition = FormStartPosition.CenterParent;
                    objForm.FormMode = ADD_MODE;
                    objForm.FormParent = this;
                    // The child dialog receives this form's FormID.
                    objForm.FormID = base.FormID;
                    objForm.TaxType = taxType;

                    if (objForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Repeats the PopulateCombo call so the new tax code appears in the fresh
                        // table.
                        DataSet dsTemp = RemoteObjects.Invoke<ICodeLibraryUtils, DataSet>((objCodeLibraryUtils) =>
                             objCodeLibraryUtils.PrepopulateWorkOrderCode(NORDABEXInit.CompanyID));

                        if (sender == this.btnCity)
                        {
                            DataTable dtb = dsTemp.Tables["City"];
                            lcgCityTaxID.Bind(dtb, "TaxCode", "TaxID", "Tax");
                            lcgCityTaxID.ComboBoxSelectedValue = objForm.intTaxID;
                            lcgCityTaxID.Focus();
                        }
                        else if (sender == this.btnFederal)
                        {
                            DataTable dtb = dsTemp.Tables["Federal"];
                            lcgFederalTaxID.Bind(dtb, "TaxCode", "TaxID", "Tax");
                            lcgFederalTaxID.ComboBoxSelectedValue = objForm.intTaxID;
                            lcgFederalTaxID.Focus();
                        }
                        else if (sender == this.btnCounty)
                        {
                            DataTable dtb = dsTemp.Tables["County"];
                            lcgCountyTaxID.Bind(dtb, "TaxCode", "TaxID", "Tax");
                            lcgCountyTaxID.ComboBoxSelectedValue = objForm.intTaxID;
                            lcgCountyTaxID.Focus();
                        }
                        else if (sender == this.btnState)
                        {
                            DataTable dtb = dsTemp.Tables["State"];
                            lcgStateTaxID.Bind(dtb, "TaxCode", "TaxID", "Tax");
                            lcgStateTaxID.ComboBoxSelectedValue = objForm.intTaxID;
                            lcgStateTaxID.Focus();
                        }
                        else if (sender == this.btnOther)
                        {
                            DataTable dtb = dsTemp.Tables["Other"];
                            lcgOtherTaxID.Bind(dtb, "TaxCode", "TaxID", "Tax");
                            lcgOtherTaxID.ComboBoxSelectedValue = objForm.intTaxID;
                            lcgOtherTaxID.Focus();
                        }

                        // Signals the base form that the selection changed.
                        base.NotifyStateChange();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion "events"

        #region "PRIVATE METHODS"

        /// <summary>
        /// Applies only to the code field. When the global flag is off, the designer's Normal
        /// casing stays.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            //If TextInUpperCase set true
            if (NORDABEXInit.IsTextUpperCase == true)
            {

                ltgWorkOrderCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;

            }
        }
        #endregion "PRIVATE METHODS"

    }
}
