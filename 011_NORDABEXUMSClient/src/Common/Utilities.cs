using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Xml.XPath;
using Microsoft.Win32;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;

namespace NORDABEX.UMS.Client.Common
{
	public sealed class Utilities
	{
        private static int intReportQueryID = 0;
        private static int reportID = 0;
        private static int reportListID = 0;
        private static string reportName;

        #region properties

        public static int ReportQueryID
        {
            get
            {
                return intReportQueryID;
            }
            set
            {
                intReportQueryID = value;
            }
        }

        public static int ReportID
        {
            get
            {
                return reportID;
            }
        }

        public static int ReportListID
        {
            get
            {
                return reportListID;
            }
        }

        public static string ReportName
        {
            get
            {
                return reportName;
            }
        }

        #endregion properties

        public string GetXMLValue(XPathNavigator inXPathNav, string inElement)
		{
			XPathNodeIterator nodeIterator = inXPathNav.Select(inElement);
			nodeIterator.MoveNext(); // move to first node
			if (nodeIterator.Count > 0) // value exists
				return nodeIterator.Current.Value;
			else
				return null;
		}

        #region Methods

        public static CrystalDecisions.CrystalReports.Engine.ReportDocument GetReportDocument(int reportTypeID, int companyID)
        {
            return GetReportDocument(reportTypeID, companyID, 0, null);
        }

        public static CrystalDecisions.CrystalReports.Engine.ReportDocument GetReportDocument(int reportTypeID, int companyID,
            int reportView)
        {
            return GetReportDocument(reportTypeID, companyID, reportView, null);
        }

        public static CrystalDecisions.CrystalReports.Engine.ReportDocument GetReportDocument(int reportTypeID, int companyID,
            int reportView, Form owner)
        {
            var reportData = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IReport, DataTable>(x => x.GetReportDocumentName2(reportTypeID, companyID, reportView, AccessManager.UserIDNo));   
            return GetReportDocument(reportData, owner);
        }

        public static CrystalDecisions.CrystalReports.Engine.ReportDocument GetReportDocument(DataTable reportData)
        {
            return GetReportDocument(reportData, null);
        }

