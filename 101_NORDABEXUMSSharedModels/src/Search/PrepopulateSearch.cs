/*
 * Lookup payload that lists the search types offered by a search screen, as constant entries.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable, DataContract]
    public class PrepopulateSearch : ModelBase
    {
        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> SearchTypes { get; set; }
    }
}
