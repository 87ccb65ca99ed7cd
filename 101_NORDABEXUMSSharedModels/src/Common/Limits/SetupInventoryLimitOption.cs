/*
 * Filters inventory setup by an inventory search filter and free search text, on top of the shared
 * LimitOption filters.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class SetupInventoryLimitOption : LimitOption
    {
        public SetupInventoryLimitOption()
        {
            
        }

        [DataMember]
        public InventorySearchFilter InventorySearchFilter { get; set; }

        [DataMember]
        public string SearchFor { get; set; }
    }
}
