using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A wrapper class that will hold all information
    /// about a specific remote model.  Such as a brand
    /// name and the model name or number.
    /// 
    /// Verion 1.1
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteModel : DeviceModel
    {
        #region Constructors
        public RemoteModel() { }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Aliases DeviceModelID on DeviceModel, so RemoteModelID and DeviceModelID always hold the
        /// same value.
        /// </summary>
        [DataMember]
        public virtual int RemoteModelID
        {
            get { return base.DeviceModelID; }
            set { base.DeviceModelID = value; }
        }
        #endregion
    }
}
