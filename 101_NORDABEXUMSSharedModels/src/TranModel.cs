/*
 * Serializable device model for transmitters that adds a TransmitterType string; TranModelID
 * aliases DeviceModelID from the DeviceModel base rather than ModelID directly.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class TranModel : DeviceModel
    {
        private String strTransmitterType;

        [DataMember]
        public virtual Int32 TranModelID
        {
            get { return DeviceModelID; }
            set { DeviceModelID = value; }
        }

        [DataMember]
        public  virtual String TransmitterType
        {
            get { return strTransmitterType; }
            set { strTransmitterType = value; }
        }
    }
}
