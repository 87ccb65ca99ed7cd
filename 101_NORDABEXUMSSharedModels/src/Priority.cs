using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold all info
    /// about a specific priority and hold
    /// information about the priority
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Priority : ModelBase
    {
        #region Constructor
        public Priority() { }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Aliases ModelID on the base class, so PriorityID and ModelID are always the same value.
        /// </summary>
        [DataMember]
        public virtual int PriorityID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
        private string _priorityDesc;

        [DataMember]
        public virtual string PriorityDesc
        {
            get => _priorityDesc;
            set => _priorityDesc = value;
        }
        #endregion Properties
    }
}
