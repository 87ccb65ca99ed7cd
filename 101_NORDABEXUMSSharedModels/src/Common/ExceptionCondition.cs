/*
 * Model for an exception condition, with its ID stored in ModelID and a Description from
 * DescriptionBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public class ExceptionCondition : DescriptionBase
    {
        [DataMember]
        public virtual int ExceptionConditionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
