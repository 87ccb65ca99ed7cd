/*
 * Drives a WinForms dialog that creates or edits a convenience fee, its ordered list of services,
 * its GL code group and five tax codes. PreLoadData fills the lookup combos and loads services
 * (and, in mode 2, the existing fee) from remote ICompany and ICompanyUtils calls, then binds the
 * controls. The user can reorder services, create GL or tax codes in child dialogs, and be
 * redirected to an existing fee for the chosen payment method. Save packs the fee row, the current
 * service order and the services snapshot taken at load into one DataSet. It sends that DataSet as
 * XML to CreateConvenienceFee or EditConvenienceFee, chosen by FormMode.
 */
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using UIElement = System.Windows.UIElement;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
  public class EditconvenienceFee : NordabexBaseEditForm
  {
    private NordabexTabControl tabConvenienceFee;
    private NordabexTabPage tpgFeedtls;
    private NordabexTabPage tpgTaxDtls;
    private NordabexGroupBox grpFeeDetails;
    private NordabexGroupBox grpAmountDtls;
    private NordabexLblStrTxtGrp ltgCode;
    private NordabexLblStrTxtGrp ltgDescription;
    private NordabexLblDecTxtGrp ltgFeePercent;
    private NordabexLblCurTxtGrp ltgFixedAmount;
    private NordabexLblCurTxtGrp ltgMaximumAmount;
    private NordabexLblComboGrp lcgCCMID;
    private NordabexGroupBox grpGeneralLedger;
    private NordabexLblComboGrp lcgGLCodeID;
    private NordabexButtonBase btnLookUp;
    private NordabexGroupBox grpTaxCodes;
    private NordabexLblComboGrp lcgCountyTaxID;
    private NordabexLblComboGrp lcgStateTaxID;
    private NordabexLblComboGrp lcgFederalTaxID;
    private NordabexLblComboGrp lcgOtherTaxID;
    private NordabexButtonBase btnCounty;
    private NordabexButtonBase btnState;
    private NordabexButtonBase btnFederal;
    private NordabexButtonBase btnOther;
    private NordabexLblComboGrp lcgCityTaxID;
    private NordabexButtonBase btnCity;
    private NordabexCheckBox chkIsActive;
    private NordabexCheckBox chkIsAmountOverride;
    private IContainer components;
    private System.Data.DataTable dtbSelected = new System.Data.DataTable("Services");
    private NordabexLblComboGrp lcgPayMethodID;
    private NordabexGroupBox grpApplyToServiceOrder;
    private System.Data.DataTable dtbService = new System.Data.DataTable("Services");
    private int intConvFeeID;
    private bool blnFormLoad;
    private bool blnAdvancedGLCodeSaved;
    private NORDABEX.UMS.FWK.UI.Button.ImageButton btnServicesDown;
    private NORDABEX.UMS.FWK.UI.Button.ImageButton btnServicesUp;
    private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox lstServiceID;
    private NordabexLblCurTxtGrp ltgThresholdAmount;
    private NordabexLblComboGrp lcgServiceFeeThresholdTypeID;
    private NordabexCheckBox chkHasThreshold;
    private System.Windows.Forms.Integration.ElementHost _externalHelpLinkControl;

    /// <summary>
    /// Identifier of the fee being edited. It must be set before PreLoadData runs in mode 2, and it
    /// is also written into the saved fee row and into each service row by SetApplyOrder.
    /// </summary>
    public int ConvFeeID
    {
      get
      {
        return this.intConvFeeID;
      }
      set
      {
        this.intConvFeeID = value;
      }
    }

    /// <summary>
    /// Builds the designer controls first, because the help link is added into grpFeeDetails, which
    /// must already exist. The link's address comes from remote settings through null-conditional
    /// access, so missing settings pass null to CreateWinFormsControl. It sits at (100, 240),
    /// beside chkHasThreshold at (10, 240), and BringToFront draws it above its sibling controls.
    /// </summary>
    public EditconvenienceFee()
    {
      this.InitializeComponent();
      this._externalHelpLinkControl = ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.ServiceFeeThresholdUri);
      this._externalHelpLinkControl.Location = new System.Drawing.Point(100, 240);
      this._externalHelpLinkControl.TabIndex = 83;
      this._externalHelpLinkControl.TabStop = false;
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this._externalHelpLinkControl);
      this._externalHelpLinkControl.BringToFront();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out two tab pages, with fee details, amount, service order and GL on the first and the
    /// five tax combos on the second, and wires every event handler. All five tax buttons share
    /// TaxLookUP, which tells them apart by sender. Code and description are capped at 6 and 25
    /// characters. lstServiceID starts in MultiExtended selection, but the move handlers switch it
    /// to One.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.tabConvenienceFee = new NordabexTabControl(this.components);
      this.tpgFeedtls = new NordabexTabPage(this.components);
      this.grpGeneralLedger = new NordabexGroupBox(this.components);
      this.lcgGLCodeID = new NordabexLblComboGrp();
      this.btnLookUp = new NordabexButtonBase();
      this.grpApplyToServiceOrder = new NordabexGroupBox(this.components);
      this.lstServiceID = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
      this.btnServicesUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
      this.btnServicesDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
      this.grpFeeDetails = new NordabexGroupBox(this.components);
      this.chkHasThreshold = new NordabexCheckBox(this.components);
      this.ltgThresholdAmount = new NordabexLblCurTxtGrp();
      this.lcgServiceFeeThresholdTypeID = new NordabexLblComboGrp();
      this.chkIsActive = new NordabexCheckBox(this.components);
      this.lcgPayMethodID = new NordabexLblComboGrp();
      this.lcgCCMID = new NordabexLblComboGrp();
      this.ltgFixedAmount = new NordabexLblCurTxtGrp();
      this.ltgFeePercent = new NordabexLblDecTxtGrp();
      this.ltgDescription = new NordabexLblStrTxtGrp();
      this.ltgCode = new NordabexLblStrTxtGrp();
      this.grpAmountDtls = new NordabexGroupBox(this.components);
      this.chkIsAmountOverride = new NordabexCheckBox(this.components);
      this.ltgMaximumAmount = new NordabexLblCurTxtGrp();
      this.tpgTaxDtls = new NordabexTabPage(this.components);
      this.grpTaxCodes = new NordabexGroupBox(this.components);
      this.btnFederal = new NordabexButtonBase();
      this.btnOther = new NordabexButtonBase();
      this.btnCounty = new NordabexButtonBase();
      this.btnCity = new NordabexButtonBase();
      this.btnState = new NordabexButtonBase();
      this.lcgStateTaxID = new NordabexLblComboGrp();
      this.lcgOtherTaxID = new NordabexLblComboGrp();
      this.lcgCountyTaxID = new NordabexLblComboGrp();
      this.lcgFederalTaxID = new NordabexLblComboGrp();
      this.lcgCityTaxID = new NordabexLblComboGrp();
      this.eprValidate.BeginInit();
      this.tabConvenienceFee.SuspendLayout();
      this.tpgFeedtls.SuspendLayout();
      this.grpGeneralLedger.SuspendLayout();
      this.grpApplyToServiceOrder.SuspendLayout();
      this.grpFeeDetails.SuspendLayout();
      this.grpAmountDtls.SuspendLayout();
      this.tpgTaxDtls.SuspendLayout();
      this.grpTaxCodes.SuspendLayout();
      this.SuspendLayout();
      this.ocgOKCancel.CancelBtnVisible = true;
      this.ocgOKCancel.Location = new System.Drawing.Point(195, 631);
      this.ocgOKCancel.TabIndex = 150;
      this.tabConvenienceFee.Controls.Add((System.Windows.Forms.Control) this.tpgFeedtls);
      this.tabConvenienceFee.Controls.Add((System.Windows.Forms.Control) this.tpgTaxDtls);
      this.tabConvenienceFee.Location = new System.Drawing.Point(10, 10);
      this.tabConvenienceFee.Name = "tabConvenienceFee";
      this.tabConvenienceFee.SelectedIndex = 0;
      this.tabConvenienceFee.Size = new System.Drawing.Size(343, 618);
      this.tabConvenienceFee.TabIndex = 0;
      this.tpgFeedtls.BackgroundImageLayout = ImageLayout.None;
      this.tpgFeedtls.Controls.Add((System.Windows.Forms.Control) this.grpGeneralLedger);
      this.tpgFeedtls.Controls.Add((System.Windows.Forms.Control) this.grpApplyToServiceOrder);
      this.tpgFeedtls.Controls.Add((System.Windows.Forms.Control) this.grpFeeDetails);
      this.tpgFeedtls.Controls.Add((System.Windows.Forms.Control) this.grpAmountDtls);
      this.tpgFeedtls.Location = new System.Drawing.Point(4, 22);
      this.tpgFeedtls.Name = "tpgFeedtls";
      this.tpgFeedtls.Size = new System.Drawing.Size(335, 592);
      this.tpgFeedtls.TabIndex = 0;
      this.tpgFeedtls.Tag = "tpgFeeDetails";
      this.tpgFeedtls.Text = "Fee Details";
      this.grpGeneralLedger.BackgroundImageLayout = ImageLayout.None;
      this.grpGeneralLedger.Controls.Add((System.Windows.Forms.Control) this.lcgGLCodeID);
      this.grpGeneralLedger.Controls.Add((System.Windows.Forms.Control) this.btnLookUp);
      this.grpGeneralLedger.Location = new System.Drawing.Point(10, 515);
      this.grpGeneralLedger.Name = "grpGeneralLedger";
      this.grpGeneralLedger.Size = new System.Drawing.Size(315, 67);
      this.grpGeneralLedger.TabIndex = 130;
      this.grpGeneralLedger.TabStop = false;
      this.grpGeneralLedger.Text = "General ledger";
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
      this.lcgGLCodeID.ComboBoxTabIndex = 2;
      this.lcgGLCodeID.ComboBoxText = "";
      this.lcgGLCodeID.ComboBoxValueMember = "";
      this.lcgGLCodeID.ComboBoxWidth = 100;
      this.lcgGLCodeID.IsMandatory = true;
      this.lcgGLCodeID.IsRequired = false;
      this.lcgGLCodeID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgGLCodeID.LabelTabIndex = 0;
      this.lcgGLCodeID.LabelText = "GL code group:";
      this.lcgGLCodeID.LabelWidth = 81;
      this.lcgGLCodeID.Location = new System.Drawing.Point(10, 20);
      this.lcgGLCodeID.Name = "lcgGLCodeID";
      this.lcgGLCodeID.SelectedValue = null;
      this.lcgGLCodeID.Size = new System.Drawing.Size(101, 37);
      this.lcgGLCodeID.TabIndex = 140;
      this.lcgGLCodeID.Tag = "lcgCodeGroup";
      this.lcgGLCodeID.ViewEnabled = false;
      this.btnLookUp.BackColor = System.Drawing.Color.Transparent;
      this.btnLookUp.FlatAppearance.BorderSize = 0;
      this.btnLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnLookUp.FlatStyle = FlatStyle.Flat;
      this.btnLookUp.Image = (System.Drawing.Image) Properties.Resources.add_24;
      this.btnLookUp.Location = new System.Drawing.Point(115, 34);
      this.btnLookUp.Name = "btnLookUp";
      this.btnLookUp.ParentElement = (UIElement) null;
      this.btnLookUp.SelectNextWhenDisabled = true;
      this.btnLookUp.Size = new System.Drawing.Size(24, 23);
      this.btnLookUp.TabIndex = 0;
      this.btnLookUp.TabStop = false;
      this.btnLookUp.UseVisualStyleBackColor = false;
      this.btnLookUp.Click += new System.EventHandler(this.btnLookUp_Click);
      this.grpApplyToServiceOrder.BackgroundImageLayout = ImageLayout.None;
      this.grpApplyToServiceOrder.Controls.Add((System.Windows.Forms.Control) this.lstServiceID);
      this.grpApplyToServiceOrder.Controls.Add((System.Windows.Forms.Control) this.btnServicesUp);
      this.grpApplyToServiceOrder.Controls.Add((System.Windows.Forms.Control) this.btnServicesDown);
      this.grpApplyToServiceOrder.Location = new System.Drawing.Point(10, 409);
      this.grpApplyToServiceOrder.Name = "grpApplyToServiceOrder";
      this.grpApplyToServiceOrder.Size = new System.Drawing.Size(315, 100);
      this.grpApplyToServiceOrder.TabIndex = 90;
      this.grpApplyToServiceOrder.TabStop = false;
      this.grpApplyToServiceOrder.Tag = "grpServiceOrder";
      this.grpApplyToServiceOrder.Text = "Apply to service order";
      this.lstServiceID.Location = new System.Drawing.Point(10, 20);
      this.lstServiceID.Name = "lstServiceID";
      this.lstServiceID.SelectionMode = SelectionMode.MultiExtended;
      this.lstServiceID.Size = new System.Drawing.Size(190, 69);
      this.lstServiceID.TabIndex = 100;
      this.lstServiceID.WillNotifyStateChange = true;
      this.lstServiceID.SelectedIndexChanged += new System.EventHandler(this.lstServiceID_SelectedIndexChanged);
      this.btnServicesUp.BackColor = System.Drawing.Color.Transparent;
      this.btnServicesUp.Image = (System.Drawing.Image) Properties.Resources.up_24;
      this.btnServicesUp.Location = new System.Drawing.Point(206, 23);
      this.btnServicesUp.Name = "btnServicesUp";
      this.btnServicesUp.ParentElement = (UIElement) null;
      this.btnServicesUp.SelectNextWhenDisabled = true;
      this.btnServicesUp.Size = new System.Drawing.Size(29, 28);
      this.btnServicesUp.TabIndex = 110;
      this.btnServicesUp.Tag = "btnServicesPODUp";
      this.btnServicesUp.UseVisualStyleBackColor = false;
      this.btnServicesUp.Click += new System.EventHandler(this.btnServicesUp_Click);
      this.btnServicesDown.BackColor = System.Drawing.Color.Transparent;
      this.btnServicesDown.Image = (System.Drawing.Image) Properties.Resources.down_24;
      this.btnServicesDown.Location = new System.Drawing.Point(206, 56);
      this.btnServicesDown.Name = "btnServicesDown";
      this.btnServicesDown.ParentElement = (UIElement) null;
      this.btnServicesDown.SelectNextWhenDisabled = true;
      this.btnServicesDown.Size = new System.Drawing.Size(29, 28);
      this.btnServicesDown.TabIndex = 120;
      this.btnServicesDown.Tag = "btnServicesPODDown";
      this.btnServicesDown.Text = "nordabexButton2";
      this.btnServicesDown.UseVisualStyleBackColor = false;
      this.btnServicesDown.Click += new System.EventHandler(this.btnServicesDown_Click);
      this.grpFeeDetails.BackgroundImageLayout = ImageLayout.None;
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.chkHasThreshold);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.ltgThresholdAmount);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.lcgServiceFeeThresholdTypeID);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.chkIsActive);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.lcgPayMethodID);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.lcgCCMID);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.ltgFixedAmount);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.ltgFeePercent);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.ltgDescription);
      this.grpFeeDetails.Controls.Add((System.Windows.Forms.Control) this.ltgCode);
      this.grpFeeDetails.Location = new System.Drawing.Point(10, 10);
      this.grpFeeDetails.Name = "grpFeeDetails";
      this.grpFeeDetails.Size = new System.Drawing.Size(315, 319);
      this.grpFeeDetails.TabIndex = 10;
      this.grpFeeDetails.TabStop = false;
      this.grpFeeDetails.Text = "Fee details";
      this.chkHasThreshold.AutoSize = true;
      this.chkHasThreshold.FlatStyle = FlatStyle.System;
      this.chkHasThreshold.Location = new System.Drawing.Point(10, 240);
      this.chkHasThreshold.Name = "chkHasThreshold";
      this.chkHasThreshold.Size = new System.Drawing.Size(96, 18);
      this.chkHasThreshold.TabIndex = 82;
      this.chkHasThreshold.Text = "On Threshold";
      this.chkHasThreshold.UseVisualStyleBackColor = false;
      this.chkHasThreshold.CheckedChanged += new System.EventHandler(this.chkHasThreshold_CheckedChanged);
      this.ltgThresholdAmount.AllowNegative = false;
      this.ltgThresholdAmount.LabelText = "Threshold amount:";
      this.ltgThresholdAmount.Location = new System.Drawing.Point(10, 272);
      this.ltgThresholdAmount.MinimumValue = new Decimal(new int[4]
      {
        -1,
        -1,
        -1,
        int.MinValue
      });
      this.ltgThresholdAmount.Name = "ltgThresholdAmount";
      this.ltgThresholdAmount.Precision = (byte) 10;
      this.ltgThresholdAmount.Scale = (byte) 2;
      this.ltgThresholdAmount.Size = new System.Drawing.Size(100, 36);
      this.ltgThresholdAmount.TabIndex = 81;
      this.ltgThresholdAmount.Tag = "ltgThresholdAmount";
      this.lcgServiceFeeThresholdTypeID.Name = "lcgServiceFeeThresholdTypeID";
      this.lcgServiceFeeThresholdTypeID.LabelText = "Threshold calculation type";
      this.lcgServiceFeeThresholdTypeID.Location = new System.Drawing.Point(125, 272);
      this.lcgServiceFeeThresholdTypeID.Size = new System.Drawing.Size(140, 40);
      this.lcgServiceFeeThresholdTypeID.Tag = "lcgServiceFeeThresholdTypeID";
      this.lcgServiceFeeThresholdTypeID.NordabexCombo.Size = new System.Drawing.Size(135, 40);
      this.lcgServiceFeeThresholdTypeID.ComboBoxSelectedValue = null;
      this.lcgServiceFeeThresholdTypeID.SelectedValue = null;
      this.lcgServiceFeeThresholdTypeID.ComboBoxCausesValidation = true;
      this.chkIsActive.AutoSize = true;
      this.chkIsActive.Checked = true;
      this.chkIsActive.CheckState = CheckState.Checked;
      this.chkIsActive.FlatStyle = FlatStyle.System;
      this.chkIsActive.Location = new System.Drawing.Point(146, 81);
      this.chkIsActive.Name = "chkIsActive";
      this.chkIsActive.Size = new System.Drawing.Size(62, 18);
      this.chkIsActive.TabIndex = 40;
      this.chkIsActive.Text = "Active";
      this.chkIsActive.UseVisualStyleBackColor = false;
      this.lcgPayMethodID.AddBlankRow = true;
      this.lcgPayMethodID.ComboBoxCausesValidation = true;
      this.lcgPayMethodID.ComboBoxDataSource = null;
      this.lcgPayMethodID.ComboBoxDescriptionMember = "";
      this.lcgPayMethodID.ComboBoxDisplayMember = "";
      this.lcgPayMethodID.ComboBoxEnabled = true;
      this.lcgPayMethodID.ComboBoxItemHeight = 13;
      this.lcgPayMethodID.ComboBoxMaxDropDownItems = 8;
      this.lcgPayMethodID.ComboBoxMaxLength = 0;
      this.lcgPayMethodID.ComboBoxSelectedIndex = -1;
      this.lcgPayMethodID.ComboBoxSelectedItem = null;
      this.lcgPayMethodID.ComboBoxSelectedText = "";
      this.lcgPayMethodID.ComboBoxSelectedValue = null;
      this.lcgPayMethodID.ComboBoxShowDescription = false;
      this.lcgPayMethodID.ComboBoxSorted = false;
      this.lcgPayMethodID.ComboBoxTabIndex = 2;
      this.lcgPayMethodID.ComboBoxText = "";
      this.lcgPayMethodID.ComboBoxValueMember = "";
      this.lcgPayMethodID.ComboBoxWidth = 214;
      this.lcgPayMethodID.IsMandatory = true;
      this.lcgPayMethodID.IsRequired = false;
      this.lcgPayMethodID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgPayMethodID.LabelTabIndex = 0;
      this.lcgPayMethodID.LabelText = "Payment method:";
      this.lcgPayMethodID.LabelWidth = 89;
      this.lcgPayMethodID.Location = new System.Drawing.Point(10, 20);
      this.lcgPayMethodID.Name = "lcgPayMethodID";
      this.lcgPayMethodID.SelectedValue = null;
      this.lcgPayMethodID.Size = new System.Drawing.Size(215, 37);
      this.lcgPayMethodID.TabIndex = 20;
      this.lcgPayMethodID.Tag = "lcgPayMethod";
      this.lcgPayMethodID.ViewEnabled = false;
      this.lcgPayMethodID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgPayMethodID_ComboBoxSelectedIndexChanged);
      this.lcgCCMID.AddBlankRow = false;
      this.lcgCCMID.ComboBoxCausesValidation = true;
      this.lcgCCMID.ComboBoxDataSource = null;
      this.lcgCCMID.ComboBoxDescriptionMember = "";
      this.lcgCCMID.ComboBoxDisplayMember = "";
      this.lcgCCMID.ComboBoxEnabled = true;
      this.lcgCCMID.ComboBoxItemHeight = 13;
      this.lcgCCMID.ComboBoxMaxDropDownItems = 8;
      this.lcgCCMID.ComboBoxMaxLength = 0;
      this.lcgCCMID.ComboBoxSelectedIndex = -1;
      this.lcgCCMID.ComboBoxSelectedItem = null;
      this.lcgCCMID.ComboBoxSelectedText = "";
      this.lcgCCMID.ComboBoxSelectedValue = null;
      this.lcgCCMID.ComboBoxShowDescription = false;
      this.lcgCCMID.ComboBoxSorted = false;
      this.lcgCCMID.ComboBoxTabIndex = 2;
      this.lcgCCMID.ComboBoxText = "";
      this.lcgCCMID.ComboBoxValueMember = "";
      this.lcgCCMID.ComboBoxWidth = 214;
      this.lcgCCMID.IsMandatory = true;
      this.lcgCCMID.IsRequired = false;
      this.lcgCCMID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgCCMID.LabelTabIndex = 0;
      this.lcgCCMID.LabelText = "Comparison method:";
      this.lcgCCMID.LabelWidth = 103;
      this.lcgCCMID.Location = new System.Drawing.Point(10, 189);
      this.lcgCCMID.Name = "lcgCCMID";
      this.lcgCCMID.SelectedValue = null;
      this.lcgCCMID.Size = new System.Drawing.Size(215, 37);
      this.lcgCCMID.TabIndex = 80;
      this.lcgCCMID.Tag = "lcgCCMID";
      this.lcgCCMID.ViewEnabled = false;
      this.ltgFixedAmount.AllowNegative = false;
      this.ltgFixedAmount.IsMandatory = true;
      this.ltgFixedAmount.LabelText = "Fixed Amount:";
      this.ltgFixedAmount.Location = new System.Drawing.Point(125, 147);
      this.ltgFixedAmount.MinimumValue = new Decimal(new int[4]
      {
        -1,
        -1,
        -1,
        int.MinValue
      });
      this.ltgFixedAmount.Name = "ltgFixedAmount";
      this.ltgFixedAmount.Precision = (byte) 10;
      this.ltgFixedAmount.Scale = (byte) 2;
      this.ltgFixedAmount.Size = new System.Drawing.Size(100, 36);
      this.ltgFixedAmount.TabIndex = 70;
      this.ltgFixedAmount.Tag = "ltgFixedCost";
      this.ltgFeePercent.AllowNegative = false;
      this.ltgFeePercent.compareValidation = false;
      this.ltgFeePercent.ControlToCompare = (System.Windows.Forms.UserControl) null;
      this.ltgFeePercent.IsMandatory = true;
      this.ltgFeePercent.IsRequired = false;
      this.ltgFeePercent.LabelTabIndex = 0;
      this.ltgFeePercent.LabelText = "Fee Percent:";
      this.ltgFeePercent.Location = new System.Drawing.Point(10, 147);
      this.ltgFeePercent.MaximumValue = new Decimal(new int[4]
      {
        1410065407,
        2,
        0,
        524288
      });
      this.ltgFeePercent.MinimumValue = new Decimal(new int[4]);
      this.ltgFeePercent.Name = "ltgFeePercent";
      this.ltgFeePercent.Precision = (byte) 12;
      this.ltgFeePercent.Scale = (byte) 5;
      this.ltgFeePercent.Size = new System.Drawing.Size(100, 36);
      this.ltgFeePercent.TabIndex = 60;
      this.ltgFeePercent.TextBoxCausesValidation = true;
      this.ltgFeePercent.TextBoxCharacterCasing = CharacterCasing.Normal;
      this.ltgFeePercent.TextBoxEnabled = true;
      this.ltgFeePercent.TextBoxMaxLength = (int) short.MaxValue;
      this.ltgFeePercent.TextBoxMultiline = false;
      this.ltgFeePercent.TextBoxPasswordChar = char.MinValue;
      this.ltgFeePercent.TextBoxReadOnly = false;
      this.ltgFeePercent.TextBoxTabIndex = 2;
      this.ltgFeePercent.TextBoxText = "";
      this.ltgFeePercent.TextBoxWidth = 99;
      this.ltgFeePercent.ValueToCompare = null;
      this.ltgDescription.IsMandatory = true;
      this.ltgDescription.LabelText = "Description:";
      this.ltgDescription.Location = new System.Drawing.Point(10, 105);
      this.ltgDescription.Name = "ltgDescription";
      this.ltgDescription.Size = new System.Drawing.Size(215, 36);
      this.ltgDescription.TabIndex = 50;
      this.ltgDescription.Tag = "ltgDescription";
      this.ltgDescription.TextBoxMaxLength = 25;
      this.ltgCode.IsMandatory = true;
      this.ltgCode.LabelText = "Code:";
      this.ltgCode.Location = new System.Drawing.Point(10, 63);
      this.ltgCode.Name = "ltgCode";
      this.ltgCode.Size = new System.Drawing.Size(130, 36);
      this.ltgCode.TabIndex = 30;
      this.ltgCode.Tag = "ltgCode";
      this.ltgCode.TextBoxMaxLength = 6;
      this.grpAmountDtls.BackgroundImageLayout = ImageLayout.None;
      this.grpAmountDtls.Controls.Add((System.Windows.Forms.Control) this.chkIsAmountOverride);
      this.grpAmountDtls.Controls.Add((System.Windows.Forms.Control) this.ltgMaximumAmount);
      this.grpAmountDtls.Location = new System.Drawing.Point(10, 335);
      this.grpAmountDtls.Name = "grpAmountDtls";
      this.grpAmountDtls.Size = new System.Drawing.Size(315, 67);
      this.grpAmountDtls.TabIndex = 20;
      this.grpAmountDtls.TabStop = false;
      this.grpAmountDtls.Text = "Amount details";
      this.chkIsAmountOverride.AutoSize = true;
      this.chkIsAmountOverride.FlatStyle = FlatStyle.System;
      this.chkIsAmountOverride.Location = new System.Drawing.Point(116, 38);
      this.chkIsAmountOverride.Name = "chkIsAmountOverride";
      this.chkIsAmountOverride.Size = new System.Drawing.Size(111, 18);
      this.chkIsAmountOverride.TabIndex = 20;
      this.chkIsAmountOverride.Text = "Amount Override";
      this.chkIsAmountOverride.UseVisualStyleBackColor = false;
      this.ltgMaximumAmount.AllowNegative = false;
      this.ltgMaximumAmount.LabelText = "Maximum amount:";
      this.ltgMaximumAmount.Location = new System.Drawing.Point(10, 20);
      this.ltgMaximumAmount.MinimumValue = new Decimal(new int[4]
      {
        -1,
        -1,
        -1,
        int.MinValue
      });
      this.ltgMaximumAmount.Name = "ltgMaximumAmount";
      this.ltgMaximumAmount.Precision = (byte) 10;
      this.ltgMaximumAmount.Scale = (byte) 2;
      this.ltgMaximumAmount.Size = new System.Drawing.Size(100, 36);
      this.ltgMaximumAmount.TabIndex = 10;
      this.ltgMaximumAmount.Tag = "ltgMaximumAmount";
      this.tpgTaxDtls.BackgroundImageLayout = ImageLayout.None;
      this.tpgTaxDtls.Controls.Add((System.Windows.Forms.Control) this.grpTaxCodes);
      this.tpgTaxDtls.Location = new System.Drawing.Point(4, 22);
      this.tpgTaxDtls.Name = "tpgTaxDtls";
      this.tpgTaxDtls.Size = new System.Drawing.Size(335, 552);
      this.tpgTaxDtls.TabIndex = 1;
      this.tpgTaxDtls.Tag = "tpgTaxDetails";
      this.tpgTaxDtls.Text = "Tax Details";
      this.grpTaxCodes.BackgroundImageLayout = ImageLayout.None;
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.btnFederal);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.btnOther);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.btnCounty);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.btnCity);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.btnState);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.lcgStateTaxID);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.lcgOtherTaxID);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.lcgCountyTaxID);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.lcgFederalTaxID);
      this.grpTaxCodes.Controls.Add((System.Windows.Forms.Control) this.lcgCityTaxID);
      this.grpTaxCodes.Location = new System.Drawing.Point(10, 10);
      this.grpTaxCodes.Name = "grpTaxCodes";
      this.grpTaxCodes.Size = new System.Drawing.Size(318, 174);
      this.grpTaxCodes.TabIndex = 160;
      this.grpTaxCodes.TabStop = false;
      this.grpTaxCodes.Tag = "grpTaxDetail";
      this.grpTaxCodes.Text = "Tax codes";
      this.btnFederal.BackColor = System.Drawing.Color.Transparent;
      this.btnFederal.FlatAppearance.BorderSize = 0;
      this.btnFederal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnFederal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnFederal.FlatStyle = FlatStyle.Flat;
      this.btnFederal.Image = (System.Drawing.Image) Properties.Resources.add_24;
      this.btnFederal.Location = new System.Drawing.Point(272, 35);
      this.btnFederal.Name = "btnFederal";
      this.btnFederal.ParentElement = (UIElement) null;
      this.btnFederal.SelectNextWhenDisabled = true;
      this.btnFederal.Size = new System.Drawing.Size(24, 23);
      this.btnFederal.TabIndex = 0;
      this.btnFederal.TabStop = false;
      this.btnFederal.UseVisualStyleBackColor = false;
      this.btnFederal.Click += new System.EventHandler(this.TaxLookUP);
      this.btnOther.BackColor = System.Drawing.Color.Transparent;
      this.btnOther.FlatAppearance.BorderSize = 0;
      this.btnOther.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnOther.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnOther.FlatStyle = FlatStyle.Flat;
      this.btnOther.Image = (System.Drawing.Image) Properties.Resources.add_24;
      this.btnOther.Location = new System.Drawing.Point(272, 84);
      this.btnOther.Name = "btnOther";
      this.btnOther.ParentElement = (UIElement) null;
      this.btnOther.SelectNextWhenDisabled = true;
      this.btnOther.Size = new System.Drawing.Size(24, 23);
      this.btnOther.TabIndex = 0;
      this.btnOther.TabStop = false;
      this.btnOther.UseVisualStyleBackColor = false;
      this.btnOther.Click += new System.EventHandler(this.TaxLookUP);
      this.btnCounty.BackColor = System.Drawing.Color.Transparent;
      this.btnCounty.FlatAppearance.BorderSize = 0;
      this.btnCounty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnCounty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnCounty.FlatStyle = FlatStyle.Flat;
      this.btnCounty.Image = (System.Drawing.Image) Properties.Resources.add_24;
      this.btnCounty.Location = new System.Drawing.Point(116, 84);
      this.btnCounty.Name = "btnCounty";
      this.btnCounty.ParentElement = (UIElement) null;
      this.btnCounty.SelectNextWhenDisabled = true;
      this.btnCounty.Size = new System.Drawing.Size(24, 23);
      this.btnCounty.TabIndex = 0;
      this.btnCounty.TabStop = false;
      this.btnCounty.UseVisualStyleBackColor = false;
      this.btnCounty.Click += new System.EventHandler(this.TaxLookUP);
      this.btnCity.BackColor = System.Drawing.Color.Transparent;
      this.btnCity.FlatAppearance.BorderSize = 0;
      this.btnCity.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnCity.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnCity.FlatStyle = FlatStyle.Flat;
      this.btnCity.Image = (System.Drawing.Image) Properties.Resources.add_24;
      this.btnCity.Location = new System.Drawing.Point(116, 35);
      this.btnCity.Name = "btnCity";
      this.btnCity.ParentElement = (UIElement) null;
      this.btnCity.SelectNextWhenDisabled = true;
      this.btnCity.Size = new System.Drawing.Size(24, 23);
      this.btnCity.TabIndex = 0;
      this.btnCity.TabStop = false;
      this.btnCity.UseVisualStyleBackColor = false;
      this.btnCity.Click += new System.EventHandler(this.TaxLookUP);
      this.btnState.BackColor = System.Drawing.Color.Transparent;
      this.btnState.FlatAppearance.BorderSize = 0;
      this.btnState.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnState.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnState.FlatStyle = FlatStyle.Flat;
      this.btnState.Image = (System.Drawing.Image) Properties.Resources.add_24;
      this.btnState.Location = new System.Drawing.Point(116, 129);
      this.btnState.Name = "btnState";
      this.btnState.ParentElement = (UIElement) null;
      this.btnState.SelectNextWhenDisabled = true;
      this.btnState.Size = new System.Drawing.Size(24, 23);
      this.btnState.TabIndex = 0;
      this.btnState.TabStop = false;
      this.btnState.UseVisualStyleBackColor = false;
      this.btnState.Click += new System.EventHandler(this.TaxLookUP);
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
      this.lcgStateTaxID.ComboBoxTabIndex = 2;
      this.lcgStateTaxID.ComboBoxText = "";
      this.lcgStateTaxID.ComboBoxValueMember = "";
      this.lcgStateTaxID.ComboBoxWidth = 90;
      this.lcgStateTaxID.IsRequired = false;
      this.lcgStateTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgStateTaxID.LabelTabIndex = 0;
      this.lcgStateTaxID.LabelText = "State:";
      this.lcgStateTaxID.LabelWidth = 35;
      this.lcgStateTaxID.Location = new System.Drawing.Point(10, 115);
      this.lcgStateTaxID.Name = "lcgStateTaxID";
      this.lcgStateTaxID.SelectedValue = null;
      this.lcgStateTaxID.Size = new System.Drawing.Size(100, 37);
      this.lcgStateTaxID.TabIndex = 190;
      this.lcgStateTaxID.Tag = "lcgStateTax";
      this.lcgStateTaxID.ViewEnabled = false;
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
      this.lcgOtherTaxID.ComboBoxTabIndex = 2;
      this.lcgOtherTaxID.ComboBoxText = "";
      this.lcgOtherTaxID.ComboBoxValueMember = "";
      this.lcgOtherTaxID.ComboBoxWidth = 90;
      this.lcgOtherTaxID.IsRequired = false;
      this.lcgOtherTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgOtherTaxID.LabelTabIndex = 0;
      this.lcgOtherTaxID.LabelText = "Other:";
      this.lcgOtherTaxID.LabelWidth = 36;
      this.lcgOtherTaxID.Location = new System.Drawing.Point(166, 70);
      this.lcgOtherTaxID.Name = "lcgOtherTaxID";
      this.lcgOtherTaxID.SelectedValue = null;
      this.lcgOtherTaxID.Size = new System.Drawing.Size(100, 37);
      this.lcgOtherTaxID.TabIndex = 210;
      this.lcgOtherTaxID.Tag = "lcgOtherTax";
      this.lcgOtherTaxID.ViewEnabled = false;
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
      this.lcgCountyTaxID.ComboBoxTabIndex = 2;
      this.lcgCountyTaxID.ComboBoxText = "";
      this.lcgCountyTaxID.ComboBoxValueMember = "";
      this.lcgCountyTaxID.ComboBoxWidth = 90;
      this.lcgCountyTaxID.IsRequired = false;
      this.lcgCountyTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgCountyTaxID.LabelTabIndex = 0;
      this.lcgCountyTaxID.LabelText = "County:";
      this.lcgCountyTaxID.LabelWidth = 43;
      this.lcgCountyTaxID.Location = new System.Drawing.Point(10, 70);
      this.lcgCountyTaxID.Name = "lcgCountyTaxID";
      this.lcgCountyTaxID.SelectedValue = null;
      this.lcgCountyTaxID.Size = new System.Drawing.Size(100, 37);
      this.lcgCountyTaxID.TabIndex = 180;
      this.lcgCountyTaxID.Tag = "lcgCountyTax";
      this.lcgCountyTaxID.ViewEnabled = false;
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
      this.lcgFederalTaxID.ComboBoxTabIndex = 2;
      this.lcgFederalTaxID.ComboBoxText = "";
      this.lcgFederalTaxID.ComboBoxValueMember = "";
      this.lcgFederalTaxID.ComboBoxWidth = 90;
      this.lcgFederalTaxID.IsRequired = false;
      this.lcgFederalTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgFederalTaxID.LabelTabIndex = 0;
      this.lcgFederalTaxID.LabelText = "Federal:";
      this.lcgFederalTaxID.LabelWidth = 45;
      this.lcgFederalTaxID.Location = new System.Drawing.Point(166, 20);
      this.lcgFederalTaxID.Name = "lcgFederalTaxID";
      this.lcgFederalTaxID.SelectedValue = null;
      this.lcgFederalTaxID.Size = new System.Drawing.Size(100, 37);
      this.lcgFederalTaxID.TabIndex = 200;
      this.lcgFederalTaxID.Tag = "lcgFederalTax";
      this.lcgFederalTaxID.ViewEnabled = false;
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
      this.lcgCityTaxID.ComboBoxTabIndex = 2;
      this.lcgCityTaxID.ComboBoxText = "";
      this.lcgCityTaxID.ComboBoxValueMember = "";
      this.lcgCityTaxID.ComboBoxWidth = 90;
      this.lcgCityTaxID.IsRequired = false;
      this.lcgCityTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgCityTaxID.LabelTabIndex = 0;
      this.lcgCityTaxID.LabelText = "City:";
      this.lcgCityTaxID.LabelWidth = 27;
      this.lcgCityTaxID.Location = new System.Drawing.Point(10, 20);
      this.lcgCityTaxID.Name = "lcgCityTaxID";
      this.lcgCityTaxID.SelectedValue = null;
      this.lcgCityTaxID.Size = new System.Drawing.Size(100, 37);
      this.lcgCityTaxID.TabIndex = 170;
      this.lcgCityTaxID.Tag = "lcgCityTax";
      this.lcgCityTaxID.ViewEnabled = false;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(360, 668);
      this.Controls.Add((System.Windows.Forms.Control) this.tabConvenienceFee);
      this.Name = "EditconvenienceFee";
      this.Text = "Edit Convenience Fee";
      this.Controls.SetChildIndex((System.Windows.Forms.Control) this.tabConvenienceFee, 0);
      this.Controls.SetChildIndex((System.Windows.Forms.Control) this.ocgOKCancel, 0);
      this.eprValidate.EndInit();
      this.tabConvenienceFee.ResumeLayout(false);
      this.tpgFeedtls.ResumeLayout(false);
      this.grpGeneralLedger.ResumeLayout(false);
      this.grpApplyToServiceOrder.ResumeLayout(false);
      this.grpFeeDetails.ResumeLayout(false);
      this.grpFeeDetails.PerformLayout();
      this.grpAmountDtls.ResumeLayout(false);
      this.grpAmountDtls.PerformLayout();
      this.tpgTaxDtls.ResumeLayout(false);
      this.grpTaxCodes.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Loads lookups and upper-casing first, then the data for the current mode, and binds last.
    /// Mode 1 requires the company to have at least one service. Mode 2 fetches the fee and its
    /// services and locks the payment method. Any failure shows a message and returns false. A
    /// FacadeException shows its own text; other exceptions show a generic load message.
    /// </summary>
    public override bool PreLoadData()
    {
      try
      {
        this.PopulateCombos();
        this.DisplayTextInUpperCase();
        System.Data.DataTable dataTable = new System.Data.DataTable("ConvenienceFee");
        if (this.FormMode == (byte) 1)
        {
          // With zero services the user sees a prerequisite message naming the service label, and
          // loading stops with false.
          this.dtbService = RemoteObjects.Invoke<ICompany, System.Data.DataTable>(objCompany => objCompany.ListServices(NORDABEXInit.CompanyID));
          string Field1Name = null;
          if (this.dtbService.Rows.Count == 0)
            Field1Name = Globalization.GetString("lcgService");
          if (Field1Name != null)
          {
            MessageBox.Show(this, ClientUtilities.GetPrerequisiteMessage(90017, Field1Name), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          // Services are bound to the list before BuildDataSource is called.
          this.PopulateServices();
          this.BuildDataSource();
        }
        else if (this.FormMode == (byte) 2)
        {
          int intConvFeeId = this.intConvFeeID;
          // The fetched fee table becomes the form's DataSource; the payment method is then
          // locked, so it cannot be changed on an existing fee.
          dataTable = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.FetchConvFeeDtls(intConvFeeId));
          this.DataSource = dataTable;
          this.lcgPayMethodID.EnableControl(false);
          int intConvFeeID = this.ConvFeeID;
          this.dtbService = RemoteObjects.Invoke<ICompany, System.Data.DataTable>(objCompany => objCompany.FetchConvFeeService(intConvFeeID));
          this.PopulateServices();
          // The snapshot of services as loaded is kept in dtbSelected; Save sends it as the
          // ServicesToDelete table. In mode 1 dtbSelected stays an empty table, so no such table
          // is sent.
          this.dtbSelected = this.dtbService.Copy();
        }
        this.SetDataBindings();
        // Set only after binding finishes, so lcgPayMethodID_ComboBoxSelectedIndexChanged skips
        // its existing-fee lookup while the combos are being filled.
        this.blnFormLoad = true;
        return true;
      }
      catch (FacadeException ex)
      {
        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.OnLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    /// <summary>
    /// Decides whether a GL code group is mandatory and matches the threshold fields to the
    /// checkbox state.
    /// </summary>
    public override void FormLoad()
    {
      this.InitializeGLCodeIDIsMandatory();
      this.ToggleThresholdAmountInputBoxEnabled();
    }

    /// <summary>
    /// Binds each combo to a remotely fetched table, naming the display, value and, where given,
    /// description columns. Each tax combo and its add button are enabled only when the matching
    /// company WillCalc flag is set. Any exception is swallowed, so a failure part-way leaves the
    /// later combos unbound and produces no message.
    /// </summary>
    private void PopulateCombos()
    {
      try
      {
        System.Data.DataTable comparisonMethods = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.ListComparisionMethods());
        this.lcgCCMID.Bind(comparisonMethods, "CCM", "CCMID");
        System.Data.DataTable payMethods = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.ListPayMethod());
        this.lcgPayMethodID.Bind(payMethods, "PayMethod", "PayMethodID");
        System.Data.DataTable thresholdTypes = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.ListServiceFeeThresholdCalculationType());
        this.lcgServiceFeeThresholdTypeID.Bind(thresholdTypes, "ServiceFeeThresholdType", "ServiceFeeThresholdTypeID");
        int companyId = NORDABEXInit.CompanyID;
        System.Data.DataTable glCodeGroups = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.ListGLCodeGroupsOnType(companyId, (byte) 1, (byte) 1));
        // The blank row lets the GL group stay empty; whether it may stay empty is decided later
        // by InitializeGLCodeIDIsMandatory.
        this.lcgGLCodeID.AddBlankRow = true;
        this.lcgGLCodeID.Bind(glCodeGroups, "GLCode", "GLCodeID", "GLCodeDesc");
        int CompanyID = NORDABEXInit.CompanyID;
        // One NSFPrePopulate DataSet supplies all five tax lists, read by table name: City,
        // Federal, County, State and Other.
        System.Data.DataSet dataSet = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataSet>(objCompanyUtils => objCompanyUtils.NSFPrePopulate(CompanyID));
        System.Data.DataTable cityTaxes = dataSet.Tables["City"];
        this.lcgCityTaxID.AddBlankRow = true;
        this.lcgCityTaxID.Bind(cityTaxes, "TaxCode", "TaxID", "Tax");
        if (!NORDABEXInit.WillCalcCityTax)
        {
          this.lcgCityTaxID.ComboBoxEnabled = false;
          this.btnCity.Enabled = false;
        }
        else
        {
          this.lcgCityTaxID.ComboBoxEnabled = true;
          this.btnCity.Enabled = true;
        }
        System.Data.DataTable federalTaxes = dataSet.Tables["Federal"];
        this.lcgFederalTaxID.AddBlankRow = true;
        this.lcgFederalTaxID.Bind(federalTaxes, "TaxCode", "TaxID", "Tax");
        if (!NORDABEXInit.WillCalcFedTax)
        {
          this.lcgFederalTaxID.ComboBoxEnabled = false;
          this.btnFederal.Enabled = false;
        }
        else
        {
          this.lcgFederalTaxID.ComboBoxEnabled = true;
          this.btnFederal.Enabled = true;
        }
        System.Data.DataTable countyTaxes = dataSet.Tables["County"];
        this.lcgCountyTaxID.AddBlankRow = true;
        this.lcgCountyTaxID.Bind(countyTaxes, "TaxCode", "TaxID", "Tax");
        if (!NORDABEXInit.WillCalcCountyTax)
        {
          this.lcgCountyTaxID.ComboBoxEnabled = false;
          this.btnCounty.Enabled = false;
        }
        else
        {
          this.lcgCountyTaxID.ComboBoxEnabled = true;
          this.btnCounty.Enabled = true;
        }
        System.Data.DataTable stateTaxes = dataSet.Tables["State"];
        this.lcgStateTaxID.AddBlankRow = true;
        this.lcgStateTaxID.Bind(stateTaxes, "TaxCode", "TaxID", "Tax");
        if (!NORDABEXInit.WillCalcStateTax)
        {
          this.lcgStateTaxID.ComboBoxEnabled = false;
          this.btnState.Enabled = false;
        }
        else
        {
          this.lcgStateTaxID.ComboBoxEnabled = true;
          this.btnState.Enabled = true;
        }
        System.Data.DataTable otherTaxes = dataSet.Tables["Other"];
        this.lcgOtherTaxID.AddBlankRow = true;
        this.lcgOtherTaxID.Bind(otherTaxes, "TaxCode", "TaxID", "Tax");
        if (!NORDABEXInit.WillCalcOtherTax)
        {
          this.lcgOtherTaxID.ComboBoxEnabled = false;
          this.btnOther.Enabled = false;
        }
        else
        {
          this.lcgOtherTaxID.ComboBoxEnabled = true;
          this.btnOther.Enabled = true;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Opens a GL code editor that matches the company's accounting type and reloads the GL combo
    /// only when a code was actually created. In advanced accounting a WPF window reports success
    /// through blnAdvancedGLCodeSaved. Otherwise the WinForms EditGLCodeDetails dialog must return
    /// OK. The refresh is also skipped when the dialog's chkIsActive box exists and was left
    /// unchecked.
    /// </summary>
    private void btnLookUp_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (this.GetAccountingType() == AccountingType.Advanced)
        {
          this.ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.P);
          if (this.blnAdvancedGLCodeSaved)
            this.RefreshGLCodes();
        }
        else
        {
          using (CodeLibrary.EditGLCodeDetails editGlCodeDetails = new CodeLibrary.EditGLCodeDetails())
          {
            editGlCodeDetails.FormParent = this;
            editGlCodeDetails.FormMode = (byte) 1;
            editGlCodeDetails.GLType = (byte) 1;
            if (editGlCodeDetails.ShowDialog(this) == DialogResult.OK)
            {
              if (editGlCodeDetails.Controls.Find("chkIsActive", true).Length > 0 && !((NordabexCheckBox) editGlCodeDetails.Controls.Find("chkIsActive", true)[0]).Checked)
                return;
              this.RefreshGLCodes();
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void chkHasThreshold_CheckedChanged(object sender, System.EventArgs e)
    {
      this.ToggleThresholdAmountInputBoxEnabled();
    }

    /// <summary>
    /// The threshold amount and calculation type are required and editable only while
    /// chkHasThreshold is checked. Unchecking it disables both and clears their required flags, so
    /// validation no longer demands them.
    /// </summary>
    private void ToggleThresholdAmountInputBoxEnabled()
    {
      bool @checked = this.chkHasThreshold.Checked;
      this.ltgThresholdAmount.IsRequired = @checked;
      this.ltgThresholdAmount.EnableControl(@checked);
      this.lcgServiceFeeThresholdTypeID.IsRequired = @checked;
      this.lcgServiceFeeThresholdTypeID.IsMandatory = @checked;
      this.lcgServiceFeeThresholdTypeID.EnableControl(@checked);
    }

    /// <summary>
    /// Overrides the designer's IsMandatory = true. The GL group is mandatory only when the
    /// accounting interface is licensed and not expired and the company requires GL to post; if any
    /// one of these fails, it is optional.
    /// </summary>
    private void InitializeGLCodeIDIsMandatory()
    {
      this.lcgGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
    }

    /// <summary>
    /// Rebinds the GL groups with the same arguments PopulateCombos uses, then selects the largest
    /// GLCodeID. For example, IDs 3, 7 and 12 select 12. When the list is empty nothing is
    /// selected, but NotifyStateChange still runs.
    /// </summary>
    private void RefreshGLCodes()
    {
      int companyId = NORDABEXInit.CompanyID;
      System.Data.DataTable dataTable = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.ListGLCodeGroupsOnType(companyId, (byte) 1, (byte) 1));
      this.lcgGLCodeID.Bind(dataTable, "GLCode", "GLCodeID", "GLCodeDesc");
      if (dataTable.Rows.Count > 0)
      {
        object obj = dataTable.Compute("Max(GLCodeID)", "");
        this.lcgGLCodeID.ComboBoxSelectedValue = System.Convert.ToInt32(obj);
        this.lcgGLCodeID.Focus();
      }
      this.NotifyStateChange();
    }

    /// <summary>
    /// The window is shown modally, and its view model is read after it closes.
    /// </summary>
    private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
    {
      using (EditAdvancedAccountingGLCodeWindow accountingGlCodeWindow = new EditAdvancedAccountingGLCodeWindow())
      {
        accountingGlCodeWindow.OwnerForm = (System.Windows.Forms.IWin32Window) this;
        EditAdvancedAccountingGLCodeViewModel accountingGlCodeViewModel = new EditAdvancedAccountingGLCodeViewModel(new ViewModels.Accounting.AdvancedAccountingGLCodeViewModel()
        {
          GLCodeType = GLCodeType
        });
        accountingGlCodeWindow.DataContext = accountingGlCodeViewModel;
        accountingGlCodeWindow.ShowDialog();
        // The window closes without a dialog result; a saved code has an ID.
        this.blnAdvancedGLCodeSaved = accountingGlCodeViewModel.GLCode.GLCodeID != 0;
      }
    }

    /// <summary>
    /// Asks the code library for the accounting type of AccessManager.CompanyID, which is a
    /// different company source from the NORDABEXInit.CompanyID used elsewhere in this form.
    /// </summary>
    private AccountingType GetAccountingType()
    {
      return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));
    }

    /// <summary>
    /// Maps the clicked button to a distinct tax type number and opens EditTaxCode in mode 1 for
    /// that type. A nonzero intTaxID afterwards means a tax code was saved. The matching combo is
    /// then rebound from DelinquencyPrePopulate's table of the same name, focused, and set to the
    /// new ID. Unknown senders pass type 0 and rebind nothing.
    /// </summary>
    public void TaxLookUP(object sender, System.EventArgs e)
    {
      try
      {
        using (EditTaxCode editTaxCode = new EditTaxCode())
        {
          int taxType = 0;
          if (sender == this.btnCity)
            taxType = 4;
          else if (sender == this.btnFederal)
            taxType = 1;
          else if (sender == this.btnCounty)
            taxType = 3;
          else if (sender == this.btnState)
            taxType = 2;
          else if (sender == this.btnOther)
            taxType = 5;
          editTaxCode.StartPosition = FormStartPosition.CenterParent;
          editTaxCode.FormMode = (byte) 1;
          editTaxCode.FormParent = this;
          editTaxCode.FormID = this.FormID;
          editTaxCode.TaxType = taxType;
          editTaxCode.ShowDialog(this);
          if (editTaxCode.intTaxID != 0)
          {
            int CompanyID = NORDABEXInit.CompanyID;
            System.Data.DataSet dataSet = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataSet>(objCompanyUtils => objCompanyUtils.DelinquencyPrePopulate(CompanyID));
            if (sender == this.btnCity)
            {
              System.Data.DataTable dataTable = dataSet.Tables["City"];
              this.lcgCityTaxID.Bind(dataTable, "TaxCode", "TaxID", "Tax");
              this.lcgCityTaxID.Focus();
              this.lcgCityTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
            }
            else if (sender == this.btnFederal)
            {
              System.Data.DataTable dataTable = dataSet.Tables["Federal"];
              this.lcgFederalTaxID.Bind(dataTable, "TaxCode", "TaxID", "Tax");
              this.lcgFederalTaxID.Focus();
              this.lcgFederalTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
            }
            else if (sender == this.btnCounty)
            {
              System.Data.DataTable dataTable = dataSet.Tables["County"];
              this.lcgCountyTaxID.Bind(dataTable, "TaxCode", "TaxID", "Tax");
              this.lcgCountyTaxID.Focus();
              this.lcgCountyTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
            }
            else if (sender == this.btnState)
            {
              System.Data.DataTable dataTable = dataSet.Tables["State"];
              this.lcgStateTaxID.Bind(dataTable, "TaxCode", "TaxID", "Tax");
              this.lcgStateTaxID.Focus();
              this.lcgStateTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
            }
            else if (sender == this.btnOther)
            {
              System.Data.DataTable dataTable = dataSet.Tables["Other"];
              this.lcgOtherTaxID.Bind(dataTable, "TaxCode", "TaxID", "Tax");
              this.lcgOtherTaxID.Focus();
              this.lcgOtherTaxID.ComboBoxSelectedValue = editTaxCode.intTaxID;
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Expects DataSource to be a DataSet whose first table holds the fee row. It adds any audit or
    /// amount columns that are missing, stamps row 0 with user, company and fee ID, and renames the
    /// table. It then attaches the services tables and posts the whole set as XML. Errors show a
    /// message and return false; a FacadeException message is built with eprValidate so it can
    /// point at the offending control.
    /// </summary>
    protected override bool Save()
    {
      try
      {
        if (!((DataSet) this.DataSource).Tables[0].Columns.Contains("UserAltered"))
          ((DataSet) this.DataSource).Tables[0].Columns.Add("UserAltered");
        if (!((DataSet) this.DataSource).Tables[0].Columns.Contains("CompanyID"))
          ((DataSet) this.DataSource).Tables[0].Columns.Add("CompanyID");
        if (!((DataSet) this.DataSource).Tables[0].Columns.Contains("MiscCodeID"))
          ((DataSet) this.DataSource).Tables[0].Columns.Add("MiscCodeID");
        if (!((DataSet) this.DataSource).Tables[0].Columns.Contains("MaximumAmount"))
          ((DataSet) this.DataSource).Tables[0].Columns.Add("MaximumAmount");
        if (!((DataSet) this.DataSource).Tables[0].Columns.Contains("IsAmountOverride"))
          ((DataSet) this.DataSource).Tables[0].Columns.Add("IsAmountOverride");
        // Stamping is skipped when the fee table has no rows.
        if (((DataSet) this.DataSource).Tables[0].Rows.Count > 0)
        {
          int userIdNo = NORDABEXInit.UserIDNo;
          int companyId = NORDABEXInit.CompanyID;
          int convFeeId = this.intConvFeeID;
          ((DataSet) this.DataSource).Tables[0].Rows[0]["UserAltered"] = userIdNo;
          ((DataSet) this.DataSource).Tables[0].Rows[0]["CompanyID"] = companyId;
          ((DataSet) this.DataSource).Tables[0].Rows[0]["MiscCodeID"] = convFeeId;
        }
        if (this.FormMode == (byte) 2)
          ((DataSet) this.DataSource).Tables[0].Rows[0]["MiscCodeID"] = this.intConvFeeID;
        ((DataSet) this.DataSource).Tables[0].TableName = "EditconvenienceFee";
        // Any earlier ServicesToDelete table is removed first, because a DataSet rejects a second
        // table with the same name. The rename matters as well, since dtbSelected starts out named
        // Services, the same name SetApplyOrder uses.
        if (this.dtbSelected != null && this.dtbSelected.Rows.Count > 0 && this.DataSource is DataSet)
        {
          this.dtbSelected.TableName = "ServicesToDelete";
          DataSet dataSource = this.DataSource as DataSet;
          if (dataSource.Tables.Contains("ServicesToDelete"))
            dataSource.Tables.Remove("ServicesToDelete");
          dataSource.Tables.Add(this.dtbSelected);
        }
        this.SetApplyOrder();
        // GetXml serializes every table in the set: the fee, ServicesToDelete when present, and
        // Services.
        string strXML = ((DataSet) this.DataSource).GetXml();
        if (this.FormMode == (byte) 1)
        {
          RemoteObjects.Invoke<ICompany>(objCompany => objCompany.CreateConvenienceFee(strXML));
        }
        else
        {
          int intConvFeeId = this.intConvFeeID;
          RemoteObjects.Invoke<ICompany>(objCompany => objCompany.EditConvenienceFee(strXML, intConvFeeId));
        }
        return true;
      }
      catch (FacadeException ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, this.eprValidate, (Form) this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.OnUpdate), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    private void PopulateServices()
    {
      this.lstServiceID.DisplayMember = "Service";
      this.lstServiceID.ValueMember = "ServiceID";
      this.lstServiceID.DataSource = this.dtbService;
    }

    /// <summary>
    /// First enables the maximum amount and override only for Check or Nordabex core methods. Then,
    /// once loading is done and a fee already exists for the chosen method in mode 1, it asks the
    /// user. Yes switches the form to mode 2 and loads that fee, its services and a fresh
    /// dtbSelected snapshot, then locks the method. No clears the selection with -1 and makes the
    /// cancel button return No.
    /// </summary>
    private void lcgPayMethodID_ComboBoxSelectedIndexChanged()
    {
      try
      {
        if (this.lcgPayMethodID.ComboBoxSelectedValue != null)
        {
          int SelectedPayMethodID = System.Convert.ToInt32(this.lcgPayMethodID.ComboBoxSelectedValue.ToString());
          PaymentMethod paymentMethod = RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(objCommonUtils => objCommonUtils.GetPayMethod(SelectedPayMethodID));
          // The maximum amount and the override flag can be edited only for Check and Nordabex
          // core payment methods; any other method, or no selection, disables them.
          if (paymentMethod.CorePayMethod == CorePayMethod.Check || paymentMethod.CorePayMethod == CorePayMethod.Nordabex)
          {
            this.ltgMaximumAmount.EnableControl(true);
            this.chkIsAmountOverride.EnableControl(true);
          }
          else
          {
            this.ltgMaximumAmount.EnableControl(false);
            this.chkIsAmountOverride.EnableControl(false);
          }
        }
        else
        {
          this.ltgMaximumAmount.EnableControl(false);
          this.chkIsAmountOverride.EnableControl(false);
        }
        if (this.lcgPayMethodID.ComboBoxSelectedValue != null && this.blnFormLoad)
        {
          // This is a direct unboxing cast, so the selected value must be a boxed int here, unlike
          // the ToString conversion above.
          int intPayMethodID = (int) this.lcgPayMethodID.ComboBoxSelectedValue;
          int CompanyID = NORDABEXInit.CompanyID;
          System.Data.DataTable dataTable = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(objCompanyUtils => objCompanyUtils.FetchConvFeeDtlsForPayMethod(intPayMethodID, CompanyID));
          if (dataTable.Rows.Count > 0 && this.FormMode == (byte) 1)
          {
            DialogResult dialogResult = MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ConvenienceFeeExistsForPayMethod), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
              this.FormMode = (byte) 2;
              this.intConvFeeID = (int) dataTable.Rows[0]["ConvFeeID"];
              // The first table of the current DataSet is replaced by the fetched fee before
              // DataSource is reassigned to that table.
              if (((DataSet) this.DataSource).Tables.Count > 0)
                ((DataSet) this.DataSource).Tables.RemoveAt(0);
              ((DataSet) this.DataSource).Tables.Add(dataTable);
              this.DataSource = dataTable;
              this.dtbService = RemoteObjects.Invoke<ICompany, System.Data.DataTable>(objCompany => objCompany.FetchConvFeeService(this.intConvFeeID));
              this.PopulateServices();
              this.dtbSelected = this.dtbService.Copy();
              this.SetDataBindings();
              this.lcgPayMethodID.EnableControl(false);
            }
            else if (dialogResult == DialogResult.No)
            {
              this.CancelButton.DialogResult = DialogResult.No;
              this.lcgPayMethodID.ComboBoxSelectedValue = -1;
            }
          }
        }
      }
      catch (FacadeException ex)
      {
        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.OnLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Moves the single selected service one place down by removing its row and reinserting it at
    /// index + 1. For example, index 1 of 4 rows ends at index 2. The first five columns are
    /// refilled from a copy taken before the removal, so dtbService needs at least five columns.
    /// After rebinding, setting Text reselects the moved item by its display text, and the move
    /// buttons are then re-evaluated.
    /// </summary>
    private void btnServicesDown_Click(object sender, System.EventArgs e)
    {
      try
      {
        int selectedIndex = this.lstServiceID.SelectedIndex;
        System.Data.DataTable table = this.dtbService.Copy();
        string text = this.lstServiceID.Text;
        // The last item cannot move down.
        if (selectedIndex >= this.lstServiceID.Items.Count - 1)
          return;
        System.Data.DataRow dataRow = this.dtbService.Rows[selectedIndex];
        this.dtbService.Rows.RemoveAt(selectedIndex);
        dataRow[0] = table.Rows[selectedIndex][0];
        dataRow[1] = table.Rows[selectedIndex][1];
        dataRow[2] = table.Rows[selectedIndex][2];
        dataRow[3] = table.Rows[selectedIndex][3];
        dataRow[4] = table.Rows[selectedIndex][4];
        this.dtbService.Rows.InsertAt(dataRow, selectedIndex + 1);
        this.dtbService.AcceptChanges();
        this.lstServiceID.DataSource = this.dtbService;
        this.lstServiceID.ValueMember = "ServiceID";
        this.lstServiceID.DisplayMember = "Service";
        this.lstServiceID.SelectionMode = SelectionMode.One;
        this.lstServiceID.Refresh();
        this.lstServiceID.ClearSelected();
        this.lstServiceID.Text = text;
        this.SetMoveButonStatus();
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.OnLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void lstServiceID_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      try
      {
        this.SetMoveButonStatus();
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.OnLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Both buttons are enabled only with exactly one selected item. Up is disabled at index 0, and
    /// Down at the last index; with four items, index 0 gives Up off and Down on, and index 3 gives
    /// Up on and Down off. In mode 4 this method never enables either button, it only disables
    /// them.
    /// </summary>
    private void SetMoveButonStatus()
    {
      if (this.lstServiceID.Items.Count > 0 && this.lstServiceID.SelectedItems.Count == 1)
      {
        if (this.lstServiceID.SelectedIndex == 0)
          this.btnServicesUp.Enabled = false;
        else if (this.FormMode != (byte) 4)
          this.btnServicesUp.Enabled = true;
        if (this.lstServiceID.SelectedIndex + 1 == this.lstServiceID.Items.Count)
        {
          this.btnServicesDown.Enabled = false;
          return;
        }
        if (this.FormMode == (byte) 4)
          return;
        this.btnServicesDown.Enabled = true;
      }
      else
      {
        this.btnServicesUp.Enabled = false;
        this.btnServicesDown.Enabled = false;
      }
    }

    /// <summary>
    /// Mirror of btnServicesDown_Click: the row moves to index - 1, and index 0 or no selection
    /// returns early.
    /// </summary>
    private void btnServicesUp_Click(object sender, System.EventArgs e)
    {
      try
      {
        int selectedIndex = this.lstServiceID.SelectedIndex;
        System.Data.DataTable table = this.dtbService.Copy();
        string text = this.lstServiceID.Text;
        if (selectedIndex <= 0)
          return;
        System.Data.DataRow dataRow = this.dtbService.Rows[selectedIndex];
        this.dtbService.Rows.RemoveAt(selectedIndex);
        dataRow[0] = table.Rows[selectedIndex][0];
        dataRow[1] = table.Rows[selectedIndex][1];
        dataRow[2] = table.Rows[selectedIndex][2];
        dataRow[3] = table.Rows[selectedIndex][3];
        dataRow[4] = table.Rows[selectedIndex][4];
        this.dtbService.Rows.InsertAt(dataRow, selectedIndex - 1);
        this.dtbService.AcceptChanges();
        this.lstServiceID.DataSource = this.dtbService;
        this.lstServiceID.ValueMember = "ServiceID";
        this.lstServiceID.DisplayMember = "Service";
        this.lstServiceID.SelectionMode = SelectionMode.One;
        this.lstServiceID.Refresh();
        this.lstServiceID.ClearSelected();
        this.lstServiceID.Text = text;
        this.SetMoveButonStatus();
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.OnLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Makes sure dtbService has every column the server expects. It numbers the rows in their list
    /// order, so three services get ApplyOrder 1, 2 and 3, and stamps each row with Mode 1,
    /// ApplyServiceID 0, the fee ID and the user. It then replaces any existing Services table in
    /// the DataSet with dtbService.
    /// </summary>
    private void SetApplyOrder()
    {
      if (!this.dtbService.Columns.Contains("Mode"))
        this.dtbService.Columns.Add("Mode");
      if (!this.dtbService.Columns.Contains("UserAltered"))
        this.dtbService.Columns.Add("UserAltered");
      if (!this.dtbService.Columns.Contains("ApplyServiceID"))
        this.dtbService.Columns.Add("ApplyServiceID");
      if (!this.dtbService.Columns.Contains("ServiceID"))
        this.dtbService.Columns.Add("ServiceID");
      if (!this.dtbService.Columns.Contains("ConvFeeID"))
        this.dtbService.Columns.Add("ConvFeeID");
      if (!this.dtbService.Columns.Contains("ApplyOrder"))
        this.dtbService.Columns.Add("ApplyOrder");
      if (this.dtbService == null || this.dtbService.Rows.Count <= 0)
        return;
      for (int index = 0; index <= this.dtbService.Rows.Count - 1; ++index)
      {
        this.dtbService.Rows[index]["ApplyServiceID"] = 0;
        this.dtbService.Rows[index]["ConvFeeID"] = this.ConvFeeID;
        this.dtbService.Rows[index]["ApplyOrder"] = index + 1;
        this.dtbService.Rows[index]["Mode"] = 1;
        this.dtbService.Rows[index]["UserAltered"] = NORDABEXInit.UserIDNo;
      }
      this.dtbService.AcceptChanges();
      this.dtbService.TableName = "Services";
      if (((DataSet) this.DataSource).Tables.Contains("Services"))
        ((DataSet) this.DataSource).Tables.Remove("Services");
      ((DataSet) this.DataSource).Tables.Add(this.dtbService);
    }

    /// <summary>
    /// Only the Code text box is forced to upper case, and only when the company setting
    /// IsTextUpperCase is on.
    /// </summary>
    private void DisplayTextInUpperCase()
    {
      if (!NORDABEXInit.IsTextUpperCase)
        return;
      this.ltgCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
    }
  }
}
