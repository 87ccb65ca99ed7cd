/*
 * Serializable test result lookup: its ID is the base ModelID, and Description reads and writes
 * the _testResult string field.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class TestResult : ModelBase
    {
        private string _testResult;


        [DataMember]
        public virtual Int32 TestResultID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        [DataMember]
        public virtual string Description
        {
            get { return _testResult; }
            set { _testResult = value; }
        }
    }
}
