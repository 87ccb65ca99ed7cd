/*
 * Search criterion carrying a company ID, a primary filter type and text, an alternate filter type
 * and text, and a wildcard mode ID.
 */
using System;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models.Search.CustomerLocation
{
    [Serializable]
    [DataContract]
    public class CustomerLocationSearchCriterion : SearchCriterion
    {
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public SearchType FilterBy { get; set; }

        [DataMember]
        public SearchType AltFilterBy { get; set; }

        [DataMember]
        public string FilterText { get; set; }

        [DataMember]
        public string AltFilterText { get; set; }

        [DataMember]
        public int WildcardSearchID { get; set; }

        /// <summary>
        /// Starts with both filters set to None and with empty rather than null texts, so the texts
        /// can be read without a null check.
        /// </summary>
        public CustomerLocationSearchCriterion()
        {
            FilterBy = SearchType.None;

            AltFilterBy = SearchType.None;

            FilterText = string.Empty;

            AltFilterText = string.Empty;

            //assume wildcard always enable
            WildcardSearchID = 3;
        }
    }
}
