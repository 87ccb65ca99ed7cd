/*
 * Abstract serializable base for device models: model number and description, plus the
 * Manufacturer, Service and DeviceType it belongs to. It also holds a manufacturer ID that prefers
 * the Manufacturer object's ID. Only derived classes can create instances.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public abstract class DeviceModel : ModelBase
    {
        #region Private members
        private string strModelNo;
        private string strModelDesc;
        private int intManufacturerID;
        private Manufacturer mnuManufacturer;
        private Service srvService;
        private DeviceType dtpDeviceType;
        #endregion

        protected DeviceModel()
        {
        }

        /// <summary>
        /// Protected, yet marked DataMember; the data contract serializer includes non-public
        /// members that carry the attribute, so the ID still travels with the object.
        /// </summary>
        [DataMember]
        protected virtual int DeviceModelID { 
            get{return base.ModelID;}
            set{base.ModelID = value;}
        }

        [DataMember]
        public virtual string ModelNo {
            get { return strModelNo; }
            set { strModelNo = value; }
        }

        [DataMember]
        public virtual string ModelDesc {
            get { return strModelDesc; }
            set { strModelDesc = value; }
        }

        [DataMember]
        public virtual int ManufacturerID {
            get {
                // If Manufacturer is set, its ID wins, and a value passed to the setter is kept
                // but not returned. For example, a field value of 3 with a Manufacturer ID of 9
                // reads 9, and 3 shows again only once Manufacturer is null.
                if (mnuManufacturer != null) return mnuManufacturer.ManufacturerID;
                
                return intManufacturerID; 
            }

            set { intManufacturerID = value; }
        }

        [DataMember]
        
        public virtual Manufacturer Manufacturer {
            get { return mnuManufacturer; }
            set { mnuManufacturer = value; }
        }

        [DataMember]

        public virtual Service Service {
            get { return srvService; }
            set { srvService = value; }
        }

        [DataMember]

        public virtual DeviceType DeviceType {
            get { return dtpDeviceType; }
            set { dtpDeviceType = value; }
        }
    }
}
