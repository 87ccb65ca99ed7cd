using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold all info
    /// about a specific remote and the 
    /// model being used
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Remote : Device<RemoteModel>
    {
        #region Constructors
        /// <summary>
        /// The model type is fixed to RemoteModel through the generic Device base class.
        /// </summary>
        public Remote() { }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Aliases ModelID on the base class.
        /// </summary>
        [DataMember]
        public virtual int RemoteID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
        #endregion Properties
    }
}
