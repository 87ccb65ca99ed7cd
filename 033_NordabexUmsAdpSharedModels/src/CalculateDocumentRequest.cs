/*
 * Defines the request that asks for tax on a whole document: CalculateDocumentRequest only adds
 * the root element name, while CalculationRequest, built on SecuredRequest, carries the tax
 * document and the audit flag. The Document getter creates an empty TaxDocument on first read, so
 * callers can fill its fields straight away without constructing one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("calculateDocumentRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [XmlRoot(ElementName = "calculateDocumentRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "calculateDocumentRequest", Namespace = "http://ws.taxwareenterprise.com")]
    public class CalculateDocumentRequest : CalculationRequest
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://ws.taxwareenterprise.com")]
    public class CalculationRequest : SecuredRequest
    {
        private TaxDocument _doc;

        /// <remarks/>
        [XmlElement("doc", IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "doc", IsRequired = true)]
        public virtual TaxDocument Document
        {
            get
            {
                // Assigning null is allowed, but the next read replaces it with a fresh empty
                // TaxDocument, so Document never returns null and a serializer always writes a doc
                // element.
                if (this._doc == null)
                {
                    this._doc = new TaxDocument();
                }
                return this._doc;
            }
            set
            {
                this._doc = value;
            }
        }
        /// <remarks/>
        [XmlElement("isAudit", IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "isAudit", IsRequired = true)]
        public virtual bool IsAudit
        {
            get;
            set;
        }
    }
}
