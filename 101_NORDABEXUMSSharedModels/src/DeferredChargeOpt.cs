/*
 * Records, for one account and one deferred charge, whether the account gets that charge. It is a
 * serializable data contract with no logic.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DeferredChargeOpt : ModelBase
    {
        #region Constructors

        public DeferredChargeOpt() : base()
        {

        }
        #endregion

        #region Class Members

        [DataMember]
        public DeferredCharge DeferredCharge { get; set; }

        [DataMember]
        public Account Account { get; set; }

        [DataMember]
        public Boolean AccountGetsCharge { get; set; }
        #endregion
    }
}
