/*
 * Limits a deposit register report to an as-of date, deposit categories, balance options and a
 * no-transaction flag; CompanyID from ReportLimitOption reads zero until Company is set.
 */
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class DepositRegisterLimitOption : ReportLimitOption
    {
        [DataMember]
        public DateTime AsOfDate { get; set; }

        [DataMember]
        public ModelCollection<DepositCategory> DepositTypes { get; set; }

        [DataMember]
        public Boolean IsNoTransaction { get; set; }

        [DataMember]
        public DepositRegisterBalanceOptions BalanceOptions { get; set; }

    }
}
