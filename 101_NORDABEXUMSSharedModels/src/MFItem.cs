/*
 * An item built on the code library base, linked to a service and carrying an amount-override
 * flag. MFItemID and MFItemCode read and write the inherited CodeID and Code, so each pair shares
 * one value.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class MFItem : CodeLibraryBase
    {
        [DataMember]
        public Int32 MFItemID 
        { 
            get { return this.CodeID; } 
            set { this.CodeID = value; }
        }

        [DataMember]
        public String MFItemCode
        {
            get { return this.Code; }
            set { this.Code = value; }
        }

        [DataMember]
        public Service Service { get; set; }

        [DataMember]
        public Boolean IsAmountOverride { get; set; }
    }
}
