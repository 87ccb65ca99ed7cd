/*
 * Serializable call record whose identity is CallID alone, stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.VOIP
{
    [Serializable]
    [DataContract]
    public class CallDetails : ModelBase
    {
        [DataMember] public int CallID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public String PhoneNumber { get; set; }
        [DataMember] public bool CallOffered { get; set; }
        [DataMember] public bool CallWizardStarted { get; set; }

        #region Overrides

        public override bool Equals(object obj)
        {
            // Any CallDetails, subclasses included, with the same CallID counts as equal, whatever
            // its phone number or flags.
            if (obj == null || !(obj is CallDetails))
                return false;
            return this.CallID == ((CallDetails)obj).CallID;
        }

        public override int GetHashCode()
        {
            // The ID itself is the hash, so CallID 42 hashes to 42, which keeps the hash
            // consistent with Equals.
            return this.CallID;
        }

        #endregion
    }
}
