/*
 * Describes an external tax provider owned by a Company, with its configuration text and two child
 * collections. The Company and both collections are created on first read when unset, so reads
 * never return null. CompanyID is not stored here but passes through to Company.CompanyID.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ExternalTaxProvider : ModelBase
    {
        /// <summary>
        /// These back the lazily created Company and collections. A null here means the member has
        /// not been read or assigned yet.
        /// </summary>
        private Company _company;
        private ModelCollection<ExternalTaxableTranType> _tranTypes;
        private ModelCollection<ExternalTaxProductCode> _productCodes;

        [System.Runtime.Serialization.DataMember]
        public virtual int ExternalTaxProviderID
        {
            get
            {
                return base.ModelID;
            }

            set
            {
                base.ModelID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual int CompanyID
        {
            get
            {
                // Reading CompanyID on a new provider creates an empty Company through the getter
                // and returns its CompanyID, so no null check is needed.
                return this.Company.CompanyID;
            }

            set
            {
                // Setting CompanyID writes into the current Company object, so any other model
                // sharing that object sees the new ID too.
                this.Company.CompanyID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual Company Company
        {
            get { 
                if (this._company == null) {
					this._company = new Company();
				}

				return this._company;
            }
            // Assigning null is allowed, and the next read replaces it with a new empty Company.
            set { this._company = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual string ProviderName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual bool IsActive { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual bool IsTaxBatchOnline { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual string ProviderConfiguration { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual ModelCollection<ExternalTaxableTranType> TaxableTranTypes
        {
            get
            {
                if (this._tranTypes == null)
				{
					this._tranTypes = new ModelCollection<ExternalTaxableTranType>();
				}

                return this._tranTypes;
            }
            set { this._tranTypes = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual ModelCollection<ExternalTaxProductCode> ProductCodes
        {
            get
            {
                if (this._productCodes == null)
				{
					this._productCodes = new ModelCollection<ExternalTaxProductCode>();
				}

                return this._productCodes;
            }
            set { this._productCodes = value; }
        }
    }
}
