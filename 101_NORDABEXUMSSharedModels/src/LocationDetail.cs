/*
 * Records one service at a location, together with its transmitter, remote, install dates, route
 * sequence, primary flag, meters, service-location details and notes. LocationID, ServiceID,
 * TransmitterID and RemoteID are views over the linked objects. Reading returns 0 when the object
 * is missing. Writing first creates an empty object if none is there, then sets its ID. A caller
 * or deserializer can therefore supply bare IDs, while code holding the full objects sees the same
 * values.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class LocationDetail : ModelBase
    {
        private int intReadSequence;
        private Location locLocation;
        private Service srvService;
        private DateTime dtTranInstallDate;
        private Transmitter tmrTransmitter;
        private DateTime dtRemoteInstallDate;
        private Remote rmtRemote;
        private bool blnIsPrimary;
        private ModelCollection<LocationDetailMeter> colMeters;
        private ModelCollection<ServiceLocationDetail> colSLDetails;

        private string strDetailNote;
        private ModelCollection<LocationDeviceNote> colNotes;

        /// <summary>
        /// Only the meter and service-location detail collections are created here; DeviceNotes is
        /// created lazily by its getter instead.
        /// </summary>
        public LocationDetail()
        {
            colMeters = new ModelCollection<LocationDetailMeter>();
            colSLDetails = new ModelCollection<ServiceLocationDetail>();
        }

        [DataMember]
        public virtual int LocationDetailID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Exposed as RouteSequence but stored in intReadSequence; it defaults to 0.
        /// </summary>
        [DataMember]
        public virtual int RouteSequence
        {
            get { return intReadSequence; }
            set { intReadSequence = value; }
        }

        [DataMember]
        public virtual int LocationID
        {
            get { return locLocation == null ? 0 : locLocation.LocationID; }
            // Writes into the current Location object rather than replacing it, so if that object
            // is shared with other models, their LocationID changes too. For example, setting 15
            // on a fresh instance creates a new Location whose LocationID is 15.
            set { if (locLocation == null) locLocation = new Location(); locLocation.LocationID = value; }
        }

        [DataMember]
        public virtual int ServiceID
        {
            // Same pattern as LocationID: reads 0 without a Service and creates one on write.
            get { return srvService == null ? 0 : srvService.ServiceID; }
            set { if (srvService == null) srvService = new Service(); srvService.ServiceID = value; }
        }

        [DataMember]
        public virtual int TransmitterID
        {
            get { return tmrTransmitter == null ? 0 : tmrTransmitter.TransmitterID; }
            set { if (tmrTransmitter == null) tmrTransmitter = new Transmitter(); tmrTransmitter.TransmitterID = value; }
        }

        [DataMember]
        public virtual int RemoteID
        {
            get { return rmtRemote == null ? 0 : rmtRemote.RemoteID; }
            set { if (rmtRemote == null) rmtRemote = new Remote(); rmtRemote.RemoteID = value; }
        }

        /// <summary>
        /// Unset dates hold DateTime.MinValue, since DateTime is a value type.
        /// </summary>
        [DataMember]
        public virtual DateTime TranInstallDate
        {
            get { return dtTranInstallDate; }
            set { dtTranInstallDate = value; }
        }

        [DataMember]
        public virtual DateTime RemoteInstallDate
        {
            get { return dtRemoteInstallDate; }
            set { dtRemoteInstallDate = value; }
        }

        [DataMember]
        public virtual bool IsPrimary
        {
            get { return blnIsPrimary; }
            set { blnIsPrimary = value; }
        }

        [DataMember]
        public virtual Location Location
        {
            get { return locLocation; }
            set { locLocation = value; }
        }

        [DataMember]
        public virtual Service Service
        {
            get { return srvService; }
            set { srvService = value; }
        }

        [DataMember]
        public virtual Transmitter Transmitter
        {
            get { return tmrTransmitter; }
            set { tmrTransmitter = value; }
        }

        [DataMember]
        public virtual Remote Remote
        {
            get { return rmtRemote; }
            set { rmtRemote = value; }
        }

        [DataMember]
        public virtual ModelCollection<LocationDetailMeter> LocationDetailMeters
        {
            get { return colMeters; }
            set { colMeters = value; }
        }

        [DataMember]
        public virtual ModelCollection<ServiceLocationDetail> ServiceLocationDetails
        {
            get { return colSLDetails; }
            set { colSLDetails = value; }
        }

        [DataMember]
        public virtual string DetailNote
        {
            get { return strDetailNote; }
            set { strDetailNote = value; }
        }

        /// <summary>
        /// The getter creates an empty collection whenever the field is null, so reading never
        /// yields null, even after null is assigned through the setter.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<LocationDeviceNote> DeviceNotes
        {
            get
            {
                if (colNotes == null)
                {
                    colNotes = new ModelCollection<LocationDeviceNote>();
                }
                return colNotes;
            }
            set { colNotes = value; }
        }
    }
}
