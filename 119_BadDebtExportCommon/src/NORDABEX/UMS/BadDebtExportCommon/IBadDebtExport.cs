/*
 * Defines a WCF service contract for exporting bad-debt data. Callers pass filter, ordering and
 * date-range arguments to GetData and get back a ModelCollection of BadDebtRecord rows. Each row
 * holds flat account, location, customer, address, contact, balance and notice fields.
 */
using System;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.BadDebtExportCommon
{
    public class BadDebtRecord : ModelBase
    {
        public string AcctNo { get; set; }
        public int LocationID { get; set; }
        public string LocationCity { get; set; }
        public string ServiceClass { get; set; }
        public string CustomerName { get; set; }
        public string Employer { get; set; }
        public string Activation { get; set; }
        public string ServiceAddress { get; set; }
        public string ServiceState { get; set; }
        public string ServiceZip { get; set; }
        public string MailingAddress { get; set; }
        public string MailingCity { get; set; }
        public string MailingState { get; set; }
        public string MailingZip { get; set; }
        public decimal BalanceDue { get; set; }
        /// <summary>
        /// LastBillPrintDate is non-nullable, so every record carries a value here. DOB and
        /// DisconnectDate below are nullable and may be absent.
        /// </summary>
        public DateTime LastBillPrintDate { get; set; }
        /// <summary>
        /// NoticeDate is a string, unlike the typed date fields around it.
        /// </summary>
        public string NoticeDate { get; set; }
        public string UserID { get; set; }
        public string DayPhone { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Fax { get; set; }
        public string SSN { get; set; }
        public string DriversLicense { get; set; }
        public DateTime? DOB { get; set; }
        public DateTime? DisconnectDate { get; set; }
        public string NoticeIDType { get; set; }
    }

    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("BadDebtExport")]
    [ExceptionMarshallingBehavior]
    public interface IBadDebtExport
    {
        /// <summary>
        /// fromDate and toDate are non-nullable, so callers must always supply both bounds.
        /// </summary>
        [OperationContract]
        ModelCollection<BadDebtRecord> GetData(
            string limitOptionsXml,
            string orderBy,
            int limitOption,
            DateTime fromDate,
            DateTime toDate,
            bool posted);
    }
}
