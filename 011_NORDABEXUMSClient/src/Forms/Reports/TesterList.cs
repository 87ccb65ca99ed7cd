/*
 * Collects the tester status filter and report view, then builds a report from them. PreLoadData
 * loads the base limit options and fills lcgReportType from remote calls. PrepareReport later
 * reads that combo's selected value, so it relies on PreLoadData having filled the combo first.
 * PrepareReport sets the report view, the limit data source and the report data. SetParams then
 * writes the chosen status text into the report's prmIncludes parameter.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for TesterList.
    /// </summary>
    public partial class TesterList : NordabexReportBaseForm
    {
        #region Constructor/Destructor and Startup
        public TesterList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        public override bool PreLoadData()
        {
            // Starts true and becomes false only when a call in the try block throws, so the
            // caller can tell whether loading finished.
            var blnRetVal = true;

            try
            {
                //preload limits
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                    objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                var objDataSet =
                    RemoteObjects.Invoke<IReport, DataSet>(
                        objReport => objReport.TesterListPrepopulate());

                lcgReportType.DataSource = objDataSet.Tables["ReportView"];
                // The ToUpper calls make the combo look up columns "CONST_NAME" and "CONST_VAL" in
                // the ReportView table.
                lcgReportType.DisplayMember = "const_name".ToUpper();
                lcgReportType.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException fex)
            {
                // A FacadeException is shown and returns false, as does any other exception.
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }

            return blnRetVal;
        }

        #endregion

        #region Report Specific Method

        protected override bool PrepareReport()
        {
            // int.Parse throws a FormatException if ReportID is not a numeric string.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            // Enum.Parse accepts a member name or a numeric string. Any other text throws, and a
            // null selection throws on ToString.
            ReportView = (ReportView)Enum.Parse(typeof(ReportView), lcgReportType.SelectedValue.ToString());

            SetDataSource(GetLimitOptions(true));

            //data extraction starts here
            var statusOption = StatusInclusion.BothActiveAndInactive;
            // If no radio button is checked, the default of both active and inactive applies.
            if (rbtActiveOnly.Checked)
            {
                statusOption = StatusInclusion.ActiveOnly;
            }
            else if (rbtInactiveOnly.Checked)
            {
                statusOption = StatusInclusion.InactiveOnly;
            }

            // The status is sent as the enum's integer value, together with the parsed report ID
            // and company.
            PrepareReportData(
                r =>
                r.GetReportDataForTesterList(int.Parse(ReportID), NORDABEXInit.CompanyID,
                    (int) statusOption, Utilities.ReportQueryID));

            return true;
        }

        protected override void SetParams()
        {
            //set parameters
            var prmTesterIncludes = Report.ParameterFields.Find("prmIncludes", null);
            // Find returns null when the report has no prmIncludes parameter, and then nothing is
            // set.
            if (prmTesterIncludes != null)
            {
                ((ArrayList) (prmTesterIncludes.CurrentValues)).Clear();
                var dpvIncludes = new ParameterDiscreteValue {Value = GetSelectedIncludeString()};
                prmTesterIncludes.CurrentValues.Add(dpvIncludes);
            }
        }

        private String GetSelectedIncludeString()
        {
            if (rbtActiveOnly.Checked) return rbtActiveOnly.Text;
            if (rbtInactiveOnly.Checked) return rbtInactiveOnly.Text;

            // Reached when neither single-status button is checked, including when no button is
            // checked. It returns a fixed phrase instead of a button's text.
            return "Both active and inactive";
        }


        #endregion

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
