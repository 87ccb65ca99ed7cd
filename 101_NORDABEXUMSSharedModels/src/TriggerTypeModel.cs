/*
 * Serializable trigger-type row for special conditions, with a description, the owning trigger's
 * ID and an IsChecked flag; the debugger shows it as "ID - description".
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    [DebuggerDisplay("{SpecialConditionTriggerTypeID} - {SpecialConditionTriggerTypeDesc}")]
    public class TriggerTypeModel : ModelBase
    {
        public Int32 _SpecialConditionTriggerTypeID;
        /// <summary>
        /// These fields are public, so writes to them bypass the virtual properties and any
        /// overrides of them.
        /// </summary>
        public Int32 _SpecialConditionTriggerID;
        public String _SpecialConditionTriggerTypeDesc;
        public Boolean _IsChecked;
      
        /// <summary>
        /// Reads and writes the base ModelID; this is the value that DebuggerDisplay shows first.
        /// </summary>
        [DataMember]
        public virtual Int32 SpecialConditionTriggerTypeID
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

        [DataMember]
        public virtual Int32 SpecialConditionTriggerID
        {
            get { return _SpecialConditionTriggerID; }
            set { _SpecialConditionTriggerID = value; }
        }

        [DataMember]
        public virtual String SpecialConditionTriggerTypeDesc
        {
            get { return _SpecialConditionTriggerTypeDesc;}
            set { _SpecialConditionTriggerTypeDesc = value; }
        }

        /// <summary>
        /// A plain flag carried with the row, false until set.
        /// </summary>
        [DataMember]
        public virtual Boolean IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; }
        }
 
    }
}
