using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    /// <summary>
    /// Lookup row for how usage is calculated; its ID is the model ID.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UsageCalcMethod : DescriptionBase
    {
        // The usage calculation method whose rates take the averaging and rounding setup (2).
        public const int UsageBased = 2;

        [DataMember]
        public int UsageCalcMethodID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
