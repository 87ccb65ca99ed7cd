/*
 * Presents a generic test result as a backflow test result. Its ID and tested backflow item are
 * views over the inherited InventoryItemTestingResultID and ItemTested, alongside open and close
 * PSI readings.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class BackflowTestResult : GenericTestResult
    {
        [DataMember]
        public virtual int BackflowTestingResultID
        {
            get { return InventoryItemTestingResultID; }
            set { InventoryItemTestingResultID = value; }
        }

        [DataMember]
        public virtual InventoryItemBackflow BackflowTested
        {
            get
            {
                return null == ItemTested ? null : this.ItemTested.InventoryItemBackflow;
            }
            set
            {
                // Setting a backflow on a result with no tested item first creates an empty
                // InventoryItem to hold it. Reading with no tested item returns null.
                if (ItemTested == null)
                    ItemTested = new InventoryItem();
                ItemTested.InventoryItemBackflow = value;
            }
        }

        [DataMember]
        public virtual decimal OpenPSI { get; set; }

        [DataMember]
        public virtual decimal ClosePSI { get; set; }

    }
}
