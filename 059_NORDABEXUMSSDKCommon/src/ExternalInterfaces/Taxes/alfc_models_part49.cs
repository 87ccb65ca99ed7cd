using System;
using System.Linq;
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes {
    /// <summary>
    /// Wrapper for a collection of geo-coded addresses.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GeoCodedAddressCollectionWrapper : ModelBase {

        /// <summary>
        /// Gets or sets the wrapped geo-coded addresses.
        /// </summary>
        [DataMemberAttribute()]
        public ModelCollection<GeoCodedAddressWrapper> WrappedAddresses {
            get;
            set;
        }
    }

    /// <summary>
    /// Wrapper for a billable location.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GeoCodedAddressWrapper : TaxInterfaceModelWrapper {

        private ModelCollection<Address> _addresses;

        /// <summary>
        /// Gets or sets the geo-coded address extended attributes (things like special tax district, taxable or not, etc.).
        /// </summary>
        [DataMemberAttribute()]
        public virtual GeoCodeAddressEntity AddressEntity {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the geo-coded address primary address entity.
        /// </summary>
        [DataMemberAttribute()]
        public virtual Address PrimaryAddress {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a collection containing the rest of the various addresses returned (usually used when there's an error and the address can't
        /// be geo-coded completely.)
        /// </summary>
        [DataMemberAttribute()]
        public ModelCollection<Address> GeoCodedAddresses {
            get {
                // Lazily created, so the getter never returns null. A null assigned through the
                // setter is replaced by an empty collection on the next read.
                if ((this._addresses == null)) {
                    this._addresses = new ModelCollection<Address>();
                }
                return this._addresses;
            }
            set {
                this._addresses = value;
            }
        }
    }

    /// <summary>
    /// Wrapper for a tax calculation request.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaxCalculationWrapper : TaxInterfaceModelWrapper {

        /// <summary>
        /// Gets or sets the account number for the tax calculation.
        /// </summary>
        [DataMemberAttribute()]
        public virtual string AccountNo {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the location number for the tax calculation.
        /// </summary>
        [DataMemberAttribute()]
        public virtual string LocationNo {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the transaction date for tax calculation.
        /// </summary>
        [DataMemberAttribute()]
        public virtual DateTime TranDate {
            get;
            set;
        }
    }

    /// <summary>
    /// This is a base class, providing common functionality and properties for ITaxInterface "wrapper" objects - basically
    /// a serialization mechanism for specific domain models for each tax interface that we need to return around that don't otherwise
    /// derive from something that we can return back via a method call.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaxInterfaceModelWrapper : ModelBase {

        /// <summary>
        /// Gets or sets an error message.  This is intended to contain any error message, if any, during the operation.
        /// </summary>
        [DataMemberAttribute()]
        public virtual string ErrorMessage {
            get;
            set;
        }

        /// <summary>
        /// Returns true if ErrorMessage isn't null or an empty string.
        /// </summary>
        [IgnoreDataMember()]
        public virtual bool HasError {
            get {
                // Whitespace-only text still counts as an error, because only null and empty are
                // excluded.
                return !(string.IsNullOrEmpty(this.ErrorMessage));
            }
        }

        /// <summary>
        /// Gets or sets an informational message.  This is intended to contain any message, if any, returned by the underlying tax inteface.
        /// </summary>
        [DataMemberAttribute()]
        public virtual string InfoMessage {
            get;
            set;
        }
        /// <summary>
        /// Returns true if InfoMessage isn't null or an empty string.
        /// </summary>
        [IgnoreDataMember()]
        public virtual bool HasInfo {
            get {
                // Same rule as HasError: whitespace-only text still counts as info.
                return !(string.IsNullOrEmpty(this.InfoMessage));
            }
        }
    }
}
