/*
 * A Windows Forms dialog, built on a shared rate-editing base form, creates, clones or edits one
 * surcharge rate. Load fetches lookup tables from the remote rates utility service and binds them
 * to the combos. It then picks a branch from the rate's FormMode: copy a source rate's data, load
 * the existing rate, or keep the defaults. Leave and validating handlers enable the
 * comparison-method combo only when both fixed amount and percentage hold text, and a secure-mode
 * rule can force it off again. OK validates the fields, copies them into the four entity objects
 * set up in Load, sends both entities as XML to the create or edit call, and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ClientValidator;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// Summary description for EditSurchargeRateDetails.
	/// </summary>
	public class EditSurchargeRateDetails : EditRateBaseClass
	{
		#region private variable definition

		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBaseGLCodeID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRateCost;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRatePercent;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgSurchargeCCMID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRateCCMID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgApplicationConditionID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgUsageExceeded;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Taken from the base ELDATOProperty in Load. Its FormMode selects the load branch and the
		/// create-or-edit call, and on OK it receives the form values before being serialized.
		/// </summary>
		private NordabexRate objRate;
		/// <summary>
		/// Holds the surcharge-specific values. It shares FormMode with objRate and is sent as the
		/// second XML argument on save.
		/// </summary>
		private RateSurcharge objRateSurcharge;
		/// <summary>
		/// Form-side counterpart of objRate. It is passed to Formatter with objRate to map between
		/// the entity and the controls.
		/// </summary>
		private FormNordabexRate objFormRate;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTotalChargeCalculation;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSurchargeCalculation;
		private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpSurchargeDetail;
		/// <summary>
		/// Form-side counterpart of objRateSurcharge. It is paired with objRateSurcharge in every
		/// Formatter call.
		/// </summary>
		private FormRateSurcharge objFormRateSurcharge;

		#endregion

		#region Constructor
		public EditSurchargeRateDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			try
			{
                Globalization.GetCaptions(this);
                RemoteObjects.Invoke<IRatesUtils, DataSet>((objRatesUtils) => objRatesUtils.PrepopulateSurchargeRate(NORDABEXInit.CompanyID));
			}
			catch (FacadeException e)
			{
				MessageBox.Show(this.Owner,e.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);			
				// The facade error is always shown first. Only error code 90017 then clears the
				// base InsufficientData flag; any other facade error leaves it unchanged.
				if(e.ErrorCode == 90017)
					base.InsufficientData = false;

			}

		}

		#endregion

		#region form events

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditSurchargeRateDetails));
			this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgBaseGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
			this.tpSurchargeDetail = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grpTotalChargeCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgSurchargeCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
			this.grpSurchargeCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgApplicationConditionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
			this.ltgRatePercent = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.ltgRateCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.ltgUsageExceeded = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.lcgRateCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
			this.tpGeneral.SuspendLayout();
			this.tpcEditRateBase.SuspendLayout();
			this.grpGeneralLedger.SuspendLayout();
			this.tpSurchargeDetail.SuspendLayout();
			this.grpTotalChargeCalculation.SuspendLayout();
			this.grpSurchargeCalculation.SuspendLayout();
			// 
			// grpServiceDetail
			// 
            this.grpServiceDetail.Name = "grpServiceDetail";
			this.grpServiceDetail.Size = new System.Drawing.Size(432, 67);
			this.grpServiceDetail.Text = "Service detail";
			// 
			// lcgServiceID
			// 
            this.lcgServiceID.Name = "lcgServiceID";
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.grpGeneralLedger);
            this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(424, 395);
			this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
			// 
			// lcgRateTypeID
			// 
			this.lcgRateTypeID.ComboBoxEnabled = true;
			this.lcgRateTypeID.Enabled = true;
            this.lcgRateTypeID.Name = "lcgRateTypeID";
			this.lcgRateTypeID.TabStop = true;
			// 
			// grpRateDetails
			// 
            this.grpRateDetails.Name = "grpRateDetails";
			// 
			// chkIsActive
			// 
			this.chkIsActive.Size = new System.Drawing.Size(76, 15);
            this.chkIsActive.Name = "chkIsActive";
			// 
			// ltgRateCode
			// 
            this.ltgRateCode.Name = "ltgRateCode";
            this.ltgRateCode.TextBoxMaxLength = 6;

			// 
			// ltgRate
			// 
            this.ltgRate.Name = "ltgRate";
            this.ltgRate.TextBoxMaxLength = 50;
			// 
			// lcgBillPeriodID
			// 
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
			// 
			// ocgEditRateBase
			// 
			this.ocgEditRateBase.Location = new System.Drawing.Point(288, 523);
            this.ocgEditRateBase.Name = "ocgEditRateBase";
			this.ocgEditRateBase.TabIndex = 190;
			this.ocgEditRateBase.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgEditRateBase_OKClicked);
			this.tpcEditRateBase.Controls.Add(this.tpSurchargeDetail);
			this.tpcEditRateBase.Name = "tpcEditRateBase";
			this.tpcEditRateBase.Size = new System.Drawing.Size(432, 421);
			this.tpcEditRateBase.Controls.SetChildIndex(this.tpSurchargeDetail, 0);
			this.tpcEditRateBase.Controls.SetChildIndex(this.tpGeneral, 0);
			// 
			// grpGeneralLedger
			// 
            this.grpGeneralLedger.Controls.Add(this.lcgBaseGLCodeID);
            this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 271);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(404, 67);
            this.grpGeneralLedger.TabIndex = 90;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
			// 
			// lcgBaseGLCodeID
			// 
            this.lcgBaseGLCodeID.ComboBoxCausesValidation = true;
            this.lcgBaseGLCodeID.ComboBoxDataSource = null;
            this.lcgBaseGLCodeID.ComboBoxDisplayMember = "";
            this.lcgBaseGLCodeID.ComboBoxEnabled = true;
            this.lcgBaseGLCodeID.ComboBoxItemHeight = 13;
            this.lcgBaseGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgBaseGLCodeID.ComboBoxMaxLength = 0;
            this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgBaseGLCodeID.ComboBoxSelectedItem = null;
            this.lcgBaseGLCodeID.ComboBoxSelectedText = "";
            this.lcgBaseGLCodeID.ComboBoxSelectedValue = null;
            this.lcgBaseGLCodeID.ComboBoxSorted = false;
            this.lcgBaseGLCodeID.ComboBoxTabIndex = 1;
            this.lcgBaseGLCodeID.ComboBoxText = "";
            this.lcgBaseGLCodeID.ComboBoxValueMember = "";
            this.lcgBaseGLCodeID.ComboBoxWidth = 90;
            this.lcgBaseGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBaseGLCodeID.IsMandatory = NORDABEX.UMS.Client.Common.NORDABEXInit.AccountingInterface.IsLicensed &&
                                               !NORDABEX.UMS.Client.Common.NORDABEXInit.AccountingInterface.IsExpired &&
                                               NORDABEX.UMS.Client.Common.NORDABEXInit.WillRequireGLToPost
                ? true
                : false;

            this.lcgBaseGLCodeID.IsRequired = false;
			this.lcgBaseGLCodeID.LabelTabIndex = 0;
			this.lcgBaseGLCodeID.LabelText = "Code group:";
			this.lcgBaseGLCodeID.LabelWidth = 64;
			this.lcgBaseGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
			this.lcgBaseGLCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgBaseGLCodeID.TabIndex = 100;
            this.lcgBaseGLCodeID.Tag = "lcgCodeGroup";

			// 
			// tpSurchargeDetail
			// 
            this.tpSurchargeDetail.Controls.Add(this.grpTotalChargeCalculation);
            this.tpSurchargeDetail.Controls.Add(this.grpSurchargeCalculation);
			this.tpSurchargeDetail.Location = new System.Drawing.Point(4, 22);
            this.tpSurchargeDetail.Name = "tpSurchargeDetail";
			this.tpSurchargeDetail.Size = new System.Drawing.Size(424, 395);
			this.tpSurchargeDetail.TabIndex = 1;
			this.tpSurchargeDetail.Tag = "tpSurchargeDetail";
			this.tpSurchargeDetail.Text = "Surcharge Details";
			// 
			// grpTotalChargeCalculation
			// 
            this.grpTotalChargeCalculation.Controls.Add(this.lcgSurchargeCCMID);
            this.grpTotalChargeCalculation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTotalChargeCalculation.Location = new System.Drawing.Point(10, 236);
            this.grpTotalChargeCalculation.Name = "grpTotalChargeCalculation";
            this.grpTotalChargeCalculation.Size = new System.Drawing.Size(404, 67);
            this.grpTotalChargeCalculation.TabIndex = 170;
            this.grpTotalChargeCalculation.TabStop = false;
            this.grpTotalChargeCalculation.Tag = "grpTotalChargeCalculation";
            this.grpTotalChargeCalculation.Text = "Total charge calculation";
			// 
			// lcgSurchargeCCMID
			// 
            this.lcgSurchargeCCMID.ComboBoxCausesValidation = true;
            this.lcgSurchargeCCMID.ComboBoxDataSource = null;
            this.lcgSurchargeCCMID.ComboBoxDisplayMember = "";
            this.lcgSurchargeCCMID.ComboBoxEnabled = true;
            this.lcgSurchargeCCMID.ComboBoxItemHeight = 13;
            this.lcgSurchargeCCMID.ComboBoxMaxDropDownItems = 8;
            this.lcgSurchargeCCMID.ComboBoxMaxLength = 0;
            this.lcgSurchargeCCMID.ComboBoxSelectedIndex = -1;
            this.lcgSurchargeCCMID.ComboBoxSelectedItem = null;
            this.lcgSurchargeCCMID.ComboBoxSelectedText = "";
            this.lcgSurchargeCCMID.ComboBoxSelectedValue = null;
            this.lcgSurchargeCCMID.ComboBoxSorted = false;
            this.lcgSurchargeCCMID.ComboBoxTabIndex = 1;
            this.lcgSurchargeCCMID.ComboBoxText = "";
            this.lcgSurchargeCCMID.ComboBoxValueMember = "";
            this.lcgSurchargeCCMID.ComboBoxWidth = 278;
            this.lcgSurchargeCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSurchargeCCMID.IsMandatory = true;
            this.lcgSurchargeCCMID.IsRequired = false;
			this.lcgSurchargeCCMID.LabelTabIndex = 0;
			this.lcgSurchargeCCMID.LabelText = "Total comparison method:";
			this.lcgSurchargeCCMID.LabelWidth = 132;
			this.lcgSurchargeCCMID.Location = new System.Drawing.Point(10, 20);
            this.lcgSurchargeCCMID.Name = "lcgSurchargeCCMID";
			this.lcgSurchargeCCMID.Size = new System.Drawing.Size(278, 37);
			this.lcgSurchargeCCMID.TabIndex = 180;
            this.lcgSurchargeCCMID.Tag = "lcgSurchargeCCMID";
			// 
			// grpSurchargeCalculation
			// 
            this.grpSurchargeCalculation.Controls.Add(this.lcgApplicationConditionID);
            this.grpSurchargeCalculation.Controls.Add(this.ltgRatePercent);
            this.grpSurchargeCalculation.Controls.Add(this.ltgRateCost);
            this.grpSurchargeCalculation.Controls.Add(this.ltgUsageExceeded);
            this.grpSurchargeCalculation.Controls.Add(this.lcgRateCCMID);
            this.grpSurchargeCalculation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSurchargeCalculation.Location = new System.Drawing.Point(10, 20);
            this.grpSurchargeCalculation.Name = "grpSurchargeCalculation";
            this.grpSurchargeCalculation.Size = new System.Drawing.Size(404, 206);
            this.grpSurchargeCalculation.TabIndex = 110;
            this.grpSurchargeCalculation.TabStop = false;
            this.grpSurchargeCalculation.Tag = "grpSurchargeCalculation";
            this.grpSurchargeCalculation.Text = "Surcharge calculation";
			// 
			// lcgApplicationConditionID
			// 
            this.lcgApplicationConditionID.ComboBoxCausesValidation = true;
            this.lcgApplicationConditionID.ComboBoxDataSource = null;
            this.lcgApplicationConditionID.ComboBoxDisplayMember = "";
            this.lcgApplicationConditionID.ComboBoxEnabled = true;
            this.lcgApplicationConditionID.ComboBoxItemHeight = 13;
            this.lcgApplicationConditionID.ComboBoxMaxDropDownItems = 8;
            this.lcgApplicationConditionID.ComboBoxMaxLength = 0;
            this.lcgApplicationConditionID.ComboBoxSelectedIndex = -1;
            this.lcgApplicationConditionID.ComboBoxSelectedItem = null;
            this.lcgApplicationConditionID.ComboBoxSelectedText = "";
            this.lcgApplicationConditionID.ComboBoxSelectedValue = null;
            this.lcgApplicationConditionID.ComboBoxSorted = false;
            this.lcgApplicationConditionID.ComboBoxTabIndex = 1;
            this.lcgApplicationConditionID.ComboBoxText = "";
            this.lcgApplicationConditionID.ComboBoxValueMember = "";
            this.lcgApplicationConditionID.ComboBoxWidth = 202;
            this.lcgApplicationConditionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgApplicationConditionID.IsMandatory = true;
            this.lcgApplicationConditionID.IsRequired = false;
			this.lcgApplicationConditionID.LabelTabIndex = 0;
			this.lcgApplicationConditionID.LabelText = "Apply when:";
			this.lcgApplicationConditionID.LabelWidth = 64;
			this.lcgApplicationConditionID.Location = new System.Drawing.Point(10, 159);
            this.lcgApplicationConditionID.Name = "lcgApplicationConditionID";
			this.lcgApplicationConditionID.Size = new System.Drawing.Size(202, 37);
			this.lcgApplicationConditionID.TabIndex = 150;
            this.lcgApplicationConditionID.Tag = "lcgApplicationConditionID";
			this.lcgApplicationConditionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgApplicationConditionID_CmbBoxSelectedIndexChanged);
			this.lcgApplicationConditionID.CmbBoxLeave += new FWK.UI.NordabexBtnGrp.CmbBoxLeaveHandler(this.lcgApplicationConditionID_CmbBoxLeave);
			// 
			// ltgRatePercent
			// 
            this.ltgRatePercent.IsMandatory = false;
            this.ltgRatePercent.IsRequired = false;
			this.ltgRatePercent.LabelTabIndex = 0;
			this.ltgRatePercent.LabelText = "Percentage:";
			this.ltgRatePercent.LabelWidth = 62;
			this.ltgRatePercent.Location = new System.Drawing.Point(10, 66);
            this.ltgRatePercent.Name = "ltgRatePercent";
			this.ltgRatePercent.Size = new System.Drawing.Size(115, 36);
			this.ltgRatePercent.TabIndex = 130;
            this.ltgRatePercent.Tag = "ltgVarCost";
            this.ltgRatePercent.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRatePercent.TextBoxCausesValidation = true;
            this.ltgRatePercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRatePercent.TextBoxEnabled = true;
            this.ltgRatePercent.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRatePercent.TextBoxHeight = 20;
            this.ltgRatePercent.TextBoxMaxLength = 8;
            this.ltgRatePercent.Precision = 8;
            this.ltgRatePercent.Scale = 5;
            this.ltgRatePercent.TextBoxMultiline = false;
            this.ltgRatePercent.TextBoxPasswordChar = '\0';
            this.ltgRatePercent.TextBoxReadOnly = false;
            this.ltgRatePercent.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRatePercent.TextBoxTabIndex = 1;
            this.ltgRatePercent.TextBoxText = "";
            this.ltgRatePercent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRatePercent.TextBoxWidth = 110;
			this.ltgRatePercent.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgRatePercent.Leave += new System.EventHandler(this.ltgRatePercent_Leave);
			this.ltgRatePercent.TextBoxValidating += new FWK.UI.NordabexBtnGrp.TextBoxValidatingHandler(this.ltgRatePercent_TextBoxValidating);
			// 
			// ltgRateCost
			// 
            this.ltgRateCost.IsMandatory = false;
            this.ltgRateCost.IsRequired = false;
			this.ltgRateCost.LabelTabIndex = 0;
			this.ltgRateCost.LabelText = "Fixed amount:";
			this.ltgRateCost.LabelWidth = 74;
			this.ltgRateCost.Location = new System.Drawing.Point(10, 20);
            this.ltgRateCost.Name = "ltgRateCost";
			this.ltgRateCost.Precision = 15;
			this.ltgRateCost.Scale = 5;
			this.ltgRateCost.Size = new System.Drawing.Size(110, 36);
			this.ltgRateCost.TabIndex = 120;
            this.ltgRateCost.Tag = "ltgFixedCost";
            this.ltgRateCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRateCost.TextBoxCausesValidation = true;
            this.ltgRateCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRateCost.TextBoxEnabled = true;
            this.ltgRateCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRateCost.TextBoxHeight = 20;
            this.ltgRateCost.TextBoxMaxLength = 16;
            this.ltgRateCost.TextBoxMultiline = false;
            this.ltgRateCost.TextBoxPasswordChar = '\0';
            this.ltgRateCost.TextBoxReadOnly = false;
            this.ltgRateCost.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRateCost.TextBoxTabIndex = 1;
            this.ltgRateCost.TextBoxText = "";
            this.ltgRateCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRateCost.TextBoxWidth = 110;
			this.ltgRateCost.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgRateCost.CurrencyDecimalDigits = 5;
            this.ltgRateCost.NordabexTextBox.AllowNegative = true;
            this.ltgRateCost.Leave += new System.EventHandler(this.ltgRateCost_Leave);
			// 
			// ltgUsageExceeded
			// 
            this.ltgUsageExceeded.IsMandatory = false;
            this.ltgUsageExceeded.IsRequired = false;
			this.ltgUsageExceeded.LabelTabIndex = 0;
			this.ltgUsageExceeded.LabelText = "Consumption exceeds:";
			this.ltgUsageExceeded.LabelWidth = 113;
			this.ltgUsageExceeded.Location = new System.Drawing.Point(222, 159);
            this.ltgUsageExceeded.Name = "ltgUsageExceeded";
			this.ltgUsageExceeded.Size = new System.Drawing.Size(110, 36);
			this.ltgUsageExceeded.TabIndex = 160;
            this.ltgUsageExceeded.Tag = "ltgUsageExceeded";
            this.ltgUsageExceeded.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUsageExceeded.TextBoxCausesValidation = true;
            this.ltgUsageExceeded.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUsageExceeded.TextBoxEnabled = true;
            this.ltgUsageExceeded.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUsageExceeded.TextBoxHeight = 20;
            this.ltgUsageExceeded.TextBoxMaxLength = 16;
            this.ltgUsageExceeded.TextBoxMultiline = false;
            this.ltgUsageExceeded.TextBoxPasswordChar = '\0';
            this.ltgUsageExceeded.TextBoxReadOnly = false;
            this.ltgUsageExceeded.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUsageExceeded.TextBoxTabIndex = 1;
            this.ltgUsageExceeded.TextBoxText = "0";
            this.ltgUsageExceeded.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUsageExceeded.TextBoxWidth = 110;
			this.ltgUsageExceeded.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
			// 
			// lcgRateCCMID
			// 
            this.lcgRateCCMID.ComboBoxCausesValidation = true;
            this.lcgRateCCMID.ComboBoxDataSource = null;
            this.lcgRateCCMID.ComboBoxDisplayMember = "";
            this.lcgRateCCMID.ComboBoxEnabled = true;
            this.lcgRateCCMID.ComboBoxItemHeight = 13;
            this.lcgRateCCMID.ComboBoxMaxDropDownItems = 8;
            this.lcgRateCCMID.ComboBoxMaxLength = 0;
            this.lcgRateCCMID.ComboBoxSelectedIndex = -1;
            this.lcgRateCCMID.ComboBoxSelectedItem = null;
            this.lcgRateCCMID.ComboBoxSelectedText = "";
            this.lcgRateCCMID.ComboBoxSelectedValue = null;
            this.lcgRateCCMID.ComboBoxSorted = false;
            this.lcgRateCCMID.ComboBoxTabIndex = 1;
            this.lcgRateCCMID.ComboBoxText = "";
            this.lcgRateCCMID.ComboBoxValueMember = "";
            this.lcgRateCCMID.ComboBoxWidth = 278;
            this.lcgRateCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRateCCMID.IsMandatory = true;
            this.lcgRateCCMID.IsRequired = false;
			this.lcgRateCCMID.LabelTabIndex = 0;
			this.lcgRateCCMID.LabelText = "Comparison method:";
			this.lcgRateCCMID.LabelWidth = 105;
			this.lcgRateCCMID.Location = new System.Drawing.Point(10, 112);
            this.lcgRateCCMID.Name = "lcgRateCCMID";
			this.lcgRateCCMID.Size = new System.Drawing.Size(278, 37);
			this.lcgRateCCMID.TabIndex = 140;
            this.lcgRateCCMID.Tag = "lcgCCMID";
            this.lcgRateCCMID.Enter += new System.EventHandler(this.lcgRateCCMID_Enter);
			// 
			// EditSurchargeRateDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(452, 553);
            this.Name = "EditSurchargeRateDetails";
			this.Text = "Edit Surcharge Rate Details - [Rate Code]";
			this.Load += new System.EventHandler(this.EditSurchargeRateDetails_Load);
			this.tpGeneral.ResumeLayout(false);
			this.tpcEditRateBase.ResumeLayout(false);
			this.grpGeneralLedger.ResumeLayout(false);
			this.tpSurchargeDetail.ResumeLayout(false);
			this.grpTotalChargeCalculation.ResumeLayout(false);
			this.grpSurchargeCalculation.ResumeLayout(false);
		
		}

		#endregion

		#region form events

		private void EditSurchargeRateDetails_Load(object sender, System.EventArgs e)
		{
			try
			{
                // An error here is shown in a message box, and the rest of Load still runs.
                Globalization.GetCaptions(this);
				PopulateCombos(CompanyID);
			}

			catch (FacadeException fe)
			{
				MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Internal),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

			#region "Populate combos" 

			// ELDATOProperty must hold a NordabexRate. Its FormMode drives the New, copy and Edit
			// branches below.
			objRate = (NordabexRate)base.ELDATOProperty;
            // The form-side object stores the mode as a string, while the rate entities keep the
            // integer value.
            objFormRate = new FormNordabexRate() {FormMode = objRate.FormMode.ToString()};
			
			objRateSurcharge=new RateSurcharge();
			objRateSurcharge.FormMode = objRate.FormMode;
			
			objFormRateSurcharge = new FormRateSurcharge();
            objFormRateSurcharge.FormMode = objFormRate.FormMode;

			#endregion


			#region "Populate combos" 

			try
			{
                // The returned set must contain the tables CodeGroup, ComparisionMethod,
                // TotalComparision and ApplicationCondition under exactly those names, because
                // each is looked up by name below.
                DataSet dsCombos = RemoteObjects.Invoke<IRatesUtils, DataSet>((objRatesUtils) =>
                    objRatesUtils.PrepopulateSurchargeRate(CompanyID));

				// The rate type is fixed to surcharge whatever the mode.
				lcgRateTypeID.ComboBoxSelectedValue=(int)NORDABEX.UMS.Client.Utils.Enumerations.RateType.SurchargeRate;

				// CodeGroup
				DataTable dtCodeGroups = dsCombos.Tables["CodeGroup"];
				// Adds a leading row with value 0 and empty text, so the GL code combo can show
				// "no code". This assumes the value is the table's first column and the display
				// text its second.
				DataRow rowCodeGroupsEmpty = dtCodeGroups.NewRow();
				rowCodeGroupsEmpty[0]=0;	
				rowCodeGroupsEmpty[1]="";
				dtCodeGroups.Rows.InsertAt(rowCodeGroupsEmpty,0);
				lcgBaseGLCodeID.ComboBoxDisplayMember="GLCode";
				lcgBaseGLCodeID.ComboBoxValueMember="GLCodeID";
				// The combo is bound to a copy of the table that already includes the blank row.
				lcgBaseGLCodeID.ComboBoxDataSource=dtCodeGroups.Copy().DefaultView;

				// Comparision Method (Rate)
				DataTable dtCCM = dsCombos.Tables["ComparisionMethod"];

				lcgRateCCMID.ComboBoxDisplayMember="CCM";
				lcgRateCCMID.ComboBoxValueMember="CCMID";
				lcgRateCCMID.ComboBoxDataSource=dtCCM.DefaultView;

				// Comparision Method (Total)
				DataTable dtCCM2 = dsCombos.Tables["TotalComparision"];

				lcgSurchargeCCMID.ComboBoxDisplayMember="CCM";
				lcgSurchargeCCMID.ComboBoxValueMember="CCMID";
				lcgSurchargeCCMID.ComboBoxDataSource=dtCCM2.DefaultView;
				
				// ApplicationCondition
				lcgApplicationConditionID.ComboBoxDisplayMember="ApplicationCondition";
				lcgApplicationConditionID.ComboBoxValueMember="ApplicationConditionID";
				DataTable dtApplicationCondition = dsCombos.Tables["ApplicationCondition"];
				lcgApplicationConditionID.ComboBoxDataSource=dtApplicationCondition.DefaultView;

				// The comparison-method combo starts disabled. The branches and field handlers
				// below enable it only when both fixed amount and percentage have text.
				lcgRateCCMID.ComboBoxEnabled = false;


			}

			catch (FacadeException fe)
			{
				MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Internal),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

			// The New, Edit and other branches run even if the combo lookup above failed.
			if (objRate.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.New)
			{
				// A positive CloneRateID means a new rate is pre-filled from an existing one;
				// otherwise New leaves the form blank.
				if(objRate.CloneRateID > 0) 
				{
                    DataSet dsRateDetails = RemoteObjects.Invoke<IRates, DataSet>((objRates) =>
                        objRates.FetchSurchargeRate(objRate.CloneRateID));

					// The source rate's fetched data passes through ClearCoreIDs before it is
					// mapped; after that, the steps match the Edit branch.
					CloneRateHelper.ClearCoreIDs(dsRateDetails);

					DataTable dtRD = dsRateDetails.Tables["tblRateDetail"];
					DataTable dtRES = dsRateDetails.Tables["tblRateSurcharge"];

					NORDABEX.UMS.Client.Common.Formatter objFormatter =
						new NORDABEX.UMS.Client.Common.Formatter();
					// The entities are filled from the tables first, and the controls are then
					// filled from the entities, so the form shows what will later be read back on
					// OK.
					objFormatter.CloneDatasetToEntity(dtRD,objFormRate,objRate);
					objFormatter.CloneDatasetToEntity(dtRES,objFormRateSurcharge,objRateSurcharge);
					objFormatter.PopulateForm(objFormRate,this);
					objFormatter.PopulateForm(objFormRateSurcharge,this);
		
					// Example: cost "5.00" with an empty percentage keeps the comparison method
					// disabled, while both filled enables it.
					if (ltgRateCost.TextBoxText.Trim().Length > 0 && ltgRatePercent.TextBoxText.Trim().Length > 0 )
					{
						lcgRateCCMID.ComboBoxEnabled=true;
					}

				}

			}
			else if (objRate.FormMode ==(int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit)
			{
				try
				{
				    DataSet dsRateDetails = RemoteObjects.Invoke<IRates, DataSet>((objRates) =>
				        objRates.FetchSurchargeRate(objRate.RateID));
					DataTable dtRD = dsRateDetails.Tables["tblRateDetail"];
					DataTable dtRES = dsRateDetails.Tables["tblRateSurcharge"];

					NORDABEX.UMS.Client.Common.Formatter objFormatter =	new NORDABEX.UMS.Client.Common.Formatter();
					objFormatter.CloneDatasetToEntity(dtRD,objFormRate,objRate);
					objFormatter.CloneDatasetToEntity(dtRES,objFormRateSurcharge,objRateSurcharge);
					objFormatter.PopulateForm(objFormRate,this);
					objFormatter.PopulateForm(objFormRateSurcharge,this);
		
					if (ltgRateCost.TextBoxText.Trim().Length > 0 && ltgRatePercent.TextBoxText.Trim().Length > 0 )
					{
						lcgRateCCMID.ComboBoxEnabled=true;
					}

				}

				catch (FacadeException fe)
				{
					MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				catch(Exception ex)
				{
					MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Internal),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			
				// In Edit mode the service and rate type are locked. The rate code stays enabled
				// but is removed from the tab order.
				lcgServiceID.ComboBoxEnabled=false;
				ltgRateCode.TextBoxEnabled=true;
				lcgRateTypeID.ComboBoxEnabled=false;
				lcgServiceID.TabStop = false;
				ltgRateCode.TabStop = false;
			}
			else
			{
				// A mode that is neither New nor Edit clears the GL code selection and locks the
				// rate type.
				lcgBaseGLCodeID.ComboBoxSelectedIndex=-1;
				lcgRateTypeID.ComboBoxEnabled=false;
				lcgRateTypeID.TabStop = false;
			}

			// Because && binds tighter than ||, this reads (Edit and Secure and View permission)
			// or (Secure and not View). Example: a Secure form with any non-View permission
			// disables the combo in every mode, whereas a Secure form with View permission in New
			// mode leaves it as set above.
			if(  objRate.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit && this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure && this.PermissionID == (int)AccessPermission.View ||
				this.PermissionID != (int)AccessPermission.View && this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure)
			{
				lcgRateCCMID.ComboBoxEnabled=false;
			}
			#endregion
		}

		private void lcgApplicationConditionID_CmbBoxSelectedIndexChanged()
		{
			try
			{
				// A combo with no selected value changes nothing.
				if (lcgApplicationConditionID.ComboBoxSelectedValue != null)
				{
					// Choosing the first item clears and disables the consumption threshold.
					// ValidateData checks that field only while it is enabled.
					if (lcgApplicationConditionID.ComboBoxSelectedIndex == 0)
					{
						ltgUsageExceeded.TextBoxText = "";
						ltgUsageExceeded.TextBoxEnabled = false;
					}
					else
					{
						ltgUsageExceeded.TextBoxEnabled = true;
					}
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Internal),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void ocgEditRateBase_OKClicked()
		{
			// On failed validation nothing is copied or saved, and the dialog stays open.
			if(!ValidateData())
			{
				MessageBox.Show(this,CustomMessage.Get(ErrorType.EntryError),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			Formatter objFormatter = new NORDABEX.UMS.Client.Common.Formatter();
			// Copies control values back into both entities, in the reverse direction of
			// PopulateForm in Load.
			objFormatter.CloneFormToEntity(this,objFormRate,objRate);
			objFormatter.CloneFormToEntity(this,objFormRateSurcharge,objRateSurcharge);
			objRate.UserAltered=UserID;
			// Every surcharge rate is saved with the charge-date bill date, whatever the form
			// shows.
			objRate.BillDateID =(int)NORDABEX.UMS.Shared.Models.BillDateEnum.ChargeDate;
			// ValidateData has required a service selection, so the selected value is expected
			// here.
			objRate.PrimeServiceID=(int)this.lcgServiceID.ComboBoxSelectedValue;
			objRateSurcharge.UserAltered=UserID;

			try
			{
				if (objRate.FormMode==(int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.New)
				{
					// DateAltered is stamped only when a rate is created; edits leave it as the
					// entity holds it.
					objRate.DateAltered=DateTime.Now;
					objRateSurcharge.DateAltered=DateTime.Now;
				    RemoteObjects.Invoke<IRates>((objRates) =>
				        objRates.CreateSurchargeRate(objFormatter.GetXML(objRate), objFormatter.GetXML(objRateSurcharge)));
				}
			    else
				{
                    RemoteObjects.Invoke<IRates>((objRates) => objRates.EditSurchargeRate(objFormatter.GetXML(objRate), objFormatter.GetXML(objRateSurcharge)));
				}

				// The change flag is reset and the dialog closed only after the remote call
				// returns. On an exception the dialog stays open with the error message.
				blnTextChanged=false;
				base.Close();
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this,CustomMessage.Get(fe,eprBase,this),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Data),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		protected override void SaveToDB()
		{
			try
			{
				// Saving through the base class runs the same validate-copy-send path as the OK
				// button.
				this.ocgEditRateBase_OKClicked();
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Data),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		#endregion 
		
		#region private procedures 

		private bool ValidateData()
		{
			// Starts false, so an exception caught by the catch below makes the method return
			// false.
			bool blnIsValid=false;
			
			try
			{
				Validator objValidator = new NORDABEX.UMS.Client.ClientValidator.Validator(this.eprBase);

				// Clears earlier errors on the three fields this method can mark directly, before
				// the validator re-checks them.
				eprBase.SetError(this.ltgRate,"");
				eprBase.SetError(this.ltgRateCost,"");
				eprBase.SetError(this.ltgRatePercent,"");
				// Each IsValid call records its outcome in the validator, and ValidationStatus is
				// read afterwards.
				objValidator.IsValid(lcgServiceID,ValidMethods.IsMandatory);
				objValidator.IsValid(lcgRateTypeID,ValidMethods.IsMandatory);
				objValidator.IsValid(ltgRate,ValidMethods.IsMandatory);
				objValidator.IsValid(lcgSurchargeCCMID,ValidMethods.IsMandatory);
				objValidator.IsValid(lcgApplicationConditionID,ValidMethods.IsMandatory);
				objValidator.IsValid(lcgBillPeriodID,ValidMethods.IsMandatory);
				objValidator.IsValid(ltgRateCode,ValidMethods.IsMandatory);

				// Fixed amount and percentage are each optional, but at least one must be filled;
				// both are flagged only when both are empty.
				if (ltgRateCost.TextBoxText.Trim()=="" && ltgRatePercent.TextBoxText.Trim()=="")
				{
					objValidator.IsValid(ltgRateCost,ValidMethods.IsMandatory);
					objValidator.IsValid(ltgRatePercent,ValidMethods.IsMandatory);
				}

				// Same licence condition that sets the GL code combo's IsMandatory at design time.
				if  (NORDABEXInit.AccountingInterface.IsLicensed == true
					&& NORDABEXInit.AccountingInterface.IsExpired==false
					&& NORDABEXInit.WillRequireGLToPost == true)
				{
					objValidator.IsValid(lcgBaseGLCodeID,ValidMethods.IsMandatory);
				}

				if (ltgUsageExceeded.TextBoxEnabled == true)
				{
					// When enabled, the threshold must be filled and must fit the "15,5" decimal
					// format.
					if (ltgUsageExceeded.TextBoxText == "")
					{
						objValidator.IsValid(ltgUsageExceeded,ValidMethods.IsMandatory);
					}
					else
					{
						objValidator.IsValidDecimalFormat(ltgUsageExceeded, "15,5");
					}
				}
				blnIsValid = objValidator.ValidationStatus;

				NumberFormatInfo objNFmT = CultureInfo.CurrentCulture.NumberFormat;

				//■Category % Validation
				if (ltgRatePercent.TextBoxText.Trim() != "")
				{
					// Percentage must lie between 0 and 100.
					objValidator.IsValid(ltgRatePercent,"0","100",ValidMethods.IsBetween);
					blnIsValid = objValidator.ValidationStatus;
				}
				//■Category Cost Validation
				if (ltgRateCost.TextBoxText!="")
				{
					// The cost is parsed as currency in the current culture. Example: cost "0.00"
					// with percentage empty or "0" flags both fields and returns false at once,
					// while cost "0" with percentage "2.5" falls through to the validator status.
					if (Convert.ToDouble(decimal.Parse(ltgRateCost.TextBoxText.Trim(),NumberStyles.Currency,objNFmT))==0   &&
						(ltgRatePercent.TextBoxText.Trim()=="" || Convert.ToDouble(ltgRatePercent.TextBoxText.Trim())==0))
					{
						eprBase.SetError(ltgRateCost,Globalization.GetMessage(ClientExceptionName.FixedCost_And_PercentageCost_Required));
						eprBase.SetError(ltgRatePercent,Globalization.GetMessage(ClientExceptionName.FixedCost_And_PercentageCost_Required));
						blnIsValid = false;
						return blnIsValid;
					}
					else
					{
						blnIsValid =objValidator.ValidationStatus;
					}
				}

				// Sets the explicit error text on both fields when both are empty, on top of the
				// mandatory errors above.
				if (ltgRateCost.TextBoxText.Trim()=="" && ltgRatePercent.TextBoxText.Trim()=="")
				{
					eprBase.SetError(ltgRateCost,Globalization.GetMessage(ClientExceptionName.FixedCost_And_PercentageCost_Required));
					eprBase.SetError(ltgRatePercent,Globalization.GetMessage(ClientExceptionName.FixedCost_And_PercentageCost_Required));
					blnIsValid = false;
				}
				
			}
			catch {}


			// ValidateRateData runs only after these field checks pass, and its result becomes
			// this method's result.
			if (blnIsValid)
				return ValidateRateData();

			return false;

		}

		
		#endregion	


		#region Constants
		/// <summary>
		/// Reads from the UserIDNo grabbed from the NORDABEXInit cached object in the Common project
		/// </summary>
		private int UserID
		{
			get{return NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;}
		}

		/// <summary>
		/// Reads from the CompanyID grabbed from the NORDABEXInit cached object in the Common project
		/// </summary>
		private int CompanyID
		{
			get{return NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;}
		}

		#endregion

		/// <summary>
		/// Re-applies the secure-mode rule from Load each time focus enters the combo, so a Secure
		/// form keeps it disabled even after the field handlers enabled it.
		/// </summary>
		private void lcgRateCCMID_Enter(object sender, EventArgs e)
		{
			try
			{
				if(  objRate.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit && 	this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure && this.PermissionID == (int)AccessPermission.View ||
					this.PermissionID != (int)AccessPermission.View && this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure)
				{
					lcgRateCCMID.ComboBoxEnabled=false;
				}
			}

			catch (FacadeException fe)
			{
				MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Internal),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Enables the combo when both fields have text but never disables it. Length is not
		/// trimmed here, so whitespace counts as text.
		/// </summary>
		private void ltgRatePercent_TextBoxValidating()
		{
			try
			{
				if (ltgRateCost.TextBoxText.Length > 0 && ltgRatePercent.TextBoxText.Length > 0)
				{lcgRateCCMID.ComboBoxEnabled=true;}

				if(  objRate.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit && 	this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure && this.PermissionID == (int)AccessPermission.View ||
					this.PermissionID != (int)AccessPermission.View && this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure)
				{
					lcgRateCCMID.ComboBoxEnabled=false;
				}
			}

			catch (FacadeException fe)
			{
				MessageBox.Show(this,fe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Internal),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void lcgApplicationConditionID_CmbBoxLeave()
		{
		}

		/// <summary>
		/// Re-evaluates the both-filled rule on leaving the fixed amount, then lets the secure-mode
		/// rule override it. Example: with the percentage cleared, tabbing out of the amount
		/// disables the combo.
		/// </summary>
		private void ltgRateCost_Leave(object sender, System.EventArgs e)
		{
			if (ltgRateCost.TextBoxText.Length > 0 && ltgRatePercent.TextBoxText.Length > 0)
			{lcgRateCCMID.ComboBoxEnabled=true;}
			else
			{lcgRateCCMID.ComboBoxEnabled=false;}

			if(  objRate.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit && 	this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure && this.PermissionID == (int)AccessPermission.View ||
				this.PermissionID != (int)AccessPermission.View && this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure)
			{
				lcgRateCCMID.ComboBoxEnabled=false;
			}
		}

		/// <summary>
		/// Same rule as leaving the fixed amount, applied when focus leaves the percentage field.
		/// </summary>
		private void ltgRatePercent_Leave(object sender, System.EventArgs e)
		{
			if (ltgRateCost.TextBoxText.Length > 0 && ltgRatePercent.TextBoxText.Length > 0)
			{lcgRateCCMID.ComboBoxEnabled=true;}
			else
			{lcgRateCCMID.ComboBoxEnabled=false;}

			if(  objRate.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit && 	this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure && this.PermissionID == (int)AccessPermission.View ||
				this.PermissionID != (int)AccessPermission.View && this.FormMode == (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Secure)
			{
				lcgRateCCMID.ComboBoxEnabled=false;
			}
		}

	}
}
