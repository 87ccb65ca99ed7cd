/*
 * Editor for a single lien code record. PreLoadData fills both comparison-method combos and the GL
 * code group combo through remote calls. It then either re-fetches the record being edited or
 * builds a new row with defaults, and binds the controls to it. IsValidData rejects a lien whose
 * fixed amount and percent are both zero, for the initial method and, when ticked, the additional
 * one. Save stamps audit columns onto table "tblSlip" and sends the form's XML to EditLien or
 * CreateLien. The GL lookup button opens a WPF or a WinForms dialog depending on the company's
 * accounting type, then reloads the GL list and selects the newest code.
 */
#region

using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Shared.Models;
using Button = NORDABEX.UMS.FWK.UI.Button;
using CheckBox = NORDABEX.UMS.FWK.UI.CheckBox;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using TextBox = NORDABEX.UMS.FWK.UI.TextBox;

#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
  using USER_ACTION = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
  /// <summary>
  /// Plugs into NordabexBaseEditForm through the PreLoadData, IsValidData and Save overrides; the
  /// base form decides when each is called.
  /// </summary>
  public class EditLienCode : NordabexBaseEditForm
  {
    private readonly int intActiveUserIdNo = NORDABEXInit.UserIDNo;
    private NordabexGroupBox grpLienDetails;
    private NordabexGroupBox grpMinimumCriteria;
    private NordabexGroupBox grpInitial;
    private NordabexGroupBox grpAdditional;
    private NordabexGroupBox grpInclude;
    private NordabexGroupBox grpDaysRange;
    private NordabexGroupBox grpGeneralLedger;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    private CheckBox.NordabexCheckBox chkFeeWriteOff;
    private NordabexBtnGrp.NordabexLblComboGrp lcgGLCodeID;
    private CheckBox.NordabexCheckBox chkIncludeLate;
    private CheckBox.NordabexCheckBox chkIncludeMisc;
    private CheckBox.NordabexCheckBox chkIncludeNSF;
    private CheckBox.NordabexCheckBox chkIncludeTax;
    private CheckBox.NordabexCheckBox chkIsActive;
    private NordabexBtnGrp.NordabexLblComboGrp lcgCCMID2;
    private NordabexBtnGrp.NordabexLblIntTxtGrp ltgMaxDays;
    private NordabexBtnGrp.NordabexLblCurTxtGrp ltgMinCalcCost;
    private NordabexBtnGrp.NordabexLblIntTxtGrp ltgMinDays;
    private CheckBox.NordabexCheckBox chkPostageWriteOff;
    private NordabexBtnGrp.NordabexLblStrTxtGrp ltgSLIP;
    private NordabexBtnGrp.NordabexLblComboGrp lcgSLIPCCMID;
    private NordabexBtnGrp.NordabexLblStrTxtGrp ltgSLIPCode;
    private NordabexBtnGrp.NordabexLblDecTxtGrp ltgSLIPPercent;
    private NordabexBtnGrp.NordabexLblDecTxtGrp ltgMinCalcPercent;
    private NordabexBtnGrp.NordabexLblDecTxtGrp ltgSLIPPercent2;
    private NordabexBtnGrp.NordabexLblCurTxtGrp ltgSLIPCost;
    private NordabexBtnGrp.NordabexLblCurTxtGrp ltgSLIPCost2;
    /// <summary>
    /// GL code groups of the lien-code type; replaced on every LoadGLCodeGroup call and read by
    /// RefreshGLCodes to find the largest GLCodeID.
    /// </summary>
    private DataTable dtbGLCode = new DataTable();
    private Button.NordabexButtonBase btnGlCodeLookUp;
    /// <summary>
    /// Holds the most recent comparison-method list; it is reassigned once for each of the two
    /// combos that use it.
    /// </summary>
    private DataTable dtbCCM;
    /// <summary>
    /// Key of the record in edit mode, read from the first row of the DataSource passed in before
    /// PreLoadData runs.
    /// </summary>
    private int intSLIPCodeID;
    /// <summary>
    /// The single-row table the controls bind to; named "tblSlip" in both the edit and new paths.
    /// </summary>
    private DataTable dtbSlipLien = new DataTable();
    private CheckBox.NordabexCheckBox chkIncludePenalty;
    private CheckBox.NordabexCheckBox chkIncludeInterest;
    private CheckBox.NordabexCheckBox chkIncludeShutOff;
    private CheckBox.NordabexCheckBox chkIncludeWorkOrder;
    private CheckBox.NordabexCheckBox chkIsAdditionalDelq;
    private CheckBox.NordabexCheckBox chkIncludeBankrupts;
    private CheckBox.NordabexCheckBox chkIncludeDeferredCharges;
    private NordabexBtnGrp.NordabexLblIntTxtGrp ltgMinNoPastDueBills;
    private CheckBox.NordabexCheckBox chkIncludeLien;

    public EditLienCode()
    {
      InitializeComponent();

      // Makes Esc trigger the OK/Cancel group's cancel button.
      CancelButton = ocgOKCancel.NordabexCancelBtn;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only on an explicit dispose, not from a finalizer.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.chkIncludeDeferredCharges = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeBankrupts = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeNSF = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeMisc = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludePenalty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeInterest = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeShutOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeWorkOrder = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeLien = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkIncludeLate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.chkPostageWriteOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.grpLienDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.ltgSLIP = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.ltgSLIPCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.grpDaysRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.ltgMaxDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
      this.ltgMinDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
      this.grpMinimumCriteria = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.ltgMinCalcPercent = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
      this.ltgMinCalcCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
      this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.lcgGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
      this.btnGlCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
      this.grpInitial = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.lcgSLIPCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
      this.ltgSLIPCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
      this.ltgSLIPPercent = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
      this.grpAdditional = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.chkIsAdditionalDelq = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.lcgCCMID2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
      this.ltgSLIPCost2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
      this.ltgSLIPPercent2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
      this.chkFeeWriteOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.ltgMinNoPastDueBills = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
      ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
      this.grpInclude.SuspendLayout();
      this.grpLienDetails.SuspendLayout();
      this.grpDaysRange.SuspendLayout();
      this.grpMinimumCriteria.SuspendLayout();
      this.grpGeneralLedger.SuspendLayout();
      this.grpInitial.SuspendLayout();
      this.grpAdditional.SuspendLayout();
      this.SuspendLayout();
      // 
      // ocgOKCancel
      // 
      this.ocgOKCancel.CancelBtnVisible = true;
      this.ocgOKCancel.Location = new System.Drawing.Point(369, 586);
      this.ocgOKCancel.TabIndex = 270;
      this.ocgOKCancel.Tag = "ocgOKCancel";
      // 
      // grpInclude
      // 
      this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpInclude.Controls.Add(this.chkIncludeDeferredCharges);
      this.grpInclude.Controls.Add(this.chkIncludeBankrupts);
      this.grpInclude.Controls.Add(this.chkIncludeNSF);
      this.grpInclude.Controls.Add(this.chkIncludeMisc);
      this.grpInclude.Controls.Add(this.chkIncludeTax);
      this.grpInclude.Controls.Add(this.chkIncludePenalty);
      this.grpInclude.Controls.Add(this.chkIncludeInterest);
      this.grpInclude.Controls.Add(this.chkIncludeShutOff);
      this.grpInclude.Controls.Add(this.chkIncludeWorkOrder);
      this.grpInclude.Controls.Add(this.chkIncludeLien);
      this.grpInclude.Location = new System.Drawing.Point(10, 389);
      this.grpInclude.Name = "grpInclude";
      this.grpInclude.Size = new System.Drawing.Size(504, 70);
      this.grpInclude.TabIndex = 150;
      this.grpInclude.TabStop = false;
      this.grpInclude.Tag = "grpInclude";
      this.grpInclude.Text = "Include";
      // 
      // chkIncludeDeferredCharges
      // 
      this.chkIncludeDeferredCharges.AutoSize = true;
      this.chkIncludeDeferredCharges.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeDeferredCharges.Location = new System.Drawing.Point(360, 45);
      this.chkIncludeDeferredCharges.Name = "chkIncludeDeferredCharges";
      this.chkIncludeDeferredCharges.Size = new System.Drawing.Size(114, 18);
      this.chkIncludeDeferredCharges.TabIndex = 196;
      this.chkIncludeDeferredCharges.Tag = "chkIncludeDeferredCharges";
      this.chkIncludeDeferredCharges.Text = "Deferred charges";
      this.chkIncludeDeferredCharges.UseVisualStyleBackColor = false;
      // 
      // chkIncludeBankrupts
      // 
      this.chkIncludeBankrupts.AutoSize = true;
      this.chkIncludeBankrupts.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeBankrupts.Location = new System.Drawing.Point(360, 20);
      this.chkIncludeBankrupts.Name = "chkIncludeBankrupts";
      this.chkIncludeBankrupts.Size = new System.Drawing.Size(127, 18);
      this.chkIncludeBankrupts.TabIndex = 195;
      this.chkIncludeBankrupts.Tag = "chkIncludeBankrupts";
      this.chkIncludeBankrupts.Text = "Bankrupt Customers";
      this.chkIncludeBankrupts.UseVisualStyleBackColor = false;
      // 
      // chkIncludeNSF
      // 
      this.chkIncludeNSF.AutoSize = true;
      this.chkIncludeNSF.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeNSF.Location = new System.Drawing.Point(103, 20);
      this.chkIncludeNSF.Name = "chkIncludeNSF";
      this.chkIncludeNSF.Size = new System.Drawing.Size(76, 18);
      this.chkIncludeNSF.TabIndex = 170;
      this.chkIncludeNSF.Tag = "chkIncludeNSF";
      this.chkIncludeNSF.Text = "NSF fees";
      this.chkIncludeNSF.UseVisualStyleBackColor = false;
      // 
      // chkIncludeMisc
      // 
      this.chkIncludeMisc.AutoSize = true;
      this.chkIncludeMisc.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeMisc.Location = new System.Drawing.Point(189, 20);
      this.chkIncludeMisc.Name = "chkIncludeMisc";
      this.chkIncludeMisc.Size = new System.Drawing.Size(80, 18);
      this.chkIncludeMisc.TabIndex = 180;
      this.chkIncludeMisc.Tag = "chkIncludeMisc";
      this.chkIncludeMisc.Text = "Misc. fees";
      this.chkIncludeMisc.UseVisualStyleBackColor = false;
      // 
      // chkIncludeTax
      // 
      this.chkIncludeTax.AutoSize = true;
      this.chkIncludeTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeTax.Location = new System.Drawing.Point(284, 20);
      this.chkIncludeTax.Name = "chkIncludeTax";
      this.chkIncludeTax.Size = new System.Drawing.Size(73, 18);
      this.chkIncludeTax.TabIndex = 190;
      this.chkIncludeTax.Tag = "chkIncludeTax";
      this.chkIncludeTax.Text = "Tax fees";
      this.chkIncludeTax.UseVisualStyleBackColor = false;
      // 
      // chkIncludePenalty
      // 
      this.chkIncludePenalty.AutoSize = true;
      this.chkIncludePenalty.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludePenalty.Location = new System.Drawing.Point(10, 45);
      this.chkIncludePenalty.Name = "chkIncludePenalty";
      this.chkIncludePenalty.Size = new System.Drawing.Size(25, 5);
      this.chkIncludePenalty.TabIndex = 200;
      this.chkIncludePenalty.Tag = "chkIncludePenalty";
      this.chkIncludePenalty.UseVisualStyleBackColor = false;
      // 
      // chkIncludeInterest
      // 
      this.chkIncludeInterest.AutoSize = true;
      this.chkIncludeInterest.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeInterest.Location = new System.Drawing.Point(103, 45);
      this.chkIncludeInterest.Name = "chkIncludeInterest";
      this.chkIncludeInterest.Size = new System.Drawing.Size(25, 5);
      this.chkIncludeInterest.TabIndex = 210;
      this.chkIncludeInterest.Tag = "chkIncludeInterest";
      this.chkIncludeInterest.UseVisualStyleBackColor = false;
      // 
      // chkIncludeShutOff
      // 
      this.chkIncludeShutOff.AutoSize = true;
      this.chkIncludeShutOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeShutOff.Location = new System.Drawing.Point(189, 45);
      this.chkIncludeShutOff.Name = "chkIncludeShutOff";
      this.chkIncludeShutOff.Size = new System.Drawing.Size(25, 5);
      this.chkIncludeShutOff.TabIndex = 220;
      this.chkIncludeShutOff.Tag = "chkIncludeShutOff";
      this.chkIncludeShutOff.UseVisualStyleBackColor = false;
      // 
      // chkIncludeWorkOrder
      // 
      this.chkIncludeWorkOrder.AutoSize = true;
      this.chkIncludeWorkOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeWorkOrder.Location = new System.Drawing.Point(10, 20);
      this.chkIncludeWorkOrder.Name = "chkIncludeWorkOrder";
      this.chkIncludeWorkOrder.Size = new System.Drawing.Size(25, 5);
      this.chkIncludeWorkOrder.TabIndex = 160;
      this.chkIncludeWorkOrder.Tag = "chkIncludeWorkOrder";
      this.chkIncludeWorkOrder.UseVisualStyleBackColor = false;
      // 
      // chkIncludeLien
      // 
      this.chkIncludeLien.AutoSize = true;
      this.chkIncludeLien.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeLien.Location = new System.Drawing.Point(284, 45);
      this.chkIncludeLien.Name = "chkIncludeLien";
      this.chkIncludeLien.Size = new System.Drawing.Size(25, 5);
      this.chkIncludeLien.TabIndex = 230;
      this.chkIncludeLien.Tag = "chkIncludeLien";
      this.chkIncludeLien.UseVisualStyleBackColor = false;
      // 
      // chkIncludeLate
      // 
      this.chkIncludeLate.AutoSize = true;
      this.chkIncludeLate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIncludeLate.Location = new System.Drawing.Point(10, 20);
      this.chkIncludeLate.Name = "chkIncludeLate";
      this.chkIncludeLate.Size = new System.Drawing.Size(83, 15);
      this.chkIncludeLate.TabIndex = 160;
      this.chkIncludeLate.Tag = "chkIncludeLate";
      this.chkIncludeLate.Text = "Late fees";
      this.chkIncludeLate.UseVisualStyleBackColor = false;
      // 
      // chkPostageWriteOff
      // 
      this.chkPostageWriteOff.AutoSize = true;
      this.chkPostageWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkPostageWriteOff.Location = new System.Drawing.Point(230, 546);
      this.chkPostageWriteOff.Name = "chkPostageWriteOff";
      this.chkPostageWriteOff.Size = new System.Drawing.Size(194, 18);
      this.chkPostageWriteOff.TabIndex = 260;
      this.chkPostageWriteOff.Tag = "chkPostageWriteOff";
      this.chkPostageWriteOff.Text = "Write off postage && handling fees?";
      this.chkPostageWriteOff.UseVisualStyleBackColor = false;
      // 
      // grpLienDetails
      // 
      this.grpLienDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpLienDetails.Controls.Add(this.ltgSLIP);
      this.grpLienDetails.Controls.Add(this.ltgSLIPCode);
      this.grpLienDetails.Controls.Add(this.chkIsActive);
      this.grpLienDetails.Location = new System.Drawing.Point(10, 10);
      this.grpLienDetails.Name = "grpLienDetails";
      this.grpLienDetails.Size = new System.Drawing.Size(504, 112);
      this.grpLienDetails.TabIndex = 1;
      this.grpLienDetails.TabStop = false;
      this.grpLienDetails.Tag = "grpLienDetails";
      this.grpLienDetails.Text = "Lien details";
      // 
      // ltgSLIP
      // 
      this.ltgSLIP.IsMandatory = true;
      this.ltgSLIP.LabelText = "Description:";
      this.ltgSLIP.Location = new System.Drawing.Point(10, 66);
      this.ltgSLIP.Name = "ltgSLIP";
      this.ltgSLIP.Size = new System.Drawing.Size(256, 36);
      this.ltgSLIP.TabIndex = 30;
      this.ltgSLIP.Tag = "ltgDescription";
      this.ltgSLIP.TextBoxMaxLength = 25;
      this.ltgSLIP.TextBoxTabIndex = 1;
      // 
      // ltgSLIPCode
      // 
      this.ltgSLIPCode.IsMandatory = true;
      this.ltgSLIPCode.LabelText = "Lien code:";
      this.ltgSLIPCode.Location = new System.Drawing.Point(10, 20);
      this.ltgSLIPCode.Name = "ltgSLIPCode";
      this.ltgSLIPCode.Size = new System.Drawing.Size(67, 36);
      this.ltgSLIPCode.TabIndex = 10;
      this.ltgSLIPCode.Tag = "lcgLienCode";
      this.ltgSLIPCode.TextBoxMaxLength = 6;
      this.ltgSLIPCode.TextBoxTabIndex = 1;
      // 
      // chkIsActive
      // 
      this.chkIsActive.AutoSize = true;
      this.chkIsActive.Checked = true;
      this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIsActive.Location = new System.Drawing.Point(87, 37);
      this.chkIsActive.Name = "chkIsActive";
      this.chkIsActive.Size = new System.Drawing.Size(62, 18);
      this.chkIsActive.TabIndex = 20;
      this.chkIsActive.Tag = "chkIsActive";
      this.chkIsActive.Text = "Active";
      this.chkIsActive.UseVisualStyleBackColor = false;
      // 
      // grpDaysRange
      // 
      this.grpDaysRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpDaysRange.Controls.Add(this.ltgMaxDays);
      this.grpDaysRange.Controls.Add(this.ltgMinDays);
      this.grpDaysRange.Location = new System.Drawing.Point(10, 469);
      this.grpDaysRange.Name = "grpDaysRange";
      this.grpDaysRange.Size = new System.Drawing.Size(200, 67);
      this.grpDaysRange.TabIndex = 200;
      this.grpDaysRange.TabStop = false;
      this.grpDaysRange.Tag = "grpDaysRange";
      this.grpDaysRange.Text = "Days range";
      // 
      // ltgMaxDays
      // 
      this.ltgMaxDays.AllowLeadingZero = false;
      this.ltgMaxDays.AllowNegative = false;
      this.ltgMaxDays.compareValidation = false;
      this.ltgMaxDays.ControlToCompare = null;
      this.ltgMaxDays.IsMandatory = true;
      this.ltgMaxDays.IsRequired = false;
      this.ltgMaxDays.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
      this.ltgMaxDays.LabelTabIndex = 0;
      this.ltgMaxDays.LabelText = "Maximum days:";
      this.ltgMaxDays.LabelWidth = 79;
      this.ltgMaxDays.Location = new System.Drawing.Point(105, 20);
      this.ltgMaxDays.MaximumValue = 32485;
      this.ltgMaxDays.MinimumValue = 0;
      this.ltgMaxDays.Name = "ltgMaxDays";
      this.ltgMaxDays.Size = new System.Drawing.Size(87, 36);
      this.ltgMaxDays.TabIndex = 220;
      this.ltgMaxDays.Tag = "ltgMaxDays";
      this.ltgMaxDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgMaxDays.TextBoxCausesValidation = true;
      this.ltgMaxDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgMaxDays.TextBoxEnabled = true;
      this.ltgMaxDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgMaxDays.TextBoxHeight = 20;
      this.ltgMaxDays.TextBoxMaxLength = 5;
      this.ltgMaxDays.TextBoxMultiline = false;
      this.ltgMaxDays.TextBoxPasswordChar = '\0';
      this.ltgMaxDays.TextBoxReadOnly = false;
      this.ltgMaxDays.TextBoxTabIndex = 1;
      this.ltgMaxDays.TextBoxText = "0";
      this.ltgMaxDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ltgMaxDays.TextBoxWidth = 85;
      this.ltgMaxDays.ValueToCompare = null;
      this.ltgMaxDays.ViewEnabled = false;
      // 
      // ltgMinDays
      // 
      this.ltgMinDays.AllowLeadingZero = false;
      this.ltgMinDays.AllowNegative = false;
      this.ltgMinDays.compareValidation = true;
      this.ltgMinDays.ControlToCompare = this.ltgMaxDays;
      this.ltgMinDays.IsMandatory = true;
      this.ltgMinDays.IsRequired = false;
      this.ltgMinDays.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
      this.ltgMinDays.LabelTabIndex = 0;
      this.ltgMinDays.LabelText = "Minimum days:";
      this.ltgMinDays.LabelWidth = 76;
      this.ltgMinDays.Location = new System.Drawing.Point(10, 20);
      this.ltgMinDays.MaximumValue = 32485;
      this.ltgMinDays.MinimumValue = 0;
      this.ltgMinDays.Name = "ltgMinDays";
      this.ltgMinDays.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
      this.ltgMinDays.Size = new System.Drawing.Size(85, 36);
      this.ltgMinDays.TabIndex = 210;
      this.ltgMinDays.Tag = "ltgMinDays";
      this.ltgMinDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgMinDays.TextBoxCausesValidation = true;
      this.ltgMinDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgMinDays.TextBoxEnabled = true;
      this.ltgMinDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgMinDays.TextBoxHeight = 20;
      this.ltgMinDays.TextBoxMaxLength = 5;
      this.ltgMinDays.TextBoxMultiline = false;
      this.ltgMinDays.TextBoxPasswordChar = '\0';
      this.ltgMinDays.TextBoxReadOnly = false;
      this.ltgMinDays.TextBoxTabIndex = 1;
      this.ltgMinDays.TextBoxText = "0";
      this.ltgMinDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ltgMinDays.TextBoxWidth = 85;
      this.ltgMinDays.ValueToCompare = null;
      this.ltgMinDays.ViewEnabled = false;
      // 
      // grpMinimumCriteria
      // 
      this.grpMinimumCriteria.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpMinimumCriteria.Controls.Add(this.ltgMinNoPastDueBills);
      this.grpMinimumCriteria.Controls.Add(this.ltgMinCalcPercent);
      this.grpMinimumCriteria.Controls.Add(this.ltgMinCalcCost);
      this.grpMinimumCriteria.Location = new System.Drawing.Point(10, 132);
      this.grpMinimumCriteria.Name = "grpMinimumCriteria";
      this.grpMinimumCriteria.Size = new System.Drawing.Size(504, 66);
      this.grpMinimumCriteria.TabIndex = 40;
      this.grpMinimumCriteria.TabStop = false;
      this.grpMinimumCriteria.Tag = "grpMinimumCriteria";
      this.grpMinimumCriteria.Text = "Minimum criteria";
      // 
      // ltgMinCalcPercent
      // 
      this.ltgMinCalcPercent.AllowNegative = false;
      this.ltgMinCalcPercent.compareValidation = false;
      this.ltgMinCalcPercent.ControlToCompare = null;
      this.ltgMinCalcPercent.IsMandatory = true;
      this.ltgMinCalcPercent.IsRequired = false;
      this.ltgMinCalcPercent.LabelTabIndex = 0;
      this.ltgMinCalcPercent.LabelText = "Calc percent:";
      this.ltgMinCalcPercent.Location = new System.Drawing.Point(125, 20);
      this.ltgMinCalcPercent.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.ltgMinCalcPercent.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ltgMinCalcPercent.Name = "ltgMinCalcPercent";
      this.ltgMinCalcPercent.Precision = ((byte)(11));
      this.ltgMinCalcPercent.Scale = ((byte)(5));
      this.ltgMinCalcPercent.Size = new System.Drawing.Size(105, 36);
      this.ltgMinCalcPercent.TabIndex = 60;
      this.ltgMinCalcPercent.Tag = "ltgMinCalcPercent";
      this.ltgMinCalcPercent.TextBoxCausesValidation = true;
      this.ltgMinCalcPercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgMinCalcPercent.TextBoxEnabled = true;
      this.ltgMinCalcPercent.TextBoxMaxLength = 16;
      this.ltgMinCalcPercent.TextBoxMultiline = false;
      this.ltgMinCalcPercent.TextBoxPasswordChar = '\0';
      this.ltgMinCalcPercent.TextBoxReadOnly = false;
      this.ltgMinCalcPercent.TextBoxTabIndex = 1;
      this.ltgMinCalcPercent.TextBoxText = "0.0";
      this.ltgMinCalcPercent.TextBoxWidth = 105;
      this.ltgMinCalcPercent.ValueToCompare = null;
      // 
      // ltgMinCalcCost
      // 
      this.ltgMinCalcCost.AllowNegative = false;
      this.ltgMinCalcCost.IsMandatory = true;
      this.ltgMinCalcCost.LabelText = "Calc amount:";
      this.ltgMinCalcCost.Location = new System.Drawing.Point(10, 20);
      this.ltgMinCalcCost.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
      this.ltgMinCalcCost.Name = "ltgMinCalcCost";
      this.ltgMinCalcCost.Precision = ((byte)(12));
      this.ltgMinCalcCost.Scale = ((byte)(2));
      this.ltgMinCalcCost.Size = new System.Drawing.Size(105, 36);
      this.ltgMinCalcCost.TabIndex = 50;
      this.ltgMinCalcCost.Tag = "ltgMinCalcCost";
      this.ltgMinCalcCost.TextBoxMaxLength = 16;
      this.ltgMinCalcCost.TextBoxTabIndex = 1;
      this.ltgMinCalcCost.TextBoxText = "0.00";
      // 
      // grpGeneralLedger
      // 
      this.grpGeneralLedger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpGeneralLedger.Controls.Add(this.lcgGLCodeID);
      this.grpGeneralLedger.Controls.Add(this.btnGlCodeLookUp);
      this.grpGeneralLedger.Location = new System.Drawing.Point(220, 469);
      this.grpGeneralLedger.Name = "grpGeneralLedger";
      this.grpGeneralLedger.Size = new System.Drawing.Size(294, 67);
      this.grpGeneralLedger.TabIndex = 230;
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
      this.lcgGLCodeID.IsRequired = false;
      this.lcgGLCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgGLCodeID.LabelTabIndex = 0;
      this.lcgGLCodeID.LabelText = "Code group:";
      this.lcgGLCodeID.LabelWidth = 65;
      this.lcgGLCodeID.Location = new System.Drawing.Point(10, 20);
      this.lcgGLCodeID.Name = "lcgGLCodeID";
      this.lcgGLCodeID.SelectedValue = null;
      this.lcgGLCodeID.Size = new System.Drawing.Size(90, 37);
      this.lcgGLCodeID.TabIndex = 240;
      this.lcgGLCodeID.Tag = "lcgCodeGroup";
      this.lcgGLCodeID.ViewEnabled = false;
      // 
      // btnGlCodeLookUp
      // 
      this.btnGlCodeLookUp.BackColor = System.Drawing.Color.Transparent;
      this.btnGlCodeLookUp.FlatAppearance.BorderSize = 0;
      this.btnGlCodeLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnGlCodeLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnGlCodeLookUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnGlCodeLookUp.ForeColor = System.Drawing.Color.Yellow;
      this.btnGlCodeLookUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
      this.btnGlCodeLookUp.Location = new System.Drawing.Point(110, 35);
      this.btnGlCodeLookUp.Name = "btnGlCodeLookUp";
      this.btnGlCodeLookUp.ParentElement = null;
      this.btnGlCodeLookUp.Size = new System.Drawing.Size(24, 23);
      this.btnGlCodeLookUp.TabIndex = 45;
      this.btnGlCodeLookUp.TabStop = false;
      this.btnGlCodeLookUp.UseVisualStyleBackColor = false;
      this.btnGlCodeLookUp.Click += new System.EventHandler(this.btnGlCodeLookUp_Click);
      // 
      // grpInitial
      // 
      this.grpInitial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpInitial.Controls.Add(this.lcgSLIPCCMID);
      this.grpInitial.Controls.Add(this.ltgSLIPCost);
      this.grpInitial.Controls.Add(this.ltgSLIPPercent);
      this.grpInitial.Location = new System.Drawing.Point(10, 208);
      this.grpInitial.Name = "grpInitial";
      this.grpInitial.Size = new System.Drawing.Size(504, 67);
      this.grpInitial.TabIndex = 70;
      this.grpInitial.TabStop = false;
      this.grpInitial.Tag = "grpInitial";
      this.grpInitial.Text = "Initial";
      // 
      // lcgSLIPCCMID
      // 
      this.lcgSLIPCCMID.AddBlankRow = false;
      this.lcgSLIPCCMID.ComboBoxCausesValidation = true;
      this.lcgSLIPCCMID.ComboBoxDataSource = null;
      this.lcgSLIPCCMID.ComboBoxDescriptionMember = "";
      this.lcgSLIPCCMID.ComboBoxDisplayMember = "";
      this.lcgSLIPCCMID.ComboBoxEnabled = true;
      this.lcgSLIPCCMID.ComboBoxItemHeight = 13;
      this.lcgSLIPCCMID.ComboBoxMaxDropDownItems = 8;
      this.lcgSLIPCCMID.ComboBoxMaxLength = 0;
      this.lcgSLIPCCMID.ComboBoxSelectedIndex = -1;
      this.lcgSLIPCCMID.ComboBoxSelectedItem = null;
      this.lcgSLIPCCMID.ComboBoxSelectedText = "";
      this.lcgSLIPCCMID.ComboBoxSelectedValue = null;
      this.lcgSLIPCCMID.ComboBoxShowDescription = false;
      this.lcgSLIPCCMID.ComboBoxSorted = false;
      this.lcgSLIPCCMID.ComboBoxTabIndex = 1;
      this.lcgSLIPCCMID.ComboBoxText = "";
      this.lcgSLIPCCMID.ComboBoxValueMember = "";
      this.lcgSLIPCCMID.ComboBoxWidth = 278;
      this.lcgSLIPCCMID.IsMandatory = true;
      this.lcgSLIPCCMID.IsRequired = false;
      this.lcgSLIPCCMID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgSLIPCCMID.LabelTabIndex = 0;
      this.lcgSLIPCCMID.LabelText = "Comparison method:";
      this.lcgSLIPCCMID.LabelWidth = 103;
      this.lcgSLIPCCMID.Location = new System.Drawing.Point(216, 20);
      this.lcgSLIPCCMID.Name = "lcgSLIPCCMID";
      this.lcgSLIPCCMID.SelectedValue = null;
      this.lcgSLIPCCMID.Size = new System.Drawing.Size(278, 37);
      this.lcgSLIPCCMID.TabIndex = 100;
      this.lcgSLIPCCMID.Tag = "lcgCCMID";
      this.lcgSLIPCCMID.ViewEnabled = false;
      // 
      // ltgSLIPCost
      // 
      this.ltgSLIPCost.AllowNegative = false;
      this.ltgSLIPCost.compareValidation = true;
      this.ltgSLIPCost.ControlToCompare = this.ltgSLIPPercent;
      this.ltgSLIPCost.IsMandatory = true;
      this.ltgSLIPCost.LabelText = "Lien fixed amount:";
      this.ltgSLIPCost.Location = new System.Drawing.Point(96, 20);
      this.ltgSLIPCost.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
      this.ltgSLIPCost.Name = "ltgSLIPCost";
      this.ltgSLIPCost.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
      this.ltgSLIPCost.Precision = ((byte)(12));
      this.ltgSLIPCost.Scale = ((byte)(2));
      this.ltgSLIPCost.Size = new System.Drawing.Size(110, 36);
      this.ltgSLIPCost.TabIndex = 90;
      this.ltgSLIPCost.Tag = "ltgSLIPCost";
      this.ltgSLIPCost.TextBoxMaxLength = 16;
      this.ltgSLIPCost.TextBoxTabIndex = 1;
      this.ltgSLIPCost.TextBoxText = "0.00";
      this.ltgSLIPCost.ValueToCompare = "0";
      // 
      // ltgSLIPPercent
      // 
      this.ltgSLIPPercent.AllowNegative = false;
      this.ltgSLIPPercent.compareValidation = false;
      this.ltgSLIPPercent.ControlToCompare = this.ltgSLIPCost;
      this.ltgSLIPPercent.IsMandatory = true;
      this.ltgSLIPPercent.IsRequired = false;
      this.ltgSLIPPercent.LabelTabIndex = 0;
      this.ltgSLIPPercent.LabelText = "Lien percent:";
      this.ltgSLIPPercent.Location = new System.Drawing.Point(10, 20);
      this.ltgSLIPPercent.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.ltgSLIPPercent.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ltgSLIPPercent.Name = "ltgSLIPPercent";
      this.ltgSLIPPercent.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
      this.ltgSLIPPercent.Precision = ((byte)(11));
      this.ltgSLIPPercent.Scale = ((byte)(5));
      this.ltgSLIPPercent.Size = new System.Drawing.Size(77, 36);
      this.ltgSLIPPercent.TabIndex = 80;
      this.ltgSLIPPercent.Tag = "ltgSLIPPercent";
      this.ltgSLIPPercent.TextBoxCausesValidation = true;
      this.ltgSLIPPercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgSLIPPercent.TextBoxEnabled = true;
      this.ltgSLIPPercent.TextBoxMaxLength = 16;
      this.ltgSLIPPercent.TextBoxMultiline = false;
      this.ltgSLIPPercent.TextBoxPasswordChar = '\0';
      this.ltgSLIPPercent.TextBoxReadOnly = false;
      this.ltgSLIPPercent.TextBoxTabIndex = 1;
      this.ltgSLIPPercent.TextBoxText = "0.0";
      this.ltgSLIPPercent.TextBoxWidth = 77;
      this.ltgSLIPPercent.ValueToCompare = "0";
      // 
      // grpAdditional
      // 
      this.grpAdditional.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.grpAdditional.Controls.Add(this.chkIsAdditionalDelq);
      this.grpAdditional.Controls.Add(this.lcgCCMID2);
      this.grpAdditional.Controls.Add(this.ltgSLIPCost2);
      this.grpAdditional.Controls.Add(this.ltgSLIPPercent2);
      this.grpAdditional.Location = new System.Drawing.Point(10, 285);
      this.grpAdditional.Name = "grpAdditional";
      this.grpAdditional.Size = new System.Drawing.Size(504, 94);
      this.grpAdditional.TabIndex = 110;
      this.grpAdditional.TabStop = false;
      this.grpAdditional.Text = "Additional";
      // 
      // chkIsAdditionalDelq
      // 
      this.chkIsAdditionalDelq.AutoSize = true;
      this.chkIsAdditionalDelq.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIsAdditionalDelq.Location = new System.Drawing.Point(10, 20);
      this.chkIsAdditionalDelq.Name = "chkIsAdditionalDelq";
      this.chkIsAdditionalDelq.Size = new System.Drawing.Size(155, 18);
      this.chkIsAdditionalDelq.TabIndex = 115;
      this.chkIsAdditionalDelq.Text = "If On-Lien use this method";
      this.chkIsAdditionalDelq.UseVisualStyleBackColor = true;
      this.chkIsAdditionalDelq.CheckedChanged += new System.EventHandler(this.chkIsAdditionalLien_CheckedChanged);
      // 
      // lcgCCMID2
      // 
      this.lcgCCMID2.AddBlankRow = false;
      this.lcgCCMID2.ComboBoxCausesValidation = true;
      this.lcgCCMID2.ComboBoxDataSource = null;
      this.lcgCCMID2.ComboBoxDescriptionMember = "";
      this.lcgCCMID2.ComboBoxDisplayMember = "";
      this.lcgCCMID2.ComboBoxEnabled = true;
      this.lcgCCMID2.ComboBoxItemHeight = 13;
      this.lcgCCMID2.ComboBoxMaxDropDownItems = 8;
      this.lcgCCMID2.ComboBoxMaxLength = 0;
      this.lcgCCMID2.ComboBoxSelectedIndex = -1;
      this.lcgCCMID2.ComboBoxSelectedItem = null;
      this.lcgCCMID2.ComboBoxSelectedText = "";
      this.lcgCCMID2.ComboBoxSelectedValue = null;
      this.lcgCCMID2.ComboBoxShowDescription = false;
      this.lcgCCMID2.ComboBoxSorted = false;
      this.lcgCCMID2.ComboBoxTabIndex = 1;
      this.lcgCCMID2.ComboBoxText = "";
      this.lcgCCMID2.ComboBoxValueMember = "";
      this.lcgCCMID2.ComboBoxWidth = 278;
      this.lcgCCMID2.IsMandatory = true;
      this.lcgCCMID2.IsRequired = false;
      this.lcgCCMID2.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
      this.lcgCCMID2.LabelTabIndex = 0;
      this.lcgCCMID2.LabelText = "Comparison method:";
      this.lcgCCMID2.LabelWidth = 103;
      this.lcgCCMID2.Location = new System.Drawing.Point(216, 48);
      this.lcgCCMID2.Name = "lcgCCMID2";
      this.lcgCCMID2.SelectedValue = null;
      this.lcgCCMID2.Size = new System.Drawing.Size(278, 37);
      this.lcgCCMID2.TabIndex = 140;
      this.lcgCCMID2.Tag = "lcgCCMID";
      this.lcgCCMID2.ViewEnabled = false;
      // 
      // ltgSLIPCost2
      // 
      this.ltgSLIPCost2.AllowNegative = false;
      this.ltgSLIPCost2.IsMandatory = true;
      this.ltgSLIPCost2.LabelText = "Lien fixed amount:";
      this.ltgSLIPCost2.Location = new System.Drawing.Point(96, 48);
      this.ltgSLIPCost2.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
      this.ltgSLIPCost2.Name = "ltgSLIPCost2";
      this.ltgSLIPCost2.Precision = ((byte)(12));
      this.ltgSLIPCost2.Scale = ((byte)(2));
      this.ltgSLIPCost2.Size = new System.Drawing.Size(110, 36);
      this.ltgSLIPCost2.TabIndex = 130;
      this.ltgSLIPCost2.Tag = "ltgSLIPCost";
      this.ltgSLIPCost2.TextBoxMaxLength = 16;
      this.ltgSLIPCost2.TextBoxTabIndex = 1;
      this.ltgSLIPCost2.TextBoxText = "0.00";
      // 
      // ltgSLIPPercent2
      // 
      this.ltgSLIPPercent2.AllowNegative = false;
      this.ltgSLIPPercent2.compareValidation = false;
      this.ltgSLIPPercent2.ControlToCompare = null;
      this.ltgSLIPPercent2.IsMandatory = true;
      this.ltgSLIPPercent2.IsRequired = false;
      this.ltgSLIPPercent2.LabelTabIndex = 0;
      this.ltgSLIPPercent2.LabelText = "Lien percent:";
      this.ltgSLIPPercent2.Location = new System.Drawing.Point(10, 48);
      this.ltgSLIPPercent2.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.ltgSLIPPercent2.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ltgSLIPPercent2.Name = "ltgSLIPPercent2";
      this.ltgSLIPPercent2.Precision = ((byte)(11));
      this.ltgSLIPPercent2.Scale = ((byte)(5));
      this.ltgSLIPPercent2.Size = new System.Drawing.Size(77, 36);
      this.ltgSLIPPercent2.TabIndex = 120;
      this.ltgSLIPPercent2.Tag = "ltgSLIPPercent";
      this.ltgSLIPPercent2.TextBoxCausesValidation = true;
      this.ltgSLIPPercent2.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgSLIPPercent2.TextBoxEnabled = true;
      this.ltgSLIPPercent2.TextBoxMaxLength = 16;
      this.ltgSLIPPercent2.TextBoxMultiline = false;
      this.ltgSLIPPercent2.TextBoxPasswordChar = '\0';
      this.ltgSLIPPercent2.TextBoxReadOnly = false;
      this.ltgSLIPPercent2.TextBoxTabIndex = 1;
      this.ltgSLIPPercent2.TextBoxText = "0.0";
      this.ltgSLIPPercent2.TextBoxWidth = 77;
      this.ltgSLIPPercent2.ValueToCompare = null;
      // 
      // chkFeeWriteOff
      // 
      this.chkFeeWriteOff.AutoSize = true;
      this.chkFeeWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkFeeWriteOff.Location = new System.Drawing.Point(20, 546);
      this.chkFeeWriteOff.Name = "chkFeeWriteOff";
      this.chkFeeWriteOff.Size = new System.Drawing.Size(115, 18);
      this.chkFeeWriteOff.TabIndex = 250;
      this.chkFeeWriteOff.Tag = "chkFeeWriteOff";
      this.chkFeeWriteOff.Text = "Write off lien fee?";
      this.chkFeeWriteOff.UseVisualStyleBackColor = false;
      // 
      // ltgMinNoPastDueBills
      // 
      this.ltgMinNoPastDueBills.AllowLeadingZero = false;
      this.ltgMinNoPastDueBills.AllowNegative = false;
      this.ltgMinNoPastDueBills.compareValidation = false;
      this.ltgMinNoPastDueBills.ControlToCompare = null;
      this.ltgMinNoPastDueBills.IsMandatory = true;
      this.ltgMinNoPastDueBills.IsRequired = false;
      this.ltgMinNoPastDueBills.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
      this.ltgMinNoPastDueBills.LabelTabIndex = 0;
      this.ltgMinNoPastDueBills.LabelText = "No of past due bills:";
      this.ltgMinNoPastDueBills.LabelWidth = 100;
      this.ltgMinNoPastDueBills.Location = new System.Drawing.Point(240, 20);
      this.ltgMinNoPastDueBills.MaximumValue = 100;
      this.ltgMinNoPastDueBills.MinimumValue = 1;
      this.ltgMinNoPastDueBills.Name = "ltgMinNoPastDueBills";
      this.ltgMinNoPastDueBills.Size = new System.Drawing.Size(105, 36);
      this.ltgMinNoPastDueBills.TabIndex = 70;
      this.ltgMinNoPastDueBills.Tag = "ltgMinNoPastDueBills";
      this.ltgMinNoPastDueBills.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgMinNoPastDueBills.TextBoxCausesValidation = true;
      this.ltgMinNoPastDueBills.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgMinNoPastDueBills.TextBoxEnabled = true;
      this.ltgMinNoPastDueBills.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgMinNoPastDueBills.TextBoxHeight = 20;
      this.ltgMinNoPastDueBills.TextBoxMaxLength = 32767;
      this.ltgMinNoPastDueBills.TextBoxMultiline = false;
      this.ltgMinNoPastDueBills.TextBoxPasswordChar = '\0';
      this.ltgMinNoPastDueBills.TextBoxReadOnly = false;
      this.ltgMinNoPastDueBills.TextBoxTabIndex = 2;
      this.ltgMinNoPastDueBills.TextBoxText = "";
      this.ltgMinNoPastDueBills.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ltgMinNoPastDueBills.TextBoxWidth = 105;
      this.ltgMinNoPastDueBills.ValueToCompare = null;
      this.ltgMinNoPastDueBills.ViewEnabled = false;
      // 
      // EditLienCode
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(524, 606);
      this.Controls.Add(this.chkFeeWriteOff);
      this.Controls.Add(this.grpAdditional);
      this.Controls.Add(this.grpInitial);
      this.Controls.Add(this.grpGeneralLedger);
      this.Controls.Add(this.grpMinimumCriteria);
      this.Controls.Add(this.grpDaysRange);
      this.Controls.Add(this.grpLienDetails);
      this.Controls.Add(this.chkPostageWriteOff);
      this.Controls.Add(this.grpInclude);
      this.Name = "EditLienCode";
      this.Tag = "EditLienCode";
      this.Text = "Edit Lien Code - [New Lien Code]";
      this.Controls.SetChildIndex(this.grpInclude, 0);
      this.Controls.SetChildIndex(this.chkPostageWriteOff, 0);
      this.Controls.SetChildIndex(this.grpLienDetails, 0);
      this.Controls.SetChildIndex(this.grpDaysRange, 0);
      this.Controls.SetChildIndex(this.grpMinimumCriteria, 0);
      this.Controls.SetChildIndex(this.grpGeneralLedger, 0);
      this.Controls.SetChildIndex(this.grpInitial, 0);
      this.Controls.SetChildIndex(this.grpAdditional, 0);
      this.Controls.SetChildIndex(this.chkFeeWriteOff, 0);
      this.Controls.SetChildIndex(this.ocgOKCancel, 0);
      ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
      this.grpInclude.ResumeLayout(false);
      this.grpInclude.PerformLayout();
      this.grpLienDetails.ResumeLayout(false);
      this.grpLienDetails.PerformLayout();
      this.grpDaysRange.ResumeLayout(false);
      this.grpMinimumCriteria.ResumeLayout(false);
      this.grpGeneralLedger.ResumeLayout(false);
      this.grpInitial.ResumeLayout(false);
      this.grpAdditional.ResumeLayout(false);
      this.grpAdditional.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    } 
    #endregion

    #region Methods

    /// <summary>
    /// Returns false after showing an error if any remote call or data step throws, so the form is
    /// never bound to partial data.
    /// </summary>
    public override bool PreLoadData()
    {
      // Check if Accounting is licensed
      // and check if GL Codes is required
      lcgGLCodeID.IsMandatory = NORDABEXInit.IsLicensed(NORDABEXInit.AccountingInterface) && NORDABEXInit.WillRequireGLToPost;
      // At this point the additional-method checkbox still has its designer default (unchecked),
      // so its combo, amount and percent start disabled; later toggles go through
      // chkIsAdditionalLien_CheckedChanged.
      AdditionalLienStatus();

      // Runs before binding so the lien code box upper-cases text from the start.
      DisplayTextInUpperCase();

      try
      {
        // The list is fetched once for each combo, and each combo is bound to its own table's
        // view.
        dtbCCM = UMS.Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.ICompanyUtils, DataTable>((objCompanyUtils) => 
        {
          return objCompanyUtils.ListComparisionMethods();
        });

        // With an empty list the combo is left without a data source and nothing is selected.
        if (this.dtbCCM.Rows.Count > 0)
        {
          lcgSLIPCCMID.ComboBoxDataSource = dtbCCM.DefaultView;
          lcgSLIPCCMID.ComboBoxDisplayMember = "CCM";
          lcgSLIPCCMID.ComboBoxValueMember = "CCMID";
          lcgSLIPCCMID.ComboBoxSelectedIndex = 0;
        }

        // A second fetch gives lcgCCMID2 a separate table. In WinForms, two combos bound to the
        // same DefaultView share one currency position, so changing one would also change the
        // other.
        dtbCCM = null;

        dtbCCM = UMS.Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.ICompanyUtils, DataTable>((objCompanyUtils) => 
        {
          return objCompanyUtils.ListComparisionMethods();
        });

        if (this.dtbCCM.Rows.Count > 0)
        {
          lcgCCMID2.ComboBoxDataSource = dtbCCM.DefaultView;
          lcgCCMID2.ComboBoxDisplayMember = "CCM";
          lcgCCMID2.ComboBoxValueMember = "CCMID";
          lcgCCMID2.ComboBoxSelectedIndex = 0;
        }

        LoadGLCodeGroup();

        // Edit mode: the incoming DataSource is a DataTable whose first row holds SLIPCodeID; the
        // full record is then fetched again by that key and replaces it.
        if (this.FormMode == USER_ACTION.EDIT)
        {
          this.intSLIPCodeID = Convert.ToInt32(((DataTable)this.DataSource).Rows[0]["SLIPCodeID"]);

          this.dtbSlipLien = UMS.Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.ICompany, DataTable>((objCompany) => 
          {
            return objCompany.FetchLien(intSLIPCodeID);
          });

          this.DataSource = this.dtbSlipLien;
          this.dtbSlipLien.TableName = "tblSlip";
          this.SetDataBindings();
        }
        else
        {
          // Any mode other than EDIT is forced to NEW, so a caller that never set a mode gets a
          // blank record.
          this.FormMode = USER_ACTION.NEW;
          // BuildDataSource supplies the empty row. Both comparison methods default to "1".
          // MinNoPastDueBills defaults to 1, which matches the lower bound of ltgMinNoPastDueBills
          // (1 to 100).
          this.dtbSlipLien = this.BuildDataSource(dtbSlipLien);
          this.dtbSlipLien.Rows[0]["CCMID2"] = "1";
          this.dtbSlipLien.Rows[0]["SLIPCCMID"] = "1";
          this.dtbSlipLien.Rows[0]["MinNoPastDueBills"] = "1";
          // Commits the defaults so they form the row's original state rather than pending
          // changes.
          this.dtbSlipLien.AcceptChanges();

          // The Mode column may be missing from the built table, so it is added here before NEW is
          // written into it.
          if (!this.dtbSlipLien.Columns.Contains("Mode"))
            this.dtbSlipLien.Columns.Add(new DataColumn("Mode", typeof(int)));

          this.dtbSlipLien.Rows[0]["Mode"] = (int)USER_ACTION.NEW;
          this.dtbSlipLien.TableName = "tblSlip";
          this.DataSource = this.dtbSlipLien;
        }

        this.SetDataBindings();

        return true;
      }
      catch (FacadeException ex)
      {
        MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
    }

    /// <summary>
    /// Returns true only after the remote create or edit call succeeds. Errors are shown in a
    /// message box and return false, so the caller can keep the form open.
    /// </summary>
    protected override bool Save()
    {
      try
      {
        // Added for editing lien codes, add missing columns
        // to avoid error during saving
        if (!((DataSet)this.DataSource).Tables["tblSlip"].Columns.Contains("UserAltered"))
          ((DataSet)this.DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("UserAltered", typeof(System.Int32)));
        
        ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

        // Audit and ownership columns may be missing from the bound table, so each one is added
        // before it is written.
        if (!((DataSet)this.DataSource).Tables["tblSlip"].Columns.Contains("CompanyID"))
          ((DataSet)this.DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("CompanyID", typeof(int)));

        ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;

        // Mode is only assigned in the edit branch below; the new path sends whatever the row
        // already holds.
        if (!(((DataSet)this.DataSource).Tables["tblSlip"].Columns.Contains("Mode")))
          ((DataSet)this.DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("Mode", typeof(int)));

        if (!((DataSet)this.DataSource).Tables["tblSlip"].Columns.Contains("DateAltered"))
          ((DataSet)this.DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("DateAltered", typeof(System.DateTime)));

        // Add DateAltered here
        if (!((DataSet)this.DataSource).Tables["tblSlip"].Columns.Contains("DateAltered"))
          ((DataSet)this.DataSource).Tables["tblSlip"].Columns.Add(new DataColumn("DateAltered", typeof(System.DateTime)));

        // Edit sends the full audit set (user, company, mode, DateAltered = now) to EditLien. New
        // stamps only the user before CreateLien. Both send the XML of the form's bound data.
        if (this.FormMode == USER_ACTION.EDIT)
        {
          ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
          ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
          ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["Mode"] = this.FormMode;
          ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["DateAltered"] = DateTime.Now;

          UMS.Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.ICompany>((objCompany) => 
          {
            objCompany.EditLien(this.GetXML());
          });
        }
        else
        {
          ((DataSet)this.DataSource).Tables["tblSlip"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

          UMS.Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.ICompany>((objCompany) => 
          {
            objCompany.CreateLien(this.GetXML());
          });
        }
        
        return true;
      }
      catch (FacadeException ex)
      {
        // Facade errors go through CustomMessage.Get together with the error provider and this
        // form, unlike other exceptions, which are formatted without them.
        MessageBox.Show(this, CustomMessage.Get(ex, this.eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
    }

    /// <summary>
    /// Runs both checks even after the first one fails, so one pass can flag every bad field. A
    /// value that cannot be parsed throws, is reported as a warning, and returns false.
    /// </summary>
    public override bool IsValidData()
    {
      try
      {
        bool blnValid = true;
        System.Globalization.NumberFormatInfo numInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

        if (this.ltgSLIPCost.TextBoxText != ""
            && Convert.ToDouble(decimal.Parse(this.ltgSLIPCost.TextBoxText.Trim(), NumberStyles.Currency, numInfo)) == 0
            && this.ltgSLIPPercent.TextBoxText.Trim().Length > 0
            && Convert.ToDouble(this.ltgSLIPPercent.TextBoxText.Trim()) == 0)
        {
          blnValid = false;

          this.SetError(this.ltgSLIPPercent, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InvalidLienValue).Trim());
          this.SetError(this.ltgSLIPCost, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InvalidLienValue).Trim());
          this.ltgSLIPPercent.Focus();
        }

        // The additional pair is checked only while the box is ticked. Its amount is read from the
        // DecimalTextBox Value rather than parsed from the text.
        if (this.chkIsAdditionalDelq.Checked
            && this.ltgSLIPPercent2.TextBoxText.Trim().Length > 0
            && Convert.ToDouble(this.ltgSLIPPercent2.TextBoxText.Trim()) == 0
            && this.ltgSLIPCost2.TextBoxText.Trim().Length > 0
            && ((TextBox.DecimalTextBox)this.ltgSLIPCost2.NordabexTextBox).Value == decimal.Zero)
        {
          // Turns on a greater-than-zero compare rule for the additional amount, so the control's
          // own validation also rejects zero from now on.
          this.ltgSLIPCost2.CausesValidation = true;
          this.ltgSLIPCost2.ValueToCompare = "0";
          this.ltgSLIPCost2.Operator = ValidationCompareOperator.GreaterThan;

          this.SetError(this.ltgSLIPCost2, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.AddLienValueGT0Required));

          blnValid = false;
        }

        return blnValid;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Warning), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

        return false;
      }
    }

    /// <summary>
    /// Any exception from either dialog is shown in a message box and swallowed, leaving the GL
    /// list as it was.
    /// </summary>
    private void btnGlCodeLookUp_Click(object sender, EventArgs e)
    {
      try
      {
        // Advanced accounting uses the WPF dialog. The list is refreshed only when it saved a code.
        if (GetAccountingType() == AccountingType.Advanced)
        {
          // Only a dialog that saved a code triggers a reload.
          if (ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.LienCodes))
            this.RefreshGLCodes();
        }
        else
        {
          // The classic dialog opens in NEW mode, restricted to the lien-code GL type.
          using (var objEditGlCodeDetailsForm = new EditGLCodeDetails())
          {
            objEditGlCodeDetailsForm.FormParent = this;
            objEditGlCodeDetailsForm.FormMode = USER_ACTION.NEW;
            //Added this line for different GLCode Group for Lien Codes
            objEditGlCodeDetailsForm.GLType = (int)GLCodeTypeType.LienCodes;

            if (objEditGlCodeDetailsForm.ShowDialog(this) == DialogResult.OK)
            {
              // If the dialog saved its code as inactive, the method returns without reloading.
              // The checkbox is located by its control name "chkIsActive", so renaming it on that
              // form changes this behaviour.
              if (objEditGlCodeDetailsForm.Controls.Find("chkIsActive", true).Length > 0)
              {
                if (!((CheckBox.NordabexCheckBox)(objEditGlCodeDetailsForm.Controls.Find("chkIsActive", true)[0])).Checked)
                  return;
              }

              this.RefreshGLCodes();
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
    /// Reloads the list and selects the row with the largest GLCodeID; for example, with IDs 3, 7
    /// and 12, the value 12 is selected. NotifyStateChange runs even when the list is empty.
    /// </summary>
    private void RefreshGLCodes()
    {
      LoadGLCodeGroup();

      if (this.dtbGLCode.Rows.Count > 0)
      {
        object glCodeID = this.dtbGLCode.Compute("Max(GLCodeID)", string.Empty);
        lcgGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(glCodeID);
        lcgGLCodeID.Focus();
      }

      NotifyStateChange();
    }

    #region Advanced Accounting Methods

    /// <summary>
    /// The WPF window gives no dialog result, so success is judged from the view model passed in: a
    /// nonzero GLCodeID after the window closes means a code was saved.
    /// </summary>
    private bool ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
    {
      using (var objEditAdvancedAccountingGLCodeWindow = new EditAdvancedAccountingGLCodeWindow())
      {
        objEditAdvancedAccountingGLCodeWindow.OwnerForm = this;
        var objAdvancedAccountingGLCode = new NORDABEX.UMS.Client.ViewModels.Accounting.AdvancedAccountingGLCodeViewModel { GLCodeType = GLCodeType };
        var objEditAdvancedAccountingGLCodeViewModel = new EditAdvancedAccountingGLCodeViewModel(objAdvancedAccountingGLCode);
        objEditAdvancedAccountingGLCodeWindow.DataContext = objEditAdvancedAccountingGLCodeViewModel;
        objEditAdvancedAccountingGLCodeWindow.ShowDialog();
        // The window closes without a dialog result; a saved code has an ID.
        return objAdvancedAccountingGLCode.GLCodeID != 0;
      }
    }

    /// <summary>
    /// Queries the server on every lookup click; the result is not cached.
    /// </summary>
    private AccountingType GetAccountingType()
    {
      return Utils.RemoteObjects.Invoke<UMS.Interfaces.ICodeLibrary, AccountingType>(objCodeLib =>
      {
        return objCodeLib.GetAccountingType(AccessManager.CompanyID);
      });
    }

    #endregion

    /// <summary>
    /// Filters GL code groups by the current company and the lien-code type; the middle argument 1
    /// is passed as given.
    /// </summary>
    private void LoadGLCodeGroup()
    {
      this.dtbGLCode = UMS.Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.ICompanyUtils, DataTable>((objCompanyUtils) => 
      {
        return objCompanyUtils.ListGLCodeGroupsOnType(NORDABEXInit.CompanyID, 1, (int)GLCodeTypeType.LienCodes);
      });

      // Set before Bind, which builds the list, so a blank entry is offered. This matters when GL
      // codes are optional (IsMandatory false).
      lcgGLCodeID.AddBlankRow = true;
      lcgGLCodeID.Bind(dtbGLCode, "GLCode", "GLCodeID", "GLCodeDesc");
    }

    private void DisplayTextInUpperCase()
    {
      if (NORDABEXInit.IsTextUpperCase)
      {
        // Only the lien code box is affected; the description keeps whatever casing the user
        // types.
        ltgSLIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
      }
    }
    #endregion

    #region Event Handlers
    private void chkIsAdditionalLien_CheckedChanged(object sender, EventArgs e)
    {
      this.AdditionalLienStatus();
    }
    #endregion

    #region Private methods
    private void AdditionalLienStatus()
    {
      // Also requires the checkbox itself to be enabled, so the three additional controls stay off
      // whenever the checkbox is disabled, even if it is ticked.
      bool blnAdditionalLienEnabled = this.chkIsAdditionalDelq.Checked && this.chkIsAdditionalDelq.Enabled;
      this.lcgCCMID2.EnableControl(blnAdditionalLienEnabled);
      this.ltgSLIPCost2.EnableControl(blnAdditionalLienEnabled);
      this.ltgSLIPPercent2.EnableControl(blnAdditionalLienEnabled);
    }
    #endregion
  }
}
