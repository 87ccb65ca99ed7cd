/*
 * Builds interest notices from a transaction date range, a posted or un-posted choice, a sort
 * order and preference checkboxes. These values become tables that are added to the base
 * limit-options dataset, whose XML goes to IReport.GetReportDataForNotices3. Print, preview and
 * export can first run address certification: a modal export dialog, then a modal import dialog.
 * Their Closing and Closed handlers write results into fields, and those fields decide whether the
 * action goes on. When the delinquency-export box is checked, exporting builds a file through
 * CommonUtils.Export instead of Crystal. Emailing collects message templates in PrepareReport and
 * hands them, with the report data, to ReportCommsHelper in OnProcessStart.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Controllers.MessageTemplates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Shared.Models.Notifications;
using enmLetterTypeDelinquency = NORDABEX.UMS.Client.Utils.Enumerations.DelqType;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public partial class InterestNotice : NordabexReportBaseForm
	{
		
		#region Member Variables and Properties
		
		/// <summary>
		/// Set from the export dialog's DataExported in objExpCass_Closed, or to false by
		/// CertifyAddress when there are no accounts. Export, Print and PreviewReport stop when it
		/// is false.
		/// </summary>
		bool blnAddressExported = false;
		/// <summary>
		/// Set from the import dialog's DataImported in objImpCass_Closing. When it is false after
		/// import, the current print, preview or export ends without output.
		/// </summary>
		bool blnAddressImported = false;
		/// <summary>
		/// Captured from the export dialog when it closes and passed on to the import dialog, so
		/// both dialogs work with the same application type.
		/// </summary>
		NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType strApplicationType;
		/// <summary>
		/// Filled from the export dialog's Closed event and handed to the import dialog in
		/// ImportCertifiedAddress.
		/// </summary>
		DataTable dtbProcessedRecords;

		public NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType ApplicationType
		{
			get { return strApplicationType; }
			set { strApplicationType = value; }
		}

		public DataTable ProcessedCassRecords
		{
			get { return dtbProcessedRecords; }
			set { dtbProcessedRecords = value; }
		}
		#endregion

		/// <summary>
		/// The file path chosen in the export dialog, read in objExpCass_Closing and used as the
		/// import dialog's ImportFilePath.
		/// </summary>
		private string strExportFilePath = "";
		/// <summary>
		/// Starts empty and is replaced only when GetMessageTemplates shows the selection dialog.
		/// PrepareReport turns a null result back into an empty list, and OnProcessStart empties it
		/// after each start.
		/// </summary>
		private List<MessageTemplateTypeSelection> messageTemplates = new List<MessageTemplateTypeSelection>();

		#region Constructor
		public InterestNotice()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

        #region Methods
        #region Other Methods

        /// <summary>
        /// Loads the company's limit options through ICommonUtils and passes them to the base form
        /// before filling the sort-order combo from the SortOrder table. A FacadeException shows
        /// its own message and other exceptions show CustomMessage text. In both cases the method
        /// returns false instead of throwing.
        /// </summary>
        public override bool PreLoadData()
        {
            bool result = true;

            try
            {
                var dataSet = RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                base.PreloadBaseLimitData(dataSet);

                var objData = RemoteObjects.Invoke((IReport objReport) =>
                {
                    return objReport.InterestNoticePrepopulate();
                });

                cboSortOrder.DataSource = objData.Tables["SortOrder"];
                // The member names are uppercased, so the combo is bound to the columns CONST_NAME
                // for display and CONST_VAL for value.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();

            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }


            return result;
        }

        #region Tables
        /// <summary>
        /// Creates table structure as required by the report webservice.
        /// </summary>
        private void CreateTables()
        {
            // Create tblTran
            dtbStatement = new DataTable( "tblTranMaster" );
            // A single-row table for the transaction date range, filled by GetDates.
            dtbStatement.Columns.Add( "TranDateFrom", typeof( System.DateTime ) );
            dtbStatement.Columns.Add( "TranDateThrough", typeof( System.DateTime ) );

            // Holds one row with the combo's value and its display text. SetBaseSource and
            // GetFilterAndSortXML add it to the limit dataset, so it travels inside the XML sent
            // to the server.
            dtbSortOrder = new DataTable( "SortBy" );
            dtbSortOrder.Columns.Add( "OrderBy", typeof ( System.String ) );
            dtbSortOrder.Columns.Add( "OrderByDisplay", typeof ( System.String ) );

            // Create is posted selection
            dtbIsPosted = new DataTable( "tblTran" );
            // One row: 0 when Un-posted is chosen and 1 for Posted.
            dtbIsPosted.Columns.Add( "IsPosted", typeof( System.Int32 ) );
        }
        #endregion
        #region Fill tables


        /// <summary>
        /// Fills the dates table based on the specified dates of the form.
        /// </summary>
        private void GetDates()
        {
            // Clearing first keeps exactly one row, even though the Get methods run again on every
            // print, preview, export or email.
            dtbStatement.Clear();
            DataRow objDataRow = dtbStatement.NewRow();

            objDataRow[ "TranDateFrom" ] = this.From.DatePickerValue;
            objDataRow[ "TranDateThrough" ] = this.To.DatePickerValue;

            dtbStatement.Rows.Add( objDataRow );
        }
        /// <summary>
        /// Fills the Order table based on user's sorting preferences.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow objDataRow = dtbSortOrder.NewRow();

            // SelectedValue comes from CONST_VAL and Text from CONST_NAME, so the server gets both
            // the key and the label of the chosen sort.
            objDataRow[ "OrderBy" ] = this.cboSortOrder.SelectedValue;
            objDataRow[ "OrderByDisplay" ] = this.cboSortOrder.Text;

            dtbSortOrder.Rows.Add( objDataRow );
        }
        /// <summary>
        /// Fills the posted table based on the user's selection.
        /// </summary>
        private void GetIsPosted()
        {
            dtbIsPosted.Clear();
            DataRow objDataRow = dtbIsPosted.NewRow();
            // With the designer default (Un-posted checked) this writes 0. Choosing Posted writes
            // 1.
            objDataRow[ "IsPosted" ] = this.rbtUnPosted.Checked ? 0 : 1;
            dtbIsPosted.Rows.Add( objDataRow );
        }

        #endregion

        /// <summary>
        /// Depending on the value of the CassAdress checkbox function will certify address and export xml file.
        /// </summary>
        protected override void Export()
        {
            // Certification runs before any output. If the export dialog reports no data exported,
            // or the import dialog reports nothing imported, the export is abandoned.
            if(this.chkCertify.Checked) 	// CASS Address Certification
            {
                CertifyAddress();
                if(blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if(!blnAddressImported)
                        return;
                }
                else
                    return;
            }

            // The delinquency file is produced without Crystal, and base.Export is skipped
            // entirely.
            if( chkExportDeliquency.Checked )
            {
                ExportFileWithoutCrystal();
                return;
            }

            base.Export();
        }

        /// <summary>
        /// Depending on the value of the CassAdress checkbox function will certify address and print xml file.
        /// </summary>
        protected override void Print()
        {
            // Uses the same certification gate as Export, but has no delinquency branch, so
            // printing always goes through the Crystal report.
            if(this.chkCertify.Checked) // CASS Address Certification
            {
                CertifyAddress();
                if(blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if(!blnAddressImported)
                        return;
                }
                else
                    return;
            }

            base.Print();
        }

        /// <summary>
        /// Depending on the value of the CassAdress checkbox function will certify address and Preview xml file.
        /// </summary>
        protected override void PreviewReport()
        {
            // Uses the same certification gate as Print, then shows the Crystal preview.
            if(this.chkCertify.Checked) // CASS Address Certification
            {
                CertifyAddress();
                if(blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if(!blnAddressImported)
                        return;
                }
                else
                    return;
            }

            base.PreviewReport();
        }

        /// <summary>
        /// IsEmailReport makes PrepareReport ask for templates and mark the data as sendable.
        /// Unchecking the export box fires its CheckedChanged handler, which clears the process
        /// settings; restoring a true value fires it again and sets them back. If the box was
        /// already unchecked, neither assignment changes anything, so no event fires.
        /// </summary>
        protected override void Email()
        {
            IsEmailReport = true;
            var exportCASS = chkExportDeliquency.Checked;
            chkExportDeliquency.Checked = false;
            base.Email();
            chkExportDeliquency.Checked = exportCASS;
            IsEmailReport = false;
        }

        /// <summary>
        /// Creates the parameter collection required.
        /// </summary>

        protected override bool PrepareReport()
        {
            // Runs before each report action: it collects templates for email, builds the limit
            // XML, and registers the document-name and data requests with the base form.
            UserID = NORDABEXInit.UserIDNo;
            SessionId = NORDABEXInit.SessionID;

            if(IsEmailReport)
            {
                // Returning false here cancels the action before any data is requested.
                GetMessageTemplates();
                // A null list means the template dialog returned nothing, so report preparation is
                // cancelled and the list is emptied. If the activity is not set to ask each time, the
                // list is left as it was, which is empty.
                if(messageTemplates == null)
                {
                    messageTemplates = new List<MessageTemplateTypeSelection>();
                    return false; //cancel because no templates selected
                }
            }
            // Passed as the last service argument. It is true only during Email, so print, preview
            // and export request non-sendable data.
            var isSendable = IsEmailReport;

            DataSet dtsBaseSource = SetBaseSource();
            // When the export box is checked, the delinquency-export report type is used;
            // otherwise ReportID is parsed as an integer. The same reportId selects both the
            // template name and the data, so the two stay matched.
            var reportId = chkExportDeliquency.Checked ? (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.DelinquencyExportInterest : int.Parse( ReportID );
            PrepareReportDocumentName(r => r.GetReportDocumentName(reportId, NORDABEXInit.CompanyID, 0));

            PrepareReportData(r => r.GetReportDataForNotices3(reportId, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                this.To.DatePickerValue, this.chkPrint.Checked, Utilities.ReportQueryID, this.chkWaivedFee.Checked, this.From.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression, isSendable));

            return true;
        }

        /// <summary>
        /// Refreshes the sort, posted and date tables from the form. It then adds the posted and
        /// sort tables to a fresh limit dataset and passes that dataset to SetDataSource. The dates
        /// table is not added here; the dates travel as separate service arguments.
        /// </summary>
        private DataSet SetBaseSource()
        {
            GetOrderBy();
            GetIsPosted();
            GetDates();

            var dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add( this.dtbIsPosted );
            dtsBaseSource.Tables.Add( this.dtbSortOrder );
            SetDataSource( dtsBaseSource );
            return dtsBaseSource;
        }

        /// <summary>
        /// Used by CertifyAddress to fetch the rows directly from the service rather than through
        /// PrepareReportData. It picks the report id the same way as PrepareReport and always
        /// passes false for sendable.
        /// </summary>
        private DataSet GetReportData()
        {
            DataSet dtsBaseSource = SetBaseSource();

            if( !chkExportDeliquency.Checked )
            {
                return RemoteObjects.Invoke((IReport objReport) =>
                {
                    return objReport.GetReportDataForNotices3(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                        this.To.DatePickerValue, this.chkPrint.Checked, Utilities.ReportQueryID, this.chkWaivedFee.Checked,
                        this.From.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression, false);
                });
            }
            else
            {
                return RemoteObjects.Invoke((IReport objReport) =>
                {
                    return objReport.GetReportDataForNotices3((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.DelinquencyExportInterest, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                        this.To.DatePickerValue, this.chkPrint.Checked, Utilities.ReportQueryID, this.chkWaivedFee.Checked,
                        this.From.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression,false);
                });
            }
        }
        /// <summary>
        /// Sets the parameters of the Crystal Template.
        /// </summary>
        protected override void SetParams()
        {
            // Set CrystalReport parameters.

            ParameterField objParamField = base.Report.ParameterFields.Find( "prmFromDate", null );
            // Each Crystal parameter is set only when the template defines it. Its current values
            // are cleared first, so exactly one discrete value is left.
            if(objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.From.DatePickerValue;
                objParamField.CurrentValues.Add( objDiscerete );
            }

            objParamField = null;
            objParamField = base.Report.ParameterFields.Find( "prmToDate", null );
            if(objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.To.DatePickerValue;
                objParamField.CurrentValues.Add( objDiscerete );
            }

            objParamField = null;
            objParamField = base.Report.ParameterFields.Find( "prmDisconnectDate", null );
            if(objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // The disconnect date is the day the parameters are set, not a value from the
                // form.
                objDiscerete.Value = System.DateTime.Today;
                objParamField.CurrentValues.Add( objDiscerete );
            }

            // When the box is unchecked this parameter is not touched, so the template's own value
            // stays.
            if(this.chkPrint.Checked)	// Print duplicate for contacts
            {
                objParamField = null;
                objParamField = base.Report.ParameterFields.Find( "prmPrintDuplicates", null );
                if(objParamField != null)
                {
                    objParamField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objParamField.CurrentValues.Add( objDiscerete );
                }
            }

            // Only a checked Certify box sets prmCertifyAddresses to "1"; otherwise it is left as
            // the template has it.
            if(this.chkCertify.Checked)	// CASS Address Certification
            {
                objParamField = null;
                objParamField = base.Report.ParameterFields.Find( "prmCertifyAddresses", null );
                if(objParamField != null)
                {
                    objParamField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objParamField.CurrentValues.Add( objDiscerete );
                }
            }

            objParamField = null;
            objParamField = base.Report.ParameterFields.Find( "prmDelinquencyType", null );
            if(objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // The delinquency type is the integer value of the Interest member of DelqType.
                objDiscerete.Value = ( int )enmLetterTypeDelinquency.Interest;
                objParamField.CurrentValues.Add( objDiscerete );
            }
        }

        /// <summary>
        /// Handles the Load event of the form.
        /// </summary>
        public override void FormLoad()
        {
            // Both dates start at today, which replaces the values set in the designer.
            this.From.DatePickerValue = System.DateTime.Today;
            this.To.DatePickerValue = System.DateTime.Today;

            // The suppressed-notices option always starts unchecked. The user can enable it only
            // when bill suppression is allowed.
            if(!NORDABEXInit.WillAllowBillSuppression)
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = false;
            }
            else
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = true;
            }

            // The date, sort and posted tables must exist before any Get method or SetBaseSource
            // runs, which is why they are created at load time.
            CreateTables();
        }
        #endregion

        /// <summary>
        /// opens form with message templates
        /// </summary>
        private void GetMessageTemplates()
        {
            // The dialog is shown only when the interest-statement activity is set to ask each
            // time. The null-conditional ToList passes a null result through, and PrepareReport
            // treats that as a cancel.
            if( RemoteObjects.Invoke((IAMSService ams) => ams.CheckAskEachTimeByActivity((int)NORDABEX.UMS.Shared.Models.Notifications.CommunicationActivity.STMTinterest, NORDABEXInit.CompanyID)))
            {
                this.messageTemplates = MessageTemplateSelectionController.Show(this, 0, this.CompanyID, NORDABEX.UMS.Shared.Models.Notifications.CommunicationActivity.STMTinterest)?.ToList();
            }
        }

        private void chkCertify_CheckedChanged(object sender, EventArgs e)
		{

		}

        private void chkExportDeliquency_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box makes the base form treat the Export button as starting a process
            // with an external call. Unchecking it clears all three settings.
            if(chkExportDeliquency.Checked)
            {
                base.ExternalCall = true;
                base.ProcessButton = rbgReportBar.NordabexExportBtn;
                base.WillProcess = true;
            }
            else if(!chkExportDeliquency.Checked)
            {
                base.ExternalCall = false;
                base.ProcessButton = null;
                base.WillProcess = false;
            }
        }

        /// <summary>
        /// Asks IProcess for the process's record count, always passing 0 as the first argument.
        /// Any exception is shown to the user and 0 is returned.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                return RemoteObjects.Invoke((IProcess objProcess) =>
                {
                    return objProcess.TotalRecords(0, processID);
                });
            }
            catch(Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Polls the process status, showing FacadeException messages directly and other errors
        /// through CustomMessage. After an error it returns 0.
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                return RemoteObjects.Invoke((IProcess objProcess) =>
                {
                    return objProcess.QueryStatus(0, processID);
                });
            }
            catch(FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Builds a separate one-row tblTranMaster table from the current dates. AcceptChanges
        /// leaves the row in the Unchanged state.
        /// </summary>
        private DataTable GetTranDates()
        {
            DataTable tblTranDates = new DataTable( "tblTranMaster" )
            {
                Columns =
                {
                    { "TranDateFrom", typeof (System.DateTime) },
                    { "TranDateThrough", typeof (System.DateTime) }
                }
            };
            DataRow objDataRow = tblTranDates.NewRow();

            objDataRow[ "TranDateFrom" ] = this.From.DatePickerValue;
            objDataRow[ "TranDateThrough" ] = this.To.DatePickerValue;

            tblTranDates.Rows.Add( objDataRow );
            tblTranDates.AcceptChanges();

            return tblTranDates;
        }


        /// <summary>
        /// Builds the customer list for the certification dialog. Row one carries only the
        /// ExportContact flag: 1 when duplicates for contacts are printed, else 0. After it comes
        /// one row per distinct AccountNo and LocationNo pair. For example, source rows A1/L1,
        /// A1/L1 and A2/L1 give three rows: the flag row, A1/L1 and A2/L1.
        /// </summary>
        private void CertifyAddress()
        {
            Utilities.GetReportDocument( ( int )NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.InterestNotice, NORDABEXInit.CompanyID, 0 );
            DataSet dsetTemplates = new DataSet();

            dsetTemplates = GetReportData();

            DataTable dt = new DataTable();

            // An empty dataset with no tables leaves dt with no rows, which ends in the warning
            // branch below.
            if( dsetTemplates.Tables.Count > 0 )
            {
                if( !dt.Columns.Contains( "AccountNo" ) )
                {
                    dt.Columns.Add( "AccountNo" );
                }
                if( !dt.Columns.Contains( "ExportContact" ) )
                {
                    dt.Columns.Add( "ExportContact" );
                }
                if( !dt.Columns.Contains( "LocationNo" ) )
                {
                    dt.Columns.Add( "LocationNo" );
                }
                DataRow _DataRow = dt.NewRow();
                _DataRow[ "ExportContact" ] = Convert.ToInt32( this.chkPrint.Checked );
                dt.Rows.Add( _DataRow );
                dt.AcceptChanges();

                for( int i = 0; i < dsetTemplates.Tables[ 0 ].Rows.Count; i++ )
                {
                    // Single quotes are doubled for DataTable.Select filter syntax, so a value A'1
                    // is searched as 'A''1'. Any existing row with the same pair skips the add,
                    // which removes duplicates.
                    if( dt.Select( "AccountNo = '" + dsetTemplates.Tables[ 0 ].Rows[ i ][ "AccountNo" ].ToString().Replace( "'", "''" ) + "' AND LocationNo = '" + dsetTemplates.Tables[ 0 ].Rows[ i ][ "LocationNo" ].ToString().Replace( "'", "''" ) + "'" ).Length == 0 )
                    {
                        DataRow _DataRow1 = dt.NewRow();
                        _DataRow1[ "AccountNo" ] = dsetTemplates.Tables[ 0 ].Rows[ i ][ "AccountNo" ];
                        _DataRow1[ "LocationNo" ] = dsetTemplates.Tables[ 0 ].Rows[ i ][ "LocationNo" ];
                        dt.Rows.Add( _DataRow1 );
                        dt.AcceptChanges();
                    }
                }

            }
            // More than one row is needed because the first row is only the flag row; a count of 1
            // means no accounts were found.
            if( dt.Rows.Count > 1 )
            {
                var objExpCass = new ExportCASSData();
                objExpCass.Customers = dt;
                // Closing captures the file path and application type, and Closed captures the
                // exported flag and processed records. ShowDialog is modal, so all of these are
                // set before CertifyAddress returns to its caller.
                objExpCass.Closing += new CancelEventHandler( objExpCass_Closing );
                objExpCass.Closed += new EventHandler( objExpCass_Closed );
                objExpCass.commPref = CommunicationActivity.STMTinterest;
                objExpCass.ShowDialog( this );
            }
            else
            {
                blnAddressExported = false;
                MessageBox.Show( this, ResourceHolder.GetMessage( ControlEnumerations.ClientExceptionName.EMPTY_COLLECTION ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        private void objExpCass_Closing( object sender, CancelEventArgs e )
        {
            try
            {
                ( ( Form )sender ).Closing -= new CancelEventHandler( objExpCass_Closing );
                // Each handler detaches itself before reading from the sender, so a repeated close
                // does not run it again.
                strExportFilePath = ( ( ExportCASSData )sender ).FilePath;
                ApplicationType = ( ( ExportCASSData )sender ).ApplicationType;
            }
            catch( Exception ex )
            {
                MessageBox.Show( this, CustomMessage.Get( ex ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Passes the export dialog's path, application type and processed records into the import
        /// dialog. Its Closing handler sets blnAddressImported before ShowDialog returns.
        /// </summary>
        private void ImportCertifiedAddress()
        {
            var impCass = new ImportCASSData();
            impCass.ImportFilePath = strExportFilePath;
            impCass.ApplicationType = ApplicationType;
            impCass.ProcessedCassRecords = ProcessedCassRecords;
            impCass.Closing += new CancelEventHandler( objImpCass_Closing );
            impCass.ShowDialog( this );
        }

        private void objImpCass_Closing( object sender, CancelEventArgs e )
        {
            try
            {
                ( ( Form )sender ).Closing -= new CancelEventHandler( objImpCass_Closing );
                // This value decides whether the print, preview or export that started
                // certification continues.
                blnAddressImported = ( ( ImportCASSData )sender ).DataImported;
            }
            catch( Exception ex )
            {
                MessageBox.Show( this, CustomMessage.Get( ex ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void objExpCass_Closed( object sender, EventArgs e )
        {
            ( ( Form )sender ).Closed -= new EventHandler( objExpCass_Closed );
            // Read from the Closed event, after the dialog is gone, and checked by the caller
            // right after ShowDialog returns.
            blnAddressExported = ( ( ExportCASSData )sender ).DataExported;
            ProcessedCassRecords = ( ( ExportCASSData )sender ).ProcessedCassRecords;
        }

        /// <summary>
        /// Resets only the suppressed-notices option, with the same rule as FormLoad. The dates and
        /// tables keep their current state.
        /// </summary>
        public override void ReloadForms()
        {
            if( !NORDABEXInit.WillAllowBillSuppression )
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = false;
            }
            else
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = true;
            }
        }

        /// <summary>
        /// Errors are shown rather than rethrown, so Export returns normally even if writing the
        /// file fails.
        /// </summary>
        private void ExportFileWithoutCrystal()
        {
            try
            {
                string strFilterAndSortXml = GetFilterAndSortXML();
                var extraParameters = GetExtraParameters();
                NORDABEX.UMS.Client.Common.Utils.CommonUtils.Export(this, ExportContext.Interest, strFilterAndSortXml, extraParameters);
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike SetBaseSource, this adds no dates table and does not call SetDataSource. The
        /// dates reach the server through GetExtraParameters or AddLimitOptionsXML instead.
        /// </summary>
        private string GetFilterAndSortXML()
        {
            var dtsBaseSource = GetLimitOptions(true);
            GetOrderBy();
            GetIsPosted();

            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            dtsBaseSource.Tables.Add(this.dtbIsPosted);

            return dtsBaseSource.GetXml();
        }

        /// <summary>
        /// The To date is sent as the charge-due-before bound and the From date as
        /// charge-due-after, with the three checkboxes as booleans.
        /// </summary>
        private Dictionary<string, object> GetExtraParameters()
        {
            return new Dictionary<string, object>()
            {
                { "@i_ChargeDueBefore", this.To.DatePickerValue },
                { "@i_PrintDuplicate", this.chkPrint.Checked },
                { "@i_WaivedFee", this.chkWaivedFee.Checked },
                { "@i_ChargeDueAfter", this.From.DatePickerValue },
                { "@i_IncludeSuppressed", this.chkIncludeSuppressed.Checked }
            };
        }

        /// <summary>
        /// The string form of what SetParams sets. Dates are formatted as short dates in the
        /// current culture, and the two optional flags are added only when checked.
        /// </summary>
        protected override Dictionary<string, string> GetReportParameters()
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("prmFromDate", this.From.DatePickerValue.ToShortDateString());
            parameters.Add("prmToDate", this.To.DatePickerValue.ToShortDateString());
            parameters.Add("prmDisconnectDate", System.DateTime.Today.ToShortDateString());
            parameters.Add("prmDelinquencyType", ((int)enmLetterTypeDelinquency.Interest).ToString());
            if(this.chkPrint.Checked)	// Print duplicate for contacts
            {
                parameters.Add("prmPrintDuplicates", "1");
            }
            if(this.chkCertify.Checked)	// CASS Address Certification
            {
                parameters.Add("prmCertifyAddresses", "1");
            }
            return parameters;
        }

        protected override Guid OnProcessStart()
        {
            try
            {
                int iRow = 0;
                foreach(DataRow item in ReportData.Tables[0].Rows)
                {
                    // The column is added on the first row if missing, and every row gets
                    // today's date. An empty table gets no column at all.
                    if(!ReportData.Tables[0].Columns.Contains("DisconnectDate"))
                    {
                        ReportData.Tables[0].Columns.Add(new DataColumn("DisconnectDate", typeof(DateTime)));
                    }
                    // Rows are addressed by a counter, so every row in table order gets today's
                    // date.
                    ReportData.Tables[0].Rows[iRow]["DisconnectDate"] = DateTime.Today;
                    iRow++;
                }

                // Only the Email action starts a communication process. Every other action goes
                // through the base implementation.
                if (base.enmReportAction == NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Email)
                {
                    var strFilterAndSortXml = GetFilterAndSortXML();
                    // The filter XML is extended with the dates and flags, so the communication
                    // process gets the whole selection in one document.
                    var xmlDoc = AddLimitOptionsXML(strFilterAndSortXml);

                    return ReportCommsHelper.StartDelinquencyCommunicationProcess(base.ReportListID, base.ReportData, this.messageTemplates, xmlDoc.OuterXml, chkPrint.Checked);
                }

                return base.OnProcessStart();

            }
            catch (Exception ex)
            {
                // After the error is shown, the base process start still runs, so a failure in the
                // email path falls back to the normal process.
                DisplayError(ex);

                return base.OnProcessStart();
            }
            finally
            {
                // The list is emptied after every process start, successful or failed, so the
                // next send has to pick templates again.
                if (this.messageTemplates.Any())
                {
                    // RemoveAll with a predicate that is always true empties the list in place.
                    this.messageTemplates.RemoveAll(mt => true);
                }
            }
            
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // A null status, or a result that is not a communication batch, goes straight to the
            // base handling.
            if (status == null || !(status.Result is CommunicationBatchResult))
            {
                base.OnProcessCompleted(status);
                return;
            }

            var communicationBatchResult = status.Result as CommunicationBatchResult;

            BatchCommunicationHelper.HandleCommunicationBatchResult(this, communicationBatchResult);

            // The flag is saved and then set to false while base.OnProcessCompleted runs, and
            // restored afterward. Batch results are therefore reported by BatchCommunicationHelper
            // with the base handler running under the disabled flag.
            bool willHandleCompletedProcess = this.HandleProcessComplete;

            this.HandleProcessComplete = false;
            base.OnProcessCompleted(status);
            this.HandleProcessComplete = willHandleCompletedProcess;
        }

        /// <summary>
        /// Parses the filter XML and appends five elements to its root element. Dates use
        /// DateTime.ToString in the current culture, and the flags become "True" or "False".
        /// </summary>
        private XmlDocument AddLimitOptionsXML(string strXml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strXml);

            XmlNode xNode = default(XmlNode);

            xNode = xmlDoc.CreateElement("FromDate");
            xNode.InnerXml = this.From.DatePickerValue.ToString();
            xmlDoc.DocumentElement.AppendChild(xNode);

            xNode = xmlDoc.CreateElement("ToDate");
            xNode.InnerXml = this.To.DatePickerValue.ToString();
            xmlDoc.DocumentElement.AppendChild(xNode);

            xNode = xmlDoc.CreateElement("IncludeSuppressed");
            xNode.InnerXml = this.chkIncludeSuppressed.Checked.ToString();
            xmlDoc.DocumentElement.AppendChild(xNode);

            xNode = xmlDoc.CreateElement("WaivedFee");
            xNode.InnerXml = this.chkWaivedFee.Checked.ToString();
            xmlDoc.DocumentElement.AppendChild(xNode);

            xNode = xmlDoc.CreateElement("PrintDuplicateForContacts");
            xNode.InnerXml = this.chkPrint.Checked.ToString();
            xmlDoc.DocumentElement.AppendChild(xNode);

            return xmlDoc;
        }
        #endregion
    }
}
