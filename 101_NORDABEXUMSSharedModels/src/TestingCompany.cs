/*
 * Serializable testing company with a name, an Address and an active flag; TestingCompanyID reads
 * and writes the base ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class TestingCompany : ModelBase
    {
        /// <summary>
        /// Backs TestingCompanyName.
        /// </summary>
        private string _testingCompany;
        private Address _address;
        private Boolean _isActive; 

        /// <summary>
        /// Defaults to false on a new instance, so a company is inactive until this is set.
        /// </summary>
        [DataMember]
        public virtual Boolean IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        [DataMember]
        public virtual Address Address
        {
            get { return _address; }
            set { _address = value; }
        }

        [DataMember]
        public virtual Int32 TestingCompanyID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual String TestingCompanyName
        {
            get { return _testingCompany; }
            set { _testingCompany = value; }
        }
    }
}
