/*
 * Data-contract model with a description string and a deployment number; Id reads and writes the
 * inherited ModelID, so both always hold the same value.
 */
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
    public class DatabaseRecoveryLevel : ModelBase
    {
        #region Data Properties
        [DataMember]
        public virtual int Id
        {
            get { return ModelID; }
            set {  ModelID = value; }
        }

        [DataMember]
        public virtual string DeploymentDescriptor
        {
            get;
            set;
        }

        [DataMember]
        public virtual int DeploymentID
        {
            get;
            set;
        }
        #endregion Data Properties
    }
}
