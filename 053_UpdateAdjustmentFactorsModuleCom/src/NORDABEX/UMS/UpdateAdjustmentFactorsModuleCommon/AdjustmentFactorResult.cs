/*
 * Data contract pairing one UdcFilter with a list of per-register results, an error flag and a
 * message.
 */
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon
{
    [DataContract]
    [System.Serializable()]
    public class AdjustmentFactorResult
    {
        [DataMember]
        public UdcFilter UdcFilter { get; set; }

        [DataMember]
        public List<AdjustmentFactorRegisterResult> RegisterResults { get; set; }

        [DataMember]
        public bool HasError { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// RegisterResults is not created here, so it is null until a caller assigns a list.
        /// </summary>
        public AdjustmentFactorResult()
        {

        }
    }
}
