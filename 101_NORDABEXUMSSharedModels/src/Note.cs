using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	/// <summary>
	/// Note class that stores a Note and its base properties
	/// </summary>
	[Serializable]
    [DataContract]
    [DebuggerDisplay("{Subject} - {NoteText}")]
	public class Note : ModelBase
	{
		/// <summary>
		/// Note ID for the note 
		/// </summary>
        [DataMember]
		public virtual int NoteID
		{
			// NoteID has no storage of its own; it reads and writes the ModelID held by ModelBase,
			// so setting either changes both.
			get { return ModelID; }
			set { ModelID = value; }
		}

		/// <summary>
		/// Type of Note it is
		/// </summary>
		[DataMember]
		public virtual NoteType NoteType { get; set; }

		/// <summary>
		/// Subject of the Note
		/// </summary>
		[DataMember]
		public virtual string Subject { get; set; }

		/// <summary>
		/// Text of the note
		/// </summary>
		[DataMember]
		public virtual string NoteText { get; set; }

		/// <summary>
		/// Date the note is created
		/// </summary>
		[DataMember]
		public virtual DateTime DateCreated { get; set; }

		/// <summary>
		/// The user it was created by
		/// </summary>
		[DataMember]
		public virtual User UserCreated { get; set; }

		/// <summary>
		/// Whether or not its a grace note
		/// </summary>
		[DataMember]
		public virtual bool IsGraceNote { get; set; }

        /// <summary>
        /// If this note is to be displayed on the message center
        /// </summary>
        [DataMember]
        public virtual bool IsMessageCenterNote { get; set; }

        /// <summary>
        /// Note filename
        /// </summary>
        [DataMember]
        public virtual string FileName { get; set; }

        /// <summary>
        /// Notes apply on
        /// </summary>
        [DataMember]
        public virtual NotePrintOn PrintOn  { get; set; }

        /// <summary>
        /// The expiration date of the note
        /// </summary>
        [DataMember]
        public virtual DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Whether or not its a payment center note
        /// </summary>
        [DataMember]
        public virtual bool IsPaymentCenterNote { get; set; }

        /// <summary>
        /// the priority of the note
        /// </summary>
        [DataMember]
        public virtual Priority Priority { get; set; }

        /// <summary>
        /// the effective date of the note
        /// </summary>
        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }

        /// <summary>
        /// the user who altered the note
        /// </summary>
        [DataMember]
        public User UserAltered { get; set; }

        /// <summary>
        /// The last date it was altered
        /// </summary>
        [DataMember]
        public DateTime DateAltered { get; set; }

        /// <summary>
        /// whether or not this note has been displayed
        /// </summary>
        [DataMember]
        public bool IsDisplayed { get; set; }
    }
}
