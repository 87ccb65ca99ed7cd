/*
 * Holds one UDC entry for a customer: the UDC's ID and caption, the chosen value as both an ID and
 * text, and the owning CustomerID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    [Serializable]
    [DataContract]
    public class CustomerUDCFilter
    {
        [DataMember]
        public int UDCID { get; set; }

        [DataMember]
        public string Caption { get; set; }

        [DataMember]
        public int UDCVALID { get; set; }

        [DataMember]
        public string UDCVAL { get; set; }

        /// <summary>
        /// IsDisplay is an int, not a bool, so it can hold values other than 0 and 1.
        /// </summary>
        [DataMember]
        public int IsDisplay { get; set; }

        [DataMember]
        public int CustomerID { get; set; }
    }
}
