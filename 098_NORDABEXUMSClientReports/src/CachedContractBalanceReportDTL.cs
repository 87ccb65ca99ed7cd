/*
 * Wraps ContractBalanceReportDTL for the Crystal Reports caching layer. CreateReport builds each
 * new report instance. The fixed-value properties tell the cache to keep copies, not to share
 * database logon details, and to expire entries after the shared default timeout. None of the
 * setters store anything, so the values cannot be changed at run time.
 */
#region Auto-generated class
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;


    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedContractBalanceReportDTL : Component, ICachedReport
    {
        public CachedContractBalanceReportDTL()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get	{ return true; }
            // Assignments are discarded, so caching cannot be switched off through this property.
            set	{ /* Do nothing */ }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set	{ /* Do nothing */ }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Being virtual, a subclass can override this to supply a different timeout.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set	{ /* Do nothing */ }
        }

        public virtual ReportDocument CreateReport()
        {
            ContractBalanceReportDTL rpt = new ContractBalanceReportDTL();
            // Gives the new report the same component site as this wrapper, so it belongs to the
            // same container.
            rpt.Site = this.Site;
            
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache Key is produced by CrystalDecisions.ReportSource
            string key = null;
            //
            // Returning null indicates that the default cache key should be used.
            //
			return key;
        }
    }
}
#endregion
