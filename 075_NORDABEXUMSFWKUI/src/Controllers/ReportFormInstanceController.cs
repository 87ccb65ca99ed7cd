/*
 * Builds report forms of type T from a report number and an optional custom name, both fixed at
 * construction; CreateInstance stamps both onto each new form.
 */
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Globalization;

namespace NORDABEX.UMS.FWK.UI.Controllers
{
    public class ReportFormInstanceController<T> : IFormInstanceController<T> where T : NordabexReportBaseForm
    {
        private readonly int ReportID = 0;
        private readonly string CustomReportName = null;

        public string CustomName { get { return CustomReportName; } }
        /// <summary>
        /// The enum overloads cast the report type to int and chain to the int constructors, so
        /// both paths store the same ReportID.
        /// </summary>
        public ReportFormInstanceController(ReportTypeEnum ReportType) : this((int)ReportType)
        {} 
        public ReportFormInstanceController(ReportTypeEnum ReportType, string CustomReportName): this((int)ReportType,CustomReportName)
        { }
        public ReportFormInstanceController(int ReportID)
        {
            this.ReportID = ReportID;
            this.CustomReportName = null;
        }

        public ReportFormInstanceController(int ReportID, string CustomReportName)
        {
            this.ReportID = ReportID;
            this.CustomReportName = CustomReportName;
        }
        public T CreateInstance()
        {
            T lNordabexReportBaseForm = Activator.CreateInstance<T>();
            // Invariant culture keeps the digit text the same whatever the user's locale.
            lNordabexReportBaseForm.ReportID = ReportID.ToString(CultureInfo.InvariantCulture);
            // A null custom name is passed through unchanged.
            lNordabexReportBaseForm.CustomReportName = CustomReportName;
            return lNordabexReportBaseForm;
        }
    }
}
