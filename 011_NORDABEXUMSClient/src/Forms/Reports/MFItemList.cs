/*
 * Builds the Multiple Fixed Item List report form on top of the shared report base form.
 * PreLoadData fills the base limit options and the sort-order combo from remote calls. FormLoad
 * creates two local tables, which PrepareReport packs with the limit options into one DataSet
 * whose XML goes to the report-data call. The vacant-locations checkbox reaches the report twice:
 * as a boolean argument and as the prmVacantLocations parameter set in SetParams. CreateTables
 * must have run before PrepareReport, or GetOrderBy meets a null table.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using System;
    using System.Data;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using CrystalDecisions.Shared;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Client.Forms;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;
    using ExceptionManager;

    public partial class MFItemList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        /// <summary>
        /// Holds the last discrete value written into prmVacantLocations; SetParams replaces it on
        /// each call.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// One-row table carrying the chosen sort key and its display text, built in CreateTables
        /// and refilled by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbVacantLocation;

        public MFItemList()
        {
            this.InitializeComponent();
        }

        #region Setup 

        public override void FormLoad()
        {            
            this.CreateTables();
        }

        public override bool PreLoadData()
        {
            bool success = true;
            try
            {
                DataSet objLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                {
                    // The company ID selects which limit options come back, and the base form
                    // takes the DataSet through PreloadBaseLimitData.
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                this.PreloadBaseLimitData(objLimitOptions);
                var ds = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MFIListPrePopulate());                    
                lcgSortOrder.DataSource = ds.Tables["SortOrder"];
                // ToUpper yields CONST_NAME and CONST_VAL, which are the column names the bound
                // SortOrder table must carry.
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException ex)
            {
                // A facade error shows its own Message, and any other exception is worded by
                // CustomMessage.Get; either way the error is shown and false is returned instead
                // of rethrowing.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            return success;
        }

        #endregion

        #region Methods
        private void CreateTables()
        {
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            // Added for Vacant Locations
            this.dtbVacantLocation = new DataTable("VacLoc");
            this.dtbVacantLocation.Columns.Add("vacantLocation", typeof(string));
            
        }

        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row in the table, so repeated report runs send only
            // the current choice.
            this.dtbSortOrder.Clear();
            DataRow drw = this.dtbSortOrder.NewRow();
            drw["OrderBy"] = lcgSortOrder.SelectedValue;
            drw["OrderByDisplay"] = lcgSortOrder.Text;
            this.dtbSortOrder.Rows.Add(drw);
        }
        #endregion

        #region Report 

        protected override bool PrepareReport()
        {
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));
            this.GetOrderBy();
            // The local tables ride inside the limit-options DataSet, so GetXml serialises sort
            // order and the vacant-location table together with the limits.
            DataSet dtsBaseSource = this.GetLimitOptions();
            dtsBaseSource.Tables.Add(this.dtbVacantLocation);
            dtsBaseSource.Tables.Add(this.dtbSortOrder);            
            this.SetDataSource(dtsBaseSource);           
            this.PrepareReportData(r => r.GetReportDataForMFIList(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID, chkVacantLocations.Checked));
            return true;
        }
        #endregion

        protected override void SetParams()
        {            
            // The two branches differ only in the value: a checked box sends "1" and an unchecked
            // one "0", and exactly one branch runs. If the report has no prmVacantLocations
            // parameter, nothing changes. Clearing CurrentValues first leaves a single value. The
            // designer sets CheckState to Unchecked after Checked, so the box starts unchecked and
            // the default is "0".
            if (chkVacantLocations.Checked)
            {
                ParameterField objParam = null;
                objParam = Report.ParameterFields.Find("prmVacantLocations", null);

                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;

                    this.objDiscerete = new ParameterDiscreteValue();

                    objDiscerete.Value = "1";
                    objParam.CurrentValues.Add(objDiscerete);

                }
            }

            if (!chkVacantLocations.Checked)
            {
                ParameterField objParam = null;
                objParam = Report.ParameterFields.Find("prmVacantLocations", null);

                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;

                    this.objDiscerete = new ParameterDiscreteValue();

                    objDiscerete.Value = "0";
                    objParam.CurrentValues.Add(objDiscerete);

                }
            }
        }

    }
}
