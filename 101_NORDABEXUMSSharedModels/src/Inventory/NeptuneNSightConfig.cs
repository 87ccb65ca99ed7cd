using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// This class is used to deserialize the Configuration XML of AMRType
    /// Corresponds to the NeptuneNSightConfig class in the BLL.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "config")]
    public class NeptuneNSightConfig
    {
        #region Public Properties

        [DataMember]
        public string WebServiceEndpoint { get; set; }

        [DataMember]
        public string SiteID { get; set; }

        [DataMember]
        public string SelectedBinding { get; set; }

        /// <summary>
        /// Missing from the XML, this flag stays false.
        /// </summary>
        [DataMember]
        public bool IgnoreSSLErrors { get; set; }

        #endregion
    }
}
