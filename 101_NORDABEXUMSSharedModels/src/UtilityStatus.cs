/*
 * Serializable utility status lookup: UtilityStatusID aliases the base ModelID, and
 * UtilityStatusDesc reads and writes strUtilityStatus. Utility holds one of these but keeps its
 * own UtilityStatusID alongside it.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{

    [DataContract, Serializable]

    public class UtilityStatus : ModelBase
    {
        string strUtilityStatus;

        [DataMember]
        public virtual Int32 UtilityStatusID
        {
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }

        [DataMember]
        public virtual string UtilityStatusDesc
        {
            get
            {
                return strUtilityStatus;
            }
            set
            {
                strUtilityStatus = value;
            }
        }
    }
}
