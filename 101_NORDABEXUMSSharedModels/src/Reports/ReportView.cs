using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    /// <summary>
    /// Gives the level of detail for a report. Zero, NA, means no level applies and is also the
    /// default.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ReportView
    {
        [EnumMember] NA = 0,
        [EnumMember] Summary = 1,
        [EnumMember] Condensed = 2,
        [EnumMember] Detail = 3,
        [EnumMember] Customer = 4,
        Detailed = Detail,
        Default = NA,
        Preview = NA,
        Report = NA,
        Undefined = NA,
        None = NA,
        Landscape = NA,
        PageOrientationPortrait = NA,
        PrintView = NA,
        PrintPreview = NA,
        AuditHistoryReport = NA,
        Screen = NA,
        // The customer arrangement wizard's report views.
        NormalView = NA,
        BusinessLogicReportTypes = NA,
        // The item history report is shown at the default level.
        Web = NA,
        // The delinquency process's register views and notice lists (every view of a type).
        Simple = Condensed,
        AllReports = NA,
        // The deposit refund report's three actions: detailed, condensed and summary.
        View = Detail,
        Print = Condensed,
        Export = Summary,
        // One customer's statement, as the NSF editor lists it.
        Individual = Customer,
        // The final bill wizard's statement, printed or previewed at the default level.
        Final = NA,
        // The history tab asks for the statement report list with no particular view.
        BlankView = NA,
        // The draft payments review asks for the report at the detail level its read rights allow.
        CanDisplayDetail = Detail
    }
}
