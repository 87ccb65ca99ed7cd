/*
 * Holds one row of the CSV returned by the service. The properties above the detail marker belong
 * to the main transaction and the rest to its detail. Controller fills them from fields 0 to 25 in
 * declaration order, uses 0 for empty numeric fields, and sorts the rows by SettlementDate.
 */
using System;

namespace NORDABEX.UMS.TTechClient
{
    public class TTechRecord
    {
        #region Properties

        //main transaction level...

        public int SettlementBatchID { get; set; }
        /// <summary>
        /// Holds a date only, because the time is stripped during parsing, so sorting compares
        /// whole days.
        /// </summary>
        public DateTime SettlementDate { get; set; }
        public char TranType { get; set; }
        public string SECCode { get; set; }
        public int InHouseID { get; set; }
        public string Description { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }

        //detail transaction level...

        public int TranIDDetail { get; set; }
        public int BatchIDDetail { get; set; }
        public int IHIDDetail { get; set; }
        public string SECCodeDetail { get; set; }
        public DateTime SubDateDetail { get; set; }
        public string ConsumerNameDetail { get; set; }
        public int RefDetail { get; set; }
        public int CheckNoDetail { get; set; }
        public DateTime CheckDateDeatil { get; set; }
        public int BankABADetail { get; set; }
        public long BankAccountDetail { get; set; }
        public string StatusDetail { get; set; }
        public string PaidDetail { get; set; }
        public string RCDetail { get; set; }
        public string ReturnDescriptionDetail { get; set; }
        /// <summary>
        /// Kept as a string, unlike the other dates, so an empty value passes through without
        /// parsing.
        /// </summary>
        public string ReturnDateDetail { get; set; }
        public double DebitDetail { get; set; }
        public double CreditDetail { get; set; }

        #endregion

    }
}
