using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ReportName = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;

namespace NORDABEX.UMS.Client.Forms.Process
{
	using Common = NORDABEX.UMS.Client.Common;
	/// <summary>
	/// Makes the selected locations inactive.
	/// </summary>
	public partial class MassInactivateLocations : BaseLimitOptions
	{
        private int intTotalRecords;

        public MassInactivateLocations()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Call Remote function to get the dataset.
		/// Get the companyID.
		/// Preload the forms data.
		/// </summary>
		public override bool PreLoadData()
		{
			// This must be set before base.PreLoadData runs, because the base form drives the
			// process through ProcessButton.
			base.ProcessButton = btnProcess;
			
			//Call the method from the shared layer to get the dataset.
		    var dstPrePopulate = RemoteObjects.Invoke<ICommonUtils, DataSet>((objCommonUtils) =>
		    {
		        return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
		    });
            //Initalize Limit Options UC
            base.PreloadBaseLimitData(dstPrePopulate);
			// Unlike the service status form, remote errors are not caught here and go to the
			// caller.
			return base.PreLoadData();
		}

		public override int Process()
		{
		    base.WillProcess = false;
			DataSet dtsLimits = GetLimitOptions(true);

			//Call the business layer to determine if there's any records to process.
		    var dtbUserForInactivation = RemoteObjects.Invoke<IProcessUtils, DataTable>((objProcessUtils) =>
		    {
		        return objProcessUtils.ListLocationsForInactivation(dtsLimits.GetXml());
		    });

			if (dtbUserForInactivation == null || dtbUserForInactivation.Rows.Count == 0) 
			{
				string strMessage = Globalization.GetMessage(ClientExceptionName.NO_ACCOUNTS_FOR_UPDATE);
				MessageBox.Show(this, strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Returns whatever the base form gives when there is no work, with WillProcess
				// left false.
				return base.Process();
			}

            string strProcessLocations = null;

			//Get the formula for the SortBy
		    string strSortBy = Common.Utilities.GetLimitDetails(dtsLimits, lcgLimitOptions.ComboBoxText);

			// The sort text is passed in so the selection dialog can show it.
			using(MakeLocationsInactive frmUIUsers = new MakeLocationsInactive(dtbUserForInactivation, strSortBy)) 
			{ 
				if(frmUIUsers.ShowDialog(this) == DialogResult.OK) 
				{
                    // The process runs only when the dialog is closed with OK; a cancel falls
                    // through to the base result.
                    base.WillProcess = true;
                    strProcessLocations = frmUIUsers.SelectedXml;

					return RemoteObjects.Invoke<IProcess, int>((objProcess) =>
					{
						return objProcess.ProcessMakeLocationsInactive(strProcessLocations);
					});
				}
			}
			return base.Process();
		}

		

		#region BaseProcess Methods

		/// <summary>
		/// Gets the total number of records of the process.
		/// </summary>
		/// <returns>int total Records</returns>
		protected override int GetTotalRecords(int processID)
		{
			// The total is kept so OnProcessComplete can work out how many records succeeded.
			intTotalRecords = RemoteObjects.Invoke<IProcess, int>((objProcess) =>
			{
				return objProcess.TotalRecords(NORDABEXInit.SessionID, processID);
			});

			return intTotalRecords;
		}

		protected override int QueryStatus(int processID)
		{
			return RemoteObjects.Invoke<IProcess, int>((objProcess) =>
			{
				return objProcess.QueryStatus(NORDABEXInit.SessionID, processID);
			});
		}

		/// <summary>
		/// When the process is complete, check for error records.
		/// </summary>
		/// <param name="processID">process ID of current process</param>
		protected override void OnProcessComplete(int processID)
		{
		    var dtbErrorRecords = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
		    {
		        return objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID);
		    });

			if( dtbErrorRecords != null && dtbErrorRecords.Rows.Count > 0)
			{
				// With 10 records and 3 errors the message shows 10, 7 and 3; when every record
				// failed no count is shown, only the report.
				if(intTotalRecords > dtbErrorRecords.Rows.Count)
				{
					var strMessage = Globalization.GetMessage(ClientExceptionName.ERRORS_OCCURED_NOT_ALL_RECORDS_WERE_PROCESSED);
					strMessage = string.Format(strMessage, intTotalRecords, intTotalRecords - dtbErrorRecords.Rows.Count, dtbErrorRecords.Rows.Count);
					MessageBox.Show(this, strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				//Add the error records to dataset
				DataSet dstErrors = new DataSet();
				// This table came from the remote call, so it is added directly and not copied.
				dstErrors.Tables.Add(dtbErrorRecords);
			    DataSet dstlimitDetails = GetLimitOptions(true);
			    NordabexReportBaseForm frmCrystalReportForm = new NordabexReportBaseForm();
				frmCrystalReportForm.GenerateReport(ControlEnumerations.ReportAction.View, dstErrors, Utilities.GetReportDocument((int)ReportName.MassInactivateLocations, NORDABEXInit.CompanyID, 0), dstlimitDetails);
				return;
			}
			var strRecords = Globalization.GetMessage(ClientExceptionName.RECORDS_WERE_SUCCESSFULLY_PROCESSED);
			strRecords = string.Format(strRecords, intTotalRecords);
			// A clean run shows the success message with the total, using the error icon.
			MessageBox.Show(this, strRecords, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion
	}
}
