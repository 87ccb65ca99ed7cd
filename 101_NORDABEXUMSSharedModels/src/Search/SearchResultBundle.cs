/*
 * Packages a search response: column definitions as constant entries, any exception raised, and
 * the result rows as a SearchResultBase array.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable, DataContract]
    [KnownType(typeof(CustomerLocationResult))]
    [KnownType(typeof(CustomerLocationResult[]))]
    public class SearchResultBundle
    {
        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> SearchColumns { get; set; }

        [DataMember]
        public System.Exception Error { get; set; }

        [DataMember]
        public SearchResultBase[] SearchResults { get; set; }
    }
}
