/*
 * Defines the response to a document tax calculation: CalculateDocumentResponse only names the
 * root element, and CalculationResponse, built on ResultBase, adds the tax document result. As on
 * the request side, the result object is created empty on first read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("calculateDocumentResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [XmlRoot(ElementName = "calculateDocumentResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "calculateDocumentResponse", Namespace = "http://ws.taxwareenterprise.com")]
    public class CalculateDocumentResponse : CalculationResponse
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://ws.taxwareenterprise.com")]
    public class CalculationResponse : ResultBase
    {
        private TaxDocumentResult _txDocRslt;

        /// <remarks/>
        [XmlElement("txDocRslt")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txDocRslt")]
        public virtual TaxDocumentResult TaxDocumentResult
        {
            get
            {
                // Because of this check TaxDocumentResult never returns null, so a reply lacking
                // txDocRslt yields an empty result object and a null test cannot tell absence from
                // an empty result.
                if ((this._txDocRslt == null))
                {
                    this._txDocRslt = new TaxDocumentResult();
                }
                return this._txDocRslt;
            }
            set
            {
                this._txDocRslt = value;
            }
        }
    }
}
