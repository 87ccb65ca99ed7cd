/*
 * Reports one jurisdiction's share of a calculation: exempt, taxable and tax amounts as decimals,
 * a tax name, an integer tax type, a rate and the jurisdiction itself. It derives from ResultBase,
 * unlike the summary result, and its TaxJurisdiction is created empty on first read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("jurRslt", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "jurRslt", Namespace = "http://ws.taxwareenterprise.com")]
    public class JurisdictionResult : ResultBase
    {
        /// <summary>
        /// Backing field for TaxJurisdiction; the getter replaces null with a new empty instance,
        /// so the property never returns null and reading it always writes a txJurUID element.
        /// </summary>
        private TaxJurisdiction _taxJur;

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
            get;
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
        /// <remarks/>
        [XmlElement("txTp")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txTp")]
        public virtual Int32 TaxType
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("txJurUID")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txJurUID")]
        public virtual TaxJurisdiction TaxJurisdiction
        {
            get
            {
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
        [XmlElement("txRate")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "txRate")]
        public virtual decimal TaxRate
        {
            // The rate is passed through as received; nothing here derives it from TaxAmount and
            // TaxableAmount or checks that the three agree.
            get;
            set;
        }
    }
}
