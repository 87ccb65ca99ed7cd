/*
 * Search result that adds device identity, item type, inventory location, installation and
 * location note to the address fields inherited from LocationSearchResult.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    /// <summary>
    /// DataContractSerializer writes members of the base types first, then these members in
    /// alphabetical order. Moving a member between this class and its base therefore changes
    /// element order on the wire.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class LocationDeviceSearchResult : LocationSearchResult
    {
        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public int InventoryItemTypeID { get; set; }

        [DataMember]
        public string InventoryItemType { get; set; }

        [DataMember]
        public int InventoryLocationID { get; set; }

        [DataMember]
        public int InstallationID { get; set; }

        [DataMember]
        public string InventoryLocationNote { get; set; }
    }
}
