/*
 * Shows the meter change-out readings of one register installation in a grid, lets the user edit
 * prior and current reads and dates, recomputes billed consumption, and sends the edited rows back
 * as XML. FormLoad styles the grid, then fetches and extends the table, then binds the detail
 * controls. ApplyGridStyle must run before PopulateGrid, because PopulateGrid looks the style up
 * by table name. Leaving a read cell loads that row into shared fields and checks its digit counts
 * against the row's dials and decimals. It then copies the read into the chained row whose read
 * IDs match. Save stamps modified rows with the user ID before sending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NordabexUI = NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using DateTime = System.DateTime;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Edit form built on the base edit form. The base provides ocgOKCancel, eprValidate, data
    /// binding and the Save hook, none of which are declared here.
    /// </summary>
    public class MeterChangeOuts : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region "Member Variables"
        private NordabexUI.DataGrid.NordabexDataGridBaseEx grdMeterChangeOuts;
        private NordabexUI.NordabexBtnGrp.NordabexLblDatePickerControl ldpCurrentReadDate;
        private NordabexUI.NordabexBtnGrp.NordabexLblDatePickerControl ldpPriorReadDate;
        private NordabexUI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMultiplier;
        private NordabexUI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMeterSize;
        private NordabexUI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDials;
        private NordabexUI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDecimals;
        private System.ComponentModel.IContainer components;
        private NordabexUI.GroupBox.NordabexGroupBox grpDetails;
        /// <summary>
        /// Snapshot of the row last loaded by GetReadingProperties. CheckDialsMeterReadFormat reads
        /// intDials and intDecimals from here, and the leave handlers copy the reads from here into
        /// linked rows.
        /// </summary>
        private decimal decCurrentMeterRead;
        private decimal decPrevMeterRead;
        private decimal decAdjustmentNo;
        private decimal decMeterMultiplier;
        /// <summary>
        /// Written only when the row's AdjustmentTypeID is not null, so otherwise it keeps the
        /// value from an earlier row.
        /// </summary>
        private int intAdjustmentTypeID;
        private byte intDials;
        private byte intDecimals;
        /// <summary>
        /// Copied from NORDABEXInit in FormLoad before PopulateGrid runs, so it is set when it
        /// becomes the default of the added CompanyID column.
        /// </summary>
        private int intCompanyID;

        /// <summary>
        /// Holds the single "MeterChangeOuts" table and is handed to the base class as the binding
        /// source.
        /// </summary>
        private DataSet dsMeterChangeOuts = new DataSet();
        /// <summary>
        /// Replaced by the table from the service in PopulateGrid. Save and the leave handlers
        /// index and filter this instance.
        /// </summary>
        private DataTable dtbMeterChangeOuts = new DataTable();
        /// <summary>
        /// Read once when the form is constructed. Save writes it into UserAltered on each modified
        /// row.
        /// </summary>
        private int intUserID = NORDABEXInit.UserIDNo;
        /// <summary>
        /// Incremented by both read-leave handlers when the current read fails the dial check.
        /// Nothing in this class reads it.
        /// </summary>
        int intCurrenrtReadCount = 0;
        /// <summary>
        /// Incremented by both read-leave handlers when the prior read fails the dial check.
        /// </summary>
        int intPreviousReadCount = 0;
        private NordabexUI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgActualConsumption;
        /// <summary>
        /// Reset to true at the start of each read-leave handler and cleared if either read fails
        /// the dial check. While it is false, the edited row's consumption is not recalculated.
        /// </summary>
        bool blnMeterRead = true;

        #endregion

        public MeterChangeOuts()
        {            
            InitializeComponent();
        }


        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDecimals = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgDials = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgMeterSize = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgActualConsumption = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgMultiplier = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ldpPriorReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpCurrentReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grdMeterChangeOuts = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterChangeOuts)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(415, 325);
            this.ocgOKCancel.TabIndex = 1;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // grpDetails
            // 
            this.grpDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDetails.Controls.Add(this.ltgDecimals);
            this.grpDetails.Controls.Add(this.ltgDials);
            this.grpDetails.Controls.Add(this.ltgMeterSize);
            this.grpDetails.Controls.Add(this.ltgActualConsumption);
            this.grpDetails.Controls.Add(this.ltgMultiplier);
            this.grpDetails.Controls.Add(this.ldpPriorReadDate);
            this.grpDetails.Controls.Add(this.ldpCurrentReadDate);
            this.grpDetails.Controls.Add(this.grdMeterChangeOuts);
            this.grpDetails.Location = new System.Drawing.Point(10, 10);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(550, 290);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Tag = "grpDetails";
            this.grpDetails.Text = "Details";
            // 
            // ltgDecimals
            // 
            this.ltgDecimals.AllowLeadingZero = false;
            this.ltgDecimals.AllowNegative = true;
            this.ltgDecimals.compareValidation = false;
            this.ltgDecimals.ControlToCompare = null;
            this.ltgDecimals.IsMandatory = false;
            this.ltgDecimals.IsRequired = false;
            this.ltgDecimals.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgDecimals.LabelTabIndex = 0;
            this.ltgDecimals.LabelText = "Decimals:";
            this.ltgDecimals.LabelWidth = 53;
            this.ltgDecimals.Location = new System.Drawing.Point(176, 240);
            this.ltgDecimals.MaximumValue = ((long)(999999));
            this.ltgDecimals.MinimumValue = ((long)(0));
            this.ltgDecimals.Name = "ltgDecimals";
            this.ltgDecimals.Size = new System.Drawing.Size(50, 36);
            this.ltgDecimals.TabIndex = 6;
            this.ltgDecimals.Tag = "ltgDecimals";
            this.ltgDecimals.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgDecimals.TextBoxCausesValidation = true;
            this.ltgDecimals.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDecimals.TextBoxEnabled = true;
            this.ltgDecimals.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDecimals.TextBoxHeight = 20;
            this.ltgDecimals.TextBoxMaxLength = 32767;
            this.ltgDecimals.TextBoxMultiline = false;
            this.ltgDecimals.TextBoxPasswordChar = '\0';
            this.ltgDecimals.TextBoxReadOnly = true;
            this.ltgDecimals.TextBoxTabIndex = 1;
            this.ltgDecimals.TextBoxText = "";
            this.ltgDecimals.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDecimals.TextBoxWidth = 50;
            this.ltgDecimals.ValueToCompare = null;
            this.ltgDecimals.ViewEnabled = false;
            // 
            // ltgDials
            // 
            this.ltgDials.AllowLeadingZero = false;
            this.ltgDials.AllowNegative = true;
            this.ltgDials.compareValidation = false;
            this.ltgDials.ControlToCompare = null;
            this.ltgDials.IsMandatory = false;
            this.ltgDials.IsRequired = false;
            this.ltgDials.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgDials.LabelTabIndex = 0;
            this.ltgDials.LabelText = "Dials:";
            this.ltgDials.LabelWidth = 33;
            this.ltgDials.Location = new System.Drawing.Point(116, 240);
            this.ltgDials.MaximumValue = ((long)(99999));
            this.ltgDials.MinimumValue = ((long)(0));
            this.ltgDials.Name = "ltgDials";
            this.ltgDials.Size = new System.Drawing.Size(50, 36);
            this.ltgDials.TabIndex = 5;
            this.ltgDials.Tag = "ltgDials";
            this.ltgDials.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgDials.TextBoxCausesValidation = true;
            this.ltgDials.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDials.TextBoxEnabled = true;
            this.ltgDials.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDials.TextBoxHeight = 20;
            this.ltgDials.TextBoxMaxLength = 32767;
            this.ltgDials.TextBoxMultiline = false;
            this.ltgDials.TextBoxPasswordChar = '\0';
            this.ltgDials.TextBoxReadOnly = true;
            this.ltgDials.TextBoxTabIndex = 1;
            this.ltgDials.TextBoxText = "";
            this.ltgDials.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDials.TextBoxWidth = 50;
            this.ltgDials.ValueToCompare = null;
            this.ltgDials.ViewEnabled = false;
            // 
            // ltgMeterSize
            // 
            this.ltgMeterSize.LabelText = "Meter size:"; 
            this.ltgMeterSize.Location = new System.Drawing.Point(116, 198);
            this.ltgMeterSize.Name = "ltgMeterSize";
            this.ltgMeterSize.Size = new System.Drawing.Size(110, 36);
            this.ltgMeterSize.TabIndex = 3;
            this.ltgMeterSize.Tag = "lcgMeterSize";
            this.ltgMeterSize.TextBoxReadOnly = true;
            this.ltgMeterSize.TextBoxTabIndex = 1;
            // 
            // ltgActualConsumption
            // 
            this.ltgActualConsumption.AllowNegative = true;
            this.ltgActualConsumption.compareValidation = false;
            this.ltgActualConsumption.ControlToCompare = null;
            this.ltgActualConsumption.IsMandatory = false;
            this.ltgActualConsumption.IsRequired = false;
            this.ltgActualConsumption.LabelTabIndex = 0;
            this.ltgActualConsumption.LabelText = "Billed consumption:";
            this.ltgActualConsumption.Location = new System.Drawing.Point(232, 198);
            this.ltgActualConsumption.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgActualConsumption.Name = "ltgActualConsumption";
            this.ltgActualConsumption.Precision = ((byte)(20));
            this.ltgActualConsumption.Scale = ((byte)(5));
            this.ltgActualConsumption.Size = new System.Drawing.Size(110, 36);
            this.ltgActualConsumption.TabIndex = 4;
            this.ltgActualConsumption.Tag = "ltgConsumption";
            this.ltgActualConsumption.TextBoxCausesValidation = true;
            this.ltgActualConsumption.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgActualConsumption.TextBoxEnabled = true;
            this.ltgActualConsumption.TextBoxMaxLength = 32767;
            this.ltgActualConsumption.TextBoxMultiline = false;
            this.ltgActualConsumption.TextBoxPasswordChar = '\0';
            this.ltgActualConsumption.TextBoxReadOnly = true;
            this.ltgActualConsumption.TextBoxTabIndex = 1;
            this.ltgActualConsumption.TextBoxText = "";
            this.ltgActualConsumption.TextBoxWidth = 110;
            this.ltgActualConsumption.ValueToCompare = null;
            // 
            // ltgMultiplier
            // 
            this.ltgMultiplier.AllowNegative = true;
            this.ltgMultiplier.compareValidation = false;
            this.ltgMultiplier.ControlToCompare = null;
            this.ltgMultiplier.IsMandatory = false;
            this.ltgMultiplier.IsRequired = false;
            this.ltgMultiplier.LabelTabIndex = 0;
            this.ltgMultiplier.LabelText = "Multiplier:";
            this.ltgMultiplier.Location = new System.Drawing.Point(232, 240);
            this.ltgMultiplier.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgMultiplier.Name = "ltgMultiplier";
            this.ltgMultiplier.Precision = ((byte)(0));
            this.ltgMultiplier.Scale = ((byte)(0));
            this.ltgMultiplier.Size = new System.Drawing.Size(110, 36);
            this.ltgMultiplier.TabIndex = 7;
            this.ltgMultiplier.Tag = "ltgMultiplier";
            this.ltgMultiplier.TextBoxCausesValidation = true;
            this.ltgMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMultiplier.TextBoxEnabled = true;
            this.ltgMultiplier.TextBoxMaxLength = 32767;
            this.ltgMultiplier.TextBoxMultiline = false;
            this.ltgMultiplier.TextBoxPasswordChar = '\0';
            this.ltgMultiplier.TextBoxReadOnly = true;
            this.ltgMultiplier.TextBoxTabIndex = 1;
            this.ltgMultiplier.TextBoxText = "";
            this.ltgMultiplier.TextBoxWidth = 110;
            this.ltgMultiplier.ValueToCompare = null;
            // 
            // ldpPriorReadDate
            // 
            this.ldpPriorReadDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpPriorReadDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpPriorReadDate.LabelText = "Prior date:";
            this.ldpPriorReadDate.Location = new System.Drawing.Point(10, 240);
            this.ldpPriorReadDate.Name = "ldpPriorReadDate";
            this.ldpPriorReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpPriorReadDate.Size = new System.Drawing.Size(100, 36);
            this.ldpPriorReadDate.TabIndex = 2;
            this.ldpPriorReadDate.Tag = "ldpPriorDate";
            // 
            // ldpCurrentReadDate
            // 
            this.ldpCurrentReadDate.CompareWith = this.ldpPriorReadDate;
            this.ldpCurrentReadDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpCurrentReadDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpCurrentReadDate.LabelText = "Out date:";
            this.ldpCurrentReadDate.Location = new System.Drawing.Point(10, 198);
            this.ldpCurrentReadDate.Name = "ldpCurrentReadDate";
            this.ldpCurrentReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpCurrentReadDate.Size = new System.Drawing.Size(100, 36);
            this.ldpCurrentReadDate.TabIndex = 1;
            this.ldpCurrentReadDate.Tag = "ldpOutDate";
            // 
            // grdMeterChangeOuts
            // 
            this.grdMeterChangeOuts.DataMember = "";
            this.grdMeterChangeOuts.Location = new System.Drawing.Point(10, 20);
            this.grdMeterChangeOuts.Name = "grdMeterChangeOuts";
            this.grdMeterChangeOuts.ParentElement = null;
            this.grdMeterChangeOuts.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdMeterChangeOuts.Size = new System.Drawing.Size(530, 168);
            this.grdMeterChangeOuts.TabIndex = 0;
            this.grdMeterChangeOuts.Tag = "grdMeterChangeOuts";
            // 
            // MeterChangeOuts
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(570, 345);
            this.Controls.Add(this.grpDetails);
            this.Name = "MeterChangeOuts";
            this.Tag = "MeterChangeOuts";
            this.Text = "Change-outs";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.MeterChangeOuts_PermissionChanged);
            this.Controls.SetChildIndex(this.grpDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterChangeOuts)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Must be set before the form loads, because PopulateGrid passes it to ListMeterChangeOut
        /// to choose the rows.
        /// </summary>
        public int RegisterInstallationID { get; set; }
     
        #region Event Handlers

        /// <summary>
        /// The order matters here. The style must exist before PopulateGrid links its decimal
        /// columns. The table must be in the dataset before SetDataSource and SetDataBindings. The
        /// date pickers must be bound before their Leave handlers are attached.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                intCompanyID = NORDABEXInit.CompanyID;
                base.FormLoad();

                ApplyGridStyle();
                PopulateGrid();
                base.SetDataSource(dsMeterChangeOuts);
                base.DataMember = "MeterChangeOuts";
                base.SetDataBindings();
                
                // Propagation runs when focus leaves each picker rather than on every value
                // change, by which point the binding has written the date into the current row.
                this.ldpPriorReadDate.NordabexDatePicker.Leave += new System.EventHandler(this.ldpPriorReadDate_DatePickerValueChanged);
                this.ldpCurrentReadDate.NordabexDatePicker.Leave += new System.EventHandler(this.ldpCurrentReadDate_DatePickerValueChanged);
                
                // Users below Add permission on change-outs cannot edit either date. Grid cells
                // are locked separately in ApplyGridStyle.
                if (AccessManager.GetPermission(UMSActivity.ChangeOut) < (int)AccessPermission.Add)
                {
                    ldpPriorReadDate.EnableControl(false);
                    ldpCurrentReadDate.EnableControl(false);
                }
            }
            catch (System.Exception e)
            {
                // Any failure during loading is shown to the user and not rethrown, so the form
                // stays open.
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(e, ErrorType.UI), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        #endregion

        #region Toolbar

        /// <summary>
        /// Builds one table style whose MappingName matches the TableName set in PopulateGrid, so
        /// the grid applies it and PopulateGrid can find it again by that name.
        /// </summary>
        private void ApplyGridStyle()
        {
            try
            {
                DataGridTableStyle dgsMeterChangeOuts = new DataGridTableStyle();
                dgsMeterChangeOuts.RowHeadersVisible = false;
                dgsMeterChangeOuts.MappingName = "MeterChangeOuts";

                //Serial #
                DataGridColumnStyle dgtSerialNo = new DataGridStringColumn();
                dgtSerialNo.MappingName = "SerialNo";
                dgtSerialNo.HeaderText = "";
                dgtSerialNo.Width = 120;
                dgtSerialNo.ReadOnly = true;
                dgsMeterChangeOuts.GridColumnStyles.Add(dgtSerialNo);

                //Reading Type
                DataGridColumnStyle dgtReadingType = new NordabexUI.DataGridColumnStyles.DataGridStringColumn();
                dgtReadingType.MappingName = "ReadMeasurementTypeCode";
                dgtReadingType.Width = 50;
                dgtReadingType.ReadOnly = true;
                dgsMeterChangeOuts.GridColumnStyles.Add(dgtReadingType);

                //Prior Meter Read
                DataGridColumnStyle dgtPriorRead = new NordabexUI.DataGridColumnStyles.DataGridDecimalColumn();
                // The prior read is editable only with at least Add permission on change-outs.
                // PreviousRead_Leave runs when the user leaves one of its cells.
                dgtPriorRead.MappingName = "PriorRead";
                dgtPriorRead.HeaderText = "";
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).Leave += new NordabexUI.DataGridColumnStyles.DataGridCellLeave(PreviousRead_Leave);
                // The fixed precision 15 and scale 5 are the defaults. PopulateGrid then links
                // each row's Dials and Decimals columns to this column.
                dgtPriorRead.Width = 112;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).ReadOnly = AccessManager.GetPermission(UMSActivity.ChangeOut) < (int)AccessPermission.Add;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).AllowNegative = false;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).MinimumValue = (decimal)0.00;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).Precision = 15;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).Scale = 5;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtPriorRead).MaxLength = 16;
                dgsMeterChangeOuts.GridColumnStyles.Add(dgtPriorRead);

                //Current Meter Read
                DataGridColumnStyle dgtCurrentRead = new NordabexUI.DataGridColumnStyles.DataGridDecimalColumn();
                // Always editable. CurrentRead_Leave recalculates consumption and pushes the value
                // to the following chained row.
                dgtCurrentRead.MappingName = "CurrentRead";
                dgtCurrentRead.HeaderText = "";
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).Leave += new NordabexUI.DataGridColumnStyles.DataGridCellLeave(CurrentRead_Leave);
                dgtCurrentRead.Width = 112;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).ReadOnly = false;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).AllowNegative = AccessManager.GetPermission(UMSActivity.ChangeOut) < (int)AccessPermission.Add;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).MinimumValue = (decimal)0.00;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).Precision = 15;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).Scale = 5;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtCurrentRead).MaxLength = 16;
                dgsMeterChangeOuts.GridColumnStyles.Add(dgtCurrentRead);

                //Actual Consumption
                DataGridColumnStyle dgtActualConsumption = new NordabexUI.DataGridColumnStyles.DataGridDecimalColumn();
                // Read-only, because the column is filled only by CalculateActualConsumptions.
                dgtActualConsumption.MappingName = "ActualConsumption";
                dgtActualConsumption.HeaderText = "";
                dgtActualConsumption.Width = 132;
                dgtActualConsumption.ReadOnly = true;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtActualConsumption).Precision = 20;
                ((NordabexUI.DataGridColumnStyles.DataGridDecimalColumn)dgtActualConsumption).Scale = 5;
                dgsMeterChangeOuts.GridColumnStyles.Add(dgtActualConsumption);

                //Bind the Grid
                grdMeterChangeOuts.TableStyles.Add(dgsMeterChangeOuts);
                // The grid allows edits, but rows cannot be deleted. AllowNew on the view is
                // turned off as well, so the user can only change existing rows.
                grdMeterChangeOuts.ReadOnly = false;
                grdMeterChangeOuts.AllowDelete = false;
                dtbMeterChangeOuts = grdMeterChangeOuts.BuildDataSourceFromGridStyle(dgsMeterChangeOuts);
                dtbMeterChangeOuts.DefaultView.AllowNew = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Fetches the change-out rows from the billing service through the WCF factory, adds the
        /// columns the form needs, and binds the grid. Service faults show their own message; other
        /// errors show a UI message.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                dtbMeterChangeOuts = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IBilling, DataTable>(
                    b => b.ListMeterChangeOut(RegisterInstallationID)
                    );

                // With no rows, the user is told there is no data and the form is closed.
                if (dtbMeterChangeOuts.Rows.Count == 0)
                {
                    MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.NoData), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }

                // Naming the table "MeterChangeOuts" ties it to the grid style and to the
                // DataMember that FormLoad gives the base class.
                dsMeterChangeOuts.Tables.Add(dtbMeterChangeOuts);
                dtbMeterChangeOuts.TableName = "MeterChangeOuts";
                // Consumption, ActualConsumption and CompanyID are added only when the service
                // result lacks them, so a result that already has them keeps its own columns.
                if (!dtbMeterChangeOuts.Columns.Contains("Consumption"))
                {
                    dtbMeterChangeOuts.Columns.Add("Consumption", System.Type.GetType("System.Decimal"));
                }

                if (!dtbMeterChangeOuts.Columns.Contains("ActualConsumption"))
                {
                    dtbMeterChangeOuts.Columns.Add("ActualConsumption", System.Type.GetType("System.Decimal"));
                }
                if (!dtbMeterChangeOuts.Columns.Contains("CompanyID"))
                {
                    DataColumn dcCompanyID = new DataColumn("CompanyID", System.Type.GetType("System.Int32"));
                    // New rows take the company ID by default. Rows already in the table read the
                    // default value when the column is added.
                    dcCompanyID.DefaultValue = intCompanyID;
                    dtbMeterChangeOuts.Columns.Add(dcCompanyID);
                }

                //Setting allownew and allowdelete false
                DataView dsvMeterChangeOuts = dtbMeterChangeOuts.DefaultView;
                dsvMeterChangeOuts.AllowDelete = false;
                dsvMeterChangeOuts.AllowNew = false;

                // Returns null when no style carries this table name, so the precision link below
                // is skipped.
                DataGridTableStyle dgtstyle = this.grdMeterChangeOuts.TableStyles[dtbMeterChangeOuts.TableName];
                if (dgtstyle != null)
                {
                    if (dgtstyle.GridColumnStyles.Contains("CurrentRead") && dgtstyle.GridColumnStyles["CurrentRead"] as DataGridDecimalColumn != null)
                    {
                        DataGridDecimalColumn dgDecimal = (DataGridDecimalColumn)dgtstyle.GridColumnStyles["CurrentRead"];
                        // Links the column's precision to the row's Dials value and its scale to
                        // the row's Decimals value, so each meter's own dial layout controls how
                        // its reads are entered.
                        dgDecimal.PrecisionColumn = dtbMeterChangeOuts.Columns["Dials"];
                        dgDecimal.ScaleColumn = dtbMeterChangeOuts.Columns["Decimals"];
                    }

                    if (dgtstyle.GridColumnStyles.Contains("PriorRead") && dgtstyle.GridColumnStyles["PriorRead"] as DataGridDecimalColumn != null)
                    {
                        DataGridDecimalColumn dgDecimal = (DataGridDecimalColumn)dgtstyle.GridColumnStyles["PriorRead"];
                        dgDecimal.PrecisionColumn = dtbMeterChangeOuts.Columns["Dials"];
                        dgDecimal.ScaleColumn = dtbMeterChangeOuts.Columns["Decimals"];
                    }
                }


                grdMeterChangeOuts.DataSource = dtbMeterChangeOuts;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            this.Close();
        }

        /// <summary>
        /// Returns false when the text has more integer digits than intDials or more significant
        /// fraction digits than intDecimals. It relies on GetReadingProperties having set both
        /// fields for the same row. Example with 5 dials and 2 decimals: "123.450" has 3 integer
        /// digits and a fraction "450" that trims to "45", which is 2 digits, so it passes.
        /// "123456" has 6 digits and fails.
        /// </summary>
        private bool CheckDialsMeterReadFormat(string meterRead)
        {
            int intBase = 0;
            int intDecimal = 0;
            int position = meterRead.IndexOf(".");

            if (position.Equals(-1))
            {
                // A whole number of zero counts as one digit. Any other whole number counts every
                // character after trimming, including a minus sign.
                if (System.Convert.ToInt64(meterRead.Trim()) != 0)
                    intBase = meterRead.Trim().Length;
                else
                    intBase = 1;

                intDecimal = 0;
            }
            else
            {
                intBase = meterRead.Substring(0, position).Trim().Length; //Ex: " 333.4555" Substring is 333, Length is 3
                // Trailing zeros are dropped, so "12.500" counts as 1 decimal, not 3.
                intDecimal = meterRead.Substring(position + 1).Trim().TrimEnd('0').Length; //Ex: " 333.4555" Substring is 4555, Length is 4
            }

            if (intBase > intDials || intDecimal > intDecimals)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Reads each input from the row with TryParse into locals that hide the fields of the same
        /// name. A null or unparsable value becomes zero instead of throwing. The result goes to
        /// Utilities.CalculateConsumption and is written into the row's ActualConsumption.
        /// </summary>
        private void CalculateActualConsumptions(DataRowView drv)
        {
            try
            {
                decimal decPrevRead;
                decimal decCurRead;
                decimal decMultiplier;
                decimal decAdjustmentNo;
                byte intDials;
                byte intDecimals;
                int intAdjustmentTypeID;

                decimal.TryParse(drv["PriorRead"].ToString(), out decPrevRead);
                decimal.TryParse(drv["CurrentRead"].ToString(), out decCurRead);
                decimal.TryParse(drv["Multiplier"].ToString(), out decMultiplier);
                decimal.TryParse(drv["AdjustmentNo"].ToString(), out decAdjustmentNo);
                byte.TryParse(drv["Dials"].ToString(), out intDials);
                byte.TryParse(drv["Decimals"].ToString(), out intDecimals);
                int.TryParse(drv["AdjustmentTypeID"].ToString(), out intAdjustmentTypeID);

                decimal decActualConsumption = Utilities.CalculateConsumption(decPrevRead, decCurRead, intDials, intDecimals, decMultiplier, intAdjustmentTypeID, decAdjustmentNo, false);
                drv["ActualConsumption"] = decActualConsumption;

                // Re-reads the bound detail text box so it shows the new consumption at once, but
                // only when that box has a Text binding.
                if (this.ltgActualConsumption.NordabexTextBox.DataBindings["Text"] != null)
                {
                    this.ltgActualConsumption.NordabexTextBox.DataBindings["Text"].ReadValue();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// Stamps every modified row with the user ID, serialises the grid to XML, and sends it to
        /// UpdateMeterReadings. A service fault during the update is shown and leaves blnUpdated
        /// false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // The row count comes from the grid's binding list, and it is used as an index
                // into the table rows. This only lines up while the view keeps the table's order
                // and all its rows.
                int rowCount = this.grdMeterChangeOuts.BindingContext[this.grdMeterChangeOuts.DataSource, this.grdMeterChangeOuts.DataMember].Count;

                for (int counter = 0; counter < rowCount; counter++)
                {
                    // Only rows in the Modified state are stamped. Unchanged rows keep their
                    // original UserAltered value.
                    if (dtbMeterChangeOuts.Rows[counter].RowState == DataRowState.Modified)
                    {
                        dtbMeterChangeOuts.Rows[counter]["UserAltered"] = intUserID;
                    }
                }

                // The XML is taken after the stamping above, so it carries the new UserAltered
                // values.
                string strMeterReadingsXml = grdMeterChangeOuts.GetXML();
                var blnUpdated = false;
                try
                {
                    blnUpdated = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IBilling, bool>
                        (b => b.UpdateMeterReadings(strMeterReadingsXml));
                }
                catch (FacadeException e)
                {
                    MessageBox.Show(e.Message, this.Text);
                }

                if (blnUpdated)
                {
                    // On a successful update, shows the globalized message stored under key "361".
                    MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(361.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return true;
            }
            catch (FacadeException e)
            {
                MessageBox.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Copies the row's reads, multiplier, adjustment and dial layout into the form's fields.
        /// Convert.ToDecimal and Convert.ToByte throw on DBNull, so these columns must hold values.
        /// Only AdjustmentTypeID is checked for null.
        /// </summary>
        private void GetReadingProperties(DataRowView drv)
        {
            this.decCurrentMeterRead = System.Convert.ToDecimal(drv["CurrentRead"]);
            this.decPrevMeterRead = System.Convert.ToDecimal(drv["PriorRead"]);
            this.decMeterMultiplier = System.Convert.ToDecimal(drv["Multiplier"]);
            this.decAdjustmentNo = System.Convert.ToDecimal(drv["AdjustmentNo"]);

            if (drv["AdjustmentTypeID"] != DBNull.Value)
            {
                this.intAdjustmentTypeID = System.Convert.ToInt32(drv["AdjustmentTypeID"]);
            }

            this.intDials = System.Convert.ToByte(drv["Dials"]);
            this.intDecimals = System.Convert.ToByte(drv["Decimals"]);
        }

        #region Events and Events Handlers

        /// <summary>
        /// Runs when the user leaves a CurrentRead cell. It checks both reads of that row against
        /// its dials, recalculates the row if both pass, and then chains the value forward.
        /// </summary>
        private void CurrentRead_Leave(object sender, DataGridCellLeaveArgs dgca)
        {
            CurrencyManager cmMeterChangeOuts = this.grdMeterChangeOuts.BindingContext[this.grdMeterChangeOuts.DataSource, ((DataGrid)this.grdMeterChangeOuts).DataMember] as CurrencyManager;
            if (cmMeterChangeOuts == null)
            {
                return;
            }

            // dgca.Row is a position in the bound list, so the row comes from the currency manager
            // rather than from the table.
            DataRowView drvCurrent = cmMeterChangeOuts.List[dgca.Row] as DataRowView;
            blnMeterRead = true;
            GetReadingProperties(drvCurrent);

            if (!CheckDialsMeterReadFormat(this.decPrevMeterRead.ToString()))
            {
                intPreviousReadCount++;
                blnMeterRead = false;
            }

            if (!CheckDialsMeterReadFormat(this.decCurrentMeterRead.ToString()))
            {
                intCurrenrtReadCount++;
                blnMeterRead = false;
            }

            if (blnMeterRead)
            {
                CalculateActualConsumptions(drvCurrent);
            }

            //Find the Rows defined by our query criteria we defined above.
            DataRow[] dtrMeterChangeOuts = dtbMeterChangeOuts.Select("PriorReadID = " + drvCurrent["CurrentReadID"]?.ToString());
            foreach (DataRow dtrMeterChangeOut in dtrMeterChangeOuts)
            {
                //Bind the DataRow in DataTable to DataRowView object.
                DataRowView drv = dtbMeterChangeOuts.DefaultView[dtbMeterChangeOuts.Rows.IndexOf(dtrMeterChangeOut)];
                dtrMeterChangeOut["PriorRead"] = decCurrentMeterRead;
                CalculateActualConsumptions(drv);
            }

        }

        /// <summary>
        /// Works like CurrentRead_Leave in the opposite direction. After checking and recalculating
        /// the edited row, it writes this prior read into the CurrentRead of each row whose
        /// CurrentReadID equals this row's PriorReadID.
        /// </summary>
        private void PreviousRead_Leave(object sender, DataGridCellLeaveArgs dgca)
        {
            CurrencyManager cmMeterChangeOuts = this.grdMeterChangeOuts.BindingContext[this.grdMeterChangeOuts.DataSource, ((DataGrid)this.grdMeterChangeOuts).DataMember] as CurrencyManager;
            if (cmMeterChangeOuts == null)
            {
                return;
            }

            DataRowView drvCurrent = cmMeterChangeOuts.List[dgca.Row] as DataRowView;
            blnMeterRead = true;
            GetReadingProperties(drvCurrent);

            if (!CheckDialsMeterReadFormat(this.decPrevMeterRead.ToString()))
            {
                intPreviousReadCount++;
                blnMeterRead = false;
            }

            if (!CheckDialsMeterReadFormat(this.decCurrentMeterRead.ToString()))
            {
                intCurrenrtReadCount++;
                blnMeterRead = false;
            }

            if (blnMeterRead)
            {
                CalculateActualConsumptions(drvCurrent);
            }

            //Find the Rows defined by our query criteria we defined above.
            DataRow[] dtrMeterChangeOuts = dtbMeterChangeOuts.Select("CurrentReadID = " + drvCurrent["PriorReadID"]?.ToString());
            foreach (DataRow dtrMeterChangeOut in dtrMeterChangeOuts)
            {
                //Bind the DataRow in DataTable to DataRowView object.
                DataRowView drv = dtbMeterChangeOuts.DefaultView[dtbMeterChangeOuts.Rows.IndexOf(dtrMeterChangeOut)];
                // Copies the field loaded by GetReadingProperties, which is the edited row's prior
                // read, not a value taken from the linked row.
                dtrMeterChangeOut["CurrentRead"] = this.decPrevMeterRead;
                CalculateActualConsumptions(drv);
            }
        }

        /// <summary>
        /// Copies the selected row's CurrentReadDate into the PriorReadDate of each row whose
        /// PriorReadID equals its CurrentReadID. Convert.ToDateTime on a null date is not guarded
        /// here.
        /// </summary>
        private void ldpCurrentReadDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            CurrencyManager cmMeterChangeOuts = this.grdMeterChangeOuts.BindingContext[this.grdMeterChangeOuts.DataSource, ((DataGrid)this.grdMeterChangeOuts).DataMember] as CurrencyManager;
            if (cmMeterChangeOuts == null)
            {
                return;
            }

            // The pickers are bound to the selected row, so the current item rather than a cell
            // position gives the row that was edited.
            DataRowView drvCurrent = cmMeterChangeOuts.Current as DataRowView;
            DateTime datCurrentReadDate = System.Convert.ToDateTime(drvCurrent["CurrentReadDate"]);

            //Find the Rows defined by our query criteria we defined above.
            DataRow[] dtrMeterChangeOuts = dtbMeterChangeOuts.Select("PriorReadID = " + drvCurrent["CurrentReadID"]?.ToString());
            foreach (DataRow dtrMeterChangeOut in dtrMeterChangeOuts)
            {
                //Bind the DataRow in DataTable to DataRowView object.
                DataRowView drv = dtbMeterChangeOuts.DefaultView[dtbMeterChangeOuts.Rows.IndexOf(dtrMeterChangeOut)];
                dtrMeterChangeOut["PriorReadDate"] = datCurrentReadDate;
            }
        }

        /// <summary>
        /// Copies the selected row's PriorReadDate into the CurrentReadDate of each row whose
        /// CurrentReadID equals its PriorReadID, so the earlier reading ends on the same date.
        /// </summary>
        private void ldpPriorReadDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            CurrencyManager cmMeterChangeOuts = this.grdMeterChangeOuts.BindingContext[this.grdMeterChangeOuts.DataSource, ((DataGrid)this.grdMeterChangeOuts).DataMember] as CurrencyManager;
            if (cmMeterChangeOuts == null)
            {
                return;
            }

            DataRowView drvCurrent = cmMeterChangeOuts.Current as DataRowView;
            DateTime datPriorReadDate = System.Convert.ToDateTime(drvCurrent["PriorReadDate"]);

            //Find the Rows defined by our query criteria we defined above.
            DataRow[] dtrMeterChangeOuts = dtbMeterChangeOuts.Select("CurrentReadID = " + drvCurrent["PriorReadID"]?.ToString());
            foreach (DataRow dtrMeterChangeOut in dtrMeterChangeOuts)
            {
                //Bind the DataRow in DataTable to DataRowView object.
                DataRowView drv = dtbMeterChangeOuts.DefaultView[dtbMeterChangeOuts.Rows.IndexOf(dtrMeterChangeOut)];
                dtrMeterChangeOut["CurrentReadDate"] = datPriorReadDate;
            }
        }
        #endregion

        /// <summary>
        /// In View mode, both date pickers are disabled. Other modes leave their state as FormLoad
        /// set it.
        /// </summary>
        private void MeterChangeOuts_PermissionChanged(NORDABEX.UMS.FWK.UI.FormMode enmMode)
        {
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
            {
                ldpCurrentReadDate.EnableControl(false);
                ldpPriorReadDate.EnableControl(false);
            }
        }
    }
}
