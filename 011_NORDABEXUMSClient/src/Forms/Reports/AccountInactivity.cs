/*
 * Configures the Account Inactivity report form on top of NordabexReportBaseForm, which supplies
 * the inherited limit and filter group boxes and the report bar. FormLoad builds an empty
 * two-column SortBy table. PrepareReport later puts one row in that table, adds the table to the
 * limit-options DataSet, binds that set as the data source and sends its XML to GetReportData.
 * PrepareReport therefore relies on CreateTables having run first, because GetOrderBy works on
 * dtbSortOrder. SetParams resets the two service-date parameters of the loaded report when the
 * report defines them.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System.Data;
using static NORDABEX.UMS.Client.Common.NORDABEXInit;
using static NORDABEX.UMS.Client.Common.Utilities;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class AccountInactivity : NordabexReportBaseForm
    {
        #region local Variable Loan
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sort-order table sent with the limit options. It stays null until CreateTables runs from
        /// FormLoad.
        /// </summary>
        DataTable dtbSortOrder;
        /// <summary>
        /// Discrete value last attached by SetParams. It is replaced for each parameter found, so
        /// afterwards it refers to the last one added.
        /// </summary>
        ParameterDiscreteValue objDiscerete;
        #endregion

        #region Constructors
        public AccountInactivity()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // AutoScaleBaseSize
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Name = "AccountInactivity";
            this.Tag = "AccountInactivity";
            this.Text = "Account Inactivity";
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Control Method

        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// Pre load list
        /// </summary>
        /// <date>7/23/2011</date>
        public override bool PreLoadData()
        {
            // Limit options for the current company come from the remote ICommonUtils service and
            // are handed to the base form's PreloadBaseLimitData.
            PreloadBaseLimitData(
                RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(CompanyID);
                }));

            var objCodeData = RemoteObjects.Invoke((IReport objReportUtils) =>
            {
                return objReportUtils.CustomerListPrepopulate();
            });            

            // The method returns true unconditionally. Any exception from the remote calls
            // propagates instead of becoming false, unlike the try/catch in CYLAVELUserList.
            return true;
        }

        /// <summary>
        /// Create initial tables.  
        /// </summary>
        /// <date>7/23/2011</date>
        private void CreateTables()
        {
            // The table name SortBy becomes the element name for these rows in the XML that
            // PrepareReport sends.
            dtbSortOrder = new DataTable("SortBy");

            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row even when the report is prepared repeatedly.
            // The row is added with both columns left unset.
            dtbSortOrder.Clear();
            DataRow objRow = dtbSortOrder.NewRow();
            dtbSortOrder.Rows.Add(objRow);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Export the generated report.
        /// </summary>
        /// <date>July 23, 2011</date>
        protected override void Export()
        {
            base.Export();
        }

        /// <summary>
        /// Print the generated report.
        /// </summary>
        /// <date>July 23, 2011</date>
        protected override void Print()
        {
            base.Print();
        }

        /// <summary>
        /// Generate report for preview. 
        /// </summary> 
        /// <date>July 23, 2011</date>
        protected override void PreviewReport()
        {
            base.PreviewReport();
        }

        /// <summary>
        /// Custom method for preparing the report document name data document properties.
        /// </summary>
        /// <date>July 23, 2011</date>
        protected override bool PrepareReport()
        {
            // int.Parse throws FormatException if ReportID is not numeric.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), CompanyID, 0));
            GetOrderBy();
            // GetLimitOptions(true) supplies the DataSet of chosen limits. The SortBy table is
            // added to it so one set holds both.
            var sqlDataSource = GetLimitOptions(true);
            sqlDataSource.Tables.Add(dtbSortOrder);

            SetDataSource(sqlDataSource);

            // The same DataSet is serialized with GetXml after SetDataSource, so the server
            // receives the limits and the SortBy row along with ReportQueryID.
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), CompanyID, sqlDataSource.GetXml(), ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {          
            ParameterField objCrystalParameter = null;

            // Find returns null when the report lacks the named parameter, so each block is
            // skipped for reports without it.
            objCrystalParameter = Report.ParameterFields.Find("prmDateServiceOnFrom", null);
            if (objCrystalParameter != null)
            {
                // Clearing before Add leaves each date parameter with a single new
                // ParameterDiscreteValue, whose Value is not set here.
                objCrystalParameter.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objCrystalParameter.CurrentValues.Add(objDiscerete);
            }

            objCrystalParameter = null;
            objCrystalParameter = Report.ParameterFields.Find("prmDateServiceOnThrough", null);
            if (objCrystalParameter != null)
            {
                objCrystalParameter.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objCrystalParameter.CurrentValues.Add(objDiscerete);
            }
        }
        #endregion
    }
}
