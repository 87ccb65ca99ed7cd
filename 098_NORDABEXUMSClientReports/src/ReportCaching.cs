using System;
using System.ComponentModel;
using System.Drawing;
using Crystal = CrystalDecisions.CrystalReports;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.Security.Authentication;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    // Cached Crystal report component for AccountStatusReport
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAccountStatusReport : System.ComponentModel.Component, ICachedReport
    {
        /// <summary>
        /// Designer-friendly component that the report viewer uses as a factory and cache
        /// descriptor for AccountStatusReport.
        /// </summary>
        public CachedAccountStatusReport()
        {
        }
          
        /// <summary>
        /// Specifies whether or not the generated report page is cacheable on the server.
        /// </summary> 
        /// <returns></returns>                        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // The getter always returns true, and the setter discards any value it is given.
                return true;
            }
            set
            {
            }
        }

        /// <returns>A value that indicates whether database login information should be shared
        /// across all sessions on the server.
        /// True if login info is shared else false.</returns>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, so database logon information is not shared across sessions.
                // Assignments are ignored.
                return false;
            }
            set
            {
            }
        }

        /// <returns>A value indicating how long the cache of this ReportDocument should last.</returns>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from one shared constant. Changing that constant affects every
                // cached report that reads it.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        ///<summary>
        ///Creates the runtime instance of the report.   
        ///Useful for the component to be a factory for the reportdocument.
        ///</summary>
        ///<returns>ReportDocument that represents the report.</returns>
        public virtual ReportDocument CreateReport()
        {
            // A new instance is created on every call, so separate callers never share one report
            // document.
            AccountStatusReport report = new AccountStatusReport();
            // Passes this component's designer site on to the report it creates.
            report.Site = this.Site;
            return report;
        }       

        /// <summary>
        /// A string that uniquely identifies this report.  This key is combined
        /// with information from the Rowcount page, Refresh request parameter and 
        /// report parameters to form a unique key for caching. If this is not implemented, CrystalReportViewer will not be
        /// able to clear cache selectively it will have to flush all cached reports.
        /// </summary>                
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null means no custom key is supplied. Per the summary above, the viewer then cannot
            // clear this report's cache selectively and has to flush all cached reports.
            return null;
        }
    }

    // Cached Crystal report component for AccountsReceivableSummarySMR
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAccountsReceivableSummarySMR : System.ComponentModel.Component, ICachedReport
    {
        /// <summary>
        /// Same caching factory pattern, here creating AccountsReceivableSummarySMR instances.
        /// </summary>
        public CachedAccountsReceivableSummarySMR()
        {
        }
          
        /// <summary>
        /// Specifies whether or not the generated report page is cacheable on the server.
        /// </summary> 
        /// <returns></returns>                        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // The getter always returns true, and the setter ignores input.
                return true;
            }
            set
            {
            }
        }

        /// <returns>A value that indicates whether database login information should be shared
        /// across all sessions on the server.
        /// True if login info is shared else false.</returns>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Logon information is never shared across sessions, and the setter has no effect.
                return false;
            }
            set
            {
            }
        }

        /// <returns>A value indicating how long the cache of this ReportDocument should last.</returns>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the same shared default timeout as the other cached reports.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        ///<summary>
        ///Creates the runtime instance of the report.   
        ///Useful for the component to be a factory for the reportdocument.
        ///</summary>
        ///<returns>ReportDocument that represents the report.</returns>
        public virtual ReportDocument CreateReport()
        {
            // Each call builds a fresh report, so parameters set on one instance do not leak into
            // another.
            AccountsReceivableSummarySMR report = new AccountsReceivableSummarySMR();
            report.Site = this.Site;
            return report;
        }       

        /// <summary>
        /// A string that uniquely identifies this report.  This key is combined
        /// with information from the Rowcount page, Refresh request parameter and 
        /// report parameters to form a unique key for caching. If this is not implemented, CrystalReportViewer will not be
        /// able to clear cache selectively it will have to flush all cached reports.
        /// </summary>                
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns no custom key, so selective cache clearing for this report is not available.
            return null;
        }
    }
}
