/*
 * Holds one tester as a serializable data contract: the Person, the testing companies they are
 * linked to, their certificates and their test kits. TesterID is stored in ModelBase's ModelID. A
 * Tester built with new starts with an empty Person and three empty collections, so callers can
 * add items without null checks.
 */
using System;
using System.Runtime.Serialization;
namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Tester : ModelBase
    {
        #region Variables

        private Person _person;

        private ModelCollection<TesterTestingCompany> _testingCompanies;

        private ModelCollection<Certificate> _certificates;

        private ModelCollection<TestKit> _testKits;
        #endregion
        #region Constructor
        /// <summary>
        /// DefaultID is a static property that returns 0 on every read. It is not stored and has no
        /// link to any instance's TesterID.
        /// </summary>
        public static int DefaultID
        {
            get { return 0; }
        }
        /// <summary>
        /// Sets Person and the three collections through their properties, each to a new empty
        /// object. The setters are plain field writes, so nothing else changes.
        /// </summary>
        public Tester()
        {
            this.Person = new Person();
            Certificates = new ModelCollection<Certificate>();
            TestKits = new ModelCollection<TestKit>();
            TestingCompanies = new ModelCollection<TesterTestingCompany>();
        }
        #endregion
        
        #region Properties
        [DataMember]
        public virtual ModelCollection<TestKit> TestKits
        {
            get { return _testKits; }
            set { _testKits = value; }
        }

        [DataMember]
        public virtual ModelCollection<Certificate> Certificates
        {
            get { return _certificates; }
            set { _certificates = value; }
        }

        [DataMember]
        public virtual ModelCollection<TesterTestingCompany> TestingCompanies
        {
            get { return _testingCompanies; }
            set { _testingCompanies = value; }
        }

        [DataMember]
        public virtual Person Person
        {
            get { return _person; }
            set { _person = value; }
        }

        [DataMember]
        public virtual int TesterID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
        #endregion
    }
}
