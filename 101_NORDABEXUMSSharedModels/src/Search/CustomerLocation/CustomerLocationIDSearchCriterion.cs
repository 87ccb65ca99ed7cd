/*
 * Search criterion that selects a single customer-location pair by its customer ID and location
 * ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search.CustomerLocation
{
    [Serializable]
    [DataContract]
    public class CustomerLocationIDSearchCriterion : SearchCriterion
    {
        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }
    }
}
