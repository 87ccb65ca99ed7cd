/*
 * Pairs a TaxCode with a TaxKind as one tax entry; RateTaxID is the inherited ModelID, and the
 * members are virtual so subclasses can override them.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class RateTax : ModelBase
    {
        public RateTax()
        {
        }

        [DataMember]
        public virtual int RateTaxID
        {
            get { return base.ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual TaxCode Tax { get; set; }

        [DataMember]
        public virtual TaxKind Type { get; set; }
    }
}
