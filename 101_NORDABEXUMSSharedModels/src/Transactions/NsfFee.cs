/*
 * Extends a payment reversal with NSF fee data: fee ID, code, amounts, pay method details, a row
 * version and an altered date. NsfInfo is overridden to turn that data into a single-line XML
 * string, and falls back to the base value on any failure.
 */
using NORDABEX.UMS.Shared.Models.Common.Limits;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
namespace NORDABEX.UMS.Shared.Models.Transactions
{
    [Serializable]
    [DataContract]
    public class NsfFee : PaymentReversal
    {
        public NsfFee()
        {
            // The base constructor leaves IsNSF false, and this line turns it on. The property can
            // still be set, so a caller can turn it off afterwards.
            IsNSF = true; //can be overridden
        }

        [DataMember]
        public int NsfId { get; set; }
        [DataMember]
        public string NsfCode { get; set; }
        [DataMember]
        public decimal FeeAmount { get; set; }

        [DataMember]
        public decimal TaxAmount { get; set; }
        [DataMember]
        public ModelCollection<PayMethodDetail> NsfPayMethodDetails { get; set; }

        [DataMember]
        public byte[] Nsf_RowVersion
        {
            get
            {
                return tranMaster_RowVersion;
            }
            set
            {
                tranMaster_RowVersion = value;
            }
        }
        byte[] tranMaster_RowVersion;

        private DateTime? nsfDateAltered;
        [DataMember]
        public DateTime? NsfDateAltered
        {
            get
            {
                // Both branches give back the stored value, either a set date or null.
                if (nsfDateAltered.HasValue)
                    return nsfDateAltered;
                else
                    return null;
            }
            set
            {
                nsfDateAltered = value;
            }
        }

        public override string NsfInfo
        {
            get
            {
                try
                {
                    // Builds an NsfInfo root element with child elements for the ID, code, fee,
                    // reversal date, altered date, version, comment and pay method detail list. An
                    // XElement given null content becomes an empty element, so a null ReversalDate
                    // gives <ReversalDate />.
                    XDocument clsData = new XDocument();
                    var xmlRoot = new XElement(XName.Get("NsfInfo"));
                    xmlRoot.Add(new XElement(XName.Get("NSFID"), this.NsfId));
                    xmlRoot.Add(new XElement(XName.Get("NSFCode"), this.NsfCode));
                    xmlRoot.Add(new XElement(XName.Get("FeeAmount"), this.FeeAmount));
                    xmlRoot.Add(new XElement(XName.Get("ReversalDate"), this.ReversalDate));
                    xmlRoot.Add(new XElement(XName.Get("NsfTranMasterDateAltered"), this.NsfDateAltered));
                    xmlRoot.Add(new XElement(XName.Get("NsfTranMasterVersionNo"), this.Nsf_RowVersion == null ? null : Convert.ToBase64String(this.Nsf_RowVersion)));
                    xmlRoot.Add(new XElement(XName.Get("NsfComment"), this.Comment));
                    // Adds one PayMethodDetail element, holding only its ID, for each entry. If
                    // NsfPayMethodDetails is null, the query's Select throws
                    // ArgumentNullException, and the catch below handles it.
                    xmlRoot.Add(new XElement(XName.Get("NSFPayMethodDetails"),
                        from pmd in this.NsfPayMethodDetails
                        select new XElement(XName.Get("PayMethodDetail"),
                                        new XElement(XName.Get("PayMethodDetailId"), pmd.PayMethodDetailID)
                                    )
                    ));
                    clsData.Add(xmlRoot);
                    // DisableFormatting writes the XML on one line with no indentation.
                    return clsData.ToString(SaveOptions.DisableFormatting);
                }
                catch (Exception)
                {
                    // Any exception falls back to PaymentReversal.NsfInfo, which returns null, so
                    // callers get null instead of an exception.
                    return base.NsfInfo;
                }
            }
        }
    }
}
