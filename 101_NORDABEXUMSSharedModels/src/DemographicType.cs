/*
 * Serializable model for a demographic type: an integer ID stored in the base ModelID and a
 * description. DemographicCategory's DemographicTypeID setter may create an instance that carries
 * only the ID, leaving Description null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DemographicType : ModelBase
    {
        #region Private Members
        private string _description;
        #endregion

        #region Public Properties

        [DataMember]
        public virtual int DemographicTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }


        [DataMember]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion
    }
}