        /// <summary>
        /// Resolves the report file for the first row of reportData and returns a loaded document,
        /// or null when the user cancels selection or no file is available. Sets the static
        /// ReportName, ReportListID and ReportQueryID as side effects, so concurrent callers share
        /// them.
        /// </summary>
        public static CrystalDecisions.CrystalReports.Engine.ReportDocument GetReportDocument(DataTable reportData, Form owner)
        {
            reportName = null;
            bool booIsSystem = false;
            int reportView = 0;
            int intReportTypeID = 0;
            bool booValidReportNamein_Tbl_AMS_ReportTypeInstances = false;
            bool booReportFileAvailable = false;
            CrystalDecisions.CrystalReports.Engine.ReportDocument crDocument = null;
            string strClientReportPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Reports\");
            byte[] reportBytes = null;

            // The first row is read before the Rows.Count check below, so an empty table throws
            // here; callers must pass at least one row.
            reportListID = (int)reportData.Rows[0]["ReportListID"];

            if (reportData.Rows.Count != 0)
            {
                intReportTypeID = Convert.ToInt32(reportData.Rows[0]["ReportTypeID"].ToString());
                reportView = Convert.ToInt32(reportData.Rows[0]["reportView"].ToString());
            }

            // A non-empty ReportFileName means the name comes from the table as stored; otherwise
            // a report is picked and a view suffix may be added.
            if ((string)reportData.Rows[0]["ReportFileName"] != string.Empty)
            {
                //If values for a report existing in Tbl_AMS_ReportTypeInstances then we have to store those values in local file.
                reportName = reportData.Rows[0]["ReportFileName"].ToString();
                booIsSystem = Convert.ToBoolean(reportData.Rows[0]["IsSystem"]);
                if (reportData.Rows[0]["ReportQueryID"] != DBNull.Value)
                {
                    intReportQueryID = Convert.ToInt32(reportData.Rows[0]["ReportQueryID"].ToString());
                }

                booValidReportNamein_Tbl_AMS_ReportTypeInstances = true;
            }
            else
            {
                //User does not have values for a report existing in Tbl_AMS_ReportTypeInstances then we have to select a report.
                var reportListDetail = RemoteObjects.Invoke<IReport, DataTable>( r => r.GetReportListDetail(intReportTypeID));
                // Only a single detail row is taken without asking, and only when ReportListID
                // from the first row is non-zero; any other case shows the selection form.
                if (reportListDetail.Rows.Count == 1 && ReportListID != 0)
                {
                    reportName = reportListDetail.Rows[0]["ReportFileName"].ToString();
                    booIsSystem = (bool)reportListDetail.Rows[0]["IsSystem"];

                    if (reportListDetail.Rows[0]["ReportQueryID"] != System.DBNull.Value)
                    {
                        intReportQueryID = (int)reportListDetail.Rows[0]["ReportQueryID"];
                    }
                }
                else
                {
                    //select the report using form
                    NORDABEX.UMS.Client.Forms.Reports.ReportFormSelection objReportFormSel = new NORDABEX.UMS.Client.Forms.Reports.ReportFormSelection();
                    objReportFormSel.ReportID = intReportTypeID;
                    if (owner != null)
                    {
                        objReportFormSel.Owner = owner;
                        // With an owner the dialog is shown through InvokeExpression on the owner,
                        // so the call reaches the owner's thread.
                        owner.InvokeExpression<DialogResult>(() => objReportFormSel.ShowDialog());
                    }
                    else
                    {
                        objReportFormSel.Owner = NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI.ActiveMdiChild as Form;
                        objReportFormSel.ShowDialog();
                    }

                    if (objReportFormSel.DialogResult == DialogResult.OK)
                    {
                        reportName = objReportFormSel.ReportName;
                        booIsSystem = objReportFormSel.IsSystem;
                        intReportQueryID = objReportFormSel.ReportQueryID;
                        reportListID = objReportFormSel.ReportListID;
                    }
                    else
                    {
                        // Cancelling the selection form ends the load with null and leaves
                        // reportName as chosen so far.
                        return null;
                    }
                }

                // append S (Summary), C (Condensed), or D (Detail) Report Type to Report Name
                string reportExtension = System.IO.Path.GetExtension(ReportName);
                // The name without extension, e.g. "Bills.rpt" gives ".rpt" and "Bills".
                string reportNameWOExtension = ReportName.Substring(0, ReportName.Length - reportExtension.Length);

                // Takes the last three characters, so a base name shorter than three characters
                // throws here.
                string reportNameSuffix = reportNameWOExtension.Substring(reportNameWOExtension.Length - 3);

                if (reportNameSuffix == "SMR" || reportNameSuffix == "DTL" || reportNameSuffix == "CND")
                {
                    booValidReportNamein_Tbl_AMS_ReportTypeInstances = true;
                }
                else
                {
                    booValidReportNamein_Tbl_AMS_ReportTypeInstances = false;
                }

                // The suffix is added only when a view is requested and the name does not already
                // end in SMR, DTL or CND. For example view 3 turns "Bills.rpt" into
                // "BillsDTL.rpt". Views other than 1, 2 or 3 leave the name unchanged.
                if (reportView > 0 && !booValidReportNamein_Tbl_AMS_ReportTypeInstances)
                {
                    System.Text.StringBuilder reportNameSuffixBldr = new System.Text.StringBuilder();
                    reportNameSuffixBldr.Append(reportNameWOExtension);

                    switch (reportView)
                    {
                        case 2:
                            reportNameSuffixBldr.Append("CND");
                            break;
                        case 3:
                            reportNameSuffixBldr.Append("DTL");
                            break;
                        case 1:
                            reportNameSuffixBldr.Append("SMR");
                            break;
                    }

                    reportName = reportNameSuffixBldr + reportExtension;
                }
            }

            if (!booIsSystem)
            {
                // Custom reports are checked on the server for the given view; when found, the
                // server's file name replaces the local one.
                var administration = RemoteObjects.Invoke<IAdministration, Shared.Models.Admin.CustomReportExistence>(objAdmin
                    => objAdmin.FileExistsinServer(ReportName, reportView));

                if (administration.Exists)
                {
                    reportName = administration.FileName;
                }
                else if (!administration.Exists && reportView == 0) //default view with name specified as summary, detail or condensed
                {
                    string longReportPath = ReportName + ".rpt";
                    var files = System.IO.Directory.GetFiles(strClientReportPath, longReportPath);
                    if (files.Length != 0)
                    {
                        var reportNameArr = files[0].Split('\\');
                        int length = reportNameArr.Length;
                        if (length > 0)
                        {
                            reportName = reportNameArr[length - 1].ToString();
                        }
                    }
                    else
                    {
                        string shortReportPath = ReportName + "*.rpt";
                        files = System.IO.Directory.GetFiles(strClientReportPath, shortReportPath);
                        if (files.Length != 0)
                        {
                            var reportNameArr = files[0].Split('\\');
                            int length = reportNameArr.Length;
                            if (length > 0)
                            {
                                reportName = reportNameArr[length - 1].ToString();
                            }
                        }
                    }
                }

                //CR 2128 start
                if (System.IO.File.Exists(strClientReportPath + ReportName))
                {
                    reportBytes = RemoteObjects.Invoke<IAdministration, byte[]>(objAdmin =>
                        objAdmin.DownloadCustomReport(ReportName, System.IO.File.GetLastWriteTime(strClientReportPath + ReportName)));
                }
                else
                {
                    reportBytes = RemoteObjects.Invoke<IAdministration, byte[]>(objAdmin => objAdmin.DownloadCustomReport(ReportName, DateTime.MinValue));
                }
                
                if (null != reportBytes)
                {
                    try
                    {
                        string fullReportFileName = System.IO.Path.Combine(strClientReportPath, ReportName);
                        bool fileExisted = System.IO.File.Exists(fullReportFileName);

                        // The read-only flag is cleared first because WriteAllBytes on a read-only
                        // file throws.
                        if (fileExisted 
                            && (System.IO.File.GetAttributes(fullReportFileName) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                            System.IO.File.SetAttributes(fullReportFileName, System.IO.FileAttributes.Normal);
                        System.IO.File.WriteAllBytes(fullReportFileName, reportBytes);
                        // Access rights are set only on a file this call created, leaving the
                        // rights of an existing file as they were.
                        if (!fileExisted)
                            NORDABEX.UMS.SDK.Common.Utils.SharedUtilities.SetWorldFullFileAccessControl(fullReportFileName);
                        booReportFileAvailable = true;
                    }
                    catch (System.IO.IOException e)
                    {
                        Publisher.Publish(new Exception(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.SpecialSecurityPermissionSetFailed), e));
                        // The failure is published with a permission message and then rethrown, so
                        // callers see the original IOException.
                        throw;
                    }
                }
                // The resolved name is written back to the caller's table so later calls use it
                // directly.
                reportData.Rows[0]["ReportFileName"] = ReportName.ToString();
                //CR 2128

                if (booReportFileAvailable == false && !System.IO.File.Exists(strClientReportPath + ReportName))
                {
                    System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI,
                    Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.ClientReportFileNotFound), "Reports", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    booReportFileAvailable = true;
                }
            }
            else
            {
                booReportFileAvailable = true;
            }

            if (booReportFileAvailable && ReportName != "")
            {
                if (booIsSystem)
                {
                    // System reports are compiled classes. The name is tried as a full type name
                    // first, then inside the assembly that holds the report types. An unknown
                    // name makes CreateInstance throw on a null type.
                    System.Type objReportClass = System.Type.GetType(ReportName);
                    if (objReportClass == null)
                    {
                        objReportClass = typeof(NORDABEX.UMS.Shared.Reports.SharedReportingUtils).Assembly.GetType("NORDABEX.UMS.Client.Reports." + ReportName);
                    }

                    crDocument = (CrystalDecisions.CrystalReports.Engine.ReportDocument)Activator.CreateInstance(objReportClass);
                }
                else
                {
                    // From here on reportName holds the full path, so ReportName no longer refers
                    // to the bare file name.
                    reportName = strClientReportPath + ReportName;

                    var reportExtension = System.IO.Path.GetExtension(ReportName);

                    // Word templates (.dot and .dotx) are loaded as a mail merge document using
                    // their merge fields. Every other extension is loaded by Crystal Reports.
                    if (String.Equals(reportExtension, ".dot",
                        StringComparison.OrdinalIgnoreCase)
                        || String.Equals(reportExtension, ".dotx",
                        StringComparison.OrdinalIgnoreCase))
                    {
                        var reportMergeFields = NORDABEX.UMS.Client.Common.Utils.ReportingUtils.ReadMSWordTemplate(reportName);
                        crDocument = new NORDABEX.UMS.FWK.UI.ReportMailMerge(reportName, reportMergeFields);
                    }
                    else
                    {
                        crDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        crDocument.Load(ReportName);
                    }
                }
            }
            return crDocument;
        }

