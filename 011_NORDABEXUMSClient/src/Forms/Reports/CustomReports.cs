/*
 * Provides a report form that adds a date range and a sort order to the base form's limit options,
 * then finds, syncs and loads a Crystal Reports file. FormLoad builds two single-row DataTables.
 * PreLoadData fills the limit options, the sort list and the default dates. PrepareReport resolves
 * the report file name, downloads a newer copy from the server into the local Reports folder and
 * loads it. It then packs the limit options, dates and sort choice into one DataSet and sends it
 * as XML to fetch the report data. SetParams copies the same dates into the report's date
 * parameters. The tables, blnExists and the inherited ReportID are shared state between these
 * steps, and PrepareReport may overwrite ReportID.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Adds a date range group and a sort order combo to the shared report base form; the designer
    /// code below only names and re-layers the inherited limit, location, route, cycle and
    /// bill-group controls.
    /// </summary>
    public class CustomReports : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        private NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CustomReports()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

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
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Table "SortBy" with one row, refilled by GetOrderBy before each run and appended to the
        /// DataSet sent to the server.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Table "tblStatement" with one row holding the from and through dates, refilled by
        /// GetDates before each run.
        /// </summary>
        private DataTable dtbStatement;
        /// <summary>
        /// Starts as an empty table so it is not null before PreLoadData replaces it with the
        /// server's limit options.
        /// </summary>
        private DataTable dtbLimitOption = new DataTable();
        /// <summary>
        /// Holder reused by SetParams for each date parameter value.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Result of PrepareReport; it becomes true once a local .rpt file is available to load.
        /// </summary>
        private bool blnExists;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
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
            // btnClear
            // 
            this.btnClear.Name = "btnClear";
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
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateRange.Location = new System.Drawing.Point(368, 8);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(304, 72);
            this.grpDateRange.TabIndex = 10000;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = new System.DateTime(2006, 4, 17, 11, 58, 22, 156);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 21;
            this.ldpTo.Location = new System.Drawing.Point(136, 21);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(104, 40);
            this.ldpTo.TabIndex = 1;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 34;
            this.ldpFrom.Location = new System.Drawing.Point(16, 21);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(104, 40);
            this.ldpFrom.TabIndex = 0;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 88);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(304, 56);
            this.grpSortOrder.TabIndex = 10001;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(8, 22);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(288, 21);
            this.cboSortOrder.TabIndex = 0;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // CustomReports
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Name = "CustomReports";
            this.Text = "CustomReports";
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The tables must exist before PrepareReport, because GetDates and GetOrderBy clear and
        /// refill them.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// Called when the report needs to be prepared.  The report and report data can be found by
        /// calling GetLocalReport and GetLocalReportData.  This method must return
        /// true to show the report, or return false to discard the report which
        /// has been created.
        /// </summary>
        protected override bool PrepareReport()
        {
            try
            {
                // Reset so that each preparation starts as "not found".
                blnExists = false;
                string strReportFileName = null;
                int intReportQueryID = 0;
                // The trailing backslash lets later code join this path to a bare file name by
                // plain string concatenation.
                string strClientReportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Reports\");
                int ReportView = 0;
                byte[] objBytes = null;               

                DataTable dtbReportLimitOptions = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportDocumentName2(int.Parse(ReportID), NORDABEXInit.CompanyID, 0, NORDABEXInit.UserIDNo));
               
                // ReportID and the view are taken from the lookup only when it returns exactly one
                // row; otherwise the view stays 0.
                if (dtbReportLimitOptions.Rows.Count == 1)
                {
                    ReportID = dtbReportLimitOptions.Rows[0]["ReportTypeID"].ToString();
                    ReportView = Convert.ToInt32(dtbReportLimitOptions.Rows[0]["ReportView"].ToString());
                }

                // A non-empty file name is used directly, and the query ID is read only when that
                // column is present; otherwise it stays 0.
                if ((string)dtbReportLimitOptions.Rows[0]["ReportFileName"] != "")
                {
                    strReportFileName = dtbReportLimitOptions.Rows[0]["ReportFileName"].ToString();
                    if (dtbReportLimitOptions.Columns.Contains("ReportQueryID"))
                    {
                        intReportQueryID = Convert.ToInt32(dtbReportLimitOptions.Rows[0]["ReportQueryID"]);
                    }
                }
                else
                {
                    // With no file name, the report list detail is tried. One row gives the name
                    // and query ID. Any other count opens a selection dialog, and cancelling it
                    // aborts without loading a report.
                    DataTable dtbReports = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(Convert.ToInt32(ReportID)));
                    if (dtbReports.Rows.Count == 1)
                    {
                        strReportFileName = dtbReports.Rows[0]["ReportFileName"].ToString();
                        intReportQueryID = Convert.ToInt32(dtbReports.Rows[0]["ReportQueryID"]);
                    }
                    else
                    {
                        ReportFormSelection objFormSelection = new ReportFormSelection();
                        objFormSelection.ReportID = Convert.ToInt32(ReportID);
                        if (objFormSelection.ShowDialog(this) == DialogResult.OK)
                        {
                            strReportFileName = objFormSelection.ReportName;
                            intReportQueryID = objFormSelection.ReportQueryID;
                        }
                        else
                        {
                            return false;
                        }                        
                    }
                }

                string[] strpath = null;
                // Keeps the part before the last dot, so "Usage.rpt" becomes "Usage". A name with
                // no dot is kept whole.
                strpath = strReportFileName.Split('.');
                int count = strpath.Length;
                if (count > 1)
                {
                    strReportFileName = strpath[count - 2];
                }

                // The server is asked about the base name for this view, and a match replaces the
                // name with the server's file name.
                CustomReportExistence reportExist = RemoteObjects.Invoke<IAdministration, CustomReportExistence>(objAdmin => objAdmin.FileExistsinServer(strReportFileName, ReportView));

                if (reportExist.Exists)
                {
                    strReportFileName = reportExist.FileName;
                }
                else
                {
                    // Otherwise the local folder is searched, first for the exact "name.rpt" and
                    // then for any "name*.rpt". The last path segment of the first match is used,
                    // and with no match the name stays without an extension.
                    string ReportFileWithFullExtension = strReportFileName + ".rpt";
                    string[] filePaths = Directory.GetFiles(strClientReportPath, (ReportFileWithFullExtension));
                    if (filePaths.Length > 0)
                    {
                        string[] fullpath = filePaths[0].Split('\\');
                        int fileNamelength = fullpath.Length;
                        if (fileNamelength > 0)
                        {
                            strReportFileName = fullpath[fileNamelength - 1].ToString();
                        }
                    }
                    else
                    {
                        string ReportFFileWithExtension = strReportFileName + "*.rpt";
                        string[] matchingPaths = Directory.GetFiles(strClientReportPath, ReportFFileWithExtension);
                        if (matchingPaths.Length > 0)
                        {
                            string[] newfullpath = matchingPaths[0].Split('\\');
                            int newfileNamelength = newfullpath.Length;
                            if (newfileNamelength > 0)
                            {
                                strReportFileName = newfullpath[newfileNamelength - 1].ToString();
                            }
                        }
                    }
                }


                // The local file's last write time is sent so the server can decide whether to
                // return bytes; with no local copy DateTime.MinValue is sent.
                if (File.Exists(strClientReportPath + strReportFileName))
                {
                    objBytes = RemoteObjects.Invoke<IAdministration, byte[]>(objAdmin => objAdmin.DownloadCustomReport(strReportFileName, File.GetLastWriteTime(strClientReportPath + strReportFileName)));
                }
                else
                {
                    objBytes = RemoteObjects.Invoke<IAdministration, byte[]>(objAdmin => objAdmin.DownloadCustomReport(strReportFileName, DateTime.MinValue));
                }
                if (objBytes != null)
                {
                    try
                    {
                        var destinationFilePath = Path.Combine(strClientReportPath, strReportFileName);
                        var fileExists = File.Exists(destinationFilePath);
                        if (fileExists)
                        {
                            // The read-only flag is cleared first so that WriteAllBytes can
                            // overwrite an existing copy.
                            if ((File.GetAttributes(destinationFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                File.SetAttributes(destinationFilePath, FileAttributes.Normal);
                            }
                        }
                        File.WriteAllBytes(destinationFilePath, objBytes);
                        // Access rights are set only for a file this call has just created.
                        if (!fileExists)
                        {
                            SharedUtilities.SetWorldFullFileAccessControl(destinationFilePath);
                        }
                        blnExists = true;
                    }
                    catch (IOException ex)
                    {
                        // The file-in-use message wraps the IOException before it is published.
                        Publisher.Publish(new Exception(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Exp_File_InUse), ex));
                        throw; // re-throw the exception so that the client catch it and inform the user.
                    }
                }

                else if (!blnExists && !File.Exists(strClientReportPath + strReportFileName))
                {
                    blnExists = false;
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Msg_Report_NotFound), "Reports", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    blnExists = true;
                }
                if (blnExists)
                {
                    // The bare file name becomes the full local path to load.
                    strReportFileName = strClientReportPath + strReportFileName;
                    //Load a fresh copy of the ReportDocument and pass it to a func for run report operations.
                    var rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    rptDoc.Load(strReportFileName);
                    // The base form gets a factory that returns this freshly loaded document.
                    PrepareLocalReport(() => rptDoc);                    

                    // The single-row tables are refilled before they are added. The whole DataSet
                    // is then serialized to XML for the server query together with the query ID.
                    GetOrderBy();
                    GetDates();
                    DataSet dtsBaseSource = GetLimitOptions(true);
                    dtsBaseSource.Tables.Add(dtbStatement);
                    dtsBaseSource.Tables.Add(dtbSortOrder);
                    SetDataSource(dtsBaseSource);

                    DataSet reportData = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), intReportQueryID));                    

                    PrepareLocalReportData(() => reportData);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnExists;
        }

        /// <summary>
        /// Fills the form's lists before display; it returns false after showing a message if any
        /// exception occurs.
        /// </summary>
        public override bool PreLoadData()
        {
            bool bolRetVal = true;
            try
            {
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                int intReportTypeID = Convert.ToInt32(ReportID);
                dtbLimitOption = RemoteObjects.Invoke<IReport, DataTable>(objReportUtils => objReportUtils.GetReportLimitOptions(intReportTypeID));

                // The limit combo is bound, and the form renamed and retitled, only when rows
                // exist and the first row's RestrictTypeID is not -1.
                if (dtbLimitOption.Rows.Count > 0 && Convert.ToInt32(dtbLimitOption.Rows[0]["RestrictTypeID"]) != -1)
                {
                    lcgLimitOptions.ComboBoxDisplayMember = "CONST_NAME";
                    lcgLimitOptions.ComboBoxValueMember = "CONST_VAL";
                    lcgLimitOptions.ComboBoxDataSource = dtbLimitOption;
                    string s = ResourceHolder.GetString("CustomReportsRS");
                    // The form's Name changes along with its caption.
                    Name = "CustomReportsRS";
                    this.Text = s; 
                }

                // The sort choices come from the "SortOrder" table of this dataset and are bound
                // through the uppercase CONST_VAL and CONST_NAME columns.
                DataSet dtsPopulateAvgCon = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AverageConsumptionPrepopulate());

                cboSortOrder.DataSource = dtsPopulateAvgCon.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // Both dates default to today, replacing the designer values.
                ldpFrom.DatePickerValue = System.DateTime.Today;
                ldpTo.DatePickerValue = System.DateTime.Today;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bolRetVal = false;
            }
            catch (Exception ex)
            {
                // Non-facade exceptions also make PreLoadData return false.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bolRetVal = false;
            }
            return bolRetVal;
        }

        /// <summary>
        /// Sets the column names that GetDates and GetOrderBy write into; each call replaces both
        /// tables with new, empty instances.
        /// </summary>
        private void CreateTables()
        {
            dtbStatement = new DataTable("tblStatement");  
            dtbStatement.Columns.Add("StmtDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("StmtDateThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy"); 
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetDates()
        {
            // Clearing keeps exactly one row, so repeated previews do not send several date rows.
            dtbStatement.Clear();
            DataRow drStatement = dtbStatement.NewRow();
            drStatement["StmtDateFrom"] = ldpFrom.DatePickerValue;
            drStatement["StmtDateThrough"] = ldpTo.DatePickerValue;

            dtbStatement.Rows.Add(drStatement);
        }

        /// <summary>
        /// Stores the selected sort key and its display text in the single sort row.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drOrderBy = dtbSortOrder.NewRow();
            drOrderBy["OrderBy"] = cboSortOrder.SelectedValue;
            drOrderBy["OrderByDisplay"] = cboSortOrder.Text;

            dtbSortOrder.Rows.Add(drOrderBy);
        }

        /// <summary>
        /// Sets prmFromDate and prmToDate from the pickers. A parameter the report does not define
        /// is skipped, and clearing first leaves exactly one discrete value on each.
        /// </summary>
        protected override void SetParams()
        {
            CrystalDecisions.Shared.ParameterField oParameterField = this.Report.ParameterFields.Find("prmFromDate", null);
            if (oParameterField != null)
            {
                oParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                oParameterField.CurrentValues.Add(objDiscerete);
            }

            oParameterField = null;
            oParameterField = this.Report.ParameterFields.Find("prmToDate", null);
            if (oParameterField != null)
            {
                oParameterField.CurrentValues.Clear();
                objDiscerete = null; 
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                oParameterField.CurrentValues.Add(objDiscerete);
            }
        }
        /// <summary>
        /// Empty handler; a change of limit option takes no action here.
        /// </summary>
        private void CustomReports_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
        {
        }
    }
}
