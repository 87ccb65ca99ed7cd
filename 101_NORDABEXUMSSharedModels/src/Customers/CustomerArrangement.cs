/*
 * A customer-specific arrangement that extends ArrangementBase with a location ID, an arrangement
 * number and a description. CustomerArrangementID is another name for the inherited ModelID.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Customers
{
    public class CustomerArrangement : ArrangementBase
    {
        public CustomerArrangement()
        {
        }

        [DataMember]
        public int CustomerArrangementID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int CustomerLocationID { get; set; }

        [DataMember]
        public string ArrangmentNo { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
