using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// Model for a task with text, an owning User and an active flag.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Task : ModelBase
    {
        /// <summary>
        /// The task's ID is exposed under the name NoteID, but it is stored in ModelID.
        /// </summary>
        [DataMember]
        public int NoteID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public User TaskOwner { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
    }
}
