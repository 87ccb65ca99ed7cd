using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Forms
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Managers reports and provides an interface for report generation and display.
    /// </summary>
    public class UMSReportManager : IReportManager
    {
        /// <summary>
        /// Opens the report selector dialog to fetch report info from user input.
        /// </summary>
        /// <param name="ReportType">Type of the report.</param>
        /// <returns>The report info upon user selects a report to open, otherwise null.</returns>
        public ReportList GetReportInfoViaReportSelectorForm(ReportTypeEnum ReportType)
        {
            // ReportID is set to the report type before the dialog opens, and after an OK it is
            // read back as the selected report's ID.
            ReportFormSelection frmReportFormSelection = new ReportFormSelection();
            frmReportFormSelection.ReportID = Convert.ToInt32(ReportType);

            ReportList objReportList = new ReportList();

            // The selector form is never disposed here.
            frmReportFormSelection.ShowDialog();

            // Any result other than OK, including closing the dialog, returns null.
            if (frmReportFormSelection.DialogResult == DialogResult.OK)
            {
                //Use the ReportName to decide about the corresoponding Report File
                objReportList.ReportFileName = frmReportFormSelection.ReportName;
                objReportList.ReportListID = frmReportFormSelection.ReportID;
                objReportList.IsSystem = frmReportFormSelection.IsSystem;

                ReportQuery objReportQuery = new ReportQuery();
                objReportQuery.ReportQueryID = frmReportFormSelection.ReportQueryID;
                objReportList.ReportQuery = objReportQuery;

                return objReportList;
            }

            return null;
        }

        /// <summary>
        /// Uses the report data to generate and return a CrystalReports' ReportDocument.
        /// </summary>
        /// <param name="reportName">A DataTable containing the report name.</param> 
        /// <seealso cref="CrystalDecisions.CrystalReports.Engine.ReportDocument"/>
        public ReportDocument GetReportDocument(DataTable reportName)
        {
            return Utilities.GetReportDocument(reportName);
        }

        /// <summary>
        /// Uses the report data to generate a report and return the document.
        /// </summary>
        /// <param name="reportName">A DataTable containing the report name.</param>
        /// <param name="owner">A Form that will own the progress dialogs displayed as the report is generated.</param>
        /// <seealso cref="CrystalDecisions.CrystalReports.Engine.ReportDocument"/>
        public ReportDocument GetReportDocument(DataTable reportName, Form owner)
        {
            return Utilities.GetReportDocument(reportName, owner);
        }

        /// <summary>
        /// Gets the report query ID.
        /// </summary>
        /// <returns></returns>
        public int GetReportQueryID()
        {
            // These return values held by Utilities and do not depend on any call made in this
            // class.
            return Utilities.ReportQueryID;
        }

        /// <summary>
        /// Gets the report list ID.
        /// </summary>
        /// <returns></returns>
        public int GetReportListId()
        {
            return Utilities.ReportListID;
        }
    
    }
}
