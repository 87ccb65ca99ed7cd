/*
 * Abstract generic base for serialized device records: serial number, received date, Disposition,
 * and a model typed by T. T must derive from DeviceModel, so each device subclass fixes its own
 * model class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public abstract class Device<T> : ModelBase where T:DeviceModel
    {
        #region Private members
        private string strSerialNo;
        private T devModel;
        private Disposition depDisposition;
        private DateTime dtDateRecieved;
        #endregion

        /// <summary>
        /// Protected, so only derived device types can be constructed.
        /// </summary>
        protected Device() { }

        [DataMember]
        public virtual string SerialNo
        {
            get { return strSerialNo; }
            set { strSerialNo = value; }
        }

        [DataMember]
        
        public virtual T Model
        {
            get { return devModel; }
            set { devModel = value; }
        }

        [DataMember]
        public virtual Disposition Disposition
        {
            get { return depDisposition; }
            set { depDisposition = value; }
        }

        [DataMember]
        public virtual DateTime DateRecieved
        {
            // DateTime is a value type, so this reads DateTime.MinValue until set rather than
            // null.
            get { return dtDateRecieved; }
            set { dtDateRecieved = value; }
        }
    }
}
