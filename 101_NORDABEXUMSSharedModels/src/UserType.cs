/*
 * Serializable user type lookup that User.UserType references: UserTypeID aliases the base
 * ModelID, and UserTypeDesc reads and writes the strUserType field.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable()]
    public class UserType : ModelBase
    {
        /// <summary>
        /// Null until set.
        /// </summary>
        string strUserType;

        [DataMember]
        public virtual Int32 UserTypeID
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
        public virtual string UserTypeDesc
        {
            get
            {
                return strUserType;
            }
            set
            {
                strUserType = value;
            }
        }
    }



}
