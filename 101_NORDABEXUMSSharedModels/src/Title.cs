/*
 * Serializable title lookup: TitleID aliases the base ModelID, and TitleDesc reads and writes the
 * strTitle field.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]

    public class Title:ModelBase
    {
        private string strTitle;
      
        [DataMember]
        public virtual Int32 TitleID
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
        /// Null until assigned; no trimming or validation happens here.
        /// </summary>
        [DataMember]
        public virtual string TitleDesc
        {
            get
            {
                return strTitle;
            }
            set
            {
                strTitle = value;
            }
        }
       
    }
}
