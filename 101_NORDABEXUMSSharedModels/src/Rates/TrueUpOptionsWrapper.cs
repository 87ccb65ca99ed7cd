/*
 * Carries the true-up bill, final bill and rate option lists together in one serializable object;
 * none is created here, so each stays null until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class TrueUpOptionsWrapper
    {
        [DataMember]
        public ModelCollection<TrueUpBillOption> BillOptions { get; set; }
        [DataMember]
        public ModelCollection<TrueUpFinalBillOption> FinalBillOptions { get; set; }
        [DataMember]
        public ModelCollection<TrueUpRateOption> RateOptions { get; set; }
    }
}
