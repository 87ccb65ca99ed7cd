/*
 * Links a TranType to an ExternalTaxProvider. Its own identity is not stored on it: ModelID passes
 * to ExternalTaxProviderID, which passes to the provider's ModelID. Both the provider and the
 * TranType are created on first read when unset, so the ID getters and setters never meet a null.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ExternalTaxableTranType : ModelBase
    {
        ExternalTaxProvider _provider;
        TranType _type;

        /// <summary>
        /// Setting ModelID to 5 on a new object creates an ExternalTaxProvider and sets its
        /// ExternalTaxProviderID, and so its ModelID, to 5. Reading ModelID or
        /// ExternalTaxProviderID here then returns 5.
        /// </summary>
        protected override int ModelID
        {
            get
            {
                return this.ExternalTaxProviderID;
            }

            set
            {
                this.ExternalTaxProviderID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual ExternalTaxProvider ExternalTaxProvider
        {
            get 
            {
                if (_provider == null)
                {
                    _provider = new ExternalTaxProvider();
                }

                return this._provider; 
            }
            set
            {
                this._provider = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual int ExternalTaxProviderID
        {
            get
            {
                return this.ExternalTaxProvider.ExternalTaxProviderID;
            }

            set
            {
                // Writes into the provider object itself, so any other object holding the same
                // provider sees the change.
                this.ExternalTaxProvider.ExternalTaxProviderID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual TranType TranType
        {
            get
            {
                if (_type == null)
                {
                    _type = new TranType();
                }
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual int TranTypeID
        {
            get
            {
                return this.TranType.TranTypeID;
            }

            set
            {
                this.TranType.TranTypeID = value;
            }
        }
    }
}
