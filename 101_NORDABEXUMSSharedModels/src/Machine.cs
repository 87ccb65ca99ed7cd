/*
 * Gives a machine an identity only: MachineID reads and writes the inherited ModelID, and no other
 * data is held.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class Machine : ModelBase
    {
        [DataMember()]
        public virtual int MachineID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
    }
}
