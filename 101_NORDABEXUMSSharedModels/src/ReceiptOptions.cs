using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// ReceiptOptions class that implements ModelBase
    /// </summary>
    [Serializable()]
    [DataContract]
    public class ReceiptOptions : ModelBase
    {
        /// <summary>
        /// the ID of a receipt option
        /// </summary>
        [DataMember]
        public int ReceiptOptionsID
        {
            // ReceiptOptionsID is ModelID under another name; Description is separate storage and
            // starts null.
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// the description of the receipt
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
