using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Reports
{
    /// <summary>
    /// Class that is used to send some report metadata to every Report.
    /// </summary>
    public class ReportMetadata
    {
        /// <summary>
        /// Set only through the constructor, so the values stay fixed once built.
        /// </summary>
        public string CompanyName { get; private set; }
        public byte[] CompanyLogo { get; private set; }
        public string UserID { get; private set; }

        public ReportMetadata(string companyName, string userId, byte[] companyLogo)
        {
            CompanyName = companyName;
            UserID = userId;
            CompanyLogo = companyLogo;
        }

        /// <summary>
        /// Wraps this instance in a one-item list, since the report engine binds metadata as a
        /// collection rather than as a single object.
        /// </summary>
        public ICollection<ReportMetadata> AsCollection()
        {
            return new List<ReportMetadata>() { this };
        }
    }
}