		/// <summary>
		/// Searches for a customer or location
		/// </summary>
		/// <param name="SearchType">The type of the search to be done</param>
		/// <param name="SearchText">The data of the search to be done</param>
        /// <param name="OwnerForm">owner form for the search form</param>
		public static Shared.Models.Search.CustomerLocation.CustomerLocationResult SearchCustomerLocation(Shared.Models.Search.SearchType SearchType,
            string SearchText, System.Windows.Forms.IWin32Window OwnerForm)
		{
            return SearchCustomerLocation(SearchType, SearchText, Shared.Models.Search.SearchType.None, string.Empty, OwnerForm);
		}

		/// <summary>
		/// Searches for a customer or location
		/// </summary>
		/// <param name="SearchType">The type of the search to be done</param>
		/// <param name="SearchText">The data of the search to be done</param>
		/// <param name="AdditionalSearchType">Additional type of the search to be done</param>
		/// <param name="AdditionalSearchText">Additional data of the search to be done</param>
        /// <param name="OwnerForm">owner form for the search form</param>
		public static Shared.Models.Search.CustomerLocation.CustomerLocationResult SearchCustomerLocation(Shared.Models.Search.SearchType SearchType,
            string SearchText, Shared.Models.Search.SearchType AdditionalSearchType, string AdditionalSearchText, System.Windows.Forms.IWin32Window OwnerForm)
		{
            return Client.Common.Utils.SearchUtils.SearchCustomerLocation(SearchType, SearchText, AdditionalSearchType, AdditionalSearchText, OwnerForm);
		}

