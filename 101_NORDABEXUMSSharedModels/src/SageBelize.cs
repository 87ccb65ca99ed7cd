/*
 * Carries a GL account number, amount, date and property name; with no DataMember attributes,
 * DataContractSerializer writes none of them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class SageBelize : ModelBase
    {
        public string GLAccountNo { get; set; }
        public decimal TransAmt { get; set; }
        public DateTime TranDate { get; set; }
        public string PropertyName{ get; set; }
    }
}
