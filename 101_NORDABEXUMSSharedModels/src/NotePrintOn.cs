using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// NotePrintOn class that stores NotePrintOn and its base properties
    /// </summary>
	[Serializable]
    [DataContract]
    public class NotePrintOn : ModelBase
    {
        /// <summary>
        /// Backing fields for PrintOn and Expires; the properties around them add no checks, so
        /// null and any value pass straight through.
        /// </summary>
        private string _printOn;
        private bool _expires;

        /// <summary>
        /// NotePrintOn ID for the NotePrintOn 
        /// </summary>

        [DataMember]
        public virtual int PrintOnID
        {
            // PrintOnID is another name for ModelID, so it and ModelID always hold the same value.
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Print on string from the note
        /// </summary>
        [DataMember]
        public virtual string PrintOn
        {
            get { return _printOn; }
            set { _printOn = value; }
        }

        /// <summary>
        /// Whether or not this note print on expires
        /// </summary>
        [DataMember]
        public virtual bool Expires
        {
            get { return _expires; }
            set { _expires = value; }
        }

        /// <summary>
        /// PrintOn For integer
        /// </summary>
        [DataMember]
        public int PrintOnFor { get; set; }
    }
}
