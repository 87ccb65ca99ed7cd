/*
 * Extends Note with one serialized string, AppliesTo, kept in a private field and returned exactly
 * as set.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class BroadcastMessage : Note
    {
        private string _appliesTo;

        [DataMember()]
        public virtual string AppliesTo
        {
            get { return this._appliesTo; }
            set { this._appliesTo = value; }
        }
    }
}
