using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    /// <summary>
    /// Model for representing a report type
    /// </summary>
    public class ReportType : DescriptionBase
    {
        /// <summary>
        ///    Id of the entry
        /// </summary>
        public int ReportTypeID { get { return ModelID; } set { ModelID =  value; } }

        /// <summary>
        ///  Description of the Report Type
        /// </summary>
        public override string Description { get { return base.Description; } set { base.Description = value; } }

        /// <summary>
        ///  Generic invoking rule for code generating the object
        ///  RDLCReport
        /// </summary>
        public string TypeToInvoke { get; set; }

        /// <summary>
        ///  True if external database connection is required
        /// </summary>
        public bool IsExternalDatabaseConnection { get; set; }
    }
}
