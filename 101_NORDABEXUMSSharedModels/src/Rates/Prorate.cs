using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    /// <summary>
    /// No member is zero, so an unset value matches none of these. DoNotBill skips the charge once
    /// the maximum or minimum is exceeded.
    /// </summary>
    [DataContract]
    public enum Prorate
    {
        [EnumMember]
        [Description("None")]
        None = 1,

        [EnumMember]
        [Description("Maximum or Minimum Exceeded")]
        MaximumOrMinimumExceeded = 2, //Maximum or minimum exceeded

        [EnumMember]
        [Description("Maximum Exceeded")]
        MaximumExceeded = 3,

        [EnumMember]
        [Description("Minimum Exceeded")]
        MinimumExceeded = 4,

        [EnumMember]
        [Description("Do Not Bill")]
        DoNotBill = 5, //Do not bill when maximum or minimum exceed

        [EnumMember]
        [Description("Always Prorate")]
        AlwaysProrate = 6 //Always prorate even when the period bills full month
    }
}
