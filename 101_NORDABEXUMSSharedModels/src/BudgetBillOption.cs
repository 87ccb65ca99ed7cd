/*
 * Names one budget bill option, exposing the inherited ModelID as BudgetBillOptionID in the data
 * contract alongside the inherited description.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class BudgetBillOption : DescriptionBase
    {
        [DataMember]
        public int BudgetBillOptionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
