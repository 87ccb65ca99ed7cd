/*
 * Extends DescriptionBase with a removal reason ID, held in the inherited ModelID, and an owning
 * CompanyID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using NORDABEX.UMS.Shared.Models.Common;

    [Serializable]
    [DataContract]
    public class RemovalReason : DescriptionBase
    {
        [DataMember()]
        public virtual int RemovalReasonID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual int CompanyID { get; set; }

        /// <summary>
        /// Shows only the Description text, so a null Description yields a null string.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
