/*
 * Isolation condition lookup built like HazardLevel: a code and description, with equality, hash
 * and ToString driven by IsolationConditionID and CodeDescription.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class IsolationCondition : ModelBase
    {
        private string _IsolationDescription, _IsolationCode;
        [DataMember]
        public int? IsolationConditionID
        {
            // An ID of 0 or less reads as null and a null assignment stores 0, so conditions
            // without a positive ID report null.
            get { return ((ModelID <= 0) ? (int?) null : ModelID); }
            set { ModelID = value.GetValueOrDefault(); }
        }
        [DataMember]
        public string IsolationDescription
        {
            get { return _IsolationDescription; }
            set { _IsolationDescription = value; }
        }
        [DataMember]
        public string IsolationCode
        {
            get { return _IsolationCode; }
            set { _IsolationCode = value; }
        }

        public virtual string CodeDescription
        {
            get
            {
                // Code "C" and description "Contact" give "C-Contact"; a null or empty part makes
                // the whole result empty.
                if (string.IsNullOrEmpty(_IsolationCode) || string.IsNullOrEmpty(_IsolationDescription))
                    return string.Empty;
                return _IsolationCode + "-" + _IsolationDescription;
            }
        }

        public override bool Equals(object obj)
        {
            IsolationCondition rhs = obj as IsolationCondition;

            if (rhs == null)
                return false;

            return IsolationConditionID == rhs.IsolationConditionID;
        }

        public override int GetHashCode()
        {
            // A null ID hashes to 0, matching Equals, which treats all conditions without a
            // positive ID as equal.
            return IsolationConditionID.GetHashCode();
        }

        public override string ToString()
        {
            return CodeDescription;
        }
    }
}
