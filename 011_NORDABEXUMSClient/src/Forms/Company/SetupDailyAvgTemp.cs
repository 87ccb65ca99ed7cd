/*
 * Shows the daily temperature rows for a date range and the average over that range, and lets the
 * user add, edit and delete rows. FormLoad applies the grid style and then calls PopulateGrid.
 * PopulateGrid fetches the rows through ICompanyUtils and then the average. Changing either date
 * picker reruns PopulateGrid. Add and Edit open an EditTemperature dialog that is given the grid's
 * DataTable, and Delete sends the grid's delete XML to ICompany; each then refreshes the grid.
 */
#region Using directive

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
	public class SetupDailyAvgTemp : NordabexBaseSetupForm
	{
		#region private data members

		/// <summary>
		/// TempID of the row last picked for editing. It keeps its value between edits, so when the
		/// guard in grdDateTemp_EditClick is false, the previous ID (0 at first) is passed to the
		/// dialog.
		/// </summary>
		private int intTempID;

		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTemp;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgAverage;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdDateTemp;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

        private System.Data.DataTable dtbGridData;
		#endregion
		#region Properties

		public System.Data.DataTable GridData
		{
			get { return this.dtbGridData; }
			set { this.dtbGridData = value; }
		}
		#endregion

		#region Public constructors

		/// <summary>
		/// Only builds the controls; no data is fetched until FormLoad runs.
		/// </summary>
		public SetupDailyAvgTemp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region public member-functions

		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpTemp = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgAverage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
			this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.grdDateTemp = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.grpTemp.SuspendLayout();
			this.grpDateRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(270, 336);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 70;
			// 
			// grpTemp
			// 
			this.grpTemp.Controls.Add(this.grdDateTemp);
			this.grpTemp.Controls.Add(this.grpDateRange);
			this.grpTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTemp.Location = new System.Drawing.Point(10, 10);
			this.grpTemp.Name = "grpTemp";
			this.grpTemp.Size = new System.Drawing.Size(334, 318);
			this.grpTemp.TabIndex = 10;
			this.grpTemp.TabStop = false;
			this.grpTemp.Text = "Temperatures";
			// 
			// grpDateRange
			// 
			this.grpDateRange.Controls.Add(this.ltgAverage);
			this.grpDateRange.Controls.Add(this.ldpTo);
			this.grpDateRange.Controls.Add(this.ldpFrom);
			this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDateRange.Location = new System.Drawing.Point(10, 20);
			this.grpDateRange.Name = "grpDateRange";
			this.grpDateRange.Size = new System.Drawing.Size(315, 72);
			this.grpDateRange.TabIndex = 20;
			this.grpDateRange.TabStop = false;
			this.grpDateRange.Text = "Date range";
			// 
			// ltgAverage
			// 
			this.ltgAverage.AllowNegative = true;
			this.ltgAverage.compareValidation = false;
			this.ltgAverage.ControlToCompare = null;
			this.ltgAverage.IsMandatory = false;
			this.ltgAverage.IsRequired = false;
			this.ltgAverage.LabelTabIndex = 0;
			this.ltgAverage.LabelText = "Average:";
			this.ltgAverage.LabelWidth = 50;
			this.ltgAverage.Location = new System.Drawing.Point(220, 20);
			this.ltgAverage.MaximumValue = 79228162514264337593543950335M;
			this.ltgAverage.MinimumValue = -79228162514264337593543950335M;
			this.ltgAverage.Name = "ltgAverage";
			this.ltgAverage.Precision = ((byte)(5));
			this.ltgAverage.Scale = ((byte)(2));
			this.ltgAverage.Size = new System.Drawing.Size(85, 36);
			this.ltgAverage.TabIndex = 50;
			this.ltgAverage.TabStop = true;
			this.ltgAverage.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgAverage.TextBoxCausesValidation = true;
			this.ltgAverage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgAverage.TextBoxEnabled = true;
			this.ltgAverage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgAverage.TextBoxHeight = 20;
			this.ltgAverage.TextBoxMaxLength = 6;
			this.ltgAverage.TextBoxMultiline = false;
			this.ltgAverage.TextBoxPasswordChar = '\0';
			this.ltgAverage.TextBoxReadOnly = false;
			this.ltgAverage.TextBoxTabIndex = 2;
			this.ltgAverage.TextBoxText = "";
			this.ltgAverage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgAverage.TextBoxWidth = 85;
			this.ltgAverage.ValueToCompare = null;
			// 
			// ldpTo
			// 
			this.ldpTo.CompareWith = null;
			this.ldpTo.DatePickerCausesValidation = true;
			this.ldpTo.DatePickerEnabled = true;
			this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerValue = new System.DateTime(((int)(DateTime.Today.Year)), ((int)(DateTime.Today.Month)), 1).AddMonths(1).AddDays(-1);
			this.ldpTo.DatePickerWidth = 95;
			this.ldpTo.IsMandatory = false;
			this.ldpTo.IsRequired = false;
			this.ldpTo.LabelText = "To:";
			this.ldpTo.LabelWidth = 21;
			this.ldpTo.Location = new System.Drawing.Point(114, 20);
			this.ldpTo.Name = "ldpTo";
			this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotSet;
			this.ldpTo.ShowUpDown = false;
			this.ldpTo.Size = new System.Drawing.Size(95, 36);
			this.ldpTo.TabIndex = 40;
			this.ldpTo.ValueToCompare = null;
			this.ldpTo.DatePickerValueChanged += new System.EventHandler(this.ldpTo_DatePickerValueChanged);
			// 
			// ldpFrom
			// 
			this.ldpFrom.CompareWith = null;
			this.ldpFrom.DatePickerCausesValidation = true;
			this.ldpFrom.DatePickerEnabled = true;
			this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerValue = new System.DateTime(((int)(DateTime.Today.Year)), ((int)(DateTime.Today.Month)), 1);
			this.ldpFrom.DatePickerWidth = 95;
			this.ldpFrom.IsMandatory = false;
			this.ldpFrom.IsRequired = false;
			this.ldpFrom.LabelText = "From:";
			this.ldpFrom.LabelWidth = 34;
			this.ldpFrom.Location = new System.Drawing.Point(10, 20);
			this.ldpFrom.Name = "ldpFrom";
			this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotSet;
			this.ldpFrom.ShowUpDown = false;
			this.ldpFrom.Size = new System.Drawing.Size(95, 36);
			this.ldpFrom.TabIndex = 30;
			this.ldpFrom.ValueToCompare = null;
			this.ldpFrom.DatePickerValueChanged += new System.EventHandler(this.ldpFrom_DatePickerValueChanged);
			// 
			// grdDateTemp
			// 
			this.grdDateTemp.AddBtnTag = "NordabexAddBtn";
			this.grdDateTemp.AddBtnText = "Add...";
			this.grdDateTemp.DataMember = "";
			this.grdDateTemp.DataSource = null;
			this.grdDateTemp.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdDateTemp.DeleteBtnText = "Delete";
			this.grdDateTemp.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
			this.grdDateTemp.DeleteTitleID = 0;
			this.grdDateTemp.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdDateTemp.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdDateTemp.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdDateTemp.EditBtnTag = "NordabexEditBtn";
			this.grdDateTemp.EditBtnText = "Edit...";
			this.grdDateTemp.EnableAddBtn = true;
			this.grdDateTemp.EnableDeleteBtn = true;
			this.grdDateTemp.EnableEditBtn = true;
			this.grdDateTemp.EnableMultipleSelection = true;
			this.grdDateTemp.FlatMode = false;
			this.grdDateTemp.FormId = 0;
			this.grdDateTemp.GridSize = new System.Drawing.Size(315, 175);
			this.grdDateTemp.HeaderKey = null;
			this.grdDateTemp.HeaderTextID = 0;
			this.grdDateTemp.IsColumnResized = false;
			this.grdDateTemp.Location = new System.Drawing.Point(10, 105);
			this.grdDateTemp.MessageID = 132;
			this.grdDateTemp.Name = "grdDateTemp";
			this.grdDateTemp.Position = -1;
			this.grdDateTemp.PrimaryKey = null;
			this.grdDateTemp.ReadOnly = true;
			this.grdDateTemp.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
			this.grdDateTemp.Size = new System.Drawing.Size(315, 205);
			this.grdDateTemp.TabIndex = 60;
			this.grdDateTemp.TableName = null;
			this.grdDateTemp.TriBtnLocation = new System.Drawing.Point(80, 178);
			this.grdDateTemp.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Float;
			this.grdDateTemp.WillNotifyStateChange = false;
			this.grdDateTemp.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdDateTemp_AddClick);
			this.grdDateTemp.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdDateTemp_EditClick);
			this.grdDateTemp.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdDateTemp_DeleteClick);
			// 
			// SetupDailyAvgTemp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 367);
			this.Controls.Add(this.grpTemp);
			this.Name = "SetupDailyAvgTemp";
			this.Text = "Daily Temperature";
			this.Controls.SetChildIndex(this.grpTemp, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.grpTemp.ResumeLayout(false);
			this.grpDateRange.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		// Add / Edit / Delete button clicked
		private void grdDateTemp_AddClick()
		{
			try
			{
				// The dialog is disposed only after PopulateGrid, when the using block ends.
				using (EditTemperature frmT = new EditTemperature())
				{
					// The dialog gets the same DataTable instance the grid is bound to, not a new
					// one.
					frmT.data = (System.Data.DataTable)this.grdDateTemp.DataSource;

					base.OpenAddDialog(frmT, (System.Data.DataTable)this.grdDateTemp.DataSource);
					// Refetches from the server whatever the dialog returned, so a cancelled add
					// also reloads the grid.
					PopulateGrid();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.ExceptionOnly),
								AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdDateTemp_EditClick()
		{
			try
			{
				System.Data.DataRow dr = this.grdDateTemp.GetEditDataRow();
				// With no row chosen, the method returns without opening a dialog or refreshing.
				if (dr == null)
				{
					return;
				}

				using (EditTemperature frmT = new EditTemperature())
				{
					frmT.data = (System.Data.DataTable)this.grdDateTemp.DataSource;
					// Reads TempID from the chosen row only when the grid has a position and a
					// non-empty bound table; otherwise intTempID keeps its older value.
					if (grdDateTemp.Position != -1 && grdDateTemp.DataSource != null && ((System.Data.DataTable)grdDateTemp.DataSource).Rows.Count > 0)
						intTempID = (int)dr["TempID"];
					frmT.TempID = intTempID;

					base.OpenEditDialog(frmT, (System.Data.DataTable)this.grdDateTemp.DataSource);
					PopulateGrid();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.ExceptionOnly),
								AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdDateTemp_DeleteClick()
		{
			try
			{
				((System.Data.DataTable)grdDateTemp.DataSource).TableName = "DegreeDate";
				// The line above renames the bound table to DegreeDate right before this call, so
				// the delete XML is built from the table under that name.
				string strDeleteXML = grdDateTemp.GetDeleteXML();
				RemoteObjects.Invoke<ICompany>(
						delegate (ICompany company)
						{
							company.DeleteTempature(strDeleteXML);
						}
					);

				PopulateGrid();
			}
			catch (FacadeException ex)
			{
				// A FacadeException shows its own message and still refreshes the grid; the
				// general catch below shows the message only.
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				PopulateGrid();
			}
			catch (Exception ex)
			{
				MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.ExceptionOnly),
								AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Method to apply the grid style
		/// </summary>
		private void ApplyGridStyle()
		{
			System.Windows.Forms.DataGridTableStyle GridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			// Must equal the TableName given to the fetched table ("DegreeDate"), because the
			// WinForms DataGrid applies a table style only to the table whose name matches
			// MappingName.
			GridTableStyle1.MappingName = "DegreeDate";
			GridTableStyle1.RowHeadersVisible = false;

			NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn grdDateTemp_CurrentDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
			grdDateTemp_CurrentDate.MappingName = "CurrentDate";
			grdDateTemp_CurrentDate.HeaderText = "Date";
			grdDateTemp_CurrentDate.Width = 59;
			GridTableStyle1.GridColumnStyles.Add(grdDateTemp_CurrentDate);

			NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn grdDateTemp_Average = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
			grdDateTemp_Average.MappingName = "AverageTemp";
			grdDateTemp_Average.HeaderText = "Average Temp";
			grdDateTemp_Average.Width = 83;
			GridTableStyle1.GridColumnStyles.Add(grdDateTemp_Average);

			NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn grdDateTemp_Max = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
			grdDateTemp_Max.MappingName = "MaximumTemp";
			grdDateTemp_Max.HeaderText = "Maximum Temp";
			grdDateTemp_Max.Width = 85;
			GridTableStyle1.GridColumnStyles.Add(grdDateTemp_Max);

			NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn grdDateTemp_Min = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
			grdDateTemp_Min.MappingName = "MinimumTemp";
			grdDateTemp_Min.HeaderText = "Minimum Temp";
			grdDateTemp_Min.Width = 83;
			GridTableStyle1.GridColumnStyles.Add(grdDateTemp_Min);

			this.grdDateTemp.BuildDataSourceFromGridStyle(GridTableStyle1);
		}

		#region NordabexBaseSetupForm members

		/// <summary>
		/// Applies the grid style and loads the temperatures
		/// </summary>
		public override void FormLoad()
		{
			try
			{
				// The style is applied before the first bind, so the rows loaded next appear in
				// the four styled columns.
				this.ApplyGridStyle();
				this.PopulateGrid();
			}
			catch (Exception ex)
			{
				MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.ExceptionOnly),
								AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// performs the opeartion of binding data to the grids
		/// </summary>
		private void PopulateGrid()
		{
			// Rows and average are fetched by two separate remote calls, both using the current
			// picker values.
			this.SetTemperaturesForDateRange();
			this.SetTemperatureAverageForDateRange();
		}

		private void SetTemperaturesForDateRange()
		{
			// On first load the range is the current month: From is day 1, and To is day 1 of next
			// month minus one day, e.g. the 30th in a 30-day month.
			System.Data.DataTable dt = RemoteObjects.Invoke<ICompanyUtils, System.Data.DataTable>(delegate (ICompanyUtils cu)
			{
				return cu.FetchTemperaturesForDateRange(
							NORDABEXInit.CompanyID, this.ldpFrom.DatePickerValue, this.ldpTo.DatePickerValue);
			});
			// Renamed so the table matches the "DegreeDate" style from ApplyGridStyle; the new
			// table then replaces the grid's DataSource.
			dt.TableName = "DegreeDate";
			this.grdDateTemp.DataSource = dt;
		}

		private void SetTemperatureAverageForDateRange()
		{
			decimal dcAverage = RemoteObjects.Invoke<ICompanyUtils, decimal>(delegate (ICompanyUtils cu)
			{
				// Unlike the row fetch, no company ID is passed here, so the average is not
				// limited to NORDABEXInit.CompanyID by this call.
				return cu.FetchTemperatureAverageForDateRange(
					this.ldpFrom.DatePickerValue, this.ldpTo.DatePickerValue);
			});
			// Uses decimal.ToString with the current culture, so the decimal separator follows the
			// user's locale.
			ltgAverage.TextBoxText = dcAverage.ToString();
			// Disabled on every refresh, so the average box is only for display.
			ltgAverage.EnableControl(false);
		}
		#endregion

		#region EventHandler

		/// <summary>
		/// Each date change runs both remote fetches again.
		/// </summary>
		private void ldpFrom_DatePickerValueChanged(object sender, EventArgs e)
		{
			this.PopulateGrid();
		}

		private void ldpTo_DatePickerValueChanged(object sender, EventArgs e)
		{
			this.PopulateGrid();
		}
		#endregion
		#endregion
	}
}
