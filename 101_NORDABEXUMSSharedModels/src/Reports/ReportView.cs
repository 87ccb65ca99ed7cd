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
        // One customer's statement, as the NSF editor lists it.
        Individual = Customer
    }
}
