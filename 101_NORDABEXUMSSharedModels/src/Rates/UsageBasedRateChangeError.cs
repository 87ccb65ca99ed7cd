/*
 * Pairs a UsageBasedRateChange with an error message; the two-argument constructor stores the
 * given row reference as is, so later edits to that row show through here.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class UsageBasedRateChangeError : ModelBase
    {
        [DataMember]
        public UsageBasedRateChange UsageBasedRateChange { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The empty constructor leaves both members null.
        /// </summary>
        public UsageBasedRateChangeError()
        {
        }

        public UsageBasedRateChangeError(UsageBasedRateChange item, string errorMessage)
        {
            UsageBasedRateChange = item;
            ErrorMessage = errorMessage;
        }

       
    }
}
