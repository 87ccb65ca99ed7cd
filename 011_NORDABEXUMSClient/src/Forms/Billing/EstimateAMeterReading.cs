/*
 * Lets the user estimate a missing meter reading for one register, or for every row flagged
 * CanEstimate, and writes the estimated read back into the meter-reading table. FormLoad fills the
 * estimate-type combo from the billing service. When specified dials and decimals are used,
 * FormLoad also works out the largest consumption allowed. The combo's selected index then decides
 * which input controls are shown. On OK, Save works out a consumption per row from a date range, a
 * typed value or the minimum allowance, turns it into a dial reading with rollover, and merges the
 * table into the parent form. EstimateReading wraps this flow for a single view-model read: it
 * loads the rows, adds the columns Save writes, shows the dialog and copies the result back.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using System.Xml;
using System.Globalization;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Inventory;

namespace NORDABEX.UMS.Client.Forms.Billing
{
	public class EstimateAMeterReading: NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
		#region Class Members
		/// <summary>
		/// Holds the result of the minimum-allowance service call made in Save. It is replaced for
		/// each row, and only its first cell is read.
		/// </summary>
		private System.Data.DataTable dtbConsumptionByMinAllowance = new System.Data.DataTable();
		/// <summary>
		/// Estimate types bound to the combo. Save and the selection handler act on the combo's
		/// index, so the meaning of 0, 1 and 2 follows the row order of this table.
		/// </summary>
		private System.Data.DataTable dtbEstimate = new System.Data.DataTable();
		/// <summary>
		/// Result of the by-date service call. It is replaced for each row, and Save reads only its
		/// first cell.
		/// </summary>
		private System.Data.DataTable dtbMeterRead = new System.Data.DataTable();
		private bool _blnUseSpecifiedDialsAndDecimals;
		private int _decimals;
		/// <summary>
		/// Date written into each row's CurrentReadDate column when that column exists. The
		/// constructor sets it to today.
		/// </summary>
		private DateTime _dtCurrentDate;
        
        /// <summary>
        /// GetDateRangeXML reads this value. Save overwrites it with each row's own
        /// RegisterInstallationID before building the date range, so after Save it holds the last
        /// row handled.
        /// </summary>
        private int _registerInstallationID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp _ltgEstimateConsumption;
		/// <summary>
		/// Upper bound for a typed consumption in single-register mode. It stays 0 unless
		/// UseSpecifiedDialsAndDecimals is set before FormLoad; while it is 0, any typed value
		/// above 0 is rejected.
		/// </summary>
		private decimal _maxConsumption = 0;
		
		public int RowPosition{get;set;}
		
        public int RegisterInstallationID
        {
            get { return _registerInstallationID; }
            set { _registerInstallationID = value; }
        }

		/// <summary>
		/// When true, Save estimates every row with CanEstimate = 1 instead of the one register,
		/// skips the maximum-consumption check, and FormLoad gives the form a different Tag.
		/// </summary>
		public bool EstimateAll{get;set;}

		protected internal DateTime CurrentReadDate
		{
			get{return _dtCurrentDate;}
			set{_dtCurrentDate = value;}
		}
		
		public bool UseSpecifiedDialsAndDecimals
		{
			get{return _blnUseSpecifiedDialsAndDecimals;}
			set{_blnUseSpecifiedDialsAndDecimals = value;}
		}

		/// <summary>
		/// Used only by FormLoad to work out the maximum consumption. Save uses each row's own
		/// Dials column instead.
		/// </summary>
		public int MeterDials{get;set;}
		/// <summary>
		/// When UseSpecifiedDialsAndDecimals is true, FormLoad also uses this value as the scale of
		/// the consumption text box.
		/// </summary>
		public int MeterDecimals
		{
			get{return _decimals;}
			set{_decimals = value;}
		}

		/// <summary>
		/// Scales the largest dial value in FormLoad. Rows use their own Multiplier column in Save.
		/// </summary>
		public decimal MeterMultiplier{get;set;}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="EstimateAMeterReading"/> class.
		/// </summary>
		public EstimateAMeterReading()
		{
            EstimateAll = false;
            RowPosition = 0;
			InitializeComponent();
			_dtCurrentDate = DateTime.Today;
		}
		#endregion

		#region Exception Handling
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region NORDABEX-generated code
		private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpEstimateDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgEstimateBasedOn;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpThroughDate;
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpEstimateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._ltgEstimateConsumption = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ldpThroughDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgEstimateBasedOn = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpEstimateDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 138);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // grpEstimateDetails
            // 
            this.grpEstimateDetails.Controls.Add(this._ltgEstimateConsumption);
            this.grpEstimateDetails.Controls.Add(this.ldpThroughDate);
            this.grpEstimateDetails.Controls.Add(this.ldpFromDate);
            this.grpEstimateDetails.Controls.Add(this.lcgEstimateBasedOn);
            this.grpEstimateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEstimateDetails.Location = new System.Drawing.Point(10, 10);
            this.grpEstimateDetails.Name = "grpEstimateDetails";
            this.grpEstimateDetails.Size = new System.Drawing.Size(298, 113);
            this.grpEstimateDetails.TabIndex = 1;
            this.grpEstimateDetails.TabStop = false;
            this.grpEstimateDetails.Tag = "grpEstimateDetails";
            this.grpEstimateDetails.Text = "Estimate details";
            // 
            // _ltgEstimateConsumption
            // 
            this._ltgEstimateConsumption.AllowNegative = false;
            this._ltgEstimateConsumption.CausesValidation = true;
            this._ltgEstimateConsumption.compareValidation = false;
            this._ltgEstimateConsumption.ControlToCompare = null;
            this._ltgEstimateConsumption.IsMandatory = true;
            this._ltgEstimateConsumption.IsRequired = false;
            this._ltgEstimateConsumption.LabelTabIndex = 0;
            this._ltgEstimateConsumption.LabelText = "Estimated consumption";
            this._ltgEstimateConsumption.LabelWidth = 117;
            this._ltgEstimateConsumption.Location = new System.Drawing.Point(10, 67);
            this._ltgEstimateConsumption.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this._ltgEstimateConsumption.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._ltgEstimateConsumption.Name = "_ltgEstimateConsumption";
            this._ltgEstimateConsumption.Precision = ((byte)(15));
            this._ltgEstimateConsumption.Scale = ((byte)(5));
            this._ltgEstimateConsumption.Size = new System.Drawing.Size(278, 36);
            this._ltgEstimateConsumption.TabIndex = 40;
            this._ltgEstimateConsumption.Tag = "ltgEstimateConsumption";
            this._ltgEstimateConsumption.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this._ltgEstimateConsumption.TextBoxCausesValidation = true;
            this._ltgEstimateConsumption.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this._ltgEstimateConsumption.TextBoxEnabled = true;
            this._ltgEstimateConsumption.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this._ltgEstimateConsumption.TextBoxHeight = 20;
            this._ltgEstimateConsumption.TextBoxMaxLength = 16;
            this._ltgEstimateConsumption.TextBoxMultiline = false;
            this._ltgEstimateConsumption.TextBoxPasswordChar = '\0';
            this._ltgEstimateConsumption.TextBoxReadOnly = false;
            this._ltgEstimateConsumption.TextBoxTabIndex = 2;
            this._ltgEstimateConsumption.TextBoxText = "";
            this._ltgEstimateConsumption.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ltgEstimateConsumption.TextBoxWidth = 278;
            this._ltgEstimateConsumption.ValueToCompare = null;
            // 
            // ldpThroughDate
            // 
            this.ldpThroughDate.CompareWith = this.ldpFromDate;
            this.ldpThroughDate.DatePickerCausesValidation = true;
            this.ldpThroughDate.DatePickerEnabled = true;
            this.ldpThroughDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpThroughDate.DatePickerMaxDate = new System.DateTime(2079, 12, 31, 0, 0, 0, 0);
            this.ldpThroughDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpThroughDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpThroughDate.DatePickerWidth = 90;
            this.ldpThroughDate.IsMandatory = false;
            this.ldpThroughDate.IsRequired = false;
            this.ldpThroughDate.LabelText = "Through date:";
            this.ldpThroughDate.LabelWidth = 73;
            this.ldpThroughDate.Location = new System.Drawing.Point(110, 67);
            this.ldpThroughDate.Name = "ldpThroughDate";
            this.ldpThroughDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqualTo ;
            this.ldpThroughDate.ShowUpDown = false;
            this.ldpThroughDate.Size = new System.Drawing.Size(90, 36);
            this.ldpThroughDate.TabIndex = 30;
            this.ldpThroughDate.Tag = "ldpThroughDate";
            this.ldpThroughDate.ValueToCompare = null;
            this.ldpThroughDate.Visible = false;
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = null;
            this.ldpFromDate.DatePickerCausesValidation = true;
            this.ldpFromDate.DatePickerEnabled = true;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerMaxDate = new System.DateTime(2079, 12, 31, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerWidth = 90;
            this.ldpFromDate.IsMandatory = false;
            this.ldpFromDate.IsRequired = false;
            this.ldpFromDate.LabelText = "From date:";
            this.ldpFromDate.LabelWidth = 58;
            this.ldpFromDate.Location = new System.Drawing.Point(10, 67);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqualTo;
            this.ldpFromDate.ShowUpDown = false;
            this.ldpFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpFromDate.TabIndex = 20;
            this.ldpFromDate.Tag = "ldpFromDate";
            this.ldpFromDate.ValueToCompare = null;
            this.ldpFromDate.Visible = false;
            // 
            // lcgEstimateBasedOn
            // 
            this.lcgEstimateBasedOn.AddBlankRow = false;
            this.lcgEstimateBasedOn.ComboBoxCausesValidation = true;
            this.lcgEstimateBasedOn.ComboBoxDataSource = null;
            this.lcgEstimateBasedOn.ComboBoxDisplayMember = "";
            this.lcgEstimateBasedOn.ComboBoxEnabled = true;
            this.lcgEstimateBasedOn.ComboBoxItemHeight = 13;
            this.lcgEstimateBasedOn.ComboBoxMaxDropDownItems = 8;
            this.lcgEstimateBasedOn.ComboBoxMaxLength = 0;
            this.lcgEstimateBasedOn.ComboBoxSelectedIndex = -1;
            this.lcgEstimateBasedOn.ComboBoxSelectedItem = null;
            this.lcgEstimateBasedOn.ComboBoxSelectedText = "";
            this.lcgEstimateBasedOn.ComboBoxSelectedValue = null;
            this.lcgEstimateBasedOn.ComboBoxSorted = false;
            this.lcgEstimateBasedOn.ComboBoxTabIndex = 1;
            this.lcgEstimateBasedOn.ComboBoxText = "";
            this.lcgEstimateBasedOn.ComboBoxValueMember = "";
            this.lcgEstimateBasedOn.ComboBoxWidth = 278;
            this.lcgEstimateBasedOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgEstimateBasedOn.IsMandatory = false;
            this.lcgEstimateBasedOn.IsRequired = false;
            this.lcgEstimateBasedOn.LabelTabIndex = 0;
            this.lcgEstimateBasedOn.LabelText = "Estimate based on:";
            this.lcgEstimateBasedOn.LabelWidth = 97;
            this.lcgEstimateBasedOn.Location = new System.Drawing.Point(10, 20);
            this.lcgEstimateBasedOn.Name = "lcgEstimateBasedOn";
            this.lcgEstimateBasedOn.Size = new System.Drawing.Size(278, 37);
            this.lcgEstimateBasedOn.TabIndex = 10;
            this.lcgEstimateBasedOn.Tag = "lcgEstimateBasedOn";
            this.lcgEstimateBasedOn.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgEstimateBasedOn_ComboBoxSelectedIndexChanged);
            // 
            // EstimateAMeterReading
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 168);
            this.Controls.Add(this.grpEstimateDetails);
            this.Name = "EstimateAMeterReading";
            this.Tag = "EstimateAMeterReading";
            this.Controls.SetChildIndex(this.grpEstimateDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpEstimateDetails.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        #region Methods
        /// <summary>
        /// The maximum and the text box scale are set before the combo is bound. Data bindings are
        /// set up only when a data source was supplied. Both date pickers start at today.
        /// </summary>
        public override void FormLoad()
		{
			try
			{
				base.FormLoad();
                ldpFromDate.DatePickerValue = DateTime.Today;
                ldpThroughDate.DatePickerValue = DateTime.Today;
				if (UseSpecifiedDialsAndDecimals)
				{
					// Largest reading the dials can show, times the multiplier. With 4 dials, 2
					// decimals and multiplier 1 this is (10^4 − 10^−2) × 1 = 9999.99. The double
					// result is cast to decimal before the multiplication.
					_maxConsumption = (decimal)(Math.Pow(10, MeterDials) - Math.Pow(10, -MeterDecimals)) 
						* MeterMultiplier;
					_ltgEstimateConsumption.Scale = (byte)_decimals;
				}
				PrePopulateCombo();
				if (DataSource != null)
				{
					SetDataBindings();
				}

                if (EstimateAll)
                {
                    Tag = "EstimateAllMeterReading";
                }
                
			}
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objEx)
            {
                MessageBox.Show(this, CustomMessage.Get(objEx), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
		
		/// <summary>
		/// Binds EstimateType as the display text and EstimateTypeID as the value. Errors are shown
		/// in a message box and not rethrown, so FormLoad carries on.
		/// </summary>
		private void PrePopulateCombo()
		{
			try
			{
                dtbEstimate = RemoteObjects.Invoke<IBillingUtils, DataTable>(objBillingUtils => objBillingUtils.ListEstimateMeterRead());
                lcgEstimateBasedOn.Bind(dtbEstimate, "EstimateType", "EstimateTypeID");
			}
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objEx)
            {
                MessageBox.Show(this, CustomMessage.Get(objEx), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Rows updated before an exception keep their changes in the table, since nothing is
        /// rolled back. Any exception is shown as a message and the method returns false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // Expects DataSource to be a DataSet that contains a MeterReadings table.
                DataTable dtb = ((DataSet)DataSource).Tables["MeterReadings"];
                DataRow[] drwMeterReading;
                decimal dblAdjustmentNo;
                int intAdjustmentTypeID;
                decimal dblPriorRead;
                decimal dblConsumption;
                decimal dblMultiplier;
                decimal dblDials;
                decimal dblDecimals;
                decimal dblMeterReading;

                if (!EstimateAll)
                {
                    drwMeterReading = dtb.Select("RegisterInstallationID = " + RegisterInstallationID);
                }
                else
                {
                    drwMeterReading = dtb.Select("CanEstimate = 1");
                }

                // With no matching rows, nothing is changed and MergeInfo is not called, yet Save
                // still reports success.
                if (drwMeterReading.Length == 0)
                {//No reading will be changed.
                    return true;
                }
                
                foreach (DataRow dtnMeterReading in drwMeterReading)
                {
                    // Index 0 estimates from a date range. The row's own id is copied into
                    // RegisterInstallationID first because GetDateRangeXML reads it. The service's
                    // first cell is then parsed, and a value that does not parse gives 0.
                    if (lcgEstimateBasedOn.ComboBoxSelectedIndex == 0)
                    {
                        dtnMeterReading["DateFrom"] = ldpFromDate.DatePickerValue;
                        dtnMeterReading["DateTo"] = ldpThroughDate.DatePickerValue;

                        RegisterInstallationID = Convert.ToInt32(dtnMeterReading["RegisterInstallationID"]);

                        dtbMeterRead = RemoteObjects.Invoke<IBilling, DataTable>(objBilling =>
                            objBilling.EstimateConsumptionByDate(GetDateRangeXML()));

                        decimal dblActualConsumption;
                        decimal.TryParse(dtbMeterRead.Rows[0][0].ToString(), out dblActualConsumption);
                        dtnMeterReading["ActualConsumption"] = dblActualConsumption;                        
                    }

                    // Index 1 uses the typed consumption. An empty box skips this block, so the
                    // row keeps whatever ActualConsumption it already had.
                    if (lcgEstimateBasedOn.ComboBoxSelectedIndex == 1 && _ltgEstimateConsumption.TextBoxText != "")
                    {
                        if (!EstimateAll)
                        {
                            // Applies in single-register mode only. A value above _maxConsumption
                            // throws a FormatException, which the handler below shows before Save
                            // returns false.
                            if (_maxConsumption >= Convert.ToDecimal(_ltgEstimateConsumption.TextBoxText))
                            {
                                dtnMeterReading["ActualConsumption"] = Convert.ToDecimal(_ltgEstimateConsumption.TextBoxText);
                            }
                            else
                            {
                                throw new FormatException("Consumption cannot be greater than " + _maxConsumption.ToString());
                            }
                        }
                        else
                        {
                            dtnMeterReading["ActualConsumption"] = Convert.ToDecimal(_ltgEstimateConsumption.TextBoxText);
                        }
                    } 

                    // Index 2 takes a minimum-allowance consumption from the service. An empty
                    // result sets 0.
                    if (lcgEstimateBasedOn.ComboBoxSelectedIndex == 2)
                    {
                        RegisterInstallationID = Convert.ToInt32(dtnMeterReading["RegisterInstallationID"]);

                        dtbConsumptionByMinAllowance = RemoteObjects.Invoke<IBilling, DataTable>(objBilling =>
                            objBilling.EstimateConsumptionByMinAllowance(RegisterInstallationID));

                        if (dtbConsumptionByMinAllowance.Rows.Count > 0)
                        {
                            decimal dblActualConsumption;
                            decimal.TryParse(dtbConsumptionByMinAllowance.Rows[0][0].ToString(), out dblActualConsumption);
                            dtnMeterReading["ActualConsumption"] = dblActualConsumption;
                        }
                        else
                        {
                            dtnMeterReading["ActualConsumption"] = 0;
                        }                        
                    }

                    // Rounds to the row's Decimals before the conversion below. Math.Round on a
                    // decimal rounds midpoints to even, so 2.125 at 2 decimals becomes 2.12.
                    dtnMeterReading["ActualConsumption"] = Math.Round(Convert.ToDecimal(dtnMeterReading["ActualConsumption"]),
                        Convert.ToInt32(dtnMeterReading["Decimals"]));
                    
                    // A null AdjustmentTypeID counts as type 1. Type 1 forces a factor of 1, type
                    // 3 turns AdjustmentNo into a factor, and any other type uses AdjustmentNo as
                    // it stands.
                    dblAdjustmentNo = Convert.ToDecimal(dtnMeterReading["AdjustmentNo"]);
				    intAdjustmentTypeID = 1;
				    if (dtnMeterReading["AdjustmentTypeID"] != DBNull.Value)
				    {
					    intAdjustmentTypeID = Convert.ToInt16(dtnMeterReading["AdjustmentTypeID"]);
				    }
				    if (intAdjustmentTypeID == 1)
				    {//No adjustment
					    dblAdjustmentNo = 1m;
				    }
				    else if (intAdjustmentTypeID == 3	)
				    {
					    // Example: AdjustmentNo 25 gives (14.4 + 0.25) / 14.65 = 1, and
					    // AdjustmentNo 0 gives 14.4 / 14.65 ≈ 0.98294.
					    dblAdjustmentNo = (14.4m + dblAdjustmentNo / 100)/ 14.65m;
				    }

                    dblPriorRead = 0;
                    if (dtb.Columns.Contains("PriorRead"))
                    {//On Service to Service switch, there wont be a PriorRead column
                        dblPriorRead = Convert.ToDecimal(dtnMeterReading["PriorRead"]);
                    }

                    dblConsumption = Convert.ToDecimal(dtnMeterReading["ActualConsumption"]);
                    dblMultiplier = Convert.ToDecimal(dtnMeterReading["Multiplier"]);
                    // 10^Dials is the point where the register rolls over, and 10^Decimals is the
                    // read resolution. For example, 4 dials and 2 decimals give 10000 and 100.
                    dblDials = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(dtnMeterReading["Dials"])));
                    dblDecimals = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(dtnMeterReading["Decimals"])));

                    // Consumption is turned into register units and added to the prior read. The
                    // read is then floored to the register's decimals, and consumption is
                    // recomputed from it so the two agree. Example: consumption 100, multiplier 3,
                    // factor 1, prior 9950 and 2 decimals give 100/3 + 9950 = 9983.333…. That
                    // floors to 9983.33, so consumption becomes 33.33 × 3 = 99.99.
                    dblMeterReading = dblConsumption / (dblAdjustmentNo * dblMultiplier) + dblPriorRead;
                    dblMeterReading = Math.Floor(dblMeterReading * dblDecimals) / dblDecimals;
                    dblConsumption = (dblMeterReading - dblPriorRead) * dblAdjustmentNo * dblMultiplier;
				    		
                    // A read past the last dial value wraps around. Prior 9990 plus 20 with 4
                    // dials gives 10010, stored as CurrentRead 10, while ActualConsumption stays
                    // 20. Only one wrap is subtracted.
                    if (dblMeterReading >= dblDials)
                    {
                        dtnMeterReading["CurrentRead"] = dblMeterReading - dblDials;
                    }
                    else
                    {
                        dtnMeterReading["CurrentRead"] = dblMeterReading;
                    }
                    
                    dtnMeterReading["ActualConsumption"] = dblConsumption;
                    
                    if (dtb.Columns.Contains("CurrentReadDate"))
                    {//On Service to Service switch, there wont be a CurrentReadDate column
                        dtnMeterReading["CurrentReadDate"] = _dtCurrentDate;
                    }

                    // Each processed row is flagged as estimated, given read type id 3 and given
                    // the selected estimate type id.
                    dtnMeterReading["IsReadEstimated"] = true;
                    if (dtb.Columns.Contains("RegisterReadTypeCode"))
                    {//On Service to Service switch, there wont be a RegisterReadTypeCode column
                        dtnMeterReading["RegisterReadTypeCode"] = "OEST"; //Other (special)
                    }
                    dtnMeterReading["RegisterReadTypeID"] = 3;
                    dtnMeterReading["EstimateTypeID"] = lcgEstimateBasedOn.ComboBoxSelectedValue;
                }
                // The whole MeterReadings table is passed to the parent form, not just the changed
                // rows.
                FormParent.MergeInfo(dtb);
                return true;
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (FormatException objFormatException)
            {
                MessageBox.Show(this, objFormatException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objEx)
            {
                MessageBox.Show(this, CustomMessage.Get(objEx), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

		/// <summary>
		/// Builds the request for EstimateConsumptionByDate: a ConsumptionByDate root with
		/// FromDate, ThroughDate and RegisterInstallationID children. Dates use the invariant "s"
		/// pattern (yyyy-MM-ddTHH:mm:ss), so the text does not depend on the user's culture.
		/// </summary>
		private string GetDateRangeXML()
		{
			XmlDocument objXmlDocument = new XmlDocument();
			objXmlDocument.LoadXml("<ConsumptionByDate></ConsumptionByDate>");
			XmlElement objXmlRootElement = (XmlElement) objXmlDocument.DocumentElement;
			XmlElement objXmlChildElement;

			objXmlChildElement = (XmlElement) objXmlDocument.CreateNode(XmlNodeType.Element, "FromDate", null);
			objXmlChildElement.InnerText = ldpFromDate.DatePickerValue.ToString("s", DateTimeFormatInfo.InvariantInfo); 
			objXmlRootElement.AppendChild(objXmlChildElement);

			objXmlChildElement = (XmlElement) objXmlDocument.CreateNode(XmlNodeType.Element, "ThroughDate", null);
			objXmlChildElement.InnerText = ldpThroughDate.DatePickerValue.ToString("s", DateTimeFormatInfo.InvariantInfo); 
			objXmlRootElement.AppendChild(objXmlChildElement);

			objXmlChildElement = (XmlElement) objXmlDocument.CreateNode(XmlNodeType.Element, "RegisterInstallationID", null);
			objXmlChildElement.InnerText = _registerInstallationID.ToString();
			objXmlRootElement.AppendChild(objXmlChildElement);

			return objXmlDocument.OuterXml;
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Shows only the inputs the selected estimate type needs: the two dates for index 0, the
		/// consumption box for index 1, and nothing for index 2, where the value comes from the
		/// service. With no selection, no branch runs and the controls keep their current state.
		/// </summary>
		private void lcgEstimateBasedOn_ComboBoxSelectedIndexChanged()
        {
            if (lcgEstimateBasedOn.ComboBoxSelectedIndex == 0)
            {
                ldpFromDate.EnableControl(true);
                ldpThroughDate.EnableControl(true);

                ldpFromDate.Visible = true;
                ldpThroughDate.Visible = true;

                _ltgEstimateConsumption.EnableControl(false);
                _ltgEstimateConsumption.Visible = false;
            }

            if (lcgEstimateBasedOn.ComboBoxSelectedIndex == 1)
            {
                ldpFromDate.EnableControl(false);
                ldpThroughDate.EnableControl(false);

                ldpFromDate.Visible = false;
                ldpThroughDate.Visible = false;

                _ltgEstimateConsumption.EnableControl(true);
                _ltgEstimateConsumption.Visible = true;
            }

            if (lcgEstimateBasedOn.ComboBoxSelectedIndex == 2)
            {
                ldpFromDate.EnableControl(false);
                ldpThroughDate.EnableControl(false);

                ldpFromDate.Visible = false;
                ldpThroughDate.Visible = false;

                _ltgEstimateConsumption.EnableControl(false);
                _ltgEstimateConsumption.Visible = false;
            }
		}
		#endregion

		/// <summary>
		/// Runs the dialog for one view-model read in all-rows mode and copies the estimate back.
		/// If the dialog does not return OK or no row matches the register, the read is reset to a
		/// zero reading with no estimate details.
		/// </summary>
		public static void EstimateReading(IWin32Window owner, SimpleReadViewModel read, int inventoryLocationID)
		{
			int registerInstallationID = read.RegisterID;
			using (EstimateAMeterReading objThis = new EstimateAMeterReading())
			{
				objThis.UseSpecifiedDialsAndDecimals = true;
				objThis.RegisterInstallationID = registerInstallationID;
				objThis.EstimateAll = true;
				DataSet dtsEZBillingInfo = new DataSet();
				DataTable dtbMeterReadings = new DataTable();

				// Filter XML for ListMeterReadings. It holds the register id, the
				// active-installation flag and the inventory location, built with the
				// StringBuilder extension helpers for new lines and indentation.
				StringBuilder sbXmlFilter = new StringBuilder()
					.Append("<NewDataSet>")
					.NewLine()
					.Indent()
					.Append("<tblRegisterInstallation>")
					.NewLine()
					.Indent(2)
					.Append("<InventoryItemMeterRegisterID>")
					.Append(read.RegisterID)
					.Append("</InventoryItemMeterRegisterID>")
					.NewLine()
					.Indent()
					.Append("</tblRegisterInstallation>")
					.NewLine()
					.Append("<tblInstallation>")
					.NewLine()
					.Indent(2)
					.Append("<IsActive>")
					.Append(true ? 1 : 0)
					.Append("</IsActive>")
					.Indent()
					.Append("</tblInstallation>")
					.NewLine()
					.Append("<tblInventoryLocation>")
					.NewLine()
					.Indent(2)
					.Append("<InventoryLocationID>")
					.Append(inventoryLocationID)
					.Append("</InventoryLocationID>")
					.NewLine()
					.Indent()
					.Append("</tblInventoryLocation>")
					.Append("</NewDataSet>");

				dtsEZBillingInfo = RemoteObjects.Invoke<IBilling, DataSet>(objBilling => objBilling.ListMeterReadings(AccessManager.CompanyID, sbXmlFilter.ToString(), false));
				// Adds the columns that Save and the code below write to, so those assignments
				// find them in the table.
				AddColumns(dtsEZBillingInfo.Tables[0]);
				dtbMeterReadings = dtsEZBillingInfo.Tables["MeterReadings"];
				objThis.UseSpecifiedDialsAndDecimals = true;
				objThis.Owner = new NordabexBaseSetupForm();
				objThis.FormParent = new NordabexBaseForm();
				objThis.DataSource = dtbMeterReadings;

				objThis.ShowDialog(owner);
				if (objThis.DialogResult == DialogResult.OK)
				{
					DataRow dtrMeterReading;
					// Finds the row whose InventoryItemMeterRegisterID matches the view model's
					// RegisterID.
					DataRow[] drwMeterReading = dtbMeterReadings.Select("InventoryItemMeterRegisterID = " + registerInstallationID);
					if (drwMeterReading.Length > 0)
					{
						dtrMeterReading = drwMeterReading[0];
						object dateFrom = dtrMeterReading["DateFrom"];
						object dateTo = dtrMeterReading["DateTo"];
						// CurrentRead is the rolled-over dial reading, and the same value is
						// copied into EstimatedConsumption. DBNull dates become null.
						read.Reading = (decimal)dtrMeterReading["CurrentRead"];
						read.EstimatedConsumption = read.Reading;
						read.EstimateDateFrom = dateFrom != DBNull.Value ? (DateTime?)dateFrom : null;
						read.EstimateDateTo = dateTo != DBNull.Value ? (DateTime?)dateTo : null;
						read.EstimateTypeID = (int)dtrMeterReading["EstimateTypeID"];
						return;
					}
				}
			}
			read.Reading = 0m;
			read.EstimatedConsumption = null;
			read.EstimateDateFrom = null;
			read.EstimateDateTo = null;
			read.EstimateTypeID = null;
		}
		
		/// <summary>
		/// Adds each missing column that Save writes and leaves existing columns untouched, so a
		/// second call adds nothing. IsReadEstimated defaults to false for rows that are not
		/// estimated.
		/// </summary>
		private static void AddColumns(DataTable meterReadingsDataTable)
        {
            if (!meterReadingsDataTable.Columns.Contains("ActualConsumption"))
            {
                meterReadingsDataTable.Columns.Add("ActualConsumption", typeof(decimal));
            }

            if (!meterReadingsDataTable.Columns.Contains("IsReadEstimated"))
            {
                DataColumn dtcIsReadEstimated = new DataColumn("IsReadEstimated", typeof(bool));
                dtcIsReadEstimated.DefaultValue = false;
                meterReadingsDataTable.Columns.Add(dtcIsReadEstimated);
            }

            if (!meterReadingsDataTable.Columns.Contains("EstimateTypeID"))
            {
                meterReadingsDataTable.Columns.Add("EstimateTypeID", typeof(int));
            }

            if (!meterReadingsDataTable.Columns.Contains("DateFrom"))
            {
                meterReadingsDataTable.Columns.Add("DateFrom", typeof(DateTime));
            }

            if (!meterReadingsDataTable.Columns.Contains("DateTo"))
            {
                meterReadingsDataTable.Columns.Add("DateTo", typeof(DateTime));
            }

            // When PrevMeterRead is added, only the first row gets a value, copied from its
            // PriorRead, and other rows stay DBNull. Nothing is copied when the column already
            // exists or the table is empty.
            if (!meterReadingsDataTable.Columns.Contains("PrevMeterRead"))
            {
                meterReadingsDataTable.Columns.Add("PrevMeterRead", typeof(decimal));
                if (meterReadingsDataTable.Rows.Count > 0)
                {
                    meterReadingsDataTable.Rows[0]["PrevMeterRead"] = meterReadingsDataTable.Rows[0]["PriorRead"];
                }
            }
        }
	}
}
