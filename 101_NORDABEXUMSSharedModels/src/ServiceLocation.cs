/*
 * Ties one service and its rate to a location as a serializable data contract. It also holds a
 * base multiplier, allowance and apartment count, the location's devices and per-service detail
 * rows. Service and Rate are created on first read when empty, so the ServiceID and RateID
 * properties pass straight through to them without null checks. The constructor prepares the
 * Devices and ServiceLocationDetails collections, while PrimaryInstallations is left for the
 * caller to assign.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A wrapper class that will hold all information
    /// about a service that a customer will receive
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceLocation : ModelBase
    {
        #region Constructors
        /// <summary>
        /// Starts Devices and ServiceLocationDetails as empty collections so callers can add to
        /// them at once. A deserializer that skips constructors, as DataContractSerializer does,
        /// leaves them null unless the payload fills them.
        /// </summary>
        public ServiceLocation()
        {
            colDevices = new ModelCollection<LocationDetail>();
            colSLDetails = new ModelCollection<ServiceLocationDetail>();
        }
        #endregion Constructors

        #region Properties
        [DataMember]
        public virtual int ServiceLocationID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual Service Service
        {
            // Creates an empty Service the first time it is read while none is set, so the getter
            // does not return null. Setting the property to null only clears it until the next
            // read.
            get
            {
                if (srvService == null)
                {
                    srvService = new Service();
                }
                return srvService;
            }
            set { srvService = value; }
        }

        [DataMember]
        public virtual Rate Rate
        {
            get
            {
                if (rtrRate == null)
                {
                    rtrRate = new Rate();
                }
                return rtrRate;
            }
            set { rtrRate = value; }
        }

        [DataMember]
        public virtual decimal BaseMultiplier
        {
            get { return decBaseMultiplier; }
            set { decBaseMultiplier = value; }
        }

        [DataMember]
        public virtual decimal Allowance
        {
            get { return decAllowance; }
            set { decAllowance = value; }
        }

        [DataMember]
        public virtual decimal Apartments
        {
            get { return decApartments; }
            set { decApartments = value; }
        }

        [DataMember]
        public virtual ModelCollection<LocationDetail> Devices
        {
            get { return colDevices; }
            set { colDevices = value; }
        }

        [DataMember]
        public virtual ModelCollection<ServiceLocationDetail> ServiceLocationDetails
        {
            get { return colSLDetails; }
            set { colSLDetails = value; }
        }

        private Location _location;
        [DataMember]
        public virtual Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        // Added for backwards compatibility
        [DataMember]
        public virtual int ServiceID
        {
            // Reads and writes through the Service property, so on a new ServiceLocation, reading
            // ServiceID first creates an empty Service. Setting it changes the ID on whatever
            // Service object is held, including one shared with other objects.
            get { return this.Service.ServiceID; }
            set { this.Service.ServiceID = value; }
        }

        // Added for backwards compatibility
        [DataMember]
        public virtual int RateID
        {
            // Works like ServiceID but through Rate, so it reads and writes the RateID, which is
            // the CodeID of the Rate held here.
            get { return this.Rate.RateID; }
            set { this.Rate.RateID = value; }
        }

        /// <summary>
        /// Not created by the constructor, so PrimaryInstallations is null until assigned.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<NORDABEX.UMS.Shared.Models.Inventory.ServiceLocationPrimaryInstallation> PrimaryInstallations { get; set; }
        #endregion Properties

        #region Class Variables
        private Service srvService;
        private Rate rtrRate;
        private decimal decBaseMultiplier;
        private decimal decApartments;
        private decimal decAllowance;
        private ModelCollection<LocationDetail> colDevices;
        private ModelCollection<ServiceLocationDetail> colSLDetails;
        #endregion Class Variables
    }
}
