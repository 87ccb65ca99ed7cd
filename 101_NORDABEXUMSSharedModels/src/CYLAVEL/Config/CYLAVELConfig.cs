/*
 * Holds one configuration record for a company and community with its named field values, and can
 * turn a set of those fields into an XML string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace CYLAVEL.Config
{
    using System.Runtime.Serialization;
    
    [DataContract]
    [Serializable]
    public class CYLAVELConfig
    {
        [DataMember]
        public int CYLAVELConfigID { get; set; }
        [DataMember]
        public int CompanyID { get; set; }
        [DataMember]
        public int CommunityID { get; set; }
        [DataMember]
        public DateTime DateAltered { get; set; }
        [DataMember]
        public byte[] RowVersion { get; set; }
        [DataMember]
        public CYLAVELConfigField[] ConfigFields { get; set; }


    }
    [DataContract]
    [Serializable]
    public class CYLAVELConfigField
    {
        [DataMember]
        public int CYLAVELConfigFieldID { get; set; }
        [DataMember]
        public string FieldName { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string DefaultValue { get; set; }
        [DataMember]
        public DateTime DateAltered { get; set; }
    }
    public static class CYLAVELConfigFieldExtesions
    {
        /// <summary>
        /// Returns null for a null sequence, and for an empty one it returns &lt;configfields
        /// /&gt;. For each field it writes a configuration element with the ID, name and value,
        /// leaving out DefaultValue and DateAltered. For example, ID 7, name "A" and value "B" give
        /// &lt;configuration&gt;&lt;cwpconfigfieldid&gt;7&lt;/cwpconfigfieldid&gt;&lt;fieldname&gt;A&lt;/fieldname&gt;&lt;value&gt;B&lt;/value&gt;&lt;/configuration&gt;.
        /// </summary>
        public static String ToConfigXml(this IEnumerable<CYLAVELConfigField> ConfigFields)
        {
            if (ConfigFields == null) { return null; }
            
            return new XDocument(
                new XElement("configfields",
                    ConfigFields.Select(o => new XElement("configuration",
                        new XElement("cwpconfigfieldid", o.CYLAVELConfigFieldID.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        new XElement("fieldname", o.FieldName),
                        new XElement("value", o.Value))))).ToString();
        }
    }
}
