namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Summary description for CachedNonVotingList.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedNonVotingList : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Wrapper that lets a Crystal Reports server build and cache the NonVotingList report
        /// through ICachedReport.
        /// </summary>
        public CachedNonVotingList()
        {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The getter always returns true and the setter discards its value, so this report is
            // always offered for caching.
            get
            {
                return true;
            }
            set
            {}
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false and the setter is ignored, so each cached instance keeps its own
            // database logon rather than sharing one.
            get
            {
                return false;
            }
            set
            {}
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            // Always returns the library default timeout; values assigned to the setter are
            // dropped.
            get
            {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {}
        }
        
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a new report document, so callers never share one instance.
            NonVotingList rpt = new NonVotingList();
            // The new report takes this component's Site, so it sees the same designer or
            // container services as the wrapper.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // Returning null here keeps the library's default caching; a key built from
            // request.ParameterFields would be needed if the data varies with parameters.
            string key = null;
            
            // By default, if the SQL Command is the only thing returning data
            // (i.e. there are no parameter fields),
            // the ASP.NET viewer will ask for the dataset to cache the report on the server
            // (instead of the report document itself).
            // This method provides a way to customize the key used to store cached data on the server.
            // If you know that your dataset changes based on parameter fields,
            // (Ex: Orders for CustomerID),
            // you should create a key based on the ones passed in: request.ParameterFields.
            // Return 'null' if you want to turn off this feature.
            return key;
        }
    }
}
