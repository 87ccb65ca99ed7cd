/*
 * Runs a collection register report: the form gathers a transaction date range, a disconnect date,
 * a sort order and a report type, then passes them to a Crystal Reports document. PreLoadData
 * fills the report-type and sort-order combos from a server DataSet. FormLoad creates two working
 * tables. PrepareReport refills each of them with one row from the current inputs, merges them
 * with the limit options, and requests the report data. SetParams then copies the same From, To
 * and disconnect dates into the report's parameter fields.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
   using Utilities = NORDABEX.UMS.Client.Common.Utilities;
   public class CollectionRegister : NordabexReportBaseForm
   {
      #region Private Variables

      private System.ComponentModel.IContainer components;
      private FWK.UI.GroupBox.NordabexGroupBox grpDisconnectDate;
      private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
      private FWK.UI.ComboBox.NordabexCombo cboReportType;
      private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
      private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
      private FWK.UI.DateTimePicker.NordabexDatePicker dtpDisconnectDate;
      private FWK.UI.GroupBox.NordabexGroupBox grpTranDate;
      private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl To;
      private FWK.UI.Label.NordabexLabel nordabexLabel1;
      private FWK.UI.Label.NordabexLabel nordabexLabel2;
      private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl From;
      private FWK.UI.Label.NordabexLabel nordabexLabel3;
      private FWK.UI.Label.NordabexLabel nordabexLabel4;
      /// <summary>
      /// Holds one row: the selected sort value and its display text. It is rebuilt on each report
      /// run.
      /// </summary>
      private DataTable dtbSortOrder;
      /// <summary>
      /// Holds one row with the From and To transaction dates.
      /// </summary>
      private DataTable dtbStatement;
      /// <summary>
      /// Reused for each report parameter in SetParams. A fresh instance is assigned every time, so
      /// no value is shared between parameters.
      /// </summary>
      private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
      #endregion

      #region Constructor
      public CollectionRegister()
      {
         InitializeComponent();
      }
      #endregion

      #region Base Overrides

      protected override void Dispose(bool disposing)
      {
         // components is only set by InitializeComponent, so the null check covers disposal of a
         // form that failed before that point.
         if (disposing && (components != null))
            components.Dispose();
         base.Dispose(disposing);
      }

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CollectionRegister));
         this.grpDisconnectDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
         this.dtpDisconnectDate = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
         this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
         this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
         this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
         this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
         this.grpTranDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
         this.To = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
         this.nordabexLabel1 = new FWK.UI.Label.NordabexLabel(this.components);
         this.nordabexLabel2 = new FWK.UI.Label.NordabexLabel(this.components);
         this.From = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
         this.nordabexLabel3 = new FWK.UI.Label.NordabexLabel(this.components);
         this.nordabexLabel4 = new FWK.UI.Label.NordabexLabel(this.components);
         this.grpDisconnectDate.SuspendLayout();
         this.grpReportType.SuspendLayout();
         this.grpSortOrder.SuspendLayout();
         this.grpTranDate.SuspendLayout();
         this.To.SuspendLayout();
         this.From.SuspendLayout();
         this.SuspendLayout();
         // 
         // rbgReportBar
         // 
         this.rbgReportBar.CloseBtnVisible = true;
         this.rbgReportBar.ExportBtnVisible = true;
         this.rbgReportBar.Name = "rbgReportBar";
         this.rbgReportBar.PreviewBtnVisible = true;
         this.rbgReportBar.PrintBtnVisible = true;
         // 
         // grpLimitDetails
         // 
         this.grpLimitDetails.Name = "grpLimitDetails";
         this.grpLimitDetails.Tag = "grpLimitDetails";
         // 
         // lcgLimitOptions
         // 
         this.lcgLimitOptions.Name = "lcgLimitOptions";
         this.lcgLimitOptions.Tag = "lcgLimitOptions";
         // 
         // grpSearchLocationCustomer
         // 
         this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
         // 
         // ltgLocation
         // 
         this.ltgLocation.Name = "ltgLocation";
         // 
         // ltgCustomer
         // 
         this.ltgCustomer.Name = "ltgCustomer";
         // 
         // btnSearchLocation
         // 
         this.btnSearchLocation.Name = "btnSearchLocation";
         // 
         // btnSearchCustomer
         // 
         this.btnSearchCustomer.Name = "btnSearchCustomer";
         // 
         // grpCodeFilters
         // 
         this.grpCodeFilters.Name = "grpCodeFilters";
         this.grpCodeFilters.Tag = "grpCodeFilters";
         // 
         // lstCodeFilters
         // 
         this.lstCodeFilters.Name = "lstCodeFilters";
         // 
         // grpSearchRoutes
         // 
         this.grpSearchRoutes.Name = "grpSearchRoutes";
         // 
         // lstSearchRoutes
         // 
         this.lstSearchRoutes.Name = "lstSearchRoutes";
         // 
         // grpSearchCycles
         // 
         this.grpSearchCycles.Name = "grpSearchCycles";
         // 
         // lstSearchCycles
         // 
         this.lstSearchCycles.Name = "lstSearchCycles";
         // 
         // btnSelectCycles
         // 
         this.btnSelectCycles.Name = "btnSelectCycles";
         // 
         // grpSearchBillGroup
         // 
         this.grpSearchBillGroup.Name = "grpSearchBillGroup";
         // 
         // btnSearchBillGroup
         // 
         this.btnSearchBillGroup.Name = "btnSearchBillGroup";
         // 
         // ltgBillGroup
         // 
         this.ltgBillGroup.Name = "ltgBillGroup";
         // 
         // grpCompany
         // 
         this.grpCompany.Name = "grpCompany";
         // 
         // btnSelectRoutes
         // 
         this.btnSelectRoutes.Name = "btnSelectRoutes";
         // 
         // pbrProcess
         // 
         this.pbrProcess.Name = "pbrProcess";
         // 
         // ocgOKCancel
         // 
         this.ocgOKCancel.Name = "ocgOKCancel";
         // 
         // btnClose
         // 
         this.btnClose.Name = "btnClose";
         // 
         // grpDisconnectDate
         // 
         this.grpDisconnectDate.Controls.Add(this.dtpDisconnectDate);
         this.grpDisconnectDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpDisconnectDate.Location = new System.Drawing.Point(368, 10);
         this.grpDisconnectDate.Name = "grpDisconnectDate";
         this.grpDisconnectDate.Size = new System.Drawing.Size(298, 50);
         this.grpDisconnectDate.TabIndex = 200;
         this.grpDisconnectDate.TabStop = false;
         this.grpDisconnectDate.Tag = "grpDisconnectDate";
         this.grpDisconnectDate.Text = "Disconnect date";
         // 
         // dtpDisconnectDate
         // 
         this.dtpDisconnectDate.CompareWith = null;
         this.dtpDisconnectDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.dtpDisconnectDate.IsMandatory = false;
         this.dtpDisconnectDate.IsValid = true;
         this.dtpDisconnectDate.Location = new System.Drawing.Point(10, 20);
         this.dtpDisconnectDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
         this.dtpDisconnectDate.MessageKey = null;
         this.dtpDisconnectDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
         this.dtpDisconnectDate.Name = "dtpDisconnectDate";
         this.dtpDisconnectDate.Operator = FWK.UI.ValidationCompareOperator.Equal;
         this.dtpDisconnectDate.Size = new System.Drawing.Size(110, 20);
         this.dtpDisconnectDate.TabIndex = 210;
         this.dtpDisconnectDate.Value = System.DateTime.Now;
         this.dtpDisconnectDate.ValueToCompare = null;
         // 
         // grpReportType
         // 
         this.grpReportType.Controls.Add(this.cboReportType);
         this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpReportType.Location = new System.Drawing.Point(368, 207);
         this.grpReportType.Name = "grpReportType";
         this.grpReportType.Size = new System.Drawing.Size(298, 51);
         this.grpReportType.TabIndex = 300;
         this.grpReportType.TabStop = false;
         this.grpReportType.Tag = "cboReportType";
         this.grpReportType.Text = "Report type";
         // 
         // cboReportType
         // 
         this.cboReportType.AddBlankRow = false;
         this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboReportType.IsMandatory = false;
         this.cboReportType.IsValid = true;
         this.cboReportType.Items.AddRange(new object[] {
            "Condensed",
            "Detailed",
            "Summary"});
         this.cboReportType.Location = new System.Drawing.Point(10, 20);
         this.cboReportType.MessageKey = null;
         this.cboReportType.Name = "cboReportType";
         this.cboReportType.Size = new System.Drawing.Size(278, 21);
         this.cboReportType.TabIndex = 310;
         this.cboReportType.ViewEnabled = false;
         // 
         // grpSortOrder
         // 
         this.grpSortOrder.Controls.Add(this.cboSortOrder);
         this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpSortOrder.Location = new System.Drawing.Point(368, 146);
         this.grpSortOrder.Name = "grpSortOrder";
         this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
         this.grpSortOrder.TabIndex = 280;
         this.grpSortOrder.TabStop = false;
         this.grpSortOrder.Tag = "grpSortOrder";
         this.grpSortOrder.Text = "Sort order";
         // 
         // cboSortOrder
         // 
         this.cboSortOrder.AddBlankRow = false;
         this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboSortOrder.IsMandatory = false;
         this.cboSortOrder.IsValid = true;
         this.cboSortOrder.Items.AddRange(new object[] {
            "Account #",
            "Customer Name",
            "Location #",
            "Reading Sequence",
            "Zip Code"});
         this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
         this.cboSortOrder.MessageKey = null;
         this.cboSortOrder.Name = "cboSortOrder";
         this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
         this.cboSortOrder.TabIndex = 290;
         this.cboSortOrder.ViewEnabled = false;
         // 
         // grpTranDate
         // 
         this.grpTranDate.Controls.Add(this.To);
         this.grpTranDate.Controls.Add(this.From);
         this.grpTranDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpTranDate.Location = new System.Drawing.Point(368, 70);
         this.grpTranDate.Name = "grpTranDate";
         this.grpTranDate.Size = new System.Drawing.Size(298, 66);
         this.grpTranDate.TabIndex = 220;
         this.grpTranDate.TabStop = false;
         this.grpTranDate.Tag = "grpTransactionDates";
         this.grpTranDate.Text = "Transaction dates";
         // 
         // To
         // 
         this.To.CompareWith = null;
         this.To.Controls.Add(this.nordabexLabel1);
         this.To.Controls.Add(this.nordabexLabel2);
         this.To.DatePickerCausesValidation = true;
         this.To.DatePickerEnabled = true;
         this.To.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
         this.To.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
         this.To.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
         this.To.DatePickerValue = System.DateTime.Now;
         this.To.DatePickerWidth = 90;
         this.To.IsMandatory = false;
         this.To.IsRequired = false;
         this.To.LabelText = "To:";
         this.To.LabelWidth = 20;
         this.To.Location = new System.Drawing.Point(110, 20);
         this.To.Name = "To";
         this.To.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterOrEqual;
         this.To.ShowUpDown = false;
         this.To.Size = new System.Drawing.Size(90, 36);
         this.To.TabIndex = 240;
         this.To.Tag = "ldpDateRangeTo";
         this.To.ValueToCompare = null;
         // 
         // nordabexLabel1
         // 
         this.nordabexLabel1.AutoSize = true;
         this.nordabexLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
         this.nordabexLabel1.Name = "nordabexLabel1";
         this.nordabexLabel1.Size = new System.Drawing.Size(20, 16);
         this.nordabexLabel1.TabIndex = 0;
         this.nordabexLabel1.Text = "To:";
         // 
         // nordabexLabel2
         // 
         this.nordabexLabel2.AutoSize = true;
         this.nordabexLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
         this.nordabexLabel2.Name = "nordabexLabel2";
         this.nordabexLabel2.Size = new System.Drawing.Size(0, 16);
         this.nordabexLabel2.TabIndex = 1;
         // 
         // From
         // 
         this.From.CompareWith = this.To;
         this.From.Controls.Add(this.nordabexLabel3);
         this.From.Controls.Add(this.nordabexLabel4);
         this.From.DatePickerCausesValidation = true;
         this.From.DatePickerEnabled = true;
         this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
         this.From.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
         this.From.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
         this.From.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
         this.From.DatePickerWidth = 90;
         this.From.IsMandatory = false;
         this.From.IsRequired = false;
         this.From.LabelText = "From:";
         this.From.LabelWidth = 33;
         this.From.Location = new System.Drawing.Point(10, 20);
         this.From.Name = "From";
         this.From.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
         this.From.ShowUpDown = false;
         this.From.Size = new System.Drawing.Size(90, 36);
         this.From.TabIndex = 230;
         this.From.Tag = "ldpDateRangeInitial";
         this.From.ValueToCompare = null;
         // 
         // nordabexLabel3
         // 
         this.nordabexLabel3.AutoSize = true;
         this.nordabexLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.nordabexLabel3.Location = new System.Drawing.Point(0, 0);
         this.nordabexLabel3.Name = "nordabexLabel3";
         this.nordabexLabel3.Size = new System.Drawing.Size(33, 16);
         this.nordabexLabel3.TabIndex = 0;
         this.nordabexLabel3.Text = "From:";
         // 
         // nordabexLabel4
         // 
         this.nordabexLabel4.AutoSize = true;
         this.nordabexLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.nordabexLabel4.Location = new System.Drawing.Point(50, 0);
         this.nordabexLabel4.Name = "nordabexLabel4";
         this.nordabexLabel4.Size = new System.Drawing.Size(0, 16);
         this.nordabexLabel4.TabIndex = 1;
         // 
         // CollectionRegister
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(676, 458);
         this.Controls.Add(this.grpTranDate);
         this.Controls.Add(this.grpReportType);
         this.Controls.Add(this.grpSortOrder);
         this.Controls.Add(this.grpDisconnectDate);
         this.Name = "CollectionRegister";
         this.Tag = "CollectionRegister";
         this.Text = "Collection Register";
         this.Controls.SetChildIndex(this.btnClose, 0);
         this.Controls.SetChildIndex(this.pbrProcess, 0);
         this.Controls.SetChildIndex(this.rbgReportBar, 0);
         this.Controls.SetChildIndex(this.grpDisconnectDate, 0);
         this.Controls.SetChildIndex(this.grpLimitDetails, 0);
         this.Controls.SetChildIndex(this.grpCodeFilters, 0);
         this.Controls.SetChildIndex(this.grpSortOrder, 0);
         this.Controls.SetChildIndex(this.grpReportType, 0);
         this.Controls.SetChildIndex(this.grpTranDate, 0);
         this.grpDisconnectDate.ResumeLayout(false);
         this.grpReportType.ResumeLayout(false);
         this.grpSortOrder.ResumeLayout(false);
         this.grpTranDate.ResumeLayout(false);
         this.To.ResumeLayout(false);
         this.From.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Pre-loads all dropdowns with data
      /// </summary>
      public override bool PreLoadData()
      {
         // Becomes false if any load step throws. Later steps are skipped once one fails.
         bool bSuccess = true;

         try
         {
            /* Get all data from Limit Option Classes */
            PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
            /* Get all data */
            DataSet dtsPreload = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.CollectionRegisterPrepopulate());
            /* Load ReportView data */
            cboReportType.DataSource = dtsPreload.Tables["ReportView"];
            // Binds to the upper-case column names CONST_VAL and CONST_NAME in the server tables
            // "ReportView" and "SortOrder".
            cboReportType.ValueMember = "const_val".ToUpper();
            cboReportType.DisplayMember = "const_name".ToUpper();
            /* Load SortOrder data */
            cboSortOrder.DataSource = dtsPreload.Tables["SortOrder"];
            cboSortOrder.ValueMember = "const_val".ToUpper();
            cboSortOrder.DisplayMember = "const_name".ToUpper();
         }
         catch (FacadeException ex)
         {
            /* Display Exception which are verified thru the server */
            MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Server-side failures show their own message text unchanged and mark the preload as
            // failed.
            bSuccess = false;
         }
         catch (Exception ex)
         {
            /* Display Exception which are not verified thru the server */
            MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UIError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Errors that do not come from the server also mark preload as failed.
            bSuccess = false;
         }

         return bSuccess;
      }

      /// <summary>
      /// Create Tables
      /// </summary>
      private void CreateTables()
      {
         // These table names appear as elements in the DataSet XML built in PrepareReport, and the
         // report's data source sees them too.
         dtbStatement = new DataTable("tblTranMaster");
         dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
         dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));
         dtbSortOrder = new DataTable("SortBy");
         dtbSortOrder.Columns.Add("OrderBy", typeof(string));
         dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
      }
      private void GetDates()
      {
         // Clearing first keeps the table at exactly one row, however many times the report is
         // prepared.
         dtbStatement.Clear();
         DataRow objDtr = dtbStatement.NewRow();
         objDtr["TranDateFrom"] = From.DatePickerValue;
         objDtr["TranDateThrough"] = To.DatePickerValue;
         dtbStatement.Rows.Add(objDtr);
      }
      /// <summary>
      /// Get Sort By Option
      /// </summary>
      private void GetOrderBy()
      {
         dtbSortOrder.Clear();
         DataRow objDtr = dtbSortOrder.NewRow();
         // SelectedValue is the CONST_VAL of the chosen row, and Text is its CONST_NAME, as bound
         // in PreLoadData.
         objDtr["OrderBy"] = cboSortOrder.SelectedValue;
         objDtr["OrderByDisplay"] = cboSortOrder.Text;
         dtbSortOrder.Rows.Add(objDtr);
      }
      /// <summary>
      /// Prepare Report
      /// </summary>
      protected override bool PrepareReport()
      {
         /* Get the Report name */
         PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, Convert.ToInt32(cboReportType.SelectedValue)));
         /* Get sort options and dates */
         GetOrderBy(); GetDates();
         /* Get the Limit Options */
         DataSet dtsBaseSource = GetLimitOptions(true);
         /* Add datatable to dataset */
         dtsBaseSource.Tables.Add(dtbStatement);
         // With both tables added, dtsBaseSource.GetXml() carries the date range and the sort
         // choice along with the limit options to GetReportDataForCollectionRegister.
         dtsBaseSource.Tables.Add(dtbSortOrder);
         /* set the source to the report document */
         SetDataSource(dtsBaseSource);
         /* Get the report data */
         PrepareReportData(r => r.GetReportDataForCollectionRegister(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), From.DatePickerValue, To.DatePickerValue, Utilities.ReportQueryID));

         // Always reports success. Any failure in the steps above surfaces as an exception, not as
         // false.
         return true;
      }

      /// <summary>
      /// Set the parameters to the crystal report document
      /// </summary>
      protected override void SetParams()
      {
         /* Set From Date */
         CrystalDecisions.Shared.ParameterField objParamField = Report.ParameterFields.Find("prmFromDate", null);
         // Find returns null when the report layout defines no such parameter, and the value is
         // then skipped.
         if (objParamField != null)
         {
            // Clearing first leaves only the single value added below. Otherwise values from an
            // earlier run would remain.
            objParamField.CurrentValues.Clear();

            objDiscerete = null;
            objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue
            {
               Value = From.DatePickerValue
            };
            objParamField.CurrentValues.Add(objDiscerete);
         }

         /* Set To Date */
         objParamField = null;
         // Same pattern as prmFromDate, using the To date. The data request in PrepareReport uses
         // the same value, so the parameter and the data stay in step.
         objParamField = Report.ParameterFields.Find("prmToDate", null);
         if (objParamField != null)
         {
            objParamField.CurrentValues.Clear();

            objDiscerete = null;
            objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue
            {
               Value = To.DatePickerValue
            };
            objParamField.CurrentValues.Add(objDiscerete);
         }

         objParamField = null;
         // The disconnect date reaches the report only through this parameter. It is not placed in
         // the DataSet or the data request.
         objParamField = Report.ParameterFields.Find("prmDisconnectDate", null);
         if (objParamField != null)
         {
            objParamField.CurrentValues.Clear();

            objDiscerete = null;
            objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue
            {
               Value = dtpDisconnectDate.Value
            };
            objParamField.CurrentValues.Add(objDiscerete);
         }

      }

      /// <summary>
      /// CreateTables must run before GetDates or GetOrderBy, because both work on the tables it
      /// creates.
      /// </summary>
      public override void FormLoad()
      {
         CreateTables();
         // Replaces the designer default of 1900-01-01. To was set to DateTime.Now at
         // construction, so the default range runs from midnight today to the time the form was
         // built.
         From.DatePickerValue = DateTime.Today;
      }

      #endregion
   }
}
