using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Child form that is responsible for editing the BillCyclePeriod.
    /// </summary>
    /// <remarks>
    /// it inherits the functionality of NordabexBaseEditForm.
    /// </remarks>
    public partial class EditCyclePeriod : NordabexBaseEditForm
    {

        NordabexLblStrTxtGrp ltgCode;
        private System.ComponentModel.IContainer components;
        NordabexLblStrTxtGrp ltgCyclePeriod=new NordabexLblStrTxtGrp();
        NordabexGroupBox grpBillCyclePeriod;
        NordabexLblDatePickerControl ldpBillDate;
        NordabexLblDatePickerControl ldpReadDate;
        private NordabexLblDatePickerControl ldpDueDate;
        private NordabexLblDatePickerControl ldpStartDate;
        NordabexLblDatePickerControl ldpEndDate;
        private NordabexLblDatePickerControl ldpAdvanceDate;
        private int intCycleID = new int();
        /// <summary>
        /// Twelve months and 365 days feed the months-per-period formula ceil(12 / (365 / median)),
        /// where 365 / median is integer division; AutoGenerateCyclePeriods and SetStartDate both
        /// use it.
        /// </summary>
        private const int _intMonths = 12;
        private const int _intYearDays = 365;
        /// <summary>
        /// Table of every period in the cycle. Save replaces it with a fresh table whenever it
        /// holds no rows, so the parent must read it back through CyclePeriod rather than keep its
        /// own reference.
        /// </summary>
        DataTable dtCyclePeriods = new DataTable();
        /// <summary>
        /// The median sets the default end date and the months per period, while the minimum and
        /// maximum bound the day count that Save checks.
        /// </summary>
        private int _intMedianDays;
        private int _intMinDays;
        private int _intMaxDays;
        private bool _blIsPeriodCreated;
        private bool _isBilled;
        /// <summary>
        /// Result of the remote transaction check in PreLoadData, left at 0 when the edited row has
        /// no CyclePeriodID; 1 locks the fields there, and 2 triggers the regenerate warning in
        /// Save.
        /// </summary>
        private int _intHasTransaction;
        /// <summary>
        /// ID of the row being validated, read from DataSource in IsValidData so the duplicate
        /// checks can skip that row.
        /// </summary>
        private string _strID;
        private NordabexDatePicker NordabexDatePicker;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;

        /// <summary>
        /// gets or sets the CycleID of Billing Cycle
        /// </summary>
        public int CycleID
        {
            set { intCycleID = value; }
            get { return intCycleID; }
        }

        /// <summary>
        /// the minimum number of days to be set for the Cycle Period
        /// </summary>
        public int BillMinDays
        {
            set { _intMinDays = value; }
            get { return _intMinDays; }
        }

        /// <summary>
        /// the maximum number of days to be set for the Cycle Period
        /// </summary>
        public int BillMaxDays
        {
            set { _intMaxDays = value; }
            get { return _intMaxDays; }
        }

        /// <summary>
        /// the median number of days to be set for the Cycle Period
        /// </summary>
        public int BillMedianDays
        {
            set { _intMedianDays = value; }
            get { return _intMedianDays; }
        }

        /// <summary>
        /// gets or sets if the Cycle Periods for the whole year has been created.
        /// </summary>
        public bool IsPeriodCreated
        {
            set { _blIsPeriodCreated = value; }
            get { return _blIsPeriodCreated; }
        }

        /// <summary>
        /// Used to send back to parent form the periods created
        /// </summary>
        public DataTable CyclePeriod
        {
            set { dtCyclePeriods = value; }
            get { return dtCyclePeriods; }
        }

        public EditCyclePeriod()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are released by the
            // base Form disposal through the control tree.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box with two text groups and six labeled date pickers. Each picker's
        /// CompareWith and Operator pair, evaluated by the framework validator, links Start and
        /// Read to End, End to Bill, Bill to Due, and Advance to End. The designer's initial dates
        /// are replaced by SetStartDate in New mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillCyclePeriod = new NordabexGroupBox(this.components);
            this.ldpAdvanceDate = new NordabexLblDatePickerControl();
            this.ldpEndDate = new NordabexLblDatePickerControl();
            this.ldpBillDate = new NordabexLblDatePickerControl();
            this.ldpDueDate = new NordabexLblDatePickerControl();
            this.NordabexDatePicker = new NordabexDatePicker(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgCode = new NordabexLblStrTxtGrp();
            this.ltgCyclePeriod = new NordabexLblStrTxtGrp();
            this.ldpReadDate = new NordabexLblDatePickerControl();
            this.ldpStartDate = new NordabexLblDatePickerControl();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpBillCyclePeriod.SuspendLayout();
            this.ldpAdvanceDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(169, 218);
            this.ocgOKCancel.TabIndex = 4;
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // grpBillCyclePeriod
            // 
            this.grpBillCyclePeriod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBillCyclePeriod.Controls.Add(this.ldpAdvanceDate);
            this.grpBillCyclePeriod.Controls.Add(this.ltgCode);
            this.grpBillCyclePeriod.Controls.Add(this.ltgCyclePeriod);
            this.grpBillCyclePeriod.Controls.Add(this.ldpBillDate);
            this.grpBillCyclePeriod.Controls.Add(this.ldpReadDate);
            this.grpBillCyclePeriod.Controls.Add(this.ldpDueDate);
            this.grpBillCyclePeriod.Controls.Add(this.ldpStartDate);
            this.grpBillCyclePeriod.Controls.Add(this.ldpEndDate);
            this.grpBillCyclePeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillCyclePeriod.Location = new System.Drawing.Point(10, 10);
            this.grpBillCyclePeriod.Name = "grpBillCyclePeriod";
            this.grpBillCyclePeriod.Size = new System.Drawing.Size(314, 197);
            this.grpBillCyclePeriod.TabIndex = 1;
            this.grpBillCyclePeriod.TabStop = false;
            this.grpBillCyclePeriod.Tag = "grpBillCyclePeriod";
            this.grpBillCyclePeriod.Text = "Period Detail";
            // 
            // ldpAdvanceDate
            // 
            this.ldpAdvanceDate.CompareWith = this.ldpEndDate;
            this.ldpAdvanceDate.Controls.Add(this.NordabexDatePicker);
            this.ldpAdvanceDate.Controls.Add(this.NordabexLabel);
            this.ldpAdvanceDate.Controls.Add(this.lblMandatory);
            this.ldpAdvanceDate.DatePickerCausesValidation = true;
            this.ldpAdvanceDate.DatePickerEnabled = true;
            this.ldpAdvanceDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpAdvanceDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpAdvanceDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpAdvanceDate.DatePickerValue = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.ldpAdvanceDate.DatePickerWidth = 90;
            this.ldpAdvanceDate.IsMandatory = false;
            this.ldpAdvanceDate.IsRequired = false;
            this.ldpAdvanceDate.LabelText = "Advance Date:";
            this.ldpAdvanceDate.LabelWidth = 79;
            this.ldpAdvanceDate.Location = new System.Drawing.Point(205, 150);
            this.ldpAdvanceDate.Name = "ldpAdvanceDate";
            this.ldpAdvanceDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpAdvanceDate.ShowUpDown = false;
            this.ldpAdvanceDate.Size = new System.Drawing.Size(90, 36);
            this.ldpAdvanceDate.TabIndex = 8;
            this.ldpAdvanceDate.Tag = "ldpAdvanceDate";
            this.ldpAdvanceDate.ValueToCompare = null;
            // 
            // ldpEndDate
            // 
            this.ldpEndDate.CompareWith = this.ldpBillDate;
            this.ldpEndDate.DatePickerCausesValidation = true;
            this.ldpEndDate.DatePickerEnabled = true;
            this.ldpEndDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpEndDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpEndDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpEndDate.DatePickerValue = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.ldpEndDate.DatePickerWidth = 90;
            this.ldpEndDate.IsMandatory = false;
            this.ldpEndDate.IsRequired = false;
            this.ldpEndDate.LabelText = "End Date:";
            this.ldpEndDate.LabelWidth = 55;
            this.ldpEndDate.Location = new System.Drawing.Point(110, 150);
            this.ldpEndDate.Name = "ldpEndDate";
            this.ldpEndDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanAndNotEqual;
            this.ldpEndDate.ShowUpDown = false;
            this.ldpEndDate.Size = new System.Drawing.Size(90, 36);
            this.ldpEndDate.TabIndex = 7;
            this.ldpEndDate.Tag = "ldpEndDate";
            this.ldpEndDate.ValueToCompare = null;
            // 
            // ldpBillDate
            // 
            this.ldpBillDate.CompareWith = this.ldpDueDate;
            this.ldpBillDate.DatePickerCausesValidation = true;
            this.ldpBillDate.DatePickerEnabled = true;
            this.ldpBillDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpBillDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpBillDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpBillDate.DatePickerValue = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.ldpBillDate.DatePickerWidth = 90;
            this.ldpBillDate.IsMandatory = false;
            this.ldpBillDate.IsRequired = false;
            this.ldpBillDate.LabelText = "Bill Date:";
            this.ldpBillDate.LabelWidth = 49;
            this.ldpBillDate.Location = new System.Drawing.Point(14, 108);
            this.ldpBillDate.Name = "ldpBillDate";
            this.ldpBillDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpBillDate.ShowUpDown = false;
            this.ldpBillDate.Size = new System.Drawing.Size(90, 36);
            this.ldpBillDate.TabIndex = 3;
            this.ldpBillDate.Tag = "ldpBillDate";
            this.ldpBillDate.ValueToCompare = null;
            // 
            // ldpDueDate
            // 
            this.ldpDueDate.CompareWith = null;
            this.ldpDueDate.DatePickerCausesValidation = true;
            this.ldpDueDate.DatePickerEnabled = true;
            this.ldpDueDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDueDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpDueDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDueDate.DatePickerValue = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.ldpDueDate.DatePickerWidth = 90;
            this.ldpDueDate.IsMandatory = false;
            this.ldpDueDate.IsRequired = false;
            this.ldpDueDate.LabelText = "Due Date:";
            this.ldpDueDate.LabelWidth = 56;
            this.ldpDueDate.Location = new System.Drawing.Point(206, 108);
            this.ldpDueDate.Name = "ldpDueDate";
            this.ldpDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LesserThanOrEqual;
            this.ldpDueDate.ShowUpDown = false;
            this.ldpDueDate.Size = new System.Drawing.Size(90, 36);
            this.ldpDueDate.TabIndex = 5;
            this.ldpDueDate.Tag = "ldpDueDate";
            this.ldpDueDate.ValueToCompare = null;
            // 
            // NordabexDatePicker
            // 
            this.NordabexDatePicker.CompareWith = this.ldpBillDate;
            this.NordabexDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.NordabexDatePicker.IsMandatory = false;
            this.NordabexDatePicker.IsValid = true;
            this.NordabexDatePicker.Location = new System.Drawing.Point(0, 16);
            this.NordabexDatePicker.MaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.NordabexDatePicker.MessageKey = null;
            this.NordabexDatePicker.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.NordabexDatePicker.Name = "NordabexDatePicker";
            this.NordabexDatePicker.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanAndNotEqual;
            this.NordabexDatePicker.Size = new System.Drawing.Size(90, 20);
            this.NordabexDatePicker.TabIndex = 2;
            this.NordabexDatePicker.Value = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.NordabexDatePicker.ValueToCompare = null;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(55, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "End Date:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Visible = false;
            // 
            // ltgCode
            // 
            this.ltgCode.Expression = "";
            this.ltgCode.IsMandatory = true;
            this.ltgCode.IsRequired = false;
            this.ltgCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgCode.LabelTabIndex = 0;
            this.ltgCode.LabelText = "Code:";
            this.ltgCode.LabelWidth = 35;
            this.ltgCode.Length = 0;
            this.ltgCode.Location = new System.Drawing.Point(14, 19);
            this.ltgCode.Name = "ltgCode";
            this.ltgCode.Size = new System.Drawing.Size(106, 36);
            this.ltgCode.TabIndex = 1;
            this.ltgCode.Tag = "ltgCode";
            this.ltgCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCode.TextBoxCausesValidation = true;
            this.ltgCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCode.TextBoxEnabled = true;
            this.ltgCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCode.TextBoxHeight = 20;
            this.ltgCode.TextBoxMaxLength = 6;
            this.ltgCode.TextBoxMultiline = false;
            this.ltgCode.TextBoxPasswordChar = '\0';
            this.ltgCode.TextBoxReadOnly = false;
            this.ltgCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCode.TextBoxTabIndex = 2;
            this.ltgCode.TextBoxText = "";
            this.ltgCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCode.TextBoxWidth = 92;
            this.ltgCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSpace;
            this.ltgCode.ViewEnabled = false;
            // 
            // ltgCyclePeriod
            // 
            this.ltgCyclePeriod.Expression = "";
            this.ltgCyclePeriod.IsMandatory = true;
            this.ltgCyclePeriod.IsRequired = false;
            this.ltgCyclePeriod.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgCyclePeriod.LabelTabIndex = 0;
            this.ltgCyclePeriod.LabelText = "Description:";
            this.ltgCyclePeriod.LabelWidth = 63;
            this.ltgCyclePeriod.Length = 0;
            this.ltgCyclePeriod.Location = new System.Drawing.Point(14, 61);
            this.ltgCyclePeriod.Name = "ltgCyclePeriod";
            this.ltgCyclePeriod.Size = new System.Drawing.Size(290, 36);
            this.ltgCyclePeriod.TabIndex = 2;
            this.ltgCyclePeriod.Tag = "ltgCyclePeriod";
            this.ltgCyclePeriod.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCyclePeriod.TextBoxCausesValidation = true;
            this.ltgCyclePeriod.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCyclePeriod.TextBoxEnabled = true;
            this.ltgCyclePeriod.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCyclePeriod.TextBoxHeight = 20;
            this.ltgCyclePeriod.TextBoxMaxLength = 25;
            this.ltgCyclePeriod.TextBoxMultiline = false;
            this.ltgCyclePeriod.TextBoxPasswordChar = '\0';
            this.ltgCyclePeriod.TextBoxReadOnly = false;
            this.ltgCyclePeriod.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCyclePeriod.TextBoxTabIndex = 2;
            this.ltgCyclePeriod.TextBoxText = "";
            this.ltgCyclePeriod.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCyclePeriod.TextBoxWidth = 278;
            this.ltgCyclePeriod.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSpace;
            this.ltgCyclePeriod.ViewEnabled = false;
            // 
            // ldpReadDate
            // 
            this.ldpReadDate.CompareWith = this.ldpEndDate;
            this.ldpReadDate.DatePickerCausesValidation = true;
            this.ldpReadDate.DatePickerEnabled = true;
            this.ldpReadDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpReadDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpReadDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpReadDate.DatePickerValue = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.ldpReadDate.DatePickerWidth = 90;
            this.ldpReadDate.IsMandatory = false;
            this.ldpReadDate.IsRequired = false;
            this.ldpReadDate.LabelText = "Read Date:";
            this.ldpReadDate.LabelWidth = 62;
            this.ldpReadDate.Location = new System.Drawing.Point(110, 108);
            this.ldpReadDate.Name = "ldpReadDate";
            this.ldpReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanAndNotEqual;
            this.ldpReadDate.ShowUpDown = false;
            this.ldpReadDate.Size = new System.Drawing.Size(90, 36);
            this.ldpReadDate.TabIndex = 4;
            this.ldpReadDate.Tag = "ldpReadDate";
            this.ldpReadDate.ValueToCompare = null;
            // 
            // ldpStartDate
            // 
            this.ldpStartDate.CompareWith = this.ldpEndDate;
            this.ldpStartDate.DatePickerCausesValidation = true;
            this.ldpStartDate.DatePickerEnabled = true;
            this.ldpStartDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStartDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerValue = new System.DateTime(2010, 3, 25, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerWidth = 90;
            this.ldpStartDate.IsMandatory = false;
            this.ldpStartDate.IsRequired = false;
            this.ldpStartDate.LabelText = "Start Date:";
            this.ldpStartDate.LabelWidth = 58;
            this.ldpStartDate.Location = new System.Drawing.Point(14, 150);
            this.ldpStartDate.Name = "ldpStartDate";
            this.ldpStartDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanAndNotEqual;
            this.ldpStartDate.ShowUpDown = false;
            this.ldpStartDate.Size = new System.Drawing.Size(90, 36);
            this.ldpStartDate.TabIndex = 6;
            this.ldpStartDate.Tag = "ldpStartDate";
            this.ldpStartDate.ValueToCompare = null;
            // 
            // EditCyclePeriod
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(334, 248);
            this.Controls.Add(this.grpBillCyclePeriod);
            this.Name = "EditCyclePeriod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditCyclePeriod";
            this.Text = "EditCyclePeriod";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpBillCyclePeriod, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpBillCyclePeriod.ResumeLayout(false);
            this.ldpAdvanceDate.ResumeLayout(false);
            this.ldpAdvanceDate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// it is invoked before the data is bound to the controls.
        /// </summary>
        /// <remarks>
        /// DisableFields() - Disables all the fields if the cycle period has transactions
        /// </remarks>
        public override bool PreLoadData()
        {
            try
            {
                // Only Edit mode is checked; New mode returns true without reading the data
                // source.
                if (this.FormMode == FormModes.Edit)
                {
                    // Edit mode expects DataSource to be a DataTable whose first row is the period
                    // being edited. A blank IsBilled value makes Convert.ToBoolean throw, and the
                    // general catch then returns false.
                    _isBilled = Convert.ToBoolean(((DataTable)DataSource).Rows[0]["IsBilled"].ToString());
                    //if IsBilled equals to false and CyclePeriodID is null, that means the cycle period is newly created
                    if (!((DataTable)DataSource).Rows[0]["CyclePeriodID"].ToString().Equals(""))
                    {
                        _intHasTransaction = RemoteObjects.Invoke<ICodeLibrary, int>(objCodeLibrary => objCodeLibrary.CheckCyclePeriodTransaction(Convert.ToInt32(((DataTable)DataSource).Rows[0]["CyclePeriodID"].ToString())));
                    }
                    // A result of 1 warns the user and disables every input, yet true is still
                    // returned, so the form opens read-only.
                    if (_intHasTransaction == 1)
                    {
                        MessageBox.Show(this, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_CYCLEPERIOD_EDIT_NOTALLOWED).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DisableFields();
                    }
                }
                return true;
            }
            catch (FacadeException fcExc)
            {
                // Returning false from either catch tells the base form that load preparation
                // failed.
                MessageBox.Show(this, fcExc.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception excGen)
            {
                MessageBox.Show(this, CustomMessage.Get(excGen, Utils.Enumerations.ErrorType.GLOBAL), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            }

        /// <summary>
        /// is invoked when the form is loaded
        /// </summary>
        /// <remarks>
        /// base.FormLoad() - sets the validator for the form
        /// </remarks>
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();
                displayTextUpperCase();

                // With no DataSource, neither proposed dates nor bindings are applied and the
                // designer values remain.
                if (this.DataSource != null)
                {
                    if (this.FormMode == FormModes.New)
                    {
                        // New mode proposes dates that continue from the last row of the period
                        // table, so CyclePeriod and BillMedianDays must be set before the form
                        // loads.
                        SetStartDate();
                    }
                    else if (this.FormMode == FormModes.Edit)
                    {
                        base.SetDataBindings();
                    }                    
                }
            }
            catch (FacadeException fcExc)
            {
                MessageBox.Show(this, fcExc.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception excGen)
            {
                MessageBox.Show(this, CustomMessage.Get(excGen, Utils.Enumerations.ErrorType.GLOBAL), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds each named column with the given type and default only when absent, so calling it
        /// twice on the same table raises no duplicate-column error.
        /// </summary>
        private void AddColumnsToDataTable(DataTable dtb, string[] columnName, Type type, string defaultValue)
        {
            foreach (string colName in columnName)
            {
                if (!dtb.Columns.Contains(colName))
                {
                    DataColumn col = new DataColumn(colName, type);
                    col.DefaultValue = defaultValue;
                    dtb.Columns.Add(col);
                }
            }
        }

        private void displayTextUpperCase()
        {
            // Only the code box is forced to upper case; the description keeps the casing the user
            // types.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Invoked when Save button is clicked
        /// </summary>
        /// <remarks>
        /// inserting or updating records on the dataset
        /// </remarks>
        protected override bool Save()
        {
            // The day count includes both ends: a start on the 1st and an end on the 30th give
            // Days = 29, which is checked as 30 against BillMinDays and BillMaxDays.
            TimeSpan tsDaysDiff = ldpEndDate.DatePickerValue.Subtract(ldpStartDate.DatePickerValue);

            if (tsDaysDiff.Days + 1 < BillMinDays || tsDaysDiff.Days + 1 > BillMaxDays)
            {                
                //Range of days are less/greater than the normal days accepted. 
                string strMessage = Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_CYCLEPERIOD_OUTSIDE_BILLPERIOD_PROMPT).ToString());
                // No is the default button, so pressing Enter cancels the save and flags the end
                // date; answering Yes accepts the out-of-range period and continues.
                if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    SetError(ldpEndDate, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_CYCLEPERIOD_WITHIN_BILLPERIOD).ToString()));
                    return false;
                }
            }

            //savedCyclePeriod should only consider in checking period detail only once. Otherwise, periods will not compute if user clicks save again.
            int intSavedCyclePeriod = dtCyclePeriods.Rows.Count;
            try
            {                
                //this code is executed when the BillCyclePeriod will be inserted


                if (intSavedCyclePeriod == 0)
                {
                    // An empty table is rebuilt with the full 14-column schema, so the rows
                    // written below and in AutoGenerateCyclePeriods find every column they set.
                    // Any columns the parent's empty table had are dropped.
                    dtCyclePeriods = new DataTable();
                    dtCyclePeriods.Columns.Add("CyclePeriodID", typeof(int));
                    dtCyclePeriods.Columns.Add("CycleID", typeof(int));
                    dtCyclePeriods.Columns.Add("Code", typeof(string));
                    dtCyclePeriods.Columns.Add("CyclePeriod", typeof(string));
                    dtCyclePeriods.Columns.Add("BillDate", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("ReadDate", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("DueDate", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("StartDate", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("EndDate", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("AdvanceDate", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("IsBilled", typeof(bool));
                    dtCyclePeriods.Columns.Add("UserAltered", typeof(int));
                    dtCyclePeriods.Columns.Add("DateAltered", typeof(DateTime));
                    dtCyclePeriods.Columns.Add("ID", typeof(int));
                }

                // The row is created in both modes but is added to the table only in New mode.
                DataRow dtr = dtCyclePeriods.NewRow();
                if (this.FormMode == FormModes.New)
                {
                    //Key
                    dtr["CyclePeriodID"] = 0;

                    //Fields
                    dtr["CycleID"] = this.CycleID;
                    dtr["Code"] = ltgCode.TextBoxText;
                    dtr["CyclePeriod"] = ltgCyclePeriod.TextBoxText;
                    dtr["BillDate"] = ldpBillDate.DatePickerValue.Date;
                    dtr["ReadDate"] = ldpReadDate.DatePickerValue.Date;
                    dtr["DueDate"] = ldpDueDate.DatePickerValue.Date;
                    dtr["StartDate"] = ldpStartDate.DatePickerValue.Date;
                    dtr["EndDate"] = ldpEndDate.DatePickerValue.Date;
                    dtr["AdvanceDate"] = ldpAdvanceDate.DatePickerValue.Date;
                    dtr["IsBilled"] = false;
                    dtr["DateAltered"] = DateTime.Today;
                    dtr["UserAltered"] = NORDABEXInit.UserIDNo;
                    // ID is a one-based sequence local to the table; IsValidData and the Edit
                    // lookup use it to tell rows apart.
                    dtr["ID"] = dtCyclePeriods.Rows.Count + 1;

                    dtCyclePeriods.Rows.Add(dtr);
                    dtCyclePeriods.TableName = "BillCyclePeriod";

                    // Auto-generation is offered only when the table was empty before this save.
                    // The manual row then sits at index 0, where AutoGenerateCyclePeriods reads
                    // the first previous end date.
                    if (intSavedCyclePeriod == 0)
                    {
                        string strMessage = Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_AUTOGENERATE_CYCLE).ToString());
                        if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            AutoGenerateCyclePeriods();
                        }
                    }                    
                }
                if (this.FormMode == FormModes.Edit)
                {
                    // The warning appears only when the bound data has pending changes and the
                    // transaction check returned 2; the save goes on either way.
                    if (((DataSet)DataSource).HasChanges() && _intHasTransaction == 2)
                    {
                        MessageBox.Show(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_REGENERATE_CYCLEPERIOD_WARNING).ToString()), this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }

                    // The edited row is found by the ID in the first row of DataSource, and the
                    // first match is overwritten in place. If nothing matches, indexing the empty
                    // result throws and the general catch reports a save error.
                    DataRow[] dtrUpdate = dtCyclePeriods.Select("ID = " + ((DataSet)DataSource).Tables[0].Rows[0]["ID"].ToString());
                    // Edit stores the full picker values, whereas New mode stores only their Date
                    // part.
                    dtrUpdate[0]["BillDate"] = ldpBillDate.NordabexDatePicker.Value;
                    dtrUpdate[0]["StartDate"] = ldpStartDate.NordabexDatePicker.Value;
                    dtrUpdate[0]["ReadDate"] = ldpReadDate.NordabexDatePicker.Value;
                    dtrUpdate[0]["DueDate"] = ldpDueDate.NordabexDatePicker.Value;
                    dtrUpdate[0]["EndDate"] = ldpEndDate.NordabexDatePicker.Value;
                    dtrUpdate[0]["AdvanceDate"] = ldpAdvanceDate.NordabexDatePicker.Value;
                    dtrUpdate[0]["Code"] = ltgCode.TextBoxText;
                    dtrUpdate[0]["CyclePeriod"] = ltgCyclePeriod.TextBoxText;
                }

                // Set on every successful path, so callers reading IsPeriodCreated see that this
                // dialog added or updated a row.
                IsPeriodCreated = true;
                //this method will close the edit form.
                return true;
            }
            catch (FacadeException fcExc)
            {
                MessageBox.Show(this, CustomMessage.Get(fcExc, eprValidate, this), this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception excGen)
            {
                MessageBox.Show(this, CustomMessage.Get(excGen, Utils.Enumerations.ErrorType.Save), this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Fills the rest of a year after the first, manually entered period. With median 30,
        /// 365/30 = 12 and 12/12 gives 1 month per period. With median 45, 365/45 = 8 and 12/8 =
        /// 1.5, rounded up to 2 months. A median above 365 makes the divisor 0, the double division
        /// yields infinity, and Convert.ToInt32 throws, which Save's catch reports.
        /// </summary>
        private void AutoGenerateCyclePeriods()
        {

            // Calculate number of months per cycle period
            int intAutoCalCyclePeriods = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(_intMonths) / (_intYearDays / BillMedianDays)));

            // Months per period can only come out as 1, 2, 3, 4, 6 or 12, all divisors of 12, so
            // runs is a whole number of periods per year; for example, 2 months gives 6 runs.
            int intAutoCalRuns = _intMonths / intAutoCalCyclePeriods;

            // Starting at 1 skips the manual row at index 0, so runs - 1 rows are added. Each date
            // is the first period's picker value shifted by months per period times the counter.
            for (int iCtr = 1; iCtr < intAutoCalRuns; iCtr++)
            {
                DataRow dtCyclePeriodRow = dtCyclePeriods.NewRow();

                // CyclePeriodID is left unset on generated rows, which later makes PreLoadData
                // skip the remote transaction check for them.
                dtCyclePeriodRow["CycleID"] = this.CycleID;
                dtCyclePeriodRow["BillDate"] = ldpBillDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr);
                dtCyclePeriodRow["ReadDate"] = ldpReadDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr);
                dtCyclePeriodRow["DueDate"] = ldpDueDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr);
                dtCyclePeriodRow["EndDate"] = ldpEndDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr);
                dtCyclePeriodRow["AdvanceDate"] = ldpAdvanceDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr);

                // Each start date chains to the end date of the row just before it, which holds
                // only because the table contained just the manual row when generation began.
                dtCyclePeriodRow["StartDate"] = Convert.ToDateTime(dtCyclePeriods.Rows[iCtr - 1]["EndDate"]);

                dtCyclePeriodRow["IsBilled"] = false;
                // Code and description come from the shifted bill date. For example, a March bill
                // date with 2 months per period gives CP05 plus the two-digit year, and a May
                // description, for the first generated row; the month name follows the current
                // culture.
                dtCyclePeriodRow["Code"] = "CP" + (ldpBillDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr)).ToString("MM") + (ldpBillDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr)).ToString("yy");
                dtCyclePeriodRow["CyclePeriod"] = (ldpBillDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr)).ToString("MMM") + " " + (ldpBillDate.NordabexDatePicker.Value.AddMonths(intAutoCalCyclePeriods * iCtr)).ToString("yyyy") + " Billing";
                dtCyclePeriodRow["DateAltered"] = DateTime.Today;
                dtCyclePeriodRow["UserAltered"] = NORDABEXInit.UserIDNo;
                dtCyclePeriodRow["ID"] = dtCyclePeriods.Rows.Count + 1;

                dtCyclePeriods.Rows.Add(dtCyclePeriodRow);
            }
        }

        /// <summary>
        /// checks if the all the data are valid
        /// </summary>
        /// <remarks>
        /// Validates if the cycle period has already been created by the user.
        /// </remarks>
        public override bool IsValidData()
        {
            bool blIsValid = true;

            // DataSource may be a DataSet or a DataTable; in both cases its first row supplies the
            // ID of the row being checked.
            if (DataSource.GetType() == typeof(DataSet))
            {
                _strID = ((DataSet)DataSource).Tables[0].Rows[0]["ID"].ToString();
            }
            else
            {
                _strID = ((DataTable)DataSource).Rows[0]["ID"].ToString();
            }

            // Both checks run even when the first fails, so both fields can show an error
            // together. Excluding the row's own ID stops an unchanged edited row from clashing
            // with itself.
            if (dtCyclePeriods.Select("Code = '" + ltgCode.TextBoxText + "' AND ID <> " + _strID).Length != 0)
            {
                SetError(ltgCode, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_UNIQUE_CYCLEPERIOD_CODE).ToString()));
                blIsValid = false;
            }


            if (dtCyclePeriods.Select("CyclePeriod = '" + ltgCyclePeriod.TextBoxText + "' AND ID <> " + _strID).Length != 0)
            {
                SetError(ltgCyclePeriod, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_UNIQUE_CYCLEPERIOD_DESC).ToString()));
                blIsValid = false;
            }

            return blIsValid;
        }

        /// <summary>
        /// Proposes the dates of a new period from the state of the period table.
        /// </summary>
        private void SetStartDate()
        {
            if (dtCyclePeriods.Rows.Count == 0)
            {

                // With no periods yet, the first one starts on the first of the current month and
                // ends BillMedianDays later; a median of 30 in a 31-day month ends it on the 31st.
                // Bill and read dates take the start, while due and advance dates take the end.
                ldpStartDate.DatePickerValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0);
                ldpStartDate.EnableControl(true);
                ldpEndDate.DatePickerValue = ldpStartDate.DatePickerValue.AddDays(BillMedianDays);
                ldpDueDate.DatePickerValue = ldpEndDate.DatePickerValue;
                ldpBillDate.DatePickerValue = ldpStartDate.DatePickerValue;
                ldpReadDate.DatePickerValue = ldpStartDate.DatePickerValue;
                ldpAdvanceDate.DatePickerValue = ldpEndDate.DatePickerValue;

            }
            else
            {
                ldpStartDate.EnableControl(true);

                // Later periods continue from the last row: the start equals its end date, and
                // every other date is its value shifted by a whole number of months.
                int intLastRow = dtCyclePeriods.Rows.Count;

                DateTime dtBillDate = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["BillDate"].ToString());
                double dbModRes, dbAutoCalCount;
                // If the last period has already ended, the step depends on how long ago it was
                // billed. With median 30 and 75 days since the last bill date, 75/30 = 2.5 rounds
                // up to 3, and ceil(12 / 3) gives 4 months. At or below the median, the step is 1
                // month.
                if (Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["EndDate"].ToString()) < DateTime.Now)
                {
                    TimeSpan tsDaysDiff = DateTime.Now.Subtract(dtBillDate);

                    if (tsDaysDiff.Days > BillMedianDays)
                    {
                        dbModRes = ((Convert.ToDouble(tsDaysDiff.Days)) / BillMedianDays);
                        dbAutoCalCount = Math.Ceiling((12) / Math.Ceiling(Math.Abs(dbModRes)));
                    }
                    else
                    {
                        dbAutoCalCount = 1;
                    }

                    ldpStartDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["EndDate"].ToString());
                    ldpEndDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["EndDate"].ToString()).AddMonths(Convert.ToInt32(dbAutoCalCount));
                    ldpDueDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["DueDate"].ToString()).AddMonths(Convert.ToInt32(dbAutoCalCount));
                    ldpBillDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["BillDate"].ToString()).AddMonths(Convert.ToInt32(dbAutoCalCount));
                    ldpReadDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["ReadDate"].ToString()).AddMonths(Convert.ToInt32(dbAutoCalCount));
                    ldpAdvanceDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["AdvanceDate"].ToString()).AddMonths(Convert.ToInt32(dbAutoCalCount));

                }
                else
                {
                    // A period that is still running uses the same months-per-period formula as
                    // AutoGenerateCyclePeriods, for example 1 month for median 30.
                    dbModRes = Math.Ceiling(Convert.ToDouble(_intMonths) / (_intYearDays / BillMedianDays));

                    int iAutoCalCount = Convert.ToInt32(dbModRes);

                    ldpStartDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["EndDate"].ToString());
                    ldpEndDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["EndDate"].ToString()).AddMonths(Convert.ToInt32(iAutoCalCount));
                    ldpDueDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["DueDate"].ToString()).AddMonths(Convert.ToInt32(iAutoCalCount));
                    ldpBillDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["BillDate"].ToString()).AddMonths(Convert.ToInt32(iAutoCalCount));
                    ldpReadDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["ReadDate"].ToString()).AddMonths(Convert.ToInt32(iAutoCalCount));
                    ldpAdvanceDate.DatePickerValue = Convert.ToDateTime(dtCyclePeriods.Rows[intLastRow - 1]["AdvanceDate"].ToString()).AddMonths(Convert.ToInt32(iAutoCalCount));
                }
            }
        }

        /// <summary>
        /// PreLoadData calls this to leave a period with transactions viewable but not editable; it
        /// covers every input of the dialog.
        /// </summary>
        private void DisableFields()
        {
            ltgCode.EnableControl(false);
            ltgCyclePeriod.EnableControl(false);
            ldpBillDate.EnableControl(false);
            ldpDueDate.EnableControl(false);
            ldpEndDate.EnableControl(false);
            ldpReadDate.EnableControl(false);
            ldpStartDate.EnableControl(false);
            ldpAdvanceDate.EnableControl(false);
        }
    }
}
