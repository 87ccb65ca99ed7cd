/*
 * Summarizes tax for one jurisdiction with exempt, taxable and tax amounts, a tax name, the
 * jurisdiction and an integer tax type. Unlike JurisdictionResult it has no rate and does not
 * derive from ResultBase; it is a plain model that repeats the same element names.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("jurSumRslt", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "jurSumRslt", Namespace = "http://ws.taxwareenterprise.com")]
    public class JurisdictionSummaryResult
    {
        private TaxJurisdiction _taxJur;

        /// <summary>
        /// Decimal amounts default to 0, so an element missing from a reply reads as zero rather
        /// than as absent.
        /// </summary>
        [XmlElement("xmptAmt")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "xmptAmt")]
        public virtual decimal ExemptAmount
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("txableAmt")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txableAmt")]
        public virtual decimal TaxableAmount
        {
            get ;
            set;
        }

        /// <remarks/>
        [XmlElement("txAmt")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txAmt")]
        public virtual decimal TaxAmount
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("txName")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txName")]
        public virtual string TaxName
        {
            get;
            set;
        }
        [XmlElement("txJurUID")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txJurUID")]
        public virtual TaxJurisdiction TaxJurisdiction
        {
            get
            {
                // The getter builds an empty TaxJurisdiction whenever the field is null, including
                // after null is assigned, so callers and serializers never see null here.
                if((this._taxJur == null))
                {
                    this._taxJur = new TaxJurisdiction();
                }
                return this._taxJur;
            }
            set
            {
                this._taxJur = value;
            }
        }

        /// <remarks/>
        [XmlElement("txTp")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txTp")]
        public virtual Int32 TaxType
        {
            get;
            set;
        }
    }
}
