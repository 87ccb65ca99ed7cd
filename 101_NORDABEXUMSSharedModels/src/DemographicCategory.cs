/*
 * Serializable model for a demographic category that links a description to a DemographicType and
 * a Company. Each link is exposed twice: as the object, and as an integer ID that reads through to
 * it and returns 0 when the object is null. Setting an ID when no object is present creates an
 * empty object that holds only that ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DemographicCategory : ModelBase
    {
        #region Private Members

        private string _description;

        private DemographicType _type;

        private Company _company;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int DemographicID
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
        
        [DataMember]
        public virtual DemographicType DemographicType
        {
            get { return _type; }
            set { _type = value; }
        }

        [DataMember]
        public virtual int DemographicTypeID
        {
            get
            {
                if (_type == null) return 0;
                return _type.DemographicTypeID;
            }

            set
            {
                // Writes into the referenced DemographicType instance, so any other holder of that
                // same instance sees the new ID. Assigning DemographicType afterwards replaces
                // this stub.
                if (_type == null) _type = new DemographicType();
                _type.DemographicTypeID = value;
            }
        }
        
        [DataMember]
        public virtual Company Company
        {
            get { return _company; }
            set { _company = value; }
        }

        [DataMember]
        public virtual int CompanyID
        {
            get
            {
                if (_company == null) return 0;
                return _company.CompanyID;
            }

            set
            {
                // Same read-through rule as DemographicTypeID: with no Company, setting 7 creates
                // a new Company whose CompanyID is 7, and the getter then returns 7.
                if (_company == null) _company = new Company();
                _company.CompanyID = value;
            }
        }

        #endregion
    }
}
