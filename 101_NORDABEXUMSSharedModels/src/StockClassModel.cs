/*
 * Holds a stock class ID, code and description. StockClassID is its own property and does not set
 * the inherited ModelID.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class StockClassModel : ModelBase
    {
        [DataMember]
        public Int32 StockClassID { get; set; }

        [DataMember]
        public String StockClassCode { get; set; }

        [DataMember]
        public String StockClassDesc { get; set; }
    }
}
