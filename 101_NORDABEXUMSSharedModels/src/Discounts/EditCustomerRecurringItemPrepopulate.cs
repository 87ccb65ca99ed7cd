/*
 * Carries two lists for a customer recurring-item edit screen: the items already set and the
 * item-type constant entries. Unlike its sibling EditRecurringItemPrepopulate, it does not derive
 * from ModelBase.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Shared.Models.Discounts
{
    [Serializable, DataContract]
    public class EditCustomerRecurringItemPrepopulate
    {
        [DataMember]
        // recurring items for this customer - location
        public ModelCollection<RecurringItem> RecurringItems { get; set; }

        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> ItemTypes { get; set; }
    }
}
