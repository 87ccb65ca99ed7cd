/*
 * Builds a report screen where the user picks a usage grouping (a set of tiers), a date range and
 * limit options, then runs a server-side process and hands its results to a Crystal report to
 * print, export or preview. PreLoadData fills the grouping combo and the tier grid, and the add,
 * edit and delete buttons reload through it after each change. Print, Export and PreviewReport
 * store the chosen output in _printMethod and start OnProcess. Process returns the server process
 * ID that GetTotalRecords, QueryStatus and OnProcessComplete take. OnProcessComplete computes
 * projected revenue, keeps the data in ProcessReportData and dispatches the output, and
 * PrepareReport then feeds ReportDocument, the limits and both grouping tables to the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	public class UsageGrouping : NordabexReportBaseForm
	{
		/// <summary>
		/// Defines the different print methods like: Print, Export, Preview
		/// </summary>
		protected enum PrintMethod
		{
			/// <summary>
			/// Print to a printer
			/// </summary>
			Print = 1,
			/// <summary>
			/// Print to a file 
			/// </summary>
			Export,
			/// <summary>
			/// Print to Preview mode
			/// </summary>
			Preview
		}

		/// <summary>
		/// Cleared at the start of each Process run and reloaded there for ReportID before the
		/// server job starts; PrepareReport hands it on through a lambda, so it reads whatever is
		/// current at that moment.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument ReportDocument { get; set; }
		/// <summary>
		/// All groupings for the company, used as the combo's source and added to the report's
		/// limit data set in GetLimits; the Add handler also reads it to find the newest ID.
		/// </summary>
		private DataTable dtbGrouping;
		/// <summary>
		/// Tier rows of the selected grouping, replaced on every selection; until then it is the
		/// empty two-column table built in ApplyGridStyles.
		/// </summary>
		private DataTable dtbGroupingDetails;
		/// <summary>
		/// Written by Print, Export or PreviewReport just before OnProcess, and read only in
		/// OnProcessComplete to pick the output.
		/// </summary>
		private PrintMethod _printMethod;

		private System.ComponentModel.IContainer components;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl From;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl To;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpUsageGroupingTier;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cboUsageStruct;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdUsageGrpTier;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn tbgUsageGroupingBtns;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkBilledUsage;

		public override void FormLoad()
		{
			// Both dates default to today, overriding the fixed date set in the designer.
			From.DatePickerValue = DateTime.Now;
			To.DatePickerValue = DateTime.Now;

			base.FormLoad();
		}

		public override bool PreLoadData()
		{
			bool result = true;

			try
			{
				// Must run before anything else here, because it creates dtbGroupingDetails, which
				// the else branch clears; on later reloads the style already exists and nothing is
				// rebuilt.
				ApplyGridStyles();

				this.Cursor = Cursors.WaitCursor;
				base.PreloadBaseLimitData(RemoteObjects.Invoke<UMS.Interfaces.ICommonUtils, System.Data.DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

				dtbGrouping = RemoteObjects.Invoke<UMS.Interfaces.IReport, DataTable>(objReportUtils => objReportUtils.ListUsageGroupings(NORDABEXInit.CompanyID));
				cboUsageStruct.ComboBoxDataSource = dtbGrouping;
				cboUsageStruct.ComboBoxDisplayMember = "GroupName";
				cboUsageStruct.ComboBoxValueMember = "UsageGroupingID";

				cboUsageStruct.ComboBoxSelectedIndexChanged += cboUsageStruct_ComboBoxSelectedValueChanged;

				// With at least one grouping, the handler is called directly so the tier grid
				// matches the combo's current value; with none, the report and edit/delete buttons
				// are disabled and the grid is emptied.
				if (dtbGrouping.Rows.Count > 0)
				{
					enableReportBar(true);
					tbgUsageGroupingBtns.DeleteBtnEnabled = true;
					tbgUsageGroupingBtns.EditBtnEnabled = true;
					cboUsageStruct_ComboBoxSelectedValueChanged();
				}
				else
				{
					enableReportBar(false);
					tbgUsageGroupingBtns.DeleteBtnEnabled = false;
					tbgUsageGroupingBtns.EditBtnEnabled = false;
					dtbGroupingDetails.Clear();
				}

				this.Cursor = Cursors.Arrow;
			}
			catch (FacadeException ex)
			{
				this.Cursor = Cursors.Arrow;
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Arrow;
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Retry), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
			}

			return result;
		}

		private void enableReportBar(bool enable)
		{
			this.rbgReportBar.NordabexExportBtn.Enabled = enable;
			this.rbgReportBar.NordabexPreviewBtn.Enabled = enable;
			this.rbgReportBar.NordabexPrintBtn.Enabled = enable;
		}

		/// <summary>
		/// Loads the tiers of the selected grouping. The (int) cast requires the selected value to
		/// be an int, and any failure is caught and shown rather than thrown.
		/// </summary>
		private void cboUsageStruct_ComboBoxSelectedValueChanged()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				dtbGroupingDetails = RemoteObjects.Invoke<UMS.Interfaces.IReport, DataTable>(objReportUtils => objReportUtils.ListUsageGroupingDetails((int)this.cboUsageStruct.ComboBoxSelectedValue));
				// The name must equal the table style's MappingName so that the grid applies the
				// column styles from ApplyGridStyles.
				dtbGroupingDetails.TableName = "tblUsageGroupingDetail";
				this.grdUsageGrpTier.DataSource = dtbGroupingDetails;
				this.grdUsageGrpTier.ReadOnly = true;

				this.Cursor = Cursors.Arrow;
			}
			catch (FacadeException ex)
			{
				this.Cursor = Cursors.Arrow;
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Arrow;
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public UsageGrouping()
		{
			InitializeComponent();

			// Set external call flag
			this.ExternalCall = true;
		}

		/// <summary>
		/// Adds the tier table style only once, guarded by Contains, because PreLoadData and so
		/// this method run again after every add, edit or delete.
		/// </summary>
		private void ApplyGridStyles()
		{
			if (!grdUsageGrpTier.TableStyles.Contains("tblUsageGroupingDetail"))
			{
				DataGridTableStyle dgts = new DataGridTableStyle();
				dgts.MappingName = "tblUsageGroupingDetail";
				dgts.ReadOnly = true;
				dgts.RowHeadersVisible = false;

				#region "TierMin"
				NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn dgicTierMin;
				dgicTierMin = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
				dgicTierMin.MappingName = "TierMin";
				dgicTierMin.Alignment = HorizontalAlignment.Left;
				dgicTierMin.Width = 47;
				dgts.GridColumnStyles.Add(dgicTierMin);
				#endregion

				#region "TierMax"
				NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn dgicTierMax;
				dgicTierMax = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
				dgicTierMax.MappingName = "TierMax";
				dgicTierMax.Alignment = HorizontalAlignment.Left;
				dgicTierMax.Width = 50;
				dgts.GridColumnStyles.Add(dgicTierMax);
				#endregion

				#region "Cost Per Unit"
				NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn dgdcCostPerUnit;
				dgdcCostPerUnit = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
				dgdcCostPerUnit.MappingName = "CostPerUnit";
				dgdcCostPerUnit.Alignment = HorizontalAlignment.Center;
				dgdcCostPerUnit.Width = 65;
				// ±9999999.99999999 has 7 whole and 8 fractional digits, matching Scale 8 and
				// Precision 15.
				dgdcCostPerUnit.MinimumValue = -9999999.99999999M;
				dgdcCostPerUnit.MaximumValue = 9999999.99999999M;
				dgdcCostPerUnit.AllowNegative = true;
				dgdcCostPerUnit.ReadOnly = false;
				dgdcCostPerUnit.Scale = 8;
				dgdcCostPerUnit.Precision = 15;
				dgts.GridColumnStyles.Add(dgdcCostPerUnit);
				#endregion

				#region "Unit Volume"
				NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn dgdcUnitVolume;
				dgdcUnitVolume = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
				dgdcUnitVolume.MappingName = "UnitVolume";
				dgdcUnitVolume.Alignment = HorizontalAlignment.Center;
				dgdcUnitVolume.Width = 112;
				// Unit volume must be at least 1 and never negative; the maximum 9999999999.99999
				// has 10 whole and 5 fractional digits, matching Scale 5 and Precision 15.
				dgdcUnitVolume.MinimumValue = (decimal) 1.00;
				dgdcUnitVolume.MaximumValue = (decimal)9999999999.99999;
				dgdcUnitVolume.AllowNegative = false;
				dgdcUnitVolume.Scale = 5;
				dgdcUnitVolume.Precision = 15;
				dgts.GridColumnStyles.Add(dgdcUnitVolume);
				#endregion
				grdUsageGrpTier.TableStyles.Add(dgts);

				// Create an empty table until a grouping is loaded
				dtbGroupingDetails = new DataTable("tblUsageGroupingDetail");
				// Only the two tier bound columns exist until real details replace this table.
				dtbGroupingDetails.Columns.Add(new DataColumn("TierMin"));
				dtbGroupingDetails.Columns.Add(new DataColumn("TierMax"));
				grdUsageGrpTier.DataSource = dtbGroupingDetails;
				grdUsageGrpTier.ReadOnly = true;
			}
		}

		/// <summary>
		/// On OK the list is reloaded, and the row with the largest UsageGroupingID is selected:
		/// the "1 = 1" filter matches every row, and with IDs 3, 7 and 12 the descending sort puts
		/// 12 first.
		/// </summary>
		private void tbgUsageGroupingBtns_AddClicked()
		{
			using (CodeLibrary.EditUsageGrouping formEditUsageGrouping = new CodeLibrary.EditUsageGrouping())
			{
				formEditUsageGrouping.FormMode = NordabexBaseForm.FormModes.AddMode;
				formEditUsageGrouping.FormParent = this;
				if (formEditUsageGrouping.ShowDialog(this) == DialogResult.OK)
				{
					this.PreLoadData();
					//set combo box to created record
					this.cboUsageStruct.ComboBoxSelectedValue = this.dtbGrouping.Select("1 = 1", "UsageGroupingID DESC")[0]["UsageGroupingID"];
				}
			}
		}

		/// <summary>
		/// Passes the selected ID and name to the editor; after OK the list is reloaded and the
		/// grouping is reselected by the name the dialog returns, not by ID.
		/// </summary>
		private void tbgUsageGroupingBtns_EditClicked()
		{
			using (CodeLibrary.EditUsageGrouping formEditUsageGrouping = new CodeLibrary.EditUsageGrouping())
			{
				formEditUsageGrouping.FormMode = NordabexBaseForm.FormModes.EditMode;
				formEditUsageGrouping.FormParent = this;
				formEditUsageGrouping.UsageGroupID = (int)this.cboUsageStruct.ComboBoxSelectedValue;
				formEditUsageGrouping.GroupName = this.cboUsageStruct.ComboBoxText;
				if (formEditUsageGrouping.ShowDialog(this) == DialogResult.OK)
				{
					this.PreLoadData();
					//set combo box to edited record
					this.cboUsageStruct.ComboBoxSelectedText = formEditUsageGrouping.GroupName;
				}
			}
		}

		/// <summary>
		/// Deletes only after a Yes answer, by the selected ID; the reload then repopulates the
		/// combo and disables the report and edit/delete buttons if no grouping is left.
		/// </summary>
		private void tbgUsageGroupingBtns_DeleteClicked()
		{
			try
			{
				if (DialogResult.Yes == MessageBox.Show(this, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.DeleteConfirmation), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					RemoteObjects.Invoke<UMS.Interfaces.ICodeLibrary>(objCodeLibrary => objCodeLibrary.DeleteUsageGrouping(Convert.ToInt32(this.cboUsageStruct.ComboBoxSelectedValue)));
					this.PreLoadData();
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Commits pending input first. If no grouping is selected it returns 0 without calling the
		/// server. The report bar stays disabled until OnProcessComplete, a zero record count or an
		/// error re-enables it, and an error also sets WillProcess to false.
		/// </summary>
		public override int Process()
		{
			try
			{
				int processID = 0;

				ReportDocument = null;

				base.Commit();

				if (this.cboUsageStruct.ComboBoxSelectedValue != null)
				{
					rbgReportBar.Enabled = false;
					ReportDocument = Utilities.GetReportDocument(System.Convert.ToInt32(this.ReportID), NORDABEXInit.CompanyID);
					// Sends the limit options as XML, the date range, the grouping ID, the report
					// and query IDs, and whether to use actual billed usage.
					processID = RemoteObjects.Invoke<UMS.Interfaces.IProcess, int>(objProcess
					 => objProcess.ProcessUsageGrouping(NORDABEXInit.CompanyID, base.GetLimitOptions(true).GetXml(),
					this.From.DatePickerValue, this.To.DatePickerValue, (int)this.cboUsageStruct.ComboBoxSelectedValue,
					Convert.ToInt32(this.ReportID), Utilities.ReportQueryID, this.chkBilledUsage.Checked));


				}

				return processID;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.WillProcess = false;
				this.rbgReportBar.Enabled = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.WillProcess = false;
				this.rbgReportBar.Enabled = true;
			}

			return 0;
		}

		private int totalRecs;

		/// <summary>
		/// A count of zero shows "no records" and re-enables the report bar. Errors also end here
		/// with the bar enabled and a result of 0.
		/// </summary>
		protected override int GetTotalRecords(int processID)
		{
			try
			{
				this.totalRecs = RemoteObjects.Invoke<UMS.Interfaces.IProcess, int>(objProcess
				 => objProcess.TotalRecords(0, processID));

				if (this.totalRecs == 0)
				{
					MessageBox.Show(this, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.NoRecordsFound), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.rbgReportBar.Enabled = true;
				}

				return this.totalRecs;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			this.rbgReportBar.Enabled = true;
			return 0;
		}

		/// <summary>
		/// Passes the server status through unchanged; after an error message it returns 0.
		/// </summary>
		protected override int QueryStatus(int processID)
		{
			try
			{
				return RemoteObjects.Invoke<UMS.Interfaces.IProcess, int>(objProcess
				 => objProcess.QueryStatus(0, processID));
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return 0;
		}

		/// <summary>
		/// Processed rows for the report, set in OnProcessComplete, read by PrepareReport and
		/// cleared in OnAfterReportAction.
		/// </summary>
		private DataSet ProcessReportData;
		protected override void OnProcessComplete(int processID)
		{
			// enable report bar
			this.rbgReportBar.Enabled = true;

			//calculate projected revenue for each record
			//ProjRev = (UseThrough/UnitVolume)*CostPerUnit
			DataTable dtbReturn = RemoteObjects.Invoke<UMS.Interfaces.IProcess, System.Data.DataTable>(objProcess
				 => objProcess.GetUsageGroupingData(processID));

			// Example: UsageThrough 5000, UnitVolume 100 and CostPerUnit 2.5 give (5000 / 100) *
			// 2.5 = 125. A null CostPerUnit counts as 0, so that row's revenue is 0.
			for (int i = 0; i < dtbReturn.Rows.Count; i++)
			{
				DataRow drCurrent = dtbReturn.Rows[i];
				decimal UsageThrough = (decimal)drCurrent["UsageThrough"];
				decimal CostPerUnit = (!drCurrent.IsNull("CostPerUnit")) ? (decimal)drCurrent["CostPerUnit"] : 0.00M;
				decimal UnitVolume = (!drCurrent.IsNull("UnitVolume")) ? (decimal)drCurrent["UnitVolume"] : (decimal)0;

				// A zero or null UnitVolume avoids a division by zero; break leaves the whole
				// loop, so this row and every later row keep the ProjRevenue value returned by the
				// server.
				if (UnitVolume == (decimal)0.0)
				{
					break;
				}
				drCurrent["ProjRevenue"] = (UsageThrough / UnitVolume) * CostPerUnit;
			}

			//check for existence of error records
			var errorDataTable = RemoteObjects.Invoke<UMS.Interfaces.IProcess, DataTable>(objProcess
				 => objProcess.GetProcessErrorRecords(0, processID));

			// Only the first error row's message is shown, and no report is produced; the bar was
			// already re-enabled above.
			if (errorDataTable != null && errorDataTable.Rows.Count > 0)
			{
				MessageBox.Show(this, CustomMessage.Get(errorDataTable.Rows[0]["ErrorMsg"].ToString(), ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//otherwise, load up usage data and print report
			var usageDataSet = new DataSet();
			usageDataSet.Tables.Add(dtbReturn);

			this.ProcessReportData = usageDataSet;

			base.SetDataSource(base.GetLimitOptions(true));

			// Calls the base versions, because this class's own overrides would set WillProcess
			// and start OnProcess again.
			switch (this._printMethod)
			{
				case PrintMethod.Export:
					base.Export();
					break;
				case PrintMethod.Preview:
					base.PreviewReport();
					break;
				case PrintMethod.Print:
					base.Print();
					break;
			}

		}

		/// <summary>
		/// The limits and grouping tables become the base data source first, then the report
		/// document and processed data are supplied through lambdas that are evaluated when the
		/// base needs them.
		/// </summary>
		protected override bool PrepareReport()
		{
			SetBaseSource();
			base.PrepareLocalReport(() => this.ReportDocument);
			base.PrepareLocalReportData(() => this.ProcessReportData);
			return true;
		}

		/// <summary>
		/// Sets the base source.
		/// </summary>
		private DataSet SetBaseSource()
		{
			DataSet dataSet = GetLimits();
			SetDataSource(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Gets the limits.
		/// </summary>
		private DataSet GetLimits()
		{
			// Attaches both grouping tables to the limit options so the report can show the chosen
			// structure and its tiers.
			DataSet dataSet = GetLimitOptions(true);

			dataSet.Tables.Add(this.dtbGrouping);
			dataSet.Tables.Add(this.dtbGroupingDetails);

			return dataSet;
		}

		/// <summary>
		/// Drops the processed data after each report action, so the next print, export or preview
		/// needs a fresh server run.
		/// </summary>
		protected override void OnAfterReportAction(ControlEnumerations.ReportAction reportAction)
		{
			ProcessReportData = null;

			base.OnAfterReportAction(reportAction);
		}

		/// <summary>
		/// Each parameter is set only if the report defines it. Its values are cleared first so
		/// only one discrete value remains, and dates are passed as DateTime.ToString() text in the
		/// current culture.
		/// </summary>
		protected override void SetParams()
		{
			// set from date
			ParameterField queryField = Report.ParameterFields.Find("prmFromDate", null);
			if (queryField != null)
			{
				queryField.CurrentValues.Clear();
				ParameterDiscreteValue QueryDiscreteValue = new ParameterDiscreteValue();
				QueryDiscreteValue.Value = From.DatePickerValue.ToString();
				queryField.CurrentValues.Add(QueryDiscreteValue);
			}
			// set to date
			queryField = Report.ParameterFields.Find("prmToDate", null);
			if (queryField != null)
			{
				queryField.CurrentValues.Clear();
				ParameterDiscreteValue QueryDiscreteValue = new ParameterDiscreteValue();
				QueryDiscreteValue.Value = To.DatePickerValue.ToString();
				queryField.CurrentValues.Add(QueryDiscreteValue);
			}
		}

		#region Overrides of NordabexReportBaseForm

		/// <summary>
		/// Prints the report
		/// </summary>
		protected override void Print()
		{
			// The same three steps are used by Export and PreviewReport; only the stored method
			// differs, and OnProcessComplete reads it once processing finishes.
			this._printMethod = PrintMethod.Print;
			base.WillProcess = true;
			this.OnProcess();
		}

		/// <summary>
		/// Exports the report
		/// </summary>
		protected override void Export()
		{
			this._printMethod = PrintMethod.Export;
			base.WillProcess = true;
			this.OnProcess();
		}

		/// <summary>
		/// Sets up and start the preview
		/// </summary>
		protected override void PreviewReport()
		{
			this._printMethod = PrintMethod.Preview;
			base.WillProcess = true;
			this.OnProcess();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout. From is set to compare against To with LessThanEqual, and the form's
		/// ReportID is set to "150", which Process uses to load the report document.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.To = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.From = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.grpUsageGroupingTier = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grdUsageGrpTier = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			this.tbgUsageGroupingBtns = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
			this.cboUsageStruct = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.chkBilledUsage = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpLimitDetails.SuspendLayout();
			this.grpSearchLocationCustomer.SuspendLayout();
			this.grpCodeFilters.SuspendLayout();
			this.grpSearchRoutes.SuspendLayout();
			this.grpSearchCycles.SuspendLayout();
			this.grpSearchBillGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.grpDateRange.SuspendLayout();
			this.grpUsageGroupingTier.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdUsageGrpTier)).BeginInit();
			this.SuspendLayout();
			// 
			// rbgReportBar
			// 
			this.rbgReportBar.CloseBtnVisible = true;
			this.rbgReportBar.ExportBtnVisible = true;
			this.rbgReportBar.PreviewBtnVisible = true;
			this.rbgReportBar.PrintBtnVisible = true;
			// 
			// btnSearchLocation
			// 
			this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSearchCustomer
			// 
			this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSelectCycles
			// 
			this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSearchBillGroup
			// 
			this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSelectRoutes
			// 
			this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.Blue;
			// 
			// pbrProcess
			// 
			this.pbrProcess.Location = new System.Drawing.Point(10, 428);
			this.pbrProcess.Size = new System.Drawing.Size(338, 23);
			// 
			// btnClose
			// 
			((NordabexBaseSetupForm)this).btnClose.BackColor = System.Drawing.Color.Blue;
			// 
			// grpDateRange
			// 
			this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpDateRange.Controls.Add(this.To);
			this.grpDateRange.Controls.Add(this.From);
			this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDateRange.Location = new System.Drawing.Point(368, 10);
			this.grpDateRange.Name = "grpDateRange";
			this.grpDateRange.Size = new System.Drawing.Size(298, 66);
			this.grpDateRange.TabIndex = 200;
			this.grpDateRange.TabStop = false;
			this.grpDateRange.Tag = "grpDateRange";
			this.grpDateRange.Text = "Date Range";
			this.grpDateRange.ViewEnabled = false;
			// 
			// To
			// 
			this.To.CompareWith = null;
			this.To.DatePickerCausesValidation = true;
			this.To.DatePickerEnabled = true;
			this.To.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.To.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.To.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.To.DatePickerValue = new System.DateTime(2009, 1, 19, 0, 0, 0, 0);
			this.To.DatePickerWidth = 90;
			this.To.IsMandatory = false;
			this.To.IsRequired = false;
			this.To.LabelText = "To:";
			this.To.LabelWidth = 23;
			this.To.Location = new System.Drawing.Point(110, 20);
			this.To.Name = "To";
			this.To.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
			this.To.ShowUpDown = false;
			this.To.Size = new System.Drawing.Size(90, 36);
			this.To.TabIndex = 1;
			this.To.Tag = "ldpDateRangeTo";
			this.To.ValueToCompare = null;
			// 
			// From
			// 
			this.From.CompareWith = this.To;
			this.From.DatePickerCausesValidation = true;
			this.From.DatePickerEnabled = true;
			this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.From.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.From.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.From.DatePickerValue = new System.DateTime(2009, 1, 19, 0, 0, 0, 0);
			this.From.DatePickerWidth = 90;
			this.From.IsMandatory = false;
			this.From.IsRequired = false;
			this.From.LabelText = "From:";
			this.From.LabelWidth = 33;
			this.From.Location = new System.Drawing.Point(10, 20);
			this.From.Name = "From";
			this.From.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
			this.From.ShowUpDown = false;
			this.From.Size = new System.Drawing.Size(90, 36);
			this.From.TabIndex = 0;
			this.From.Tag = "ldpDateRangeInitial";
			this.From.ValueToCompare = null;
			// 
			// grpUsageGroupingTier
			// 
			this.grpUsageGroupingTier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpUsageGroupingTier.Controls.Add(this.grdUsageGrpTier);
			this.grpUsageGroupingTier.Controls.Add(this.tbgUsageGroupingBtns);
			this.grpUsageGroupingTier.Controls.Add(this.cboUsageStruct);
			this.grpUsageGroupingTier.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpUsageGroupingTier.Location = new System.Drawing.Point(368, 107);
			this.grpUsageGroupingTier.Name = "grpUsageGroupingTier";
			this.grpUsageGroupingTier.Size = new System.Drawing.Size(298, 306);
			this.grpUsageGroupingTier.TabIndex = 230;
			this.grpUsageGroupingTier.TabStop = false;
			this.grpUsageGroupingTier.Tag = "grpUsageGroupingTier";
			this.grpUsageGroupingTier.Text = "Usage grouping tier";
			this.grpUsageGroupingTier.ViewEnabled = false;
			// 
			// grdUsageGrpTier
			// 
			this.grdUsageGrpTier.CaptionVisible = false;
			this.grdUsageGrpTier.DataMember = "";
			this.grdUsageGrpTier.EnableMultipleSelection = true;
			this.grdUsageGrpTier.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdUsageGrpTier.HeaderKey = null;
			this.grdUsageGrpTier.IsColumnResized = false;
			this.grdUsageGrpTier.Location = new System.Drawing.Point(10, 64);
			this.grdUsageGrpTier.Name = "grdUsageGrpTier";
			this.grdUsageGrpTier.Position = -1;
			this.grdUsageGrpTier.PrimaryKey = null;
			this.grdUsageGrpTier.ReadOnly = true;
			this.grdUsageGrpTier.RowHeadersVisible = false;
			this.grdUsageGrpTier.Size = new System.Drawing.Size(278, 198);
			this.grdUsageGrpTier.TabIndex = 2;
			this.grdUsageGrpTier.Tag = "grdUsageGrpTier";
			this.grdUsageGrpTier.WillNotifyStateChange = false;
			// 
			// tbgUsageGroupingBtns
			// 
			this.tbgUsageGroupingBtns.AddBtnCausesValidation = true;
			this.tbgUsageGroupingBtns.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
			this.tbgUsageGroupingBtns.AddBtnEnabled = true;
			this.tbgUsageGroupingBtns.AddBtnText = "";
			this.tbgUsageGroupingBtns.DeleteBtnCausesValidation = true;
			this.tbgUsageGroupingBtns.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
			this.tbgUsageGroupingBtns.DeleteBtnEnabled = true;
			this.tbgUsageGroupingBtns.DeleteBtnText = "";
			this.tbgUsageGroupingBtns.EditBtnCausesValidation = true;
			this.tbgUsageGroupingBtns.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
			this.tbgUsageGroupingBtns.EditBtnEnabled = true;
			this.tbgUsageGroupingBtns.EditBtnText = "";
			this.tbgUsageGroupingBtns.IsAddPermissionApplicable = true;
			this.tbgUsageGroupingBtns.IsDeletePermissionApplicable = true;
			this.tbgUsageGroupingBtns.IsEditPermissionApplicable = true;
			this.tbgUsageGroupingBtns.Location = new System.Drawing.Point(53, 271);
			this.tbgUsageGroupingBtns.Name = "tbgUsageGroupingBtns";
			this.tbgUsageGroupingBtns.Size = new System.Drawing.Size(235, 23);
			this.tbgUsageGroupingBtns.TabIndex = 1;
			this.tbgUsageGroupingBtns.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
			this.tbgUsageGroupingBtns.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgUsageGroupingBtns_DeleteClicked);
			this.tbgUsageGroupingBtns.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.tbgUsageGroupingBtns_EditClicked);
			this.tbgUsageGroupingBtns.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgUsageGroupingBtns_AddClicked);
			// 
			// cboUsageStruct
			// 
			this.cboUsageStruct.AddBlankRow = false;
			this.cboUsageStruct.ComboBoxCausesValidation = true;
			this.cboUsageStruct.ComboBoxDataSource = null;
			this.cboUsageStruct.ComboBoxDescriptionMember = "";
			this.cboUsageStruct.ComboBoxDisplayMember = "";
			this.cboUsageStruct.ComboBoxEnabled = true;
			this.cboUsageStruct.ComboBoxItemHeight = 13;
			this.cboUsageStruct.ComboBoxMaxDropDownItems = 8;
			this.cboUsageStruct.ComboBoxMaxLength = 0;
			this.cboUsageStruct.ComboBoxSelectedIndex = -1;
			this.cboUsageStruct.ComboBoxSelectedItem = null;
			this.cboUsageStruct.ComboBoxSelectedText = "";
			this.cboUsageStruct.ComboBoxSelectedValue = null;
			this.cboUsageStruct.ComboBoxShowDescription = false;
			this.cboUsageStruct.ComboBoxSorted = false;
			this.cboUsageStruct.ComboBoxTabIndex = 2;
			this.cboUsageStruct.ComboBoxText = "";
			this.cboUsageStruct.ComboBoxValueMember = "";
			this.cboUsageStruct.ComboBoxWidth = 278;
			this.cboUsageStruct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUsageStruct.IsMandatory = false;
			this.cboUsageStruct.IsRequired = false;
			this.cboUsageStruct.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
			this.cboUsageStruct.LabelTabIndex = 0;
			this.cboUsageStruct.LabelText = "Choose grouping:";
			this.cboUsageStruct.LabelWidth = 90;
			this.cboUsageStruct.Location = new System.Drawing.Point(10, 20);
			this.cboUsageStruct.Name = "cboUsageStruct";
			this.cboUsageStruct.Size = new System.Drawing.Size(278, 37);
			this.cboUsageStruct.TabIndex = 0;
			this.cboUsageStruct.ViewEnabled = false;
			// 
			// chkBilledUsage
			// 
			this.chkBilledUsage.AutoSize = true;
			this.chkBilledUsage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkBilledUsage.Location = new System.Drawing.Point(378, 83);
			this.chkBilledUsage.Name = "chkBilledUsage";
			this.chkBilledUsage.Size = new System.Drawing.Size(115, 18);
			this.chkBilledUsage.TabIndex = 210;
			this.chkBilledUsage.Tag = "chkBilledUsage";
			this.chkBilledUsage.Text = "Use actual usage";
			this.chkBilledUsage.UseVisualStyleBackColor = true;
			// 
			// UsageGrouping
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(676, 458);
			this.Controls.Add(this.chkBilledUsage);
			this.Controls.Add(this.grpDateRange);
			this.Controls.Add(this.grpUsageGroupingTier);
			this.Name = "UsageGrouping";
			this.ReportID = "150";
			this.Text = "Usage Grouping Report";
			this.Controls.SetChildIndex(this.pbrProcess, 0);
			this.Controls.SetChildIndex(this.grpUsageGroupingTier, 0);
			this.Controls.SetChildIndex(this.grpDateRange, 0);
			this.Controls.SetChildIndex(this.chkBilledUsage, 0);
			this.Controls.SetChildIndex(this.btnClear, 0);
			this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
			this.Controls.SetChildIndex(this.grpLimitDetails, 0);
			this.Controls.SetChildIndex(this.grpCodeFilters, 0);
			this.Controls.SetChildIndex(this.rbgReportBar, 0);
			this.grpLimitDetails.ResumeLayout(false);
			this.grpSearchLocationCustomer.ResumeLayout(false);
			this.grpCodeFilters.ResumeLayout(false);
			this.grpSearchRoutes.ResumeLayout(false);
			this.grpSearchCycles.ResumeLayout(false);
			this.grpSearchBillGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpDateRange.ResumeLayout(false);
			this.grpUsageGroupingTier.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdUsageGrpTier)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
