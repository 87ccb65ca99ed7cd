/*
 * Pairs a Rate with GL codes for its base and interest parts and an Interest amount, serialized as
 * a data contract with no logic of its own.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ContractRate : ModelBase
    {
        #region Constructors

        public ContractRate()
        {

        }
        #endregion

        #region Class Members

        [DataMember]
        public Rate Rate { get; set; }

        [DataMember]
        public GLCode BaseGLCode { get; set; }

        [DataMember]
        public GLCode InterestGLCode { get; set; }

        [DataMember]
        public decimal Interest { get; set; }

        #endregion
    }
}
