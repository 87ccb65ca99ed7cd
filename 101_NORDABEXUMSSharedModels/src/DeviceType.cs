/*
 * Serializable model for a device type: an integer ID stored in the base ModelID and a
 * description. InventoryItemTypeConverter accepts only IDs from 1 to 4 as valid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DeviceType : ModelBase
    {
        #region Private members

        private string strItemType;

        #endregion

        [DataMember]
        public virtual int DeviceTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string DeviceTypeDesc
        {
            get { return strItemType; }
            set { strItemType = value; }
        }
    }
}
