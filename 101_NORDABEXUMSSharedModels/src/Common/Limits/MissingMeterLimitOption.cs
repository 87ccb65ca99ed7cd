using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the missing meter report: which active services to check, and whether to
    /// limit the report to rentals.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MissingMeterLimitOption : ReportLimitOption
    {
        public MissingMeterLimitOption()
        {

        }

        [DataMember]
        public ActiveServicesMissingMeterOption ActiveServicesMissingMeterOption { get; set; }

        [DataMember]
        public bool RentalsOnly { get; set; }
    }
}
