/*
 * Configures one SLIP code for a company, extending the code library base with a GL code, type,
 * scope and a long set of inclusion flags and thresholds. All members are plain auto-properties
 * with no validation, and the ID is stored in the inherited CodeID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    using NORDABEX.UMS.Shared.Models.ConfigureStatements;

    [Serializable]
    [DataContract]
    public class SLIPCode : CodeLibraryBase
    {
        /// <summary>
        /// SLIPCodeID has no [DataMember], so it is not part of the data contract under this name.
        /// </summary>
        public int SLIPCodeID
        {
            get { return CodeID; }
            set { CodeID = value; }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public GLCode GLCode { get; set; }

        [DataMember]
        public SLIPType SLIPType { get; set; }

        [DataMember]
        public SLIPScope SLIPScope { get; set; }

        /// <summary>
        /// Minimum Dollar Amount (Calc Cost)
        /// </summary>
        [DataMember]
        public decimal MinCalcCost { get; set; }

        [DataMember]
        public decimal MinCalcPercent { get; set; }

        /// <summary>
        /// Nullable, so an unset cost reads as null rather than zero.
        /// </summary>
        [DataMember]
        public decimal? PrintNoticeCost { get; set; }

        [DataMember]
        public bool IncludeLate { get; set; }

        [DataMember]
        public bool IncludeMisc { get; set; }

        [DataMember]
        public bool IncludeTax { get; set; }
        
        [DataMember]
        public bool IncludeFinalBill { get; set; }

        [DataMember]
        public bool IncludeInactiveAccount { get; set; }

        [DataMember]
        public bool IncludeNSF { get; set; }

        [DataMember]
        public BudgetBillOption BudgetBillOption { get; set; }

        [DataMember]
        public int FinalBillDelinCount { get; set; }

        [DataMember]
        public int FeeWaiveCount { get; set; }

        /// <summary>
        /// A byte, so values range from 0 to 255; nothing here limits it to a month number.
        /// </summary>
        [DataMember]
        public byte WaiveMonth { get; set; }

        [DataMember]
        public bool IncludeWorkOrder { get; set; }

        [DataMember]
        public bool IncludePenalty { get; set; }

        [DataMember]
        public bool IncludeInterest { get; set; }
        
        [DataMember]
        public bool IncludeShutOff { get; set; }

        [DataMember]
        public bool IncludeLien { get; set; }

        [DataMember]
        public bool IncludeReinstateDebt { get; set; }

        [DataMember]
        public bool IncludeArrangements { get; set; }

        [DataMember]
        public bool IncludeBankrupts { get; set; }

        [DataMember]
        public bool IsAdditionalDelq { get; set; }

        /// <summary>
        /// MinDays and MaxDays are shorts, so each holds -32768 to 32767, and nothing checks that
        /// MinDays does not exceed MaxDays.
        /// </summary>
        [DataMember]
        public short MinDays { get; set; }

        [DataMember]
        public short MaxDays { get; set; }
        
        [DataMember]
        public BillPeriod DelqPeriod { get; set; }
        
        [DataMember]
        public bool IsProrate { get; set; }

        [DataMember]
        public bool UseAdvDelq { get; set; }

        [DataMember]
        public bool IncludeDeferredCharges { get; set; }

        /// <summary>
        /// A byte, so the count is limited to 0 to 255.
        /// </summary>
        [DataMember]
        public byte MinNoPastDueBills { get; set; }
    }
}
