/*
 * Describes a company's tax code with its TaxType, a MaxTax amount and a GLCode. TaxCodeID is the
 * inherited ModelID, while CompanyID is a separate stored int.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class TaxCode : CodeLibraryBase
    {
        #region Constructors

        public TaxCode()
        {
        }

        #endregion

        #region Properties

        [System.Runtime.Serialization.DataMember]
        public virtual int TaxCodeID
        {
            get
            {
                return base.ModelID;
            }

            set
            {
                this.ModelID = value;
            }
        }

        /// <summary>
        /// CompanyID is not tied to any Company object, so nothing here checks that it matches a
        /// company.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int CompanyID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual TaxType Type { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual decimal MaxTax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual GLCode GLCode { get; set; }

        #endregion
    }
}
