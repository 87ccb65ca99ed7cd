/*
 * Describes one custom field on a request: its type, code type, limits, defaults and link name,
 * the value held for the request, and UMS-side name, transform, editability and visibility
 * settings.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    /// <summary>
    /// The type carries both attributes, but because DataContract is present, only members marked
    /// DataMember take part in data-contract serialization.
    /// </summary>
    [DataContract]
    [Serializable]
    public class CwRequestCustomField : ModelBase
    {
        [DataMember]
        public virtual decimal RequestID { get; set; }
        [DataMember]
        public virtual string CustomValue { get; set; }
        [DataMember]
        public virtual decimal CustFieldID { get; set; }
        [DataMember]
        public virtual string CustFieldName { get; set; }
        [DataMember]
        public virtual string CustFieldType { get; set; }
        [DataMember]
        public virtual string CodeType { get; set; }
        [DataMember]
        public virtual string MinValue { get; set; }
        [DataMember]
        public virtual string MaxValue { get; set; }
        /// <summary>
        /// IsVisible, IsRequired, UseCodeDesc, MinValue and MaxValue are all strings, so callers
        /// have to parse or compare the text themselves. Only UmsEditable and UmsVisible are real
        /// bools.
        /// </summary>
        [DataMember]
        public virtual string IsVisible { get; set; }
        [DataMember]
        public virtual string IsRequired { get; set; }
        [DataMember]
        public virtual string DefaultValue { get; set; }
        [DataMember]
        public virtual string UseCodeDesc { get; set; }
        [DataMember]
        public virtual string LinkFieldName { get; set; }
        [DataMember]
        public virtual string UmsFieldName { get; set; }
        [DataMember]
        public virtual string UmsAutoCompleteMethod { get; set; }
        [DataMember]
        public virtual string UmsTransform { get; set; }
        [DataMember]
        public virtual string AutoList { get; set; }
        [DataMember]
        public virtual bool UmsEditable { get; set; }
        [DataMember]
        public virtual bool UmsVisible { get; set; }

    }
}
