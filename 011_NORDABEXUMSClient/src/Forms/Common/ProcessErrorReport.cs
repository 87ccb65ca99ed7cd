/*
 * Shows a read-only grid of process errors handed in through ErrorRecords. PreLoadData builds a
 * column style keyed to the table's name and then binds the grid to that table. ErrorRecords must
 * be set before PreLoadData runs, because it reads TableName.
 */
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;


namespace NORDABEX.UMS.Client.Forms.Common
{
	/// <summary>
	/// This is the process error report form
	/// </summary>
	public class ProcessErrorReport : NordabexBaseSetupForm
	{
		#region Datamembers

		private NordabexGroupBox		grpProcessErrors;
		private NordabexDataGridBaseEx	grdErrorReport;
		/// <summary>
		/// Supplied by the caller and bound directly, without a copy.
		/// </summary>
		private DataTable dtbErrorRecords;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
		
		#region Constructor


		/// <summary>
		/// Constructor
		/// </summary>
		public ProcessErrorReport()
		{
			InitializeComponent();

		}
		#endregion


		#region  Dispose
		
		/// <summary>
		/// Overiding Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Designer Generated Code
		
		/// <summary>
		/// This is required method for Designer support for Initialising 
		/// components- do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpProcessErrors = new NordabexGroupBox(this.components);
			this.grdErrorReport = new NordabexDataGridBaseEx(this.components);
			this.grpProcessErrors.SuspendLayout();
			this.grdErrorReport.BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(409, 252);
			this.btnClose.Name = "btnClose";
			// 
			// grpProcessErrors
			// 
			this.grpProcessErrors.Controls.Add(this.grdErrorReport);
			this.grpProcessErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpProcessErrors.Location = new System.Drawing.Point(10, 20);
			this.grpProcessErrors.Name = "grpProcessErrors";
			this.grpProcessErrors.Size = new System.Drawing.Size(474, 222);
			this.grpProcessErrors.TabIndex = 1;
			this.grpProcessErrors.TabStop = false;
			this.grpProcessErrors.Text = "Process Error Report";
			// 
			// grdErrorReport
			// 
			this.grdErrorReport.CaptionVisible = false;
			this.grdErrorReport.DataMember = "";
			this.grdErrorReport.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdErrorReport.Location = new System.Drawing.Point(10, 20);
			this.grdErrorReport.Name = "grdErrorReport";
			this.grdErrorReport.Position = -1;
			this.grdErrorReport.PrimaryKey = null;
			this.grdErrorReport.ReadOnly = true;
			this.grdErrorReport.RowHeadersVisible = false;
			this.grdErrorReport.Size = new System.Drawing.Size(454, 192);
			this.grdErrorReport.TabIndex = 0;
			// 
			// ProcessErrorReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(494, 282);
			this.Controls.Add(this.grpProcessErrors);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "ProcessErrorReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Process Error Report";
			this.Controls.SetChildIndex(this.grpProcessErrors, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.grpProcessErrors.ResumeLayout(false);
			this.grdErrorReport.EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region NordabexBaseForm methods
		/// <summary>
		/// Method to Populate grid
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()
		{
			// A DataGrid applies a table style only when its MappingName equals the bound table's
			// name, and the style is added before binding so it is in place on the first display.
			ApplyGridStyle(dtbErrorRecords.TableName);
			grdErrorReport.DataSource = dtbErrorRecords;

			// The base class result is passed through unchanged.
			return base.PreLoadData();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Accessor method to get or set error records
		/// </summary>
		public DataTable ErrorRecords
		{
			set	
			{
				dtbErrorRecords = value;
			}
			get
			{
				return dtbErrorRecords;
			}
		}
		#endregion

		#region DataModule methods
		/// <summary>
		/// Method to set Gridstyle
		/// </summary>
		/// <param name="mappingName"></param>
		private void ApplyGridStyle(string mappingName)
		{
			// Builds four string columns for account number, location number, meter serial number
			// and error message, all with empty header text. The widths total 70+70+110+340 = 590
			// pixels, which is wider than the 454-pixel grid.
			DataGridTableStyle newGridTableStyle = new DataGridTableStyle();
			newGridTableStyle.MappingName = mappingName;
			newGridTableStyle.RowHeadersVisible = false;

			DataGridStringColumn colAccountNo = new DataGridStringColumn();
			colAccountNo.MappingName = "AccountNo";
			colAccountNo.HeaderText = "";
			colAccountNo.Width = 70;
			newGridTableStyle.GridColumnStyles.Add(colAccountNo);

			DataGridStringColumn colLocationNo = new DataGridStringColumn();
			colLocationNo.MappingName = "LocationNo";
			colLocationNo.HeaderText = "";
			colLocationNo.Width = 70;
			newGridTableStyle.GridColumnStyles.Add(colLocationNo);

			DataGridStringColumn colMeterNo = new DataGridStringColumn();
			colMeterNo.MappingName = "SerialNo";
			colMeterNo.HeaderText = "";
			colMeterNo.Width = 110;
			newGridTableStyle.GridColumnStyles.Add(colMeterNo);

			DataGridStringColumn colMessageFlag = new DataGridStringColumn();
			colMessageFlag.MappingName = "ErrorMsg";
			colMessageFlag.HeaderText = "";
			colMessageFlag.Width = 340;
			newGridTableStyle.GridColumnStyles.Add(colMessageFlag);

			// Each call adds one more style, so this is meant to run only once for a given mapping
			// name.
			grdErrorReport.TableStyles.Add(newGridTableStyle);
		}
		#endregion
	}
}