        #region Rates Module
        /// <summary>
        /// This static function checks if there exist another tier in tblTierDetail with same Tier No and Effective Date
        /// then return false else true.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="enmRDType"></param>
        /// <param name="source"></param>
        /// <param name="TeirDetail"></param>
        /// <returns></returns>
        public static bool IsUniqueTier(int mode, Client.Utils.Enumerations.RDType enmRDType, DataTable source, DataTable TeirDetail)
        {
            // The date is compared as short date text in the current culture, so EffectiveDate in
            // TeirDetail must match that format. In mode 2 the row itself is excluded by
            // RateDetailID so it does not count as its own duplicate.
            string strFilter = string.Format("TierNo = {0} AND  EffectiveDate = '{1}'", source.Rows[0]["TierNo"], ((DateTime)source.Rows[0]["EffectiveDate"]).ToShortDateString());
            if (mode == 2)
            {
                strFilter = string.Format("{0} AND RateDetailID <> {1}",
                    strFilter, source.Rows[0]["RateDetailID"]);
            }

            DataRow[] drRow = TeirDetail.Select(strFilter);

            // Any other row with the same tier number and date makes the tier not unique.
            if (drRow.Length > 0)
                return false;
            return true;

        }
        #endregion

        #region internal methods

        [System.Diagnostics.DebuggerStepThrough]
        /// <summary>
        /// Logs a business-intelligence action (where in the program, what was done, which window)
        /// with its time, so the use and speed of an action can be followed in the trace log.
        /// </summary>
        public static void BILogAction(BIActionEnum area, BIActionEnum action, IWin32Window within = null)
        {
            string windowName = (within as Control)?.Name ?? within?.GetType().Name ?? string.Empty;
            System.Diagnostics.Trace.WriteLine(string.Format("{0:o} BI {1}.{2} {3} user {4}", DateTime.Now, area, action, windowName, NORDABEXInit.UserIDNo));
        }

