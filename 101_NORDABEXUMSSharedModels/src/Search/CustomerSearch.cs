/*
 * Customer search model: SearchBase's shared fields plus a primary phone and a bill-group flag.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable, DataContract]
    public class CustomerSearch : SearchBase
    {
        /// <summary>
        /// Backing field for PrimaryPhone; it is null until set.
        /// </summary>
        private Phone prmyPhone;

        [DataMember]
        public virtual Phone PrimaryPhone
        {
            get { return prmyPhone; }
            set { prmyPhone = value; }
        }

        [DataMember]
        public virtual bool IsBillGroup { get; set; }

    }
}
