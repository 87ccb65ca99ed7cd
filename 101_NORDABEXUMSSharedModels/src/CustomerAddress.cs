/*
 * Extends Address with an address type and a CustomerAddressID that aliases the inherited ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract()]
    public class CustomerAddress : Address
    {
        #region Fields...

        AddressType adtAddressType;

        #endregion Fields...

        #region Properties...

        [DataMember()]
        public virtual int CustomerAddressID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        /// <summary>
        /// AddressType is kept in the private field adtAddressType and is null until set, with no
        /// default.
        /// </summary>
        [DataMember()]
        public virtual AddressType AddressType
        {
            get { return this.adtAddressType; }
            set { this.adtAddressType = value; }
        }

        #endregion Properties...
    }
}
