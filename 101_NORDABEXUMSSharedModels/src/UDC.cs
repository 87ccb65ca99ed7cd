/*
 * Serializable entry holding a caption and a value, with type, sequence and value IDs, an owning
 * company ID, a mandatory flag and last-alteration details; UDCID aliases the base ModelID.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    [DebuggerDisplay("{Subject} - {UDC}")]

    public class UDC:ModelBase
    {
        
        [DataMember]
        public virtual Int32 UDCID
        {
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }

        /// <summary>
        /// The members from here on are plain auto-properties: IDs default to 0 and strings to
        /// null, and nothing checks them against each other.
        /// </summary>
        [DataMember]
        public virtual Int32 UDCTypeID
        {
            get;set;
            
        }

        [DataMember]
        public virtual Int32 UDCSeq
        {
            get; set;
        }

        [DataMember]
        public virtual String Caption
        {
            get;
            set;
        }

        [DataMember]
        public virtual String Value
        {
            get; set;
        }

        [DataMember]
        public virtual Int32 UDCValID
        {
            get;set;
        }

        [DataMember]
        public virtual int CompanyID
        {
            get; set;
        }

        /// <summary>
        /// Only stored; nothing in this class makes sure Value is filled when this is true.
        /// </summary>
        [DataMember]
        public virtual Boolean IsMandatory
        {
            get; set;
        }

        [DataMember]
        public DateTime DateAltered
        {
            get;
            set;
        }

        /// <summary>
        /// A User reference here, while Utility keeps its UserAltered as an int.
        /// </summary>
        [DataMember]
        public User UserAltered { get; set; }
      

        
    }
}