        public static bool IsOutlookInstalled()
        {
            try
            {
                RegistryKey rkOLPath;

                // Reads the CurVer ProgID, e.g. "Outlook.Application.10"; the part after the last
                // dot must be 11 or higher. A missing key or any error yields false.
                rkOLPath = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CurVer");
                if (rkOLPath != null)
                {
                    // If the default value is missing, "Outlook.Application.9" is used, which
                    // fails the version test.
                    object objValue = rkOLPath.GetValue("", "Outlook.Application.9");
                    rkOLPath.Close();
                    if (objValue != null)
                    {
                        string curVer = objValue.ToString();
                        if (curVer.Length > 2)
                        {          // e.g "Outlook.Application.10"
                            curVer = curVer.Substring(curVer.LastIndexOf('.') + 1);
                            try
                            {
                                if (Convert.ToDecimal(curVer) >= 11)
                                    return true;

                            }
                            catch { }
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Opens the work order interface through the company's externally managed work order provider
        /// </summary>
        /// <returns>returns true if the work order interface was launched from this call else returns false.</returns>
        public static bool OpenWorkOrderUsingInterface(bool canDoBatchMode)
        {
            var mdi = NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI;
            if (mdi == null)
                return false; // controls may invoke this method to open workorder interface before client is set up, test for null just in case

            // Returns false without contacting the server when the interface is not licensed.
            if (!LicensingManager.Instance.IsWorkOrderInterfaceLicensed)
                return false;

            //Get the active work order provider for the company - there can only be one or none
            var provider = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IWorkOrderService, WorkOrderProvider<object>>(service => 
                (WorkOrderProvider<object>)service.GetActiveProviderForCompany(AccessManager.CompanyID));
            // Only an externally managed provider is launched; with none or an internal one the
            // method returns false.
            if (provider != null && provider.IsManagedExternally)
            {
                try
                {
                    //If the work order provider is managed by a reference addin then use the addin control to load
                    //if there is an addin loaded it will launch otherwise client should do nothing
                    var workOrderManager = ServiceOrderClientManager.Instance;
                    var workOrderClient = workOrderManager.GetProvider(provider);

                    // Batch mode is used only when the caller allows it and the client implements
                    // the batch interface. Otherwise the normal launch is used.
                    if (canDoBatchMode && workOrderClient is IWorkOrderBatchClientProvider)
                    {
                        var batchClient = workOrderClient as IWorkOrderBatchClientProvider;
                        batchClient.LaunchApplicationBatchMode(NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI as System.Windows.Forms.IWin32Window, provider);
                        return true;
                    }

                    workOrderClient.LaunchApplication(mdi, provider);
                    return true;
                }
                catch (Exception exc)
                {
                    //failed to launch so notify caller that we failed
                    Publisher.Publish(exc);
                    // Launch errors are published and shown to the user, and the method returns
                    // false instead of throwing.
                    MessageBox.Show( Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.WorkOrderWindowCannotDisplayed), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the service control panel to edit a work order.
        /// </summary>
        public static void OpenEditAWorkOrder()
        {
            var mdi = NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI;
            if (mdi == null)
                return; // controls may invoke this method to open workorder interface before client is set up, test for null just in case

            mdi.ShowFormEx<NORDABEX.UMS.Client.Forms.Reports.ServiceControlPanel>(UMSActivity.EditAWorkOrder);
	    } 

        /// <summary>
        /// spawns a shell call to execute a .bat etc., UMS windows account requires sufficient file access permissions..
        /// </summary>
        public static void StartExternalProcess(string command)
        {
            try
            {
                // The command goes through the shell, so it may be a document or script path as
                // well as an executable.
                System.Diagnostics.Process.Start(command);
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                // Failures are published and shown using the work order message, and never thrown
                // to the caller.
                MessageBox.Show(Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.WorkOrderWindowCannotDisplayed),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a short text describing the selected limit. Tables are checked in this order:
        /// location, customer, then cycle, route or property. A null set or unknown tables give
        /// only the option text.
        /// </summary>
        public static string GetLimitDetails(DataSet dtsLimits, string strSelectedLimitOption)
        {
            var builder = new System.Text.StringBuilder();

            const string customerNo = "AccountNo",
                locationNumber = "LocationNo",
                cycle = "Cycle",
                route = "Route",
                propertyName = "PropertyName",
                customerTable = "tblCustomer",
                locationTable = "CustLoc",
                cycleTable = "tblCycle",
                routeTable = "tblRoute",
                propertyTable = "tblLocation";

            if (null == dtsLimits)
            {
                builder.Append(strSelectedLimitOption);
            }
            else
            {
                if (dtsLimits.Tables.Contains(locationTable))
                {
                    // Location limits produce e.g. "AccountNo:123 && LocationNo:45"; either part
                    // may be absent when its column is DBNull.
                    if (dtsLimits.Tables[locationTable].Rows[0]["AccountNo"] != DBNull.Value)
                        builder.AppendFormat("{0}:{1}", customerNo, dtsLimits.Tables[locationTable].Rows[0]["AccountNo"]);

                    if (dtsLimits.Tables[locationTable].Rows[0]["LocationNo"] != DBNull.Value)
                        if (builder.Length > 0)
                            builder.AppendFormat(" && {0}:{1}", locationNumber, dtsLimits.Tables[locationTable].Rows[0]["LocationNo"]);
                        else
                            builder.AppendFormat("{0}:{1}", locationNumber, dtsLimits.Tables[locationTable].Rows[0]["LocationNo"]);
                }
                else if (dtsLimits.Tables.Contains(customerTable))
                    builder.AppendFormat("{0}: {1}", strSelectedLimitOption, dtsLimits.Tables[customerTable].Rows[0][customerNo]);
                else if (dtsLimits.Tables.Contains(cycleTable) || dtsLimits.Tables.Contains(routeTable) || dtsLimits.Tables.Contains(propertyTable))
                {
                    var deeperTable = cycleTable;
                    var deeperField = cycle;
                    // Route takes priority over property, and property over cycle, when several of
                    // these tables are present. All rows are listed comma separated, e.g. "Cycle:
                    // 1, 2, 3".
                    if (dtsLimits.Tables.Contains(routeTable))
                    {
                        deeperTable = routeTable;
                        deeperField = route;
                    }
                    else if (dtsLimits.Tables.Contains(propertyTable))
                    {
                        deeperTable = propertyTable;
                        deeperField = propertyName;
                    }
                    foreach (DataRow dr in dtsLimits.Tables[deeperTable].Rows)
                    {
                        if (builder.Length == 0)
                            builder.AppendFormat("{0}: {1}", strSelectedLimitOption, dr[deeperField]);
                        else
                            builder.AppendFormat(", {0}", dr[deeperField]);
                    }
                }
                else
                {
                    builder.Append(strSelectedLimitOption);
                }
            }

            return builder.ToString();
        }
        #region ConsumB

        /// <summary>
        /// calculate the consumption based on the passed parameters
        /// </summary>
        /// <param name="previousRead">previous read of the meter</param>
        /// <param name="currentRead">current read of the meter</param>
        /// <param name="meterDials">no of the meter dials</param>
        /// <param name="meterDecimals">no of the meter decimals</param>
        /// <param name="meterMultiplier">no of the meter multiplier</param>
        /// <param name="adjustmentTypeID">type of the adjustment reading</param>
        /// <param name="adjustmentNo">type of the no. for the adjustment reading</param>
        public static decimal CalculateConsumption(decimal previousRead, decimal currentRead, byte meterDials, 
            byte meterDecimals, decimal meterMultiplier, int adjustmentTypeID, decimal adjustmentNo, bool isPriorRollover)
        {
            return NORDABEX.UMS.SDK.Common.Utils.SharedUtilities.CalculateConsumption(previousRead, currentRead, meterDials,
                meterDecimals, meterMultiplier, adjustmentTypeID, adjustmentNo, isPriorRollover);
        }

        #endregion ConsumB

        #region Print Notes On

        /// <summary>
        /// This function create where clause for the print notes on demand form and return it form PrintOnForDemand
        /// </summary>
        /// <param name="noteFor">Customer/Location/Misc Note</param>
        /// <param name="noteTypeID"></param>
        /// <returns></returns>
        /// 
        public static string GetRowFilterForNotePrintOn(Client.Utils.Enumerations.NoteFor noteFor, int noteTypeID)
        {
            // Each note kind maps to one bit of the PrintOnFor mask: Customer 2, Location 4, Misc
            // 8.
            int printOnFor;
            switch (noteFor)
            {
                case Client.Utils.Enumerations.NoteFor.Customer:
                    printOnFor = 2;
                    break;
                case Client.Utils.Enumerations.NoteFor.Location:
                    printOnFor = 4;
                    break;
                case Client.Utils.Enumerations.NoteFor.Misc:
                    printOnFor = 8;
                    break;
                // An unknown note kind gives 0, which makes the filter divide by zero when it is
                // evaluated.
                default:
                    printOnFor = 0;
                    break;
            }

            System.Text.StringBuilder strRowFilterBldr = new System.Text.StringBuilder();
            // The expression tests whether that bit is set, e.g. PrintOnFor 6 with printOnFor 4
            // gives (6-2)/4 = 1, which is odd, so the row matches. PrintOnID -1 always matches.
            strRowFilterBldr.Append(string.Format("(PrintOnID = -1 OR Convert((PrintOnFor - PrintOnFor % {0}) / {0}, 'System.Int32') % 2 = 1)",
                printOnFor));
            // Customer notes exclude PrintOnID 10 unless the note type itself is 10.
            if (noteFor == Client.Utils.Enumerations.NoteFor.Customer && noteTypeID != 10)
            {
                strRowFilterBldr.Append(" AND (PrintOnID <> 10)");
            }
            return strRowFilterBldr.ToString();
        }
        #endregion

        /// <summary>
        /// Generates an ams error report for the given report errors.
        /// </summary>
        /// <param name="errors">The errors to include in the report.</param>
        public static void GenerateAmsErrorReport(ModelCollection<Shared.Models.AMS.AmsError> errors, System.Windows.Forms.IWin32Window owner)
        {
            Client.Common.Utils.ReportingUtils.ShowGenericFiveColumnReport(ResourceHolder.GetReportColumns("lblAmsErrorReport"),
                    ResourceHolder.GetReportColumns("lblCustomerNo"),
                    ResourceHolder.GetReportColumns("lblLocationNo"), ResourceHolder.GetReportColumns("lblPhoneNo"), ResourceHolder.GetReportColumns("lblErrorMsg"),
                    ResourceHolder.GetReportColumns("lblErrorCodeDetail"),
                    from p in errors select new FiveStrings(p.AccountNo, p.LocationNo, p.PhoneNo, p.ErrorMessage, p.ErrorCode), owner);
        }
        /// <summary>
        /// This function will check whether there is duplicate data in SSN and dlnumber and if it 
        /// exist prompts the user to choose  whether he whiches to view the duplicate data
        /// </summary>
        /// <param name="ssnCheckValue">ssn value inn encrypted form </param>
        /// <param name="dlnCheckValue">dlnumber in  encrypted form </param>
        /// <param name="companyID"></param>
        /// <param name="customerID"></param>
        /// <param name="promptCaption"></param>
        /// <param name="promptMessage"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DialogResult CheckAndDisplayDuplicateSsnDln(Byte[] ssnCheckValue, byte[] dlnCheckValue, int companyID, int customerID,
            string promptCaption, string promptMessage, IWin32Window owner)
        {
            // Returns Ignore when no duplicate exists and the No or Cancel answer from the prompt
            // otherwise. If the user views the duplicates, the result is OK when the search form
            // is confirmed and Abort when it is not.
            var source = RemoteObjects.Invoke<ICustomer, DataTable>( objCustomer => objCustomer.ListExistingSsnDlNo(ssnCheckValue, dlnCheckValue, companyID, customerID));


            if (source != null && source.Rows.Count > 0)
            {
                DialogResult dlgResult = System.Windows.Forms.MessageBox.Show(owner, promptMessage, promptCaption,
                    System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                if (dlgResult == DialogResult.Yes)
                {
                    DataColumn SSNCol = source.Columns["PersonSSN"], DLNoCol = source.Columns["PersonDLNo"];
                    foreach (DataRow dr in source.Rows)
                    {
                        dr[SSNCol] = dr.IsNull("PersonSSN") ? DBNull.Value : dr[SSNCol];
                        dr[DLNoCol] = dr.IsNull("PersonDLNo") ? (object)DBNull.Value : dr[DLNoCol];
                    }

                    using (NORDABEX.UMS.Client.Forms.Common.Search frmSearch = new NORDABEX.UMS.Client.Forms.Common.Search())
                    {
                        frmSearch.DuplicateCheck = 1;
                        // The search form receives the rows under the table name
                        // IndividualCustomer with DuplicateCheck set to 1.
                        source.TableName = "IndividualCustomer";
                        frmSearch.SearchExist = source;
                        frmSearch.StartPosition = FormStartPosition.CenterParent;
                        if (frmSearch.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                        {
                            return System.Windows.Forms.DialogResult.OK;
                        }
                        else
                            return System.Windows.Forms.DialogResult.Abort;
                    }

                }
                else
                    return dlgResult;
            }
            else
                // No duplicate .. Proceed with record addition
                return System.Windows.Forms.DialogResult.Ignore;
        }

		#endregion

        /// <summary>
        /// Permission items read through AccessManager.GetPermission, each the UMSActivity of the same name.
        /// </summary>
        public enum ItemEnum
        {
            SecureNo = (int)UMSActivity.SecureNo
        }
    } // end class Utilities

	#region Datagrid -> ComboBoxColumn class

	/// <summary>
	/// Custom class used to extend the existing DataGridComboBoxColumn extented class
	/// The new class will be responsible for maninupulating the data grid rate code columns
	/// in all UMS forms
	/// </summary>
	public class RateCodeColumn : DataGridComboBoxColumn
	{
		#region Private Variables

		private System.ComponentModel.Container components = null;
		private DataTable dtbSource;
		private string strAdditionalFilter;
		#endregion

		#region Methods

		public RateCodeColumn(DataTable source)
			: base()
		{
			InitializeComponent();
			this.dtbSource = source;
		}

		public RateCodeColumn()
			: base()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Before editing, the choices are narrowed to the current row's ServiceID plus any
			// AdditionalFilter. The dtbSource default view is shared, so this filter stays set
			// after the edit.
			int intServiceID = (int)((DataRowView)source.Current)["ServiceID"];
			// Edit needs dtbSource; the parameterless constructor leaves it null and a
			// NullReferenceException follows.
			this.dtbSource.DefaultView.RowFilter = "ServiceID = " + intServiceID.ToString();
			if (this.strAdditionalFilter != null && this.strAdditionalFilter != string.Empty)
			{
				this.dtbSource.DefaultView.RowFilter = this.dtbSource.DefaultView.RowFilter + " AND " + this.strAdditionalFilter;
			}
			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
		}

		/// <summary>
		/// Maps the shown text back to its value by comparing trimmed text against DisplayMember
		/// across all rows, ignoring the view filter. Text that is not found stores DBNull.
		/// </summary>
		protected override void SetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum, object value)
		{
			object newValue = value;

			int nRowCount = this.dtbSource.Rows.Count;
			int i = 0;
			for (i = 0; i < nRowCount; i++)
			{
				if ((newValue.ToString().Trim()).Equals(this.dtbSource.Rows[i][this.DisplayMember].ToString().Trim()))
					break;
			}
			if (i < nRowCount)
				newValue = this.dtbSource.Rows[i][this.ValueMember];
			else
				newValue = DBNull.Value;

			// Only the current row is written; writes for other positions are dropped.
			if (source.Position != rowNum)
				return;

			((DataRowView)source.Current).DataView[rowNum][this.MappingName] = newValue;




		}

		/// <summary>
		/// Reverse lookup from the stored value to its display text; an unknown value shows as
		/// DBNull.
		/// </summary>
		protected override object GetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum)
		{
			//Return the current value for the specified row in the ListManager
			object o = ((DataRowView)source.Current).DataView[rowNum][this.MappingName];

			int nRowCount = dtbSource.Rows.Count;
			int i = 0;
			for (i = 0; i < nRowCount; i++)
			{
				if ((o.ToString().Trim()).Equals(this.dtbSource.Rows[i][this.ValueMember].ToString().Trim()))
					break;
			}
			if (i < nRowCount)
				o = this.dtbSource.Rows[i][this.DisplayMember];
			else
				o = DBNull.Value;

			return o;
		}


		#endregion

		#region Properties

		public string AdditionalFilter
		{
			get
			{
				return this.strAdditionalFilter;
			}
			set
			{
				this.strAdditionalFilter = value;
			}
		}
		#endregion
	}
	#endregion	

	/// <summary>
	/// The areas and actions that Utilities.BILogAction logs.
	/// </summary>
	public enum BIActionEnum
	{
		None = 0,
		Approval_Manager = 1,
		Save = 2
	}

	/// <summary>
	/// Conversions the report forms call on their report ids and selected values.
	/// </summary>
	public static class ConversionExtensions
	{
		/// <summary>
		/// Converts a string or boxed number to an int.
		/// </summary>
		public static int ToInt(this object value)
		{
			return Convert.ToInt32(value);
		}
	}
}
