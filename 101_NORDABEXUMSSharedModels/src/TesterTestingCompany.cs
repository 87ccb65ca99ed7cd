/*
 * Serializable link between one Tester and one TestingCompany, keyed by the base ModelID, with
 * flags that mark the link as primary or as deleted.
 */
using System;
using System.Runtime.Serialization; 

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class TesterTestingCompany : ModelBase
    {
        private Tester _tester;
        private TestingCompany _testingCompany;
        private Boolean _isPrimary;
        private Boolean _isDeleted;

        /// <summary>
        /// A plain flag on the link; nothing here removes the object or hides it from collections.
        /// </summary>
        [DataMember]
        public Boolean IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// Only stored; nothing in this class keeps a single primary link per tester.
        /// </summary>
        [DataMember]
        public Boolean IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }
        [DataMember]
        public virtual TestingCompany TestingCompany
        {
            get { return _testingCompany; }
            set { _testingCompany = value; }
        }

        [DataMember]
        public virtual Tester Tester
        {
            get { return _tester; }
            set { _tester = value; }
        }

        [DataMember]
        public virtual Int32 TesterTestingCompanyID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
