/*
 * Gathers every input of one general-ledger export: process, interface and filter types, which
 * records to take, the date or session range, output path and format, the data and ledger tables,
 * credentials, and community and service filters.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
    [Serializable]
    [DataContract]
    public class AccountingExportParameter
    {
        [DataMember]
        public GlExportProcessType ProcessType { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public GLInterfaceType InterfaceType { get; set; }

        [DataMember]
        public AccountingFilterType FilterType { get; set; }

        [DataMember]
        public AccountingExportOption Option { get; set; }

        /// <summary>
        /// Nullable, so an unset date stays null; GLExportScheduledTaskParameters.PrepareForExport
        /// fills both FromDate and ToDate from day offsets.
        /// </summary>
        [DataMember]
        public DateTime? FromDate { get; set; }

        [DataMember]
        public DateTime? ToDate { get; set; }

        [DataMember]
        public Int64? SessionNo { get; set; }

        [DataMember]
        public string ExportFilePath { get; set; }

        [DataMember]
        public Int32 UserIdNo { get; set; }

        [DataMember]
        public string FileFormat { get; set; }

        [DataMember]
        public DataTable ExportData { get; set; }

        [DataMember]
        public DataTable LedgerData { get; set; }

        [DataMember]
        public Credentials Credentials { get; set; }

        [DataMember]
        public string EntryNo { get; set; }

        [DataMember]
        public string ClassRef { get; set; }

        /// <summary>
        /// Comma-separated PropertyID values such as "4,9", written by
        /// GLExportScheduledTaskParameters.SelectedCommunity; null when no community is chosen.
        /// </summary>
        [DataMember]
        public string CommunityFilter { get; set; }

        [DataMember]
        public string ServiceFilter { get; set; }

        [DataMember]
        public int ConfigID { get; set; }

    }
}
