/*
 * Names one bill date option by reusing the inherited ID and description; BillDateID carries no
 * [DataMember], so it is not part of the data contract under that name.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class BillDate : DescriptionBase
    {
        public int BillDateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
