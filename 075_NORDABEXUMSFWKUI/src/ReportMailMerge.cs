using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// A report that is a Word mail-merge template (.dot/.dotx) rather than a Crystal report: the
    /// report form fills a data file with its merge fields and merges it in Word.
    /// </summary>
    public class ReportMailMerge : ReportDocument
    {
        public ReportMailMerge(string mailMergePath, List<string> mergeFieldList)
        {
            MailMergePath = mailMergePath;
            MergeFieldList = mergeFieldList;
        }

        /// <summary>
        /// The template's full path.
        /// </summary>
        public string MailMergePath { get; private set; }

        /// <summary>
        /// The template's merge field names, as the data file's columns.
        /// </summary>
        public List<string> MergeFieldList { get; private set; }
    }
}
