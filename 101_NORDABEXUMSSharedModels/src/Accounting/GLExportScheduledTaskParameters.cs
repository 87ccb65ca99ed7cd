/*
 * Holds the saved settings of a scheduled GL export and turns them into an
 * AccountingExportParameter for one run. The constructor creates the inner parameter and an empty
 * email list; the SelectedCommunity and EmailAddresses setters write derived values into that
 * parameter and into EmailList as they are assigned, so AccountingExportParameter must be in place
 * before either is set, and replacing it afterwards drops the derived community filter.
 * PrepareForExport is then called at run time to fix the process type, date filter and dates from
 * the day offsets, and optionally stamp the file name.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
    [Serializable]
    [DataContract(Namespace = "")]
    [XmlRoot(ElementName = "GLExportScheduledTaskParameters")]
    public class GLExportScheduledTaskParameters : ModelBase
    {
        public GLExportScheduledTaskParameters()
        {
            AccountingExportParameter = new AccountingExportParameter();
            EmailList = new ModelCollection<CustomerContactWizardReviewModel>();
        }

        [DataMember]
        public AccountingExportParameter AccountingExportParameter { get; set; }

        /// <summary>
        /// Number of days before today for the start date, applied by PrepareForExport; 7 gives the
        /// date one week ago.
        /// </summary>
        private int fromDateOffset;
        [DataMember]
        public int FromDateOffset
        {
            get
            {
                return fromDateOffset;
            }
            set
            {
                fromDateOffset = value;
            }
        }

        /// <summary>
        /// Number of days before today for the end date, applied by PrepareForExport; 1 gives
        /// yesterday.
        /// </summary>
        private int endDateOffset;
        [DataMember]
        public int EndDateOffset
        {
            get
            {
                return endDateOffset;
            }
            set
            {
                endDateOffset = value;
            }
        }

        DataTable dtSelectedCommunity = new DataTable("SelectedCommunity");
        [DataMember]
        public DataTable SelectedCommunity
        {
            get
            {
                return this.dtSelectedCommunity;
            }
            set
            {
                this.dtSelectedCommunity = value;
                // The value must not be null. An empty table clears the filter; otherwise each
                // row's PropertyID must be a non-null int for Field<int>, and rows with 4 and 9
                // give "4,9".
                if (value.Rows.Count > 0)
                {
                    this.AccountingExportParameter.CommunityFilter = string.Join(",", value.AsEnumerable().Select(r => r.Field<int>("PropertyID").ToString()));
                }
                else
                {
                    this.AccountingExportParameter.CommunityFilter = null;
                }
            }
        }

        string emailAddresses = string.Empty;
        [DataMember]
        public string EmailAddresses
        {
            get
            {
                return this.emailAddresses;
            }
            set
            {
                this.emailAddresses = value;
                // Null, empty or blank text gives an empty list. Otherwise each line becomes one
                // entry with CompanyID copied from AccountingExportParameter; two addresses
                // separated by CR LF split on the newline and Trim drops the carriage return,
                // while a trailing newline adds an entry with an empty address.
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.EmailList = new ModelCollection<CustomerContactWizardReviewModel>();
                }
                else
                {
                    this.EmailList = value.Split('\n')
                                           .Select(x => x.Trim())
                                           .Select(x => new CustomerContactWizardReviewModel() { EmailAddress = x, CompanyID = this.AccountingExportParameter.CompanyID })
                                           .ToModelCollection();
                }
            }
        }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization skips it; it is rebuilt
        /// whenever EmailAddresses is assigned.
        /// </summary>
        public ModelCollection<CustomerContactWizardReviewModel> EmailList { get; set; }

        [DataMember]
        public Boolean IsCreatingTimeStamp { get; set; }

        public void PrepareForExport()
        {
            AccountingExportParameter.ProcessType = GlExportProcessType.Fetch;
            // With FromDateOffset 7 and EndDateOffset 1 the range runs from seven days before
            // today to yesterday; DateTime.Today is the local date with no time part, and negative
            // offsets move forward.
            AccountingExportParameter.FromDate = DateTime.Today.AddDays(-1 * FromDateOffset);
            AccountingExportParameter.ToDate = DateTime.Today.AddDays(-1 * EndDateOffset);
            AccountingExportParameter.FilterType = AccountingFilterType.Date;
            if (IsCreatingTimeStamp)
            {
                // The last dot anywhere in the path marks the insert point, so gl.csv becomes gl
                // followed by an eight-digit date and then .csv; with no dot the stamp is
                // appended. ExportFilePath must not be null here, and each call inserts another
                // stamp.
                int extensionIndex = AccountingExportParameter.ExportFilePath.LastIndexOf(".");
                if (extensionIndex < 0)
                {
                    extensionIndex = AccountingExportParameter.ExportFilePath.Length;
                }
                AccountingExportParameter.ExportFilePath = AccountingExportParameter.ExportFilePath.Insert(extensionIndex, DateTime.Now.ToString("yyyyMMdd"));
            }
            // A blank filter becomes null, so blank and missing community filters leave the same
            // value.
            if (string.IsNullOrWhiteSpace(AccountingExportParameter.CommunityFilter))
            {
                AccountingExportParameter.CommunityFilter = null;
            }
        }
    }
}
