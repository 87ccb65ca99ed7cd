/*
 * Common base of the formula items. Each item has an ID stored in ModelID, a
 * FormulaExpressionType, a back reference to its parent Formula, and a SurrogateID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class FormulaItem : ModelBase
    {
        [DataMember]
        public virtual int FormulaItemID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public FormulaExpressionType Type { get; set; }

        [DataMember]
        public Formula ParentFormula { get; set; }


        [DataMember]
        public int SurrogateID { get; set; }
    }
}
