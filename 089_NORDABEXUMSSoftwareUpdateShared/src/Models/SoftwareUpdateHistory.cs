/*
 * Data-contract record of one operation: when it ran, what it was, and the user's number, id
 * string and full name.
 */
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using System;


namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
    [Serializable]
    [DataContract]
    public class SoftwareUpdateHistory : ModelBase
    {
        #region Model Overrides
        [DataMember]
        public virtual DateTime OpDate
        {
            get;
            set;
        }
        #endregion // Model Overrides

        #region Data Properties
        [DataMember]
        public virtual int HistoryId
        {
            get;
            set;
        }

        [DataMember]
        public virtual int OpId
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string Operation
        {
            get;
            set;
        }

        [DataMember]
        public virtual int OpUser
        {
            get;
            set;
        }

        [DataMember]
        public virtual string UserId
        {
            get;
            set;
        }

        [DataMember]
        public virtual string UserFullName
        {
            get;
            set;
        }
        #endregion Data Properties
    }
}
