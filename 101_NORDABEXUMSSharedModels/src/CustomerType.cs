/*
 * Serializable data-contract model for a customer type: an integer ID stored in the base class's
 * ModelID plus a free-text description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class CustomerType : ModelBase
    {
        #region Private members

        private string strCustomerType;

        #endregion

        [DataMember]
        public virtual int CustomerTypeID
        {
            // The getter and setter read and write the inherited ModelID rather than a field of
            // their own, and neither value is validated.
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string CustomerTypeDesc
        {
            get { return strCustomerType; }
            set { strCustomerType = value; }
        }
    }
}
