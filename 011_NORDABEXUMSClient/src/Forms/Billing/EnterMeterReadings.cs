/*
 * Loads the company's meter register readings from the billing service into an editable grid. The
 * user enters current reads and read dates, and each edit recomputes consumption and marks the
 * read as actual. Save sends the whole grid back as XML in one call. PreLoadData must run
 * ApplyGridStyle before PopulateGrid, because PopulateGrid looks up the "MeterReadings" table
 * style to attach per-row precision columns. The loaded table in dtbMeterReadings is shared by the
 * grid handlers, the detail controls bound to it, the estimate and edit dialogs, and the print and
 * usage-history reports, all of which act on the grid's current row.
 */
using CrystalDecisions.CrystalReports.Engine;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Billing
{
	public class EnterMeterReadings : NordabexBaseEditForm
	{
		# region " Designer Generated Code "
		/// <summary>
		/// Holds the dataset last returned by ListMeterReadings; PopulateGrid only calls the
		/// service again when this has no tables or a reload is forced, and
		/// SelectTopRowThenRelocateToCurrent rebinds the base form to it.
		/// </summary>
		private DataSet dsMeterReadings = new DataSet();
		/// <summary>
		/// Starts as the empty table built from the grid style, then is replaced by the
		/// "MeterReadings" table of dsMeterReadings on every PopulateGrid; all row edits, estimates
		/// and saves go through this table.
		/// </summary>
		private DataTable dtbMeterReadings = new DataTable();
		/// <summary>
		/// Situation codes for the company, refilled by PrePopulateCombo; the lookup button reads
		/// its highest SituationCodeID after a new code is added.
		/// </summary>
		private DataTable dtbSituationCode = new DataTable();
		private NordabexDataGridBaseEx grdMeterReadings;
		private NordabexGroupBox grpDetails;
		private NordabexLabel lblMeterMessages;
		private StringTextBox ltgReadException;
		private NordabexLblStrTxtGrp ltgRoute;
		private NordabexLblStrTxtGrp ltgMeterSize;
		private NordabexLblStrTxtGrp ltgLocation;
		private NordabexLblStrTxtGrp ltgBuildingNo;
		private NordabexLblStrTxtGrp ltgUnitNo;
		private NordabexLblStrTxtGrp ltgName;
		private NordabexLblComboGrp lcgCurrentSituationCodeID;
		private NordabexLblDecTxtGrp ltgMultiplier;
		private NordabexLblIntTxtGrp ltgDials;
		private NordabexLblIntTxtGrp ltgDecimals;
		private NordabexButtonBase btnReviewChangeout;
		private NordabexButtonBase btnCalculateEstimate;
		private NordabexButtonBase btnEstimateAll;
		private NordabexButtonBase btnPrint;
		private NordabexButtonBase btnClearAll;
		private NordabexButtonBase btnSave;
		private NordabexButtonBase btnSituationCodeLookUp;
		private NordabexButtonBase btnEditReads;
		private NordabexLblStrTxtGrp ltgPriorSituation;
		private NordabexLblStrTxtGrp ltgReadSequence;
		private NordabexLabel lblMandatory;
		private NordabexLblDecTxtGrp ltgPriorRead;
		private NordabexLblDatePickerControl ltgPriorReadDate;
		/// <summary>
		/// Last read date the user committed in the grid's date column; CurrentRead_Leave copies it
		/// onto the row whose current read is being entered, so one date can be keyed once and
		/// reused across several rows.
		/// </summary>
		private Nullable<DateTime> dtCurrentReadingDate;
        private NordabexButtonBase btnUsageHistory;
        private NordabexLblDecTxtGrp ltgAdjustmentNo;
        private NordabexLblStrTxtGrp ltgAdjustmentType;

    /// <summary>
    /// ChangeOut activity permission value, refreshed in PreLoadData and FormLoad and used by
    /// FormLoad to turn the estimate buttons off.
    /// </summary>
    private int intPermision = 0;

    System.ComponentModel.IContainer components;

		public EnterMeterReadings()
		{
			// Defaults are set before InitializeComponent so a caller that sets none of the
			// properties gets an unfiltered, non-work-order load with no customer or location
			// selected.
			MustReadMeters = false;
			LimitOptionsForExceptions = string.Empty;
			LimitOptionsForChangeOut = string.Empty;
			LimitOptions = string.Empty;
			WorkOrderDetailID = 0;
			IsThroughWorkOrder = false;
			LocationID = 0;
			CustomerID = 0;

			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpDetails = new NordabexGroupBox(this.components);
            this.btnUsageHistory = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgAdjustmentType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAdjustmentNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgPriorRead = new NordabexLblDecTxtGrp();
            this.btnEditReads = new NordabexButtonBase();
            this.ltgReadSequence = new NordabexLblStrTxtGrp();
            this.ltgPriorReadDate = new NordabexLblDatePickerControl();
            this.ltgPriorSituation = new NordabexLblStrTxtGrp();
            this.btnSituationCodeLookUp = new NordabexButtonBase();
            this.btnSave = new NordabexButtonBase();
            this.ltgDecimals = new NordabexLblIntTxtGrp();
            this.btnReviewChangeout = new NordabexButtonBase();
            this.btnCalculateEstimate = new NordabexButtonBase();
            this.btnEstimateAll = new NordabexButtonBase();
            this.btnPrint = new NordabexButtonBase();
            this.btnClearAll = new NordabexButtonBase();
            this.ltgLocation = new NordabexLblStrTxtGrp();
            this.ltgBuildingNo = new NordabexLblStrTxtGrp();
            this.ltgUnitNo = new NordabexLblStrTxtGrp();
            this.ltgMultiplier = new NordabexLblDecTxtGrp();
            this.ltgDials = new NordabexLblIntTxtGrp();
            this.ltgMeterSize = new NordabexLblStrTxtGrp();
            this.ltgRoute = new NordabexLblStrTxtGrp();
            this.lcgCurrentSituationCodeID = new NordabexLblComboGrp();
            this.ltgName = new NordabexLblStrTxtGrp();
            this.ltgReadException = new StringTextBox(this.components);
            this.lblMeterMessages = new NordabexLabel(this.components);
            this.grdMeterReadings = new NordabexDataGridBaseEx(this.components);
            this.lblMandatory = new NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterReadings)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(785, 495);
            this.ocgOKCancel.TabIndex = 1;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // grpDetails
            // 
            this.grpDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDetails.Controls.Add(this.btnUsageHistory);
            this.grpDetails.Controls.Add(this.ltgAdjustmentType);
            this.grpDetails.Controls.Add(this.ltgAdjustmentNo);
            this.grpDetails.Controls.Add(this.ltgPriorRead);
            this.grpDetails.Controls.Add(this.btnEditReads);
            this.grpDetails.Controls.Add(this.ltgReadSequence);
            this.grpDetails.Controls.Add(this.ltgPriorReadDate);
            this.grpDetails.Controls.Add(this.ltgPriorSituation);
            this.grpDetails.Controls.Add(this.btnSituationCodeLookUp);
            this.grpDetails.Controls.Add(this.btnSave);
            this.grpDetails.Controls.Add(this.ltgDecimals);
            this.grpDetails.Controls.Add(this.btnReviewChangeout);
            this.grpDetails.Controls.Add(this.btnCalculateEstimate);
            this.grpDetails.Controls.Add(this.btnEstimateAll);
            this.grpDetails.Controls.Add(this.btnPrint);
            this.grpDetails.Controls.Add(this.btnClearAll);
            this.grpDetails.Controls.Add(this.ltgLocation);
            this.grpDetails.Controls.Add(this.ltgBuildingNo);
            this.grpDetails.Controls.Add(this.ltgUnitNo);
            this.grpDetails.Controls.Add(this.ltgMultiplier);
            this.grpDetails.Controls.Add(this.ltgDials);
            this.grpDetails.Controls.Add(this.ltgMeterSize);
            this.grpDetails.Controls.Add(this.ltgRoute);
            this.grpDetails.Controls.Add(this.lcgCurrentSituationCodeID);
            this.grpDetails.Controls.Add(this.ltgName);
            this.grpDetails.Controls.Add(this.ltgReadException);
            this.grpDetails.Controls.Add(this.lblMeterMessages);
            this.grpDetails.Controls.Add(this.grdMeterReadings);
            this.grpDetails.Location = new System.Drawing.Point(10, 20);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(930, 463);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Tag = "grpDetails";
            this.grpDetails.Text = "Details";
            // 
            // btnUsageHistory
            // 
            this.btnUsageHistory.BackColor = System.Drawing.SystemColors.Control;
            this.btnUsageHistory.Location = new System.Drawing.Point(359, 409);
            this.btnUsageHistory.Name = "btnUsageHistory";
            this.btnUsageHistory.ParentElement = ((System.Windows.UIElement)(null));
            this.btnUsageHistory.SelectNextWhenDisabled = true;
            this.btnUsageHistory.Size = new System.Drawing.Size(108, 23);
            this.btnUsageHistory.TabIndex = 26;
            this.btnUsageHistory.Text = "Usage History";
            this.btnUsageHistory.UseVisualStyleBackColor = false;
            this.btnUsageHistory.Click += new System.EventHandler(this.btnUsageHistory_Click);
            // 
            // ltgAdjustmentType
            // 
            this.ltgAdjustmentType.LabelText = "Adjustment type:";
            this.ltgAdjustmentType.Location = new System.Drawing.Point(602, 365);
            this.ltgAdjustmentType.Name = "ltgAdjustmentType";
            this.ltgAdjustmentType.Size = new System.Drawing.Size(107, 36);
            this.ltgAdjustmentType.TabIndex = 25;
            this.ltgAdjustmentType.TabStop = false;
            this.ltgAdjustmentType.Tag = "lcgAdjustmentType";
            this.ltgAdjustmentType.TextBoxEnabled = false;
            this.ltgAdjustmentType.TextBoxTabStop = false;
            // 
            // ltgAdjustmentNo
            // 
            this.ltgAdjustmentNo.AllowNegative = true;
            this.ltgAdjustmentNo.compareValidation = false;
            this.ltgAdjustmentNo.ControlToCompare = null;
            this.ltgAdjustmentNo.IsMandatory = false;
            this.ltgAdjustmentNo.IsRequired = false;
            this.ltgAdjustmentNo.LabelTabIndex = ((System.Int16)(0));
            this.ltgAdjustmentNo.LabelText = "Adjustment No:";
            this.ltgAdjustmentNo.Location = new System.Drawing.Point(717, 365);
            this.ltgAdjustmentNo.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgAdjustmentNo.Name = "ltgAdjustmentNo";
            this.ltgAdjustmentNo.Precision = ((System.Byte)(15));
            this.ltgAdjustmentNo.Scale = ((System.Byte)(5));
            this.ltgAdjustmentNo.Size = new System.Drawing.Size(90, 36);
            this.ltgAdjustmentNo.TabIndex = 24;
            this.ltgAdjustmentNo.TabStop = false;
            this.ltgAdjustmentNo.Tag = "ltgAdjustmentNo";
            this.ltgAdjustmentNo.TextBoxCausesValidation = true;
            this.ltgAdjustmentNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAdjustmentNo.TextBoxEnabled = false;
            this.ltgAdjustmentNo.TextBoxMaxLength = 32767;
            this.ltgAdjustmentNo.TextBoxMultiline = false;
            this.ltgAdjustmentNo.TextBoxPasswordChar = '\0';
            this.ltgAdjustmentNo.TextBoxReadOnly = false;
            this.ltgAdjustmentNo.TextBoxTabIndex = 2;
            this.ltgAdjustmentNo.TextBoxText = "";
            this.ltgAdjustmentNo.TextBoxWidth = 90;
            this.ltgAdjustmentNo.ValueToCompare = null;
            // 
            // ltgPriorRead
            // 
            this.ltgPriorRead.AllowNegative = false;
            this.ltgPriorRead.compareValidation = false;
            this.ltgPriorRead.ControlToCompare = null;
            this.ltgPriorRead.IsMandatory = false;
            this.ltgPriorRead.IsRequired = false;
            this.ltgPriorRead.LabelTabIndex = ((System.Int16)(0));
            this.ltgPriorRead.LabelText = "Prior read:";
            this.ltgPriorRead.Location = new System.Drawing.Point(190, 239);
            this.ltgPriorRead.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgPriorRead.Name = "ltgPriorRead";
            this.ltgPriorRead.Precision = ((System.Byte)(20));
            this.ltgPriorRead.Scale = ((System.Byte)(5));
            this.ltgPriorRead.Size = new System.Drawing.Size(136, 36);
            this.ltgPriorRead.TabIndex = 2;
            this.ltgPriorRead.Tag = "ltgPriorRead";
            this.ltgPriorRead.TextBoxCausesValidation = true;
            this.ltgPriorRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPriorRead.TextBoxEnabled = true;
            this.ltgPriorRead.TextBoxMaxLength = 32767;
            this.ltgPriorRead.TextBoxMultiline = false;
            this.ltgPriorRead.TextBoxPasswordChar = '\0';
            this.ltgPriorRead.TextBoxReadOnly = false;
            this.ltgPriorRead.TextBoxTabIndex = 2;
            this.ltgPriorRead.TextBoxText = "";
            this.ltgPriorRead.TextBoxWidth = 136;
            this.ltgPriorRead.ValueToCompare = null;
            this.ltgPriorRead.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgPriorRead_Validated);
            // 
            // btnEditReads
            // 
            this.btnEditReads.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnEditReads.Enabled = true;
            this.btnEditReads.Location = new System.Drawing.Point(813, 239);
            this.btnEditReads.Name = "btnEditReads";
            this.btnEditReads.ParentElement = ((System.Windows.UIElement)(null));
            this.btnEditReads.SelectNextWhenDisabled = true;
            this.btnEditReads.Size = new System.Drawing.Size(108, 23);
            this.btnEditReads.TabIndex = 18;
            this.btnEditReads.Tag = "btnEditReads";
            this.btnEditReads.Text = "Edit Reads";
            this.btnEditReads.UseVisualStyleBackColor = false;
            this.btnEditReads.Click += new System.EventHandler(this.btnEditReads_Click);
            // 
            // ltgReadSequence
            // 
            this.ltgReadSequence.LabelText = "Read sequence:";
            this.ltgReadSequence.Location = new System.Drawing.Point(360, 281);
            this.ltgReadSequence.Name = "ltgReadSequence";
            this.ltgReadSequence.Size = new System.Drawing.Size(136, 36);
            this.ltgReadSequence.TabIndex = 10;
            this.ltgReadSequence.TabStop = false;
            this.ltgReadSequence.Tag = "ltgReadSequence";
            this.ltgReadSequence.TextBoxEnabled = false;
            this.ltgReadSequence.TextBoxReadOnly = true;
            this.ltgReadSequence.TextBoxTabIndex = 1;
            this.ltgReadSequence.TextBoxTabStop = false;
            // 
            // ltgPriorReadDate
            // 
            this.ltgPriorReadDate.DatePickerCustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " +
    CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            this.ltgPriorReadDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ltgPriorReadDate.LabelText = "Prior read date:";
            this.ltgPriorReadDate.Location = new System.Drawing.Point(10, 239);
            this.ltgPriorReadDate.Name = "ltgPriorReadDate";
            this.ltgPriorReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ltgPriorReadDate.Size = new System.Drawing.Size(174, 36);
            this.ltgPriorReadDate.TabIndex = 1;
            this.ltgPriorReadDate.TabStop = false;
            this.ltgPriorReadDate.Tag = "ltgPriorReadDate";
            this.ltgPriorReadDate.ValueToCompare = "";
            // 
            // ltgPriorSituation
            // 
            this.ltgPriorSituation.LabelText = "Prior situation:";
            this.ltgPriorSituation.Location = new System.Drawing.Point(10, 281);
            this.ltgPriorSituation.Name = "ltgPriorSituation";
            this.ltgPriorSituation.Size = new System.Drawing.Size(174, 36);
            this.ltgPriorSituation.TabIndex = 3;
            this.ltgPriorSituation.TabStop = false;
            this.ltgPriorSituation.Tag = "ltgPriorSituation";
            this.ltgPriorSituation.TextBoxEnabled = false;
            this.ltgPriorSituation.TextBoxReadOnly = true;
            this.ltgPriorSituation.TextBoxTabIndex = 1;
            this.ltgPriorSituation.TextBoxTabStop = false;
            // 
            // btnSituationCodeLookUp
            // 
            this.btnSituationCodeLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.SituationCode_ContactCodes;
            this.btnSituationCodeLookUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnSituationCodeLookUp.Location = new System.Drawing.Point(332, 297);
            this.btnSituationCodeLookUp.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.ViewUpdate;
            this.btnSituationCodeLookUp.Name = "btnSituationCodeLookUp";
            this.btnSituationCodeLookUp.ParentElement = ((System.Windows.UIElement)(null));
            this.btnSituationCodeLookUp.SelectNextWhenDisabled = true;
            this.btnSituationCodeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnSituationCodeLookUp.TabIndex = 5;
            this.btnSituationCodeLookUp.Tag = "btnLookUp";
            this.btnSituationCodeLookUp.Text = "...";
            this.btnSituationCodeLookUp.UseVisualStyleBackColor = false;
            this.btnSituationCodeLookUp.Click += new System.EventHandler(this.btnSituationCodeLookUp_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(813, 383);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = ((System.Windows.UIElement)(null));
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(108, 23);
            this.btnSave.TabIndex = 23;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // ltgDecimals
            // 
            this.ltgDecimals.AllowLeadingZero = false;
            this.ltgDecimals.AllowNegative = true;
            this.ltgDecimals.compareValidation = false;
            this.ltgDecimals.ControlToCompare = null;
            this.ltgDecimals.IsMandatory = false;
            this.ltgDecimals.IsRequired = false;
            this.ltgDecimals.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgDecimals.LabelTabIndex = ((System.Int16)(0));
            this.ltgDecimals.LabelText = "Decimals";
            this.ltgDecimals.LabelWidth = 50;
            this.ltgDecimals.Location = new System.Drawing.Point(431, 365);
            this.ltgDecimals.MaximumValue = 999999;
            this.ltgDecimals.MinimumValue = 0;
            this.ltgDecimals.Name = "ltgDecimals";
            this.ltgDecimals.Size = new System.Drawing.Size(65, 36);
            this.ltgDecimals.TabIndex = 16;
            this.ltgDecimals.TabStop = false;
            this.ltgDecimals.Tag = "ltgDecimals";
            this.ltgDecimals.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgDecimals.TextBoxCausesValidation = true;
            this.ltgDecimals.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDecimals.TextBoxEnabled = false;
            this.ltgDecimals.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDecimals.TextBoxHeight = 20;
            this.ltgDecimals.TextBoxMaxLength = 32767;
            this.ltgDecimals.TextBoxMultiline = false;
            this.ltgDecimals.TextBoxPasswordChar = '\0';
            this.ltgDecimals.TextBoxReadOnly = true;
            this.ltgDecimals.TextBoxTabIndex = 1;
            this.ltgDecimals.TextBoxText = "";
            this.ltgDecimals.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDecimals.TextBoxWidth = 65;
            this.ltgDecimals.ValueToCompare = null;
            this.ltgDecimals.ViewEnabled = false;
            // 
            // btnReviewChangeout
            // 
            this.btnReviewChangeout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnReviewChangeout.Location = new System.Drawing.Point(813, 354);
            this.btnReviewChangeout.Name = "btnReviewChangeout";
            this.btnReviewChangeout.ParentElement = ((System.Windows.UIElement)(null));
            this.btnReviewChangeout.SelectNextWhenDisabled = true;
            this.btnReviewChangeout.Size = new System.Drawing.Size(108, 23);
            this.btnReviewChangeout.TabIndex = 22;
            this.btnReviewChangeout.Tag = "btnReviewChangeout";
            this.btnReviewChangeout.Text = "Review Changeout/s";
            this.btnReviewChangeout.UseVisualStyleBackColor = false;
            this.btnReviewChangeout.Click += new System.EventHandler(this.btnReviewChangeout_Click);
            // 
            // btnCalculateEstimate
            // 
            this.btnCalculateEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnCalculateEstimate.Enabled = false;
            this.btnCalculateEstimate.Location = new System.Drawing.Point(813, 296);
            this.btnCalculateEstimate.Name = "btnCalculateEstimate";
            this.btnCalculateEstimate.ParentElement = ((System.Windows.UIElement)(null));
            this.btnCalculateEstimate.SelectNextWhenDisabled = true;
            this.btnCalculateEstimate.Size = new System.Drawing.Size(108, 23);
            this.btnCalculateEstimate.TabIndex = 20;
            this.btnCalculateEstimate.Tag = "btnCalculateEstimate";
            this.btnCalculateEstimate.Text = "Calculate Estimate";
            this.btnCalculateEstimate.UseVisualStyleBackColor = false;
            this.btnCalculateEstimate.Click += new System.EventHandler(this.btnCalculateEstimate_Click);
            // 
            // btnEstimateAll
            // 
            this.btnEstimateAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnEstimateAll.Enabled = false;
            this.btnEstimateAll.Location = new System.Drawing.Point(813, 325);
            this.btnEstimateAll.Name = "btnEstimateAll";
            this.btnEstimateAll.ParentElement = ((System.Windows.UIElement)(null));
            this.btnEstimateAll.SelectNextWhenDisabled = true;
            this.btnEstimateAll.Size = new System.Drawing.Size(108, 23);
            this.btnEstimateAll.TabIndex = 21;
            this.btnEstimateAll.Tag = "btnEstimateAll";
            this.btnEstimateAll.Text = "Estimate All";
            this.btnEstimateAll.UseVisualStyleBackColor = false;
            this.btnEstimateAll.Click += new System.EventHandler(this.btnEstimateAll_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnPrint.Location = new System.Drawing.Point(813, 267);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ParentElement = ((System.Windows.UIElement)(null));
            this.btnPrint.SelectNextWhenDisabled = true;
            this.btnPrint.Size = new System.Drawing.Size(108, 23);
            this.btnPrint.TabIndex = 19;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearAll.Location = new System.Drawing.Point(813, 435);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.ParentElement = ((System.Windows.UIElement)(null));
            this.btnClearAll.SelectNextWhenDisabled = true;
            this.btnClearAll.Size = new System.Drawing.Size(108, 23);
            this.btnClearAll.TabIndex = 24;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.UseVisualStyleBackColor = false;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // ltgLocation
            // 
            this.ltgLocation.LabelText = "Location address:";
            this.ltgLocation.Location = new System.Drawing.Point(504, 281);
            this.ltgLocation.Name = "ltgLocation";
            this.ltgLocation.Size = new System.Drawing.Size(303, 36);
            this.ltgLocation.TabIndex = 11;
            this.ltgLocation.TabStop = false;
            this.ltgLocation.Tag = "ltgLocationAddress";
            this.ltgLocation.TextBoxEnabled = false;
            this.ltgLocation.TextBoxReadOnly = true;
            this.ltgLocation.TextBoxTabIndex = 1;
            this.ltgLocation.TextBoxTabStop = false;
            // 
            // ltgBuildingNo
            // 
            this.ltgBuildingNo.LabelText = "Building No:";
            this.ltgBuildingNo.Location = new System.Drawing.Point(504, 323);
            this.ltgBuildingNo.Name = "ltgBuildingNo";
            this.ltgBuildingNo.Size = new System.Drawing.Size(149, 36);
            this.ltgBuildingNo.TabIndex = 13;
            this.ltgBuildingNo.TabStop = false;
            this.ltgBuildingNo.Tag = "ltgBuildingNo";
            this.ltgBuildingNo.TextBoxEnabled = false;
            this.ltgBuildingNo.TextBoxReadOnly = true;
            this.ltgBuildingNo.TextBoxTabIndex = 1;
            this.ltgBuildingNo.TextBoxTabStop = false;
            // 
            // ltgUnitNo
            // 
            this.ltgUnitNo.LabelText = "Unit No:";
            this.ltgUnitNo.Location = new System.Drawing.Point(659, 323);
            this.ltgUnitNo.Name = "ltgUnitNo";
            this.ltgUnitNo.Size = new System.Drawing.Size(148, 36);
            this.ltgUnitNo.TabIndex = 14;
            this.ltgUnitNo.TabStop = false;
            this.ltgUnitNo.Tag = "ltgUnitNo";
            this.ltgUnitNo.TextBoxEnabled = false;
            this.ltgUnitNo.TextBoxReadOnly = true;
            this.ltgUnitNo.TextBoxTabIndex = 1;
            this.ltgUnitNo.TextBoxTabStop = false;
            // 
            // ltgMultiplier
            // 
            this.ltgMultiplier.AllowNegative = true;
            this.ltgMultiplier.compareValidation = false;
            this.ltgMultiplier.ControlToCompare = null;
            this.ltgMultiplier.IsMandatory = false;
            this.ltgMultiplier.IsRequired = false;
            this.ltgMultiplier.LabelTabIndex = ((System.Int16)(0));
            this.ltgMultiplier.LabelText = "Multiplier:";
            this.ltgMultiplier.Location = new System.Drawing.Point(504, 365);
            this.ltgMultiplier.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgMultiplier.Name = "ltgMultiplier";
            this.ltgMultiplier.Precision = ((System.Byte)(15));
            this.ltgMultiplier.Scale = ((System.Byte)(5));
            this.ltgMultiplier.Size = new System.Drawing.Size(90, 36);
            this.ltgMultiplier.TabIndex = 17;
            this.ltgMultiplier.TabStop = false;
            this.ltgMultiplier.Tag = "ltgMultiplier";
            this.ltgMultiplier.TextBoxCausesValidation = true;
            this.ltgMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMultiplier.TextBoxEnabled = false;
            this.ltgMultiplier.TextBoxMaxLength = 32767;
            this.ltgMultiplier.TextBoxMultiline = false;
            this.ltgMultiplier.TextBoxPasswordChar = '\0';
            this.ltgMultiplier.TextBoxReadOnly = true;
            this.ltgMultiplier.TextBoxTabIndex = 1;
            this.ltgMultiplier.TextBoxText = "";
            this.ltgMultiplier.TextBoxWidth = 90;
            this.ltgMultiplier.ValueToCompare = null;
            // 
            // ltgDials
            // 
            this.ltgDials.AllowLeadingZero = false;
            this.ltgDials.AllowNegative = true;
            this.ltgDials.compareValidation = false;
            this.ltgDials.ControlToCompare = null;
            this.ltgDials.IsMandatory = false;
            this.ltgDials.IsRequired = false;
            this.ltgDials.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgDials.LabelTabIndex = ((System.Int16)(0));
            this.ltgDials.LabelText = "Dials:";
            this.ltgDials.LabelWidth = 33;
            this.ltgDials.Location = new System.Drawing.Point(360, 365);
            this.ltgDials.MaximumValue = 999999;
            this.ltgDials.MinimumValue = 0;
            this.ltgDials.Name = "ltgDials";
            this.ltgDials.Size = new System.Drawing.Size(65, 36);
            this.ltgDials.TabIndex = 15;
            this.ltgDials.TabStop = false;
            this.ltgDials.Tag = "ltgDials";
            this.ltgDials.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgDials.TextBoxCausesValidation = true;
            this.ltgDials.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDials.TextBoxEnabled = false;
            this.ltgDials.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDials.TextBoxHeight = 20;
            this.ltgDials.TextBoxMaxLength = 32767;
            this.ltgDials.TextBoxMultiline = false;
            this.ltgDials.TextBoxPasswordChar = '\0';
            this.ltgDials.TextBoxReadOnly = true;
            this.ltgDials.TextBoxTabIndex = 1;
            this.ltgDials.TextBoxText = "";
            this.ltgDials.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDials.TextBoxWidth = 65;
            this.ltgDials.ValueToCompare = null;
            this.ltgDials.ViewEnabled = false;
            // 
            // ltgMeterSize
            // 
            this.ltgMeterSize.LabelText = "Meter size:";
            this.ltgMeterSize.Location = new System.Drawing.Point(360, 323);
            this.ltgMeterSize.Name = "ltgMeterSize";
            this.ltgMeterSize.Size = new System.Drawing.Size(136, 36);
            this.ltgMeterSize.TabIndex = 12;
            this.ltgMeterSize.TabStop = false;
            this.ltgMeterSize.Tag = "lcgMeterSize";
            this.ltgMeterSize.TextBoxEnabled = false;
            this.ltgMeterSize.TextBoxReadOnly = true;
            this.ltgMeterSize.TextBoxTabIndex = 1;
            this.ltgMeterSize.TextBoxTabStop = false;
            // 
            // ltgRoute
            // 
            this.ltgRoute.LabelText = "Route:";
            this.ltgRoute.Location = new System.Drawing.Point(360, 239);
            this.ltgRoute.Name = "ltgRoute";
            this.ltgRoute.Size = new System.Drawing.Size(136, 36);
            this.ltgRoute.TabIndex = 8;
            this.ltgRoute.TabStop = false;
            this.ltgRoute.Tag = "ltgRoute";
            this.ltgRoute.TextBoxEnabled = false;
            this.ltgRoute.TextBoxReadOnly = true;
            this.ltgRoute.TextBoxTabIndex = 1;
            this.ltgRoute.TextBoxTabStop = false;
            // 
            // lcgCurrentSituationCodeID
            // 
            this.lcgCurrentSituationCodeID.AddBlankRow = false;
            this.lcgCurrentSituationCodeID.ComboBoxCausesValidation = true;
            this.lcgCurrentSituationCodeID.ComboBoxDataSource = null;
            this.lcgCurrentSituationCodeID.ComboBoxDescriptionMember = "";
            this.lcgCurrentSituationCodeID.ComboBoxDisplayMember = "";
            this.lcgCurrentSituationCodeID.ComboBoxEnabled = true;
            this.lcgCurrentSituationCodeID.ComboBoxItemHeight = 13;
            this.lcgCurrentSituationCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgCurrentSituationCodeID.ComboBoxMaxLength = 0;
            this.lcgCurrentSituationCodeID.ComboBoxSelectedIndex = -1;
            this.lcgCurrentSituationCodeID.ComboBoxSelectedItem = null;
            this.lcgCurrentSituationCodeID.ComboBoxSelectedText = "";
            this.lcgCurrentSituationCodeID.ComboBoxSelectedValue = null;
            this.lcgCurrentSituationCodeID.ComboBoxShowDescription = false;
            this.lcgCurrentSituationCodeID.ComboBoxSorted = false;
            this.lcgCurrentSituationCodeID.ComboBoxTabIndex = 1;
            this.lcgCurrentSituationCodeID.ComboBoxText = "";
            this.lcgCurrentSituationCodeID.ComboBoxValueMember = "";
            this.lcgCurrentSituationCodeID.ComboBoxWidth = 136;
            this.lcgCurrentSituationCodeID.IsRequired = false;
            this.lcgCurrentSituationCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCurrentSituationCodeID.LabelTabIndex = ((System.Int16)(0));
            this.lcgCurrentSituationCodeID.LabelText = "Current situation code:";
            this.lcgCurrentSituationCodeID.LabelWidth = 113;
            this.lcgCurrentSituationCodeID.Location = new System.Drawing.Point(190, 281);
            this.lcgCurrentSituationCodeID.Name = "lcgCurrentSituationCodeID";
            this.lcgCurrentSituationCodeID.SelectedValue = null;
            this.lcgCurrentSituationCodeID.Size = new System.Drawing.Size(136, 37);
            this.lcgCurrentSituationCodeID.TabIndex = 4;
            this.lcgCurrentSituationCodeID.Tag = "lcgSituationCode";
            this.lcgCurrentSituationCodeID.ViewEnabled = false;
            this.lcgCurrentSituationCodeID.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(this.lcgCurrentSituationCodeID_ComboBoxSelectionChangeCommitted);
            // 
            // ltgName
            // 
            this.ltgName.LabelText = "Name:";
            this.ltgName.Location = new System.Drawing.Point(504, 239);
            this.ltgName.Name = "ltgName";
            this.ltgName.Size = new System.Drawing.Size(303, 36);
            this.ltgName.TabIndex = 9;
            this.ltgName.TabStop = false;
            this.ltgName.Tag = "lcgName";
            this.ltgName.TextBoxEnabled = false;
            this.ltgName.TextBoxReadOnly = true;
            this.ltgName.TextBoxTabIndex = 1;
            this.ltgName.TextBoxTabStop = false;
            // 
            // ltgReadException
            // 
            this.ltgReadException.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ltgReadException.Enabled = false;
            this.ltgReadException.Location = new System.Drawing.Point(10, 339);
            this.ltgReadException.Multiline = true;
            this.ltgReadException.Name = "ltgReadException";
            this.ltgReadException.ReadOnly = true;
            this.ltgReadException.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgReadException.Size = new System.Drawing.Size(342, 112);
            this.ltgReadException.TabIndex = 7;
            this.ltgReadException.Tag = "ltgReadException";
            // 
            // lblMeterMessages
            // 
            this.lblMeterMessages.IsLabelFromResource = true;
            this.lblMeterMessages.Location = new System.Drawing.Point(10, 323);
            this.lblMeterMessages.Name = "lblMeterMessages";
            this.lblMeterMessages.Size = new System.Drawing.Size(58, 13);
            this.lblMeterMessages.TabIndex = 6;
            this.lblMeterMessages.Tag = "lblMeterMessages";
            this.lblMeterMessages.Text = "Messages:";
            // 
            // grdMeterReadings
            // 
            this.grdMeterReadings.DataMember = "";
            this.grdMeterReadings.EnableMultipleSelection = false;
            this.grdMeterReadings.Location = new System.Drawing.Point(6, 20);
            this.grdMeterReadings.Name = "grdMeterReadings";
            this.grdMeterReadings.ParentElement = ((System.Windows.UIElement)(null));
            this.grdMeterReadings.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowMultiSelect;
            this.grdMeterReadings.Size = new System.Drawing.Size(918, 212);
            this.grdMeterReadings.TabIndex = 0;
            this.grdMeterReadings.Tag = "grdMeterReadings";
            this.grdMeterReadings.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdMeterReadings_SelectedRowChanged);
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(0, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 16);
            this.lblMandatory.TabIndex = 0;
            // 
            // EnterMeterReadings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(950, 525);
            this.Controls.Add(this.grpDetails);
            this.Name = "EnterMeterReadings";
            this.SaveButton = this.btnSave;
            this.Tag = "EnterMeterReadings";
            this.Text = "Enter Readings";
            this.Controls.SetChildIndex(this.grpDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterReadings)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region " Properties "
		public int CustomerID { get; set; }
		public int LocationID { get; set; }
		/// <summary>
		/// When true, PopulateGrid adds a WorkOrderDetailID column defaulting to WorkOrderDetailID
		/// and an IsThroughWorkOrder column set to true, so both travel in the saved XML.
		/// </summary>
		public bool IsThroughWorkOrder { get; set; }
		public int WorkOrderDetailID { get; set; }
		/// <summary>
		/// LimitOptionsForExceptions and MustReadMeters are passed to ListMeterReadings and to the
		/// print report query, so the grid and the printout use the same filter.
		/// </summary>
		public string LimitOptions { get; set; }
		/// <summary>
		/// PopulateGrid checks this only against the empty string when deciding whether the
		/// change-out button is disabled outright.
		/// </summary>
		public string LimitOptionsForChangeOut { get; set; }
		public string LimitOptionsForExceptions { get; set; }
		/// <summary>
		/// Its tables are copied into the print report's extra data, skipping any whose name is
		/// already present.
		/// </summary>
		public DataSet LimitOptionsForExceptionsDataSet { get; set; }
		public bool MustReadMeters { get; set; }
		#endregion

		#region " Form Event Handlers "

		public override bool PreLoadData()
		{
			try
			{
				// The ChangeOut permission is used for both the local field and the base form's
				// PermissionID, which GetChangedOutMeter and the row-change handler compare
				// against NoAccess.
				intPermision = AccessManager.GetPermission((int)UMSActivity.ChangeOut);
				PermissionID = AccessManager.GetPermission((int)UMSActivity.ChangeOut);

				btnReviewChangeout.ActivityForm = UMSActivity.MeterReading;
				btnReviewChangeout.MinPermission = AccessPermission.View;

				btnEditReads.ActivityForm = UMSActivity.MeterReading;
				btnEditReads.MinPermission = AccessPermission.View;

				btnClearAll.ActivityForm = UMSActivity.MeterReading;
				btnClearAll.MinPermission = AccessPermission.AddViewUpdate;

				// Order matters: the grid style must exist before PopulateGrid looks it up by
				// table name, and the combo is filled before rows are bound so the situation code
				// can display for the first row.
				ApplyGridStyle();
				PrePopulateCombo();
				// The form's preload result is PopulateGrid's result, which is false when the
				// service returns no rows or any step throws.
				return PopulateGrid(false);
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

		public override void FormLoad()
		{
			try
			{
				base.FormLoad();

				// Permission is read again here because the estimate buttons are decided only
				// after EnableEstimateAll has looked at the loaded rows.
				intPermision = AccessManager.GetPermission((int)UMSActivity.ChangeOut);

				// EnableEstimateAll may turn Estimate All on, and the permission check right after
				// can still turn it off; this order lets permission override the data.
				EnableEstimateAll();
				if (intPermision == (int)AccessPermission.NoAccess || intPermision == (int)AccessPermission.View)
				{
					btnCalculateEstimate.Enabled = false;
					btnEstimateAll.Enabled = false;
				}

				// Users below ViewUpdate on MeterReading lose the prior read controls and the
				// situation combo; the grid's date and read columns were made read-only by the
				// same test in ApplyGridStyle.
				if (AccessManager.GetPermission((int)UMSActivity.MeterReading) < (int)AccessPermission.ViewUpdate)
				{
					ltgPriorReadDate.EnableControl(false);
					ltgPriorRead.EnableControl(false);
					lcgCurrentSituationCodeID.EnableControl(false);
				}

				// Regenerate permission for add and delete using this activity's permission
				PermissionID = AccessManager.GetPermission((int)UMSActivity.ChangeOut);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Datagrid Settings

		private void ApplyGridStyle()
		{
			try
			{
				// MappingName must equal the data table name "MeterReadings", or the grid will not
				// apply this style and PopulateGrid will not find it.
				var tableStyle = new NordabexDataGridTableStyle
				{
					RowHeadersVisible = false,
					MappingName = "MeterReadings",
				};

				DataGridColumnStyle SerialNoCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				SerialNoCol.MappingName = "SerialNo";
				SerialNoCol.NullText = "";
				SerialNoCol.HeaderText = "";
				SerialNoCol.Width = 94;
				SerialNoCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(SerialNoCol);

				DataGridColumnStyle AccountNoCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				AccountNoCol.MappingName = "AccountNo";
				AccountNoCol.NullText = "";
				AccountNoCol.HeaderText = "";
				AccountNoCol.Width = 90;
				AccountNoCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(AccountNoCol);

				DataGridColumnStyle LocationNoCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				LocationNoCol.MappingName = "LocationNo";
				LocationNoCol.NullText = "";
				LocationNoCol.HeaderText = "";
				LocationNoCol.Width = 105;
				LocationNoCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(LocationNoCol);

				DataGridColumnStyle ServiceTypeCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				ServiceTypeCol.MappingName = "ServiceType";
				ServiceTypeCol.NullText = "";
				ServiceTypeCol.HeaderText = "Service Category";
				ServiceTypeCol.Width = 70;
				ServiceTypeCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(ServiceTypeCol);

				DataGridColumnStyle RegisterReadTypeCodeCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				RegisterReadTypeCodeCol.MappingName = "ReadMeasurementTypeCode";
				RegisterReadTypeCodeCol.NullText = "";
				RegisterReadTypeCodeCol.HeaderText = "Code";
				RegisterReadTypeCodeCol.Width = 40;
				RegisterReadTypeCodeCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(RegisterReadTypeCodeCol);

				// The date column is editable only with at least ViewUpdate on MeterReading, and
				// it shows dates in the current culture's short date and time patterns.
				DataGridDateTimeColumn CurrentReadDateCol = new DataGridDateTimeColumn
				{
					MappingName = "CurrentReadDate",
					HeaderText = "",
					NullText = "",
					Width = 150,
					Format = DateTimePickerFormat.Custom,
					CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " +
						CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,
					ReadOnly = (AccessManager.GetPermission((int)UMSActivity.MeterReading) < (int)AccessPermission.ViewUpdate)
				};
				// Committing a new date records it in dtCurrentReadingDate and marks the row's
				// read as actual.
				CurrentReadDateCol.DateChangeCommitted += ldpCurrentReadDate_Leave;
				tableStyle.GridColumnStyles.Add(CurrentReadDateCol);

				// Precision and Scale here are only starting values; PopulateGrid points this
				// column at the row's Dials and Decimals so each meter is edited at its own size.
				DataGridDecimalColumn CurrentReadCol = new DataGridDecimalColumn()
				{
					MappingName = "CurrentRead",
					HeaderText = "",
					NullText = "",
					Width = 80,
					ReadOnly = (AccessManager.GetPermission((int)UMSActivity.MeterReading) < (int)AccessPermission.ViewUpdate),
					AllowNegative = false,
					MinimumValue = 0,
					Precision = 20,
					Scale = 5,
					MaxLength = 21
				};
				// Leaving a current read cell triggers the consumption recalculation for that row.
				CurrentReadCol.Leave += CurrentRead_Leave;
				tableStyle.GridColumnStyles.Add(CurrentReadCol);

				DataGridColumnStyle ConsumptionCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
				ConsumptionCol.MappingName = "ActualConsumption";
				ConsumptionCol.NullText = "";
				ConsumptionCol.HeaderText = "";
				ConsumptionCol.Width = 80;
				ConsumptionCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(ConsumptionCol);

				DataGridColumnStyle UnbilledUsageCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
				UnbilledUsageCol.MappingName = "UnbilledUsage";
				UnbilledUsageCol.NullText = "";
				UnbilledUsageCol.HeaderText = "";
				UnbilledUsageCol.Width = 80;
				UnbilledUsageCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(UnbilledUsageCol);

				DataGridColumnStyle RegisterReadTypeCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				RegisterReadTypeCol.MappingName = "RegisterReadTypeCode";
				RegisterReadTypeCol.NullText = "";
				RegisterReadTypeCol.HeaderText = "";
				RegisterReadTypeCol.Width = 50;
				RegisterReadTypeCol.ReadOnly = true;
				tableStyle.GridColumnStyles.Add(RegisterReadTypeCol);

				DataGridStringColumn ARCol = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn()
				{
					MappingName = "AllowMultipleReadsText",
					NullText = "",
					Width = 75,
					ReadOnly = true,
					DataAlignment = HorizontalAlignment.Center
				};

				tableStyle.GridColumnStyles.Add(ARCol);

				// Whole rows are coloured by ReadSeverity: 4 red, 3 dark orange, 2 chartreuse, 1
				// white; any other value gets no colour from this highlighter.
				var severityHighlighter = new TableHighlighter("ReadSeverity", TableHighLightType.Row);
				severityHighlighter.Add(Skins.HighlightType.Red, new object[] { 4 });
				severityHighlighter.Add(Skins.HighlightType.DarkOrange, new object[] { 3 });
				severityHighlighter.Add(Skins.HighlightType.Chartreuse, new object[] { 2 });
				severityHighlighter.Add(Skins.HighlightType.White, new object[] { 1 });
				tableStyle.TableHilighters.Add(severityHighlighter);

				// A second highlighter colours rows whose HasChangeOut is true, so change-out rows
				// stand out next to the severity colours.
				var changeOutHighlighter = new TableHighlighter("HasChangeOut", TableHighLightType.Row);
				changeOutHighlighter.Add(Skins.HighlightType.Chartreuse, new object[] { true });
				tableStyle.TableHilighters.Add(changeOutHighlighter);

				grdMeterReadings.TableStyles.Add(tableStyle);

				grdMeterReadings.ReadOnly = false;
				grdMeterReadings.AllowDelete = false;
				// This gives the grid a table with the styled columns until PopulateGrid binds the
				// service data; new rows are blocked on it so the user cannot add readings from
				// the grid.
				dtbMeterReadings = grdMeterReadings.BuildDataSourceFromGridStyle(tableStyle);
				dtbMeterReadings.DefaultView.AllowNew = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public bool PopulateGrid(bool forceReload = true)
		{
			try
			{
				// Fetch the readings through the wcf service before they are delivered to the form.
				if ((dsMeterReadings.Tables.Count == 0) || forceReload)
				{
					dsMeterReadings = WcfFactoryController.Invoke((IBilling work) =>
					work.ListMeterReadings(NORDABEXInit.CompanyID, LimitOptionsForExceptions, MustReadMeters)); 
					forceReload = true;
				}
				dtbMeterReadings = dsMeterReadings.Tables["MeterReadings"];
				// With no rows an information message is shown and false is returned, so none of
				// the column, binding or button setup below runs.
				if (dtbMeterReadings.Rows.Count == 0)
				{
					MessageBox.Show(Owner, Globalization.GetMessage(ClientExceptionName.MeterReadRecordsNotFound), Text,
									MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				// The primary key is not carried over when the data is stored into the dataset.
				dtbMeterReadings.PrimaryKey = new[] { dtbMeterReadings.Columns["RegisterInstallationID"] };

				// The columns added below may be absent from the service result; later code writes
				// them (SetReadType sets IsReadEstimated and EstimateTypeID,
				// CalculateActualConsumptions sets ActualConsumption, the situation combo sets
				// DelWorkOrder), so they must exist before any edit.
				if (!dtbMeterReadings.Columns.Contains("AllowMultipleReads"))
				{
					var newColumn = new DataColumn("AllowMultipleReads", Type.GetType("System.Boolean")) { DefaultValue = false };

					dtbMeterReadings.Columns.Add(newColumn);
				}

				if (!dtbMeterReadings.Columns.Contains("IsReadEstimated"))
				{
					var newColumn = new DataColumn("IsReadEstimated", Type.GetType("System.Boolean")) { DefaultValue = false };

					dtbMeterReadings.Columns.Add(newColumn);
				}

				if (!dtbMeterReadings.Columns.Contains("ActualConsumption"))
				{
					dtbMeterReadings.Columns.Add("ActualConsumption", Type.GetType("System.Decimal"));
				}

				if (!dtbMeterReadings.Columns.Contains("EstimateTypeID"))
				{
					dtbMeterReadings.Columns.Add("EstimateTypeID", Type.GetType("System.Int32"));
				}

				if (!dtbMeterReadings.Columns.Contains("DateFrom"))
				{
					dtbMeterReadings.Columns.Add("DateFrom", Type.GetType("System.DateTime"));
				}

				if (!dtbMeterReadings.Columns.Contains("DateTo"))
				{
					dtbMeterReadings.Columns.Add("DateTo", Type.GetType("System.DateTime"));
				}

				// CompanyID defaults to the logged-in company so each row carries it into the
				// saved XML.
				if (!dtbMeterReadings.Columns.Contains("CompanyID"))
				{
					var newColumn = new DataColumn("CompanyID", Type.GetType("System.Int32"))
					{
						DefaultValue = NORDABEXInit.CompanyID
					};

					dtbMeterReadings.Columns.Add(newColumn);
				}

				if (!dtbMeterReadings.Columns.Contains("DelWorkOrder"))
				{
					dtbMeterReadings.Columns.Add("DelWorkOrder", Type.GetType("System.Boolean"));
				}

				// The column is dropped and re-added so its DefaultValue is this form's
				// WorkOrderDetailID, giving rows this form's value instead of what the service
				// returned.
				if (IsThroughWorkOrder)
				{
					if (dtbMeterReadings.Columns.Contains("WorkOrderDetailID"))
					{
						dtbMeterReadings.Columns.Remove("WorkOrderDetailID");
					}

					var col = new DataColumn("WorkOrderDetailID", typeof(int))
					{
						DefaultValue = WorkOrderDetailID
					};

					dtbMeterReadings.Columns.Add(col);

				}

				// Remove and add again the UserAltered, setting the latest UserID
				if (dtbMeterReadings.Columns.Contains("UserAltered"))
				{
					dtbMeterReadings.Columns.Remove("UserAltered");
				}

				// Recreated on every load so its default is the current user's id, stamped into
				// each row sent by Save.
				var userAlteredCol = new DataColumn("UserAltered", Type.GetType("System.Int32"))
				{
					DefaultValue = NORDABEXInit.UserIDNo
				};

				dtbMeterReadings.Columns.Add(userAlteredCol);

				// Add the IsThroughWorkOrder column
				if (dtbMeterReadings.Columns.Contains("IsThroughWorkOrder"))
				{
					dtbMeterReadings.Columns.Remove("IsThroughWorkOrder");
				}

				var isThroughWorkOrderCol = new DataColumn("IsThroughWorkOrder",
														   Type.GetType("System.Boolean"))
				{
					DefaultValue = IsThroughWorkOrder
				};

				dtbMeterReadings.Columns.Add(isThroughWorkOrderCol);

				DataView tblView = dtbMeterReadings.DefaultView;
				// Deleting is allowed on the view while the grid itself has AllowDelete off; new
				// rows stay blocked.
				tblView.AllowDelete = true;
				tblView.AllowNew = false;

				// Each row's current read is edited with the Dials of that row as precision and
				// Decimals as scale.
				DataGridTableStyle gridStyle = grdMeterReadings.TableStyles[dtbMeterReadings.TableName];
				if (gridStyle != null)
				{
					if (gridStyle.GridColumnStyles.Contains("CurrentRead"))
					{
						if (gridStyle.GridColumnStyles["CurrentRead"] is DataGridDecimalColumn)
						{
							var currReadColStyle = (DataGridDecimalColumn)gridStyle.GridColumnStyles["CurrentRead"];
							currReadColStyle.PrecisionColumn = dtbMeterReadings.Columns["Dials"];
							currReadColStyle.ScaleColumn = dtbMeterReadings.Columns["Decimals"];
						}
					}
				}
			   
						// Bind datatable to datagrid.
						grdMeterReadings.DataSource = dtbMeterReadings;
						// After the schema changes every row is marked unchanged, so later row
						// versions show only the user's edits; the Leave handlers rely on the
						// Proposed version existing only while a row is being edited.
						dtbMeterReadings.AcceptChanges();

						// Bind controls.
						if (ltgPriorRead.DataBindings["Scale"] != null)
						{
							// Bindings are removed before being added again because PopulateGrid
							// runs on each reload, and a second binding to the same property
							// throws.
							ltgPriorRead.DataBindings.Remove(ltgPriorRead.DataBindings["Scale"]);
						}
						// The prior read box follows the current row, taking its scale from
						// Decimals and its precision from TotalDialsDecimals; the bindings never
						// write back to the table.
						ltgPriorRead.DataBindings.Add("Scale", dtbMeterReadings, "Decimals", false,
						                               DataSourceUpdateMode.Never);

						if (ltgPriorRead.DataBindings["Precision"] != null)
						{
							ltgPriorRead.DataBindings.Remove(ltgPriorRead.DataBindings["Precision"]);
						}
						ltgPriorRead.DataBindings.Add("Precision", dtbMeterReadings, "TotalDialsDecimals", false,
						                               DataSourceUpdateMode.Never);

						// Rebinds the base form to the fresh dataset while keeping the user's
						// place in the grid.
						SelectTopRowThenRelocateToCurrent();


			// When the ChangeOut permission value is 0 or 1 Calculate Estimate is forced off;
			// otherwise its Enabled follows the current row's CanEstimate column through a one-way
			// binding.
			if (AccessManager.GetPermission((int)UMSActivity.ChangeOut) == 0 ||
			    AccessManager.GetPermission((int)UMSActivity.ChangeOut) == 1)
			{
				btnCalculateEstimate.Enabled = false;
			}
			else
			{
				if (btnCalculateEstimate.DataBindings["Enabled"] != null)
				{
					btnCalculateEstimate.DataBindings.Remove(
						btnCalculateEstimate.DataBindings["Enabled"]);
				}
				btnCalculateEstimate.DataBindings.Add("Enabled", dtbMeterReadings, "CanEstimate", false,
				                                      DataSourceUpdateMode.Never);
			}

			if (btnEditReads.DataBindings["Enabled"] != null)
			{
				btnEditReads.DataBindings.Remove(btnEditReads.DataBindings["Enabled"]);
			}
			// Edit Reads is enabled only for rows whose HasUnbilledUsage is true.
			btnEditReads.DataBindings.Add("Enabled", dtbMeterReadings, "HasUnbilledUsage", false,
			                              DataSourceUpdateMode.Never);

			if (dtbMeterReadings.Rows.Count > 0)
			{
				btnPrint.Enabled = true;
			}
			else
			{
				btnPrint.Enabled = false;
				btnCalculateEstimate.Enabled = false;
			}

			// The change-out button is switched off outright only when there are no change-out
			// limits and no rows; otherwise GetChangedOutMeter decides from the current row and
			// PermissionID.
			if ((LimitOptionsForChangeOut == string.Empty) & (dtbMeterReadings.Rows.Count == 0))
			{
				btnReviewChangeout.EnableControl(false);
			}
			else
			{
				GetChangedOutMeter(grdMeterReadings.Position);
			}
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
			return true;
		}
	#endregion

		private void PrePopulateCombo()
		{
			try
			{
				// Load the situation codes through the wcf service while the form is initializing.
				dtbSituationCode = WcfFactoryController.Invoke((IBillingUtils work) =>
                        work.ListSituationCode(NORDABEXInit.CompanyID));

				lcgCurrentSituationCodeID.AddBlankRow = true;
				lcgCurrentSituationCodeID.Bind(dtbSituationCode, "SituationCode", "SituationCodeID", "Situation");
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sends the whole grid as XML in a single call. A MeterReadSaveWithProblems error that
		/// carries problem rows is reported in a view-only report instead of a message box. Any
		/// other FacadeException is passed on to the outer handler, and Save returns false.
		/// </summary>
		protected override bool Save()
		{
			try
			{
				// With an empty table nothing is sent and Save returns true.
				if (dtbMeterReadings.Rows.Count > 0)
				{
					// The grid's whole content goes as one XML document, so every row, edited or
					// not, reaches UpdateMeterReadings.
					var strMeterReadingsXml = grdMeterReadings.GetXML();

					var success_saved = false;

					// Added try catch for the "ProblemRecords" validation. 
					// If there are problem records, the Save is considered to be a failure
					try
					{
						success_saved = WcfFactoryController.Invoke((IBilling work) =>
							work.UpdateMeterReadings(strMeterReadingsXml));
					}
					catch (FacadeException ex)
					{
						// Only a MeterReadSaveWithProblems error with at least one problem row is
						// absorbed; its rows are copied into a new DataSet and shown with report
						// document 140 in view-only mode, and success_saved stays false.
						if (ex.ErrorCode == (int) ClientExceptionName.MeterReadSaveWithProblems && 
							ex.ProblemRecords != null && ex.ProblemRecords.Rows.Count > 0)
						{
							var report = new NordabexReportBaseForm(true);
							var orgItemTable = ex.ProblemRecords.Copy();
							var datasetProblem = new DataSet();
							datasetProblem.Tables.Add(orgItemTable);
							report.GenerateReport(ControlEnumerations.ReportAction.ViewOnlyResults, datasetProblem, Utilities.GetReportDocument(140, NORDABEXInit.CompanyID, 0), datasetProblem);
						}
						else
						{
							// Any other service error is re-thrown to the outer catch, which shows
							// the message and makes Save return false.
							throw;
						}
					}

					if (success_saved)
					{
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ChangesNotApplicableForSavingDueToException.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					// After a save through the Save button the grid is refetched; if the reload
					// finds no rows or fails the form is closed.
					if (IsSaveClicked)
					{
						if (!PopulateGrid())
						{
							Close();
						}

						SelectTopRowThenRelocateToCurrent();
						if (dtbMeterReadings.Rows.Count > 0)
						{
							// Refreshes the message box with the ReadException text of the row at
							// the grid position after the reload.
							FormatMessages((long)dtbMeterReadings.Rows[grdMeterReadings.Position]["PriorReadID"]);
						}
					}
				}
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
			return true;
		}

		private void btnCalculateEstimate_Click(object sender, EventArgs e)
		{
			try
			{
				// The estimate dialog works on the shared table at the grid position, using the
				// selected row's dials, decimals, multiplier and register installation id.
				using (EstimateAMeterReading frm = new EstimateAMeterReading())
				{
					frm.RowPosition = grdMeterReadings.Position;
					frm.UseSpecifiedDialsAndDecimals = true;
					frm.MeterDecimals = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["Decimals"]);
					frm.MeterDials = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["Dials"]);
					frm.RegisterInstallationID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["RegisterInstallationID"]);
					frm.MeterMultiplier = Convert.ToDecimal(grdMeterReadings.EditRow().Rows[0]["Multiplier"]);

					// OpenEditDialog hands the dialog dtbMeterReadings, so any estimate it writes
					// lands directly in the grid's rows.
					OpenEditDialog(frm, dtbMeterReadings);
					if (frm.DialogResult == DialogResult.OK)
					{
						// Only an OK result tells the base form that the data changed.
						NotifyStateChange();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnEditReads_Click(object sender, EventArgs e)
		{
			try
			{
				// Runs only when the grid has a selected row and a valid position.
				if (grdMeterReadings.EditRow() != null && grdMeterReadings.Position != -1)
				{
					using (EditMeterReadings form = new EditMeterReadings())
					{
						form.FormParent = FindForm() as NordabexBaseForm;
						form.RegisterInstallationID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["RegisterInstallationID"]);
						form.FormID = (int)UMSActivity.MeterReading;

						// LocationID and CustomerID are refreshed from the row; a null or blank
						// CustomerID gives 0 instead of a conversion error.
						LocationID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["LocationID"]);
						if ((grdMeterReadings.EditRow().Rows[0]["CustomerID"] != null) &&
						    (grdMeterReadings.EditRow().Rows[0]["CustomerID"].ToString().Trim() != ""))
						{
							CustomerID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["CustomerID"]);
						}
						else
						{
							CustomerID = 0;
						}

						// The dialog is shown only if it could load the register's reads.
						if (form.PopulateGrid())
						{
							form.ShowDialog(this);

							// if changes have been saved in the EditReads form, we need to do a combined form save with the 
							// Enter Readings screen as the first part of the save notification has already been done
							if (form.HasSavedChanged)
							{
								// Only the current row is refreshed from the service, leaving
								// unsaved edits in other rows untouched.
								ReloadCurrentReadingRow();
							}
						}
					}
				}

			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdMeterReadings_SelectedRowChanged()
		{
			// The change-out button is enabled only when the current row has HasChangeOut true and
			// PermissionID is above NoAccess; every other case, including an empty grid, leaves it
			// disabled.
			bool bCanEnableChangeOut = false;
			if (grdMeterReadings.Position > -1)
			{
				if (dtbMeterReadings.TableName == "MeterReadings")
				{
					var currMgr = (CurrencyManager)grdMeterReadings.BindingContext[grdMeterReadings.DataSource];
					if (currMgr != null)
					{
						if (currMgr.Count > 0)
						{
							DataRowView drv = (DataRowView)currMgr.Current;
							if (drv.DataView.Table.Columns.Contains("HasChangeOut") && (bool)drv["HasChangeOut"])
								bCanEnableChangeOut = PermissionID > (int)AccessPermission.NoAccess;
						}
					}
				}
			}

			// Runs on every row change so the prior read box picks up the new row's bound scale
			// and precision.
			ltgPriorRead.NordabexTextBox.Format(); //// requery permissions and assign text box scale and precision accordingly

			btnReviewChangeout.EnableControl(bCanEnableChangeOut);
		}
	
		/// <summary>
		/// The caller passes the edited read as its proposed value and the other read as stored, so
		/// the result reflects the edit in progress before the row is committed.
		/// </summary>
		private void CalculateActualConsumptions(DataRowView drv, decimal priorRead, decimal currentRead)
		{
			try
            {
                var row = drv.Row;
                var multiplier = row.Field<decimal>("Multiplier");
                var adjustmentNo = row.Field<decimal>("AdjustmentNo");
                var adjustmentTypeID = row.Field<int>("AdjustmentTypeID");
                var dials = row.Field<byte>("Dials");
                var decs = row.Field<byte>("Decimals");
                var isPriorRollover = row.Field<bool>("IsPriorRollover");
                // Consumption comes from the two reads together with the meter's dials, decimals,
                // multiplier, adjustment type and number, and whether the prior read rolled over;
                // the result goes into the row's ActualConsumption column.
                var actualConsumption = Utilities.CalculateConsumption(priorRead, currentRead, dials, decs, multiplier, adjustmentTypeID, adjustmentNo, isPriorRollover);

                drv["ActualConsumption"] = actualConsumption;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void FormatMessages(Int64 registerReadID)
		{
			try
            {
                // The message box shows the ReadException text of the row at the grid position.
                var exceptions = dtbMeterReadings.Rows[grdMeterReadings.Position]["ReadException"].ToString();
                ltgReadException.Text = exceptions;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnReviewChangeout_Click(object sender, EventArgs e)
		{
			using (MeterChangeOuts frm = new MeterChangeOuts())
			{
				// The dialog opens for the register installation of the row at the grid position,
				// under the MeterReading activity.
				var regInstallID = dtbMeterReadings.DefaultView[grdMeterReadings.Position].Row["RegisterInstallationID"];
				frm.RegisterInstallationID = Convert.ToInt32(regInstallID);
				frm.FormID = (int) UMSActivity.MeterReading;
				frm.ShowDialog(this);
			}
		}
		
		private void btnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				// The report's extra data holds the company id in tblCompany and a parameter table
				// with the current row's InventoryItemMeterRegisterID.
				DataSet dionChild = new DataSet();
				DataTable dtLocalParameter = new DataTable();
				dtLocalParameter.Columns.Add("InventoryItemMeterRegisterID", typeof(int));
				DataTable dtbCompany = new DataTable("tblCompany");
				dtbCompany.Columns.Add("CompanyID", typeof(int));
				DataRow dr = dtbCompany.NewRow();
				dr[0] = NORDABEXInit.CompanyID;
				dtbCompany.Rows.Add(dr);
				dionChild.Tables.Add(dtbCompany);

				// Nothing is printed unless the grid has a current row.
				if (grdMeterReadings.CurrentRowIndex != -1)
				{
					var rptReport = new NordabexReportBaseForm(true) { Text = string.Empty };

					DataTable dtbQueryID = WcfFactoryController.Invoke((IReport work) =>
                        work.GetReportListDetail(1));

					if (dtbQueryID.Rows.Count != 0) { int reportQueryID = (int)dtbQueryID.Rows[0]["ReportQueryID"]; }

					DataRow drLocal = dtLocalParameter.NewRow();
					drLocal[0] = dtbMeterReadings.DefaultView[grdMeterReadings.Position].Row["InventoryItemMeterRegisterID"];

					dtLocalParameter.Rows.Add(drLocal);

					dionChild.Tables.Add(dtLocalParameter);

					ReportDocument crystalReport = new ReportDocument();

					// Limit tables are copied, not moved, because a DataTable can belong to only
					// one DataSet; names already present are skipped because a DataSet refuses
					// duplicate table names.
					if (dionChild != null && LimitOptionsForExceptionsDataSet != null)
					{
						foreach (DataTable tbl in LimitOptionsForExceptionsDataSet.Tables)
						{
							if (!dionChild.Tables.Contains(tbl.TableName))
							{
								dionChild.Tables.Add(tbl.Copy());
							}
						}
					}
					crystalReport = Utilities.GetReportDocument(1, NORDABEXInit.CompanyID, (int)UMSActivity.MeterReading);

					if (crystalReport != null)
					{
                        // The report data is fetched with the same company, limit options and
                        // MustReadMeters flag used to fill the grid.
                        var data = WcfFactoryController.Invoke((IReport work) =>
                                    work.GetReportDataForMeterReading(1, NORDABEXInit.CompanyID, LimitOptionsForExceptions, MustReadMeters, Utilities.ReportQueryID));

                        rptReport.GenerateReport(ControlEnumerations.ReportAction.ViewOnlyResults, data, crystalReport, dionChild);
					}

				}

			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void lcgCurrentSituationCodeID_ComboBoxSelectionChangeCommitted()
		{
			try
			{
				// The committed value is read first because the prompt below can change focus
				// before it is applied.
				string value = lcgCurrentSituationCodeID.ComboBoxSelectedValue.ToString();

				var currMgr = (CurrencyManager)grdMeterReadings.BindingContext[grdMeterReadings.DataSource];
				if (currMgr != null)
				{
					if (currMgr.Count > 0)
					{
						DataRowView drv = (DataRowView)currMgr.Current;

						// DelWorkOrder is set false without asking only when the row has an
						// associated work order flag that is false; when the flag is null or true
						// the user is asked, and a Yes sets DelWorkOrder to true.
						if (drv != null && drv.Row["IsOpenWorkOrderAssociated"] != DBNull.Value &&
						    !Convert.ToBoolean(drv.Row["IsOpenWorkOrderAssociated"]))
						{
							drv.Row["DelWorkOrder"] = false;
						}
						else if (MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.RemoveWorkOrderOnWOCompleteStatus.ToString()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							drv.Row["DelWorkOrder"] = true;
						}
						else
						{
							drv.Row["DelWorkOrder"] = false;
						}
						
						// The chosen situation code is written to the row after the work order
						// decision, so both changes go out in the same save.
						drv.Row["CurrentSituationCodeID"] = Convert.ToInt32(value);
					}
				}

				// Reapplies the committed value to the combo after the row edits.
				lcgCurrentSituationCodeID.ComboBoxSelectedValue = value;

			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}

		private void CurrentRead_Leave(object sender, DataGridCellLeaveArgs dgca)
		{
            // Uses the row index carried by the leave event, not the grid's current position, to
            // find the row that was edited.
            var currMgr = grdMeterReadings.BindingContext[this.grdMeterReadings.DataSource, this.grdMeterReadings.DataMember] as CurrencyManager;
            if (currMgr == null) { return; }

            var drv = currMgr.List[dgca.Row] as DataRowView;
            // Without a Proposed version the row is not being edited, so there is nothing to
            // recalculate.
            if (!drv.Row.HasVersion(DataRowVersion.Proposed)) { return; }

            // If a date was committed earlier it is copied onto this row; otherwise the row's own
            // date is remembered. For example, after entering a date on one row, typing a read on
            // the next row gives that row the same date.
            if (dtCurrentReadingDate.HasValue && Convert.ToDateTime(dtCurrentReadingDate) > Convert.ToDateTime("1900-01-01"))
            {
                drv["CurrentReadDate"] = dtCurrentReadingDate.Value;
            }
            else
            {
                dtCurrentReadingDate = drv.Row.Field<DateTime>("CurrentReadDate");
            }

            // A cleared read leaves consumption and read type unchanged.
            if (drv.Row["CurrentRead", DataRowVersion.Proposed] == DBNull.Value) { return; }
            var currentRead = (decimal)drv.Row["CurrentRead", DataRowVersion.Proposed];
            var priorRead = drv.Row.Field<decimal>("PriorRead");

            CalculateActualConsumptions(drv, priorRead, currentRead);

			SetReadType(drv);
		}


		/// <summary>
		/// Mirrors CurrentRead_Leave for the prior read box: the prior read is the edited value and
		/// the current read is the stored one.
		/// </summary>
		private void ltgPriorRead_Validated()
		{
            var currMgr = grdMeterReadings.BindingContext[this.grdMeterReadings.DataSource, this.grdMeterReadings.DataMember] as CurrencyManager;
            if (currMgr == null) { return; }

            var drv = currMgr.Current as DataRowView;
            if (!drv.Row.HasVersion(DataRowVersion.Proposed)) { return; }

            var priorRead = (decimal) drv.Row["PriorRead", DataRowVersion.Proposed];
            var currentRead = drv.Row.Field<decimal>("CurrentRead");

            CalculateActualConsumptions(drv, priorRead, currentRead);

			SetReadType(drv);
		}

		private void SetReadType(DataRowView drvCurrent)
		{
			var registerReadTypeID = drvCurrent["RegisterReadTypeID"];
			// A row already carrying a read type other than 1 needs confirmation before being
			// overwritten; the default button is No, and answering No keeps the existing type.
			if (registerReadTypeID != null && registerReadTypeID != DBNull.Value && !registerReadTypeID.Equals(1))
			{
				if (MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.AlertActualReadTypeAfterPostedReadType), Text,
									MessageBoxButtons.YesNo, MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return;
				}
			}

			// Marks the read as actual: code "ACT", type id 1, not estimated, and no estimate
			// type.
			drvCurrent["RegisterReadTypeCode"] = "ACT";
			drvCurrent["RegisterReadTypeID"] = 1;
			drvCurrent["IsReadEstimated"] = false;
			drvCurrent["EstimateTypeID"] = DBNull.Value;
		}

		private void GetChangedOutMeter(int intIndex)
		{
			try
			{
				bool bCanEnableChangeOut = false;
				// Follows the same rule as the row-change handler: enabled only for a current row
				// with HasChangeOut true and PermissionID above NoAccess.
				if (grdMeterReadings.Position > -1)
				{
                    if (dtbMeterReadings.TableName == "MeterReadings")
                    {
						var array = grdMeterReadings.GetSelectedRows();

                        var currMgr = (CurrencyManager) grdMeterReadings.BindingContext[grdMeterReadings.DataSource];
                        if (currMgr != null)
                        {
                            if (currMgr.Count > 0)
                            {
                                DataRowView drv = (DataRowView) currMgr.Current;
                                if (drv.DataView.Table.Columns.Contains("HasChangeOut") && (bool) drv["HasChangeOut"])
                                    bCanEnableChangeOut = PermissionID > (int) AccessPermission.NoAccess;
                            }
                        }
                    }
				}

				btnReviewChangeout.EnableControl(bCanEnableChangeOut);
			}

			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ldpCurrentReadDate_Leave(object sender, EventArgs e)
		{
            var currMgr = grdMeterReadings.BindingContext[this.grdMeterReadings.DataSource, this.grdMeterReadings.DataMember] as CurrencyManager;
            if (currMgr == null) { return; }

            var drv = currMgr.Current as DataRowView;
            if (!drv.Row.HasVersion(DataRowVersion.Proposed)) { return; }

            // The Current and Proposed versions are compared so that leaving the cell without
            // changing the date does nothing.
            var oldValue = drv.Row["CurrentReadDate", DataRowVersion.Current];
            var newValue = drv.Row["CurrentReadDate", DataRowVersion.Proposed];
            if (newValue is DateTime && !newValue.Equals(oldValue))
            {
                // The new date is remembered for the next read entered and the row is marked as an
                // actual read.
                dtCurrentReadingDate = (DateTime)newValue;

                SetReadType(drv);
            }
		}

		/// <summary>
		/// checks all the floating point controls in this form for permissions, to allow/deny access to the respective data feilds
		/// </summary>
		private void EnterMeterReadings_PermissionChanged(FormMode enmMode)
		{
			// if permissions are set, we need to enforce our datagrid controls on this page
			if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.Print)
			{
				// Full view only allows viewing the fields, but disables them
				lcgCurrentSituationCodeID.EnableControl(false);
				// In Print mode the detail controls are disabled and the grid's date and read
				// columns become read-only, leaving the data viewable but not editable.
				ltgPriorReadDate.EnableControl(false);
				ltgPriorRead.EnableControl(false);
				DataGridTableStyle gridStyle = grdMeterReadings.TableStyles[dtbMeterReadings.TableName];
				if (gridStyle != null)
				{
					var dpc = gridStyle.GridColumnStyles["CurrentReadDate"] as DataGridDateTimeColumn;

					if (dpc != null)
					{
						dpc.ReadOnly = true;
					}

					var txbx = gridStyle.GridColumnStyles["CurrentRead"] as DataGridDecimalColumn;
					if (txbx != null)
					{
						txbx.ReadOnly = true;
					}
				}
			}
		}

		private void btnSituationCodeLookUp_Click(object sender, EventArgs e)
		{
			try
			{
				using (EditMeterSituationCode frm = new EditMeterSituationCode())
				{
					frm.FormParent = this;
					// The situation code dialog is opened in Add mode under this form's FormID.
					frm.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
					frm.FormID = FormID;
					if (frm.ShowDialog(this) == DialogResult.OK)
					{
						// After a code is added the combo is refilled so the new code can be
						// chosen.
						PrePopulateCombo();

						// Apply the newly added situation code to the current row.
						if (dtbSituationCode.Rows.Count > 0)
						{
							// The highest SituationCodeID is taken as the code just added and is
							// applied to the current row through the same handler a user selection
							// uses, including the work order prompt.
							var maxcol = dtbSituationCode.Compute("Max(SituationCodeID)", "");
							lcgCurrentSituationCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxcol);
							lcgCurrentSituationCodeID_ComboBoxSelectionChangeCommitted();
						}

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
		/// Clear all the current reads
		/// </summary>
		private void btnClearAll_Click(object sender, EventArgs e)
		{
			// The user must confirm before all unbilled usage is deleted.
			var msg = Globalization.GetMessage(ClientExceptionName.ConfirmDeleteAllUnbilledUsage);

			if (MessageBox.Show(this, msg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				try
				{
				WcfFactoryController.Invoke((IBilling work) =>
						{                       
							var ds = new DataSet();
							// The bound table is copied into a new DataSet so its XML can be built
							// without moving the grid's table out of its own dataset.
							DataTable tbl = (DataTable)grdMeterReadings.DataSource; 
							ds.Tables.Add(tbl.Copy());
							string xmlDoc = ds.GetXml();
							work.DeleteAllUnbilledUsage(xmlDoc); 

							// repopulate the grid
							PopulateGrid();});
				}
				catch (FacadeException ex)
				{
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}


			}
		}

		private void EnableEstimateAll()
		{
			try
			{
				// Estimate All is enabled when at least one row has CanEstimate equal to 1, and
				// disabled for an empty table.
				if (dtbMeterReadings.Rows.Count > 0)
				{
					var row = dtbMeterReadings.Select("CanEstimate = 1");

					btnEstimateAll.Enabled = (row.Length > 0);
				}
				else
				{
					btnEstimateAll.Enabled = false;
				}

			}

			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}

		private void btnEstimateAll_Click(object sender, EventArgs e)
		{
			try
			{

				using (EstimateAMeterReading frm = new EstimateAMeterReading())
				{
					frm.RowPosition = grdMeterReadings.Position;
					// The same estimate dialog is used in all-rows mode; the current position and
					// register id are still passed as its starting point.
					frm.EstimateAll = true;
					frm.RegisterInstallationID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["RegisterInstallationID"]);
					frm.Name = "EstimateAllMeterReading";

					OpenEditDialog(frm, dtbMeterReadings);
					if (frm.DialogResult == DialogResult.OK)
					{
						NotifyStateChange();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnUsageHistory_Click(object sender, EventArgs e)
		{
			try
			{
			DataSet dtsTemp = new DataSet();
			DataTable dtbSortByTran = new DataTable("SortBy");

			dtbSortByTran.Columns.Add("OrderBy");
			dtbSortByTran.Columns.Add("OrderByDisplay");

			// The usage report is sorted by transaction date, newest first.
			dtbSortByTran.Rows.Add("tblTranMaster.TranDate DESC", ResourceHolder.GetGridHeaders("CustomerControlPanel.UsgeControl.TranDate"));

			// The report is limited to the account and location of the grid's selected row, passed
			// as a one-row CustLoc table.
			string strAccountNo = Convert.ToString(grdMeterReadings.EditRow().Rows[0]["AccountNo"]);
			string strLocationNo = Convert.ToString(grdMeterReadings.EditRow().Rows[0]["LocationNo"]);

			DataTable dtbCustomerLocation = new DataTable("CustLoc");
			dtbCustomerLocation.Columns.Add("AccountNo", typeof(string));
			dtbCustomerLocation.Columns.Add("LocationNo", typeof(string));
			dtbCustomerLocation.Rows.Add(strAccountNo, strLocationNo);
			dtsTemp.Tables.Add(dtbCustomerLocation);

			dtsTemp.Tables.Add(dtbSortByTran);

			ReportDocument crystalReport = new ReportDocument();

			//Send Report to the viewer
			var report = new NordabexReportBaseForm(true) { Text = string.Empty };

            // Report document 72 and its top-N data are requested under the MeterReading activity,
            // and the two built tables go along as the report's extra data.
            crystalReport = Utilities.GetReportDocument(72, NORDABEXInit.CompanyID, (int)UMSActivity.MeterReading);
            var data = WcfFactoryController.Invoke((IReport work) => 
                work.GetReportDataForTopN(72, NORDABEXInit.CompanyID, dtsTemp.GetXml(), 0, Utilities.ReportQueryID, (int)UMSActivity.MeterReading, false, 0));

            report.GenerateReport(ControlEnumerations.ReportAction.ViewOnlyResults, data, crystalReport, dtsTemp);
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ReloadCurrentReadingRow()
		{
            var currMgr = grdMeterReadings.BindingContext[this.grdMeterReadings.DataSource, this.grdMeterReadings.DataMember] as CurrencyManager;
            if (currMgr == null) { return; }

            // Only the first returned row is used, and only columns that also exist in the grid
            // table are copied onto the current row.
            var drvCurrent = currMgr.Current as DataRowView;

            var dtUpdated = WcfFactoryController.Invoke((IBilling work) =>
               work.ReloadMeterReadingForRegister(Convert.ToInt32(drvCurrent["RegisterInstallationID"])));

			if (dtUpdated != null && dtUpdated.Rows.Count > 0)
			{
				foreach (DataColumn column in dtUpdated.Columns)
				{
					if (dtbMeterReadings.Columns.Contains(column.ColumnName))
					{
						drvCurrent[column.ColumnName] = dtUpdated.Rows[0][column.ColumnName];
					}
				}
			}
		}

		private void SelectTopRowThenRelocateToCurrent()
		{
			//fix position since multiple selection  when under birdseye. 
			if (grdMeterReadings.Count > 0)
			{
				CurrencyManager currManager = grdMeterReadings.BindingContext[grdMeterReadings.DataSource, grdMeterReadings.DataMember] as CurrencyManager;
				// Remembers the position, moves to the top row, rebinds the base form to
				// dsMeterReadings, then returns to the saved position if it still exists. For
				// example, at position 5 with only 3 rows after a reload, the grid stays on row 0.
				int holdPosition = currManager.Position;
				currManager.Position = 0;

				SetDataSource(dsMeterReadings);
				DataMember = "MeterReadings";
				SetDataBindings();

				//Set the relocation of the current row after Reload of 'frmMeterReadings.'
				if (currManager.Count > holdPosition) { currManager.Position = holdPosition; }
			}
		}
	}
}
