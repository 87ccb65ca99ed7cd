/*
 * Extends LocationSearch with device fields: a serial number, a device type, and the location
 * detail and detail-meter IDs. As a result, it inherits the address, parcel and description fields
 * as well as SearchBase's fields. Each property is virtual and backed by its own private field.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable, DataContract]
    public class LocationDeviceSearch : LocationSearch
    {
        /// <summary>
        /// Both string fields start null and both int fields start at 0 until set.
        /// </summary>
        private string strDeviceType;

        private string strSerialNo;

        private int intLocationDetailID;

        private int intLocationDetailMeterID;


        [DataMember]
        public virtual string SerialNo
        {
            get { return strSerialNo; }
            set { strSerialNo = value; }
        }

        [DataMember]
        public virtual string DeviceType
        {
            get { return strDeviceType; }
            set { strDeviceType = value; }
        }

        //gets the LocationDetailID of the location
        [DataMember]
        public virtual int LocationDetailID
        {
            get { return intLocationDetailID; }
            set { intLocationDetailID = value; }
        }

        //get the LocationDetailMeterID of the location
        [DataMember]
        public virtual int LocationDetailMeterID
        {
            get { return intLocationDetailMeterID; }
            set { intLocationDetailMeterID = value; }
        }
    }
}
