/*
 * Lookup payload for a refund-warnings screen that holds only the item-type constant entries. It
 * does not derive from ModelBase.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;


namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class RefundProcessRefundWarningsPrepopulate
    {
        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> ItemTypes { get; set; }
    }
}
