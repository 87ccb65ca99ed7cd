/*
 * Data contract for one company's Esri map settings: a map ID, an API key held as raw bytes, and a
 * base URL, keyed by its own ID and its company's ID.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Esri.Shared
{
    [DataContract]
    [System.Serializable]
    public class EsriConfiguration : ModelBase
    {
        #region Constructors
        #endregion

        #region Properties
        /// <summary>
        /// Both IDs are left out of XML serialization but still travel as data contract members.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public virtual int EsriConfigurationID { get; set; }

        [XmlIgnore]
        [DataMember]
        public virtual int CompanyID { get; set; }

        [DataMember]
        public virtual string MapID { get; set; }

        [DataMember]
        public virtual byte[] ApiKey { get; set; }

        [DataMember]
        public virtual string BaseURL { get; set; }

        #endregion
    }
}
