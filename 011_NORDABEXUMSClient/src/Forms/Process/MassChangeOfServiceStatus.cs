/*
 * Runs a mass change of service status over the accounts picked by the limit options. PreLoadData
 * loads the limit options from the server and fills the service combo, and each later limit change
 * refills it. Process sends the limits plus the chosen service to the server, shows the matching
 * utilities in MassChangeOfServiceDetails, and submits only the rows marked Selected.
 * GetTotalRecords and QueryStatus are the polling hooks for the server process. OnProcessComplete
 * shows a report of any error records, sorted by account number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ReportName = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;
using LimitOptionChangedEventArgs = NORDABEX.UMS.FWK.UI.LimitOptionChangedEventArgs;

namespace NORDABEX.UMS.Client.Forms.Process
{
	public partial class MassChangeOfServiceStatus : BaseLimitOptions
	{
	    /// <summary>
	    /// Service list for the current limit options; it is replaced each time PrePopulateService
	    /// runs.
	    /// </summary>
	    private DataTable dtbService;
        /// <summary>
        /// Report form kept in a field; a new one is created only when the finished process returns
        /// error records.
        /// </summary>
        private NordabexReportBaseForm objReportBase;

	    public MassChangeOfServiceStatus()
		{
			InitializeComponent();			
		}

		/// <summary>
		/// Calls Remote function to get the dataset
		/// Gets the CompanyID
		/// Preload the Forms data
		/// </summary>
		public override bool PreLoadData()
		{
			
			try
			{
				var dstPrePopulate = RemoteObjects.Invoke<ICommonUtils, DataSet>((objCommonUtils) =>
				{
					return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
				});

				//Initalize Limit Options UC
				PreloadBaseLimitData(dstPrePopulate);

				// Subscribed after the base limit data is loaded, so each limit change refills the
				// service combo from the new limits.
				LimitOptionChanged += MassChangeOfServiceStatus_LimitOptionChanged;

				//Prepopulate the service dropdown.
				PrePopulateService();
				// Returns true only if every remote call above succeeds; either catch shows the
				// error and returns false.
				return true;
			}
			catch (FacadeException exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.REMOTING_WITH_ARGS), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		private void PrePopulateService()
		{
		    this.dtbService = RemoteObjects.Invoke<ICompanyUtils, DataTable>((objCompanyUtils) =>
		    {
		        // Filters services by the current limit options XML, so this must run after
		        // PreloadBaseLimitData has set them up.
		        return objCompanyUtils.GetDistinctService(GetLimitOptions(true).GetXml());
		    });

		    this.lcgService.Bind(this.dtbService, "Service", "ServiceID");
		    // Leaves no service preselected, so the user has to choose one in this mandatory
		    // combo.
		    this.lcgService.ComboBoxSelectedIndex = -1;
		}

		public override int Process()
		{
		    int intProcessRecords = 0;
		    try
		    {
		        // Stays false unless at least one selected row is sent to the server below.
		        this.WillProcess = false;

		        // Works on a copy, so adding tblService does not change the dataset that
		        // GetLimitOptions returned.
		        var dstUtilityLimits = GetLimitOptions(true).Copy();
		        var dtbTempService = new DataTable("tblService");

                dtbTempService.Columns.Add("ServiceID", typeof(int));

                DataRow drwService = dtbTempService.NewRow();

                // Convert.ToInt32 of a null selection gives 0, so with no service chosen the
                // server receives ServiceID 0.
                drwService["ServiceID"] = Convert.ToInt32(this.lcgService.ComboBoxSelectedValue);
                dtbTempService.Rows.Add(drwService);
                dstUtilityLimits.Tables.Add(dtbTempService);

		        var dtbUtility = RemoteObjects.Invoke<IProcessUtils, DataTable>((objProcessUtils) =>
		        {
                    return objProcessUtils.ListUtilitiesForMassChange(dstUtilityLimits.GetXml());
		        });

		        // An empty or null result shows a message and returns 0 without opening the
		        // dialog.
		        if (dtbUtility == null || dtbUtility.Rows.Count == 0)
		        {
		            MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.NO_ACCOUNTS_FOR_UPDATE), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		            return intProcessRecords;
		        }
		        using (var frmDetails = new MassChangeOfServiceDetails())
		        {
		            frmDetails.Text = Text + " - " + this.lcgService.ComboBoxText.Trim();
		            frmDetails.ServiceID = Convert.ToInt32(this.lcgService.ComboBoxSelectedValue);
		            frmDetails.GridSource = dtbUtility;
		            // The dialog gets its own copy of the limit options.
		            frmDetails.LimitOptions = GetLimitOptions(true).Copy();

		            if (frmDetails.ShowDialog(this) == DialogResult.OK)
		            {
		                DataSet dstProcessRec = new DataSet();
		                // Reads the Selected column of dtbUtility after the dialog closes with OK;
		                // if no row has the value 1, nothing is sent and the method returns 0.
		                DataRow[] drwRows = dtbUtility.Select("Selected = 1");
		                if (drwRows.Length > 0)
		                {
		                    this.WillProcess = true;
		                    // Clone copies only the schema, so DateTimeMode can still be changed
		                    // before any rows are imported.
		                    var dtbProcessRec = dtbUtility.Clone();
		                    // Unspecified writes DateServiceOn to XML with no time zone offset.
		                    dtbProcessRec.Columns["DateServiceOn"].DateTimeMode = DataSetDateTime.Unspecified;

		                    foreach (DataRow drwTemp in drwRows)
		                    {
		                        dtbProcessRec.ImportRow(drwTemp);
		                    }
		                    dstProcessRec.Tables.Add(dtbProcessRec);
		                    intProcessRecords = RemoteObjects.Invoke<IProcess, int>((objProcess) =>
		                    {
		                        return objProcess.ProcessMassChangeOfServiceStatus(dstProcessRec.GetXmlWithSchema());
		                    });
		                }
		            }
		        }
		    }
		    catch (FacadeException exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.REMOTING_WITH_ARGS), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// The server's record count, or 0 after a cancel, an empty selection or an exception.
			return intProcessRecords;
		}

		private void MassChangeOfServiceStatus_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
		{
			PrePopulateService();
		}

		/// <summary>
		/// Passes 0 as the first argument; after an error it shows the message and returns 0.
		/// </summary>
		protected override int GetTotalRecords(int processID)
		{
		    try
			{
				return RemoteObjects.Invoke<IProcess, int>((objProcess) =>
				{
					return objProcess.TotalRecords(0, processID);
				});
			}
			catch (FacadeException exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.REMOTING_WITH_ARGS), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return 0;
		}

		/// <summary>
		/// Same pattern as GetTotalRecords: 0 as the first argument, and 0 returned after any
		/// error.
		/// </summary>
		protected override int QueryStatus(int processID)
		{
		    try
			{
				return RemoteObjects.Invoke<IProcess, int>((objProcess) =>
				{
					return objProcess.QueryStatus(0, processID);
				});
			}
			catch (FacadeException exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.REMOTING_WITH_ARGS), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return 0;
		}

		protected override void OnProcessComplete(int processID)
		{
		    try
			{
				var dtbErrorRecords = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
				{
					return objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID);
				});

				// The report is built only when error records exist; a clean run shows nothing.
				if (dtbErrorRecords != null && dtbErrorRecords.Rows.Count > 0)
				{
					//Add the  Records to dataset
					DataSet dstErrorRecords = new DataSet();

					//Create a new reporting form
					objReportBase = new NordabexReportBaseForm(true);

					//Create a new table for report binding
					DataTable dtbReportSource = dtbErrorRecords.Clone();

					//Loop through source datatable, add all the records to new datatable
					foreach (DataRow drTemp in dtbErrorRecords.Select("", "AccountNo"))
					{
						// Rows are imported in the AccountNo order given by Select, so the report
						// lists errors sorted by account number.
						dtbReportSource.ImportRow(drTemp);
					}
					dstErrorRecords.Tables.Add(dtbReportSource.Copy());
										
					//Get formula for the report
					DataSet dstLimitDetails = GetLimitOptions(true).Copy();
					DataTable dtbSortBy = new DataTable("SortBy");
					if (!dtbSortBy.Columns.Contains("OrderBy"))
						dtbSortBy.Columns.Add("OrderBy", typeof(string));
					if (!dtbSortBy.Columns.Contains("OrderByDisplay"))
						dtbSortBy.Columns.Add("OrderByDisplay", typeof(string));
					dtbSortBy.Rows.Clear();
					DataRow drwSortBy = dtbSortBy.NewRow();
					drwSortBy["OrderBy"] = "AccountNo";
					drwSortBy["OrderByDisplay"] = "Account No.";
					dtbSortBy.Rows.Add(drwSortBy);
					// Adds the single AccountNo sort row only if the copied limit details do not
					// already have a SortBy table.
					if (!dstLimitDetails.Tables.Contains(dtbSortBy.TableName))
						dstLimitDetails.Tables.Add(dtbSortBy);

					// Opens the error report for viewing, using the company's report document for
					// this process.
					objReportBase.GenerateReport(ControlEnumerations.ReportAction.View, dstErrorRecords, Utilities.GetReportDocument((int)ReportName.MASSCHANGE_SERVICESTATUS, NORDABEXInit.CompanyID, 0), dstLimitDetails);
				}
			}
			catch (FacadeException exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.REMOTING_WITH_ARGS), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
