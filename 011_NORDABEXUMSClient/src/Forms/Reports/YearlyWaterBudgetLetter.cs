/*
 * Runs the yearly water budget letter report. Before the form is shown, PreLoadData loads the
 * limit filters and sort-order choices from the server, and FormLoad builds an empty one-row sort
 * table and sets the From date to today. PrepareReport writes the chosen sort into that table and
 * joins it to the limit-options DataSet. That DataSet becomes the report's data source, and its
 * XML goes to the server with the date range. SetParams fills the Crystal Reports date and Yes/No
 * parameters. The sort table is a field shared by CreateTables, GetOrderBy and PrepareReport, so
 * CreateTables must run before a report is prepared.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class YearlyWaterBudgetLetter : FWK.UI.NordabexReportBaseForm
    {
        public YearlyWaterBudgetLetter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the limit filters and the sort-order choices from the server. A FacadeException
        /// shows its message and returns false, as does any other exception.
        /// </summary>
        public override bool PreLoadData()
        {
            DataSet dsPrepopulate;

            Boolean blnReturn = true;

            try
            {
                //Prepopulate Database Query result
                dsPrepopulate = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                //call PreloadData public method of base class and pass Prepopulate dataset.
                PreloadBaseLimitData(dsPrepopulate);

                // Populate sortorder combos
                DataSet dsRows = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.YearlyWaterBudgetLetterPrepopulate());

                // The server result must hold a table named SortOrder; the uppercased names
                // CONST_VAL and CONST_NAME pick its value and display columns.
                cboSortOrder.DataSource = dsRows.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Either kind of failure shows its message and returns false rather than letting
                // the exception escape.
                blnReturn = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturn = false;
            }

            return (blnReturn);
        }

        /// <summary>
        /// Builds the empty SortBy table that GetOrderBy fills with the chosen sort key and its
        /// display text.
        /// </summary>
        void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Each parameter is set only if the report defines it, since Find gives null otherwise.
        /// Clearing CurrentValues first leaves exactly one value, so preparing again replaces the
        /// value instead of adding another. prmNo and prmYes always get the fixed strings "No" and
        /// "Yes".
        /// </summary>
        protected override void SetParams()
        {
            ParameterField objparamField;

            objparamField = Report.ParameterFields.Find("prmFromDate", null);
            if (objparamField != null)
            {
                objparamField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                objparamField.CurrentValues.Add(objDiscrete);
            }

            objparamField = Report.ParameterFields.Find("prmToDate", null);
            if (objparamField != null)
            {
                objparamField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                objparamField.CurrentValues.Add(objDiscrete);
            }

            objparamField = null;
            objparamField = Report.ParameterFields.Find("prmNo", null);
            if (objparamField != null)
            {
                objparamField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "No";
                objparamField.CurrentValues.Add(objDiscrete);
            }

            objparamField = null;
            objparamField = Report.ParameterFields.Find("prmYes", null);
            if (objparamField != null)
            {
                objparamField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "Yes";
                objparamField.CurrentValues.Add(objDiscrete);
            }
        }

        void GetOrderBy()
        {
            // Clearing first keeps the table at a single row however many times the report is
            // prepared.
            dtbSortOrder.Clear();

            DataRow drParams = dtbSortOrder.NewRow();
            // SelectedValue is the CONST_VAL of the chosen item, and Text is its CONST_NAME.
            drParams["OrderBy"] = cboSortOrder.SelectedValue;
            drParams["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drParams);
        }

        public override void FormLoad()
        {
            CreateTables();
            // Replaces the 1900-01-01 From default set in the designer, so both dates start at
            // today.
            ldpFrom.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// The sort row is written before its table joins the limit-options DataSet. That one
        /// DataSet is both the report's data source and the XML sent to the server.
        /// </summary>
        protected override bool PrepareReport()
        {
            DateTime dtFrom, dtTo;
            
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Reports.ReportView.Detail));

            // Sort Order
            GetOrderBy();

            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);

            dtFrom = ldpFrom.NordabexDatePicker.Value;
            // The To date is moved one day on, so choosing 31 Dec sends 1 Jan as the upper bound.
            dtTo = ldpTo.NordabexDatePicker.Value.AddDays(1);

            PrepareReportData(r => r.GetReportDataForYearlyWaterBudgetLetter(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                                                dtFrom, dtTo, Utilities.ReportQueryID));
            return true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>        
        protected override void Dispose(bool disposing)
        {
            // Container-owned components are disposed only when disposing is true, not on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in CreateTables, filled in GetOrderBy, and added to the report DataSet in
        /// PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Reused by SetParams, which makes a fresh value object for each parameter it sets.
        /// </summary>
        private ParameterDiscreteValue objDiscrete;
    }
}
