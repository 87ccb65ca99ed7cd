/*
 * Defines the serializable formula models. A Formula owns a collection of FormulaItem entries and
 * rounding settings. A Variable has its values in dated VariableDetail rows. Formula and
 * VariableDetail store their Id in the inherited ModelID, while Variable stores its Id in CodeID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class Formula : CodeLibraryBase
    {
        [DataMember]
        public int Id
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public ModelCollection<FormulaItem> Items { get; set; }

        [DataMember]
        public int RoundIncrementID { get; set; }

        [DataMember]
        public int RoundDirectionID { get; set; }

        /// <summary>
        /// Nullable, so a formula may name no period-days variable.
        /// </summary>
        [DataMember]
        public int? PeriodDaysVariableID { get; set; }

    }

    [Serializable]
    [DataContract]
    public partial class Variable : CodeLibraryBase
    {
        /// <summary>
        /// Maps to CodeID, not to ModelID as Formula.Id does.
        /// </summary>
        [DataMember]
        public int Id
        {
            get { return this.CodeID; }
            set { this.CodeID = value; }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public ModelCollection<VariableDetail> Details { get; set; }

        [DataMember]
        public bool SumValues { get; set; }
    }

    [Serializable]
    [DataContract]
    public partial class VariableDetail : ModelBase
    {
        [DataMember]
        public int Id
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public int VariableID { get; set; }

        /// <summary>
        /// EffectiveFrom and EffectiveTo are non-nullable dates, and nothing here checks that From
        /// is not after To.
        /// </summary>
        [DataMember]
        public DateTime EffectiveFrom { get; set; }

        [DataMember]
        public DateTime EffectiveTo { get; set; }

        [DataMember]
        public bool PendingDeletion { get; set; }

        [DataMember]
        public decimal Value { get; set; }

    }
}
