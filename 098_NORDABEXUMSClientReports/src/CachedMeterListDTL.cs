/*
 * Supplies a cache-aware wrapper that hands out fresh MeterListDTL reports. It always reports
 * itself cacheable, never shares database logon info, uses the shared default timeout, and
 * supplies no request-specific cache key.
 */
namespace NORDABEX.UMS.Client.Reports
{
    #region using

    using System;
    using System.ComponentModel;
    using System.Drawing;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    #endregion

    /// <summary>
    /// Summary description for MeterListDTLCachedReport.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedMeterListDTL : Component, ICachedReport
    {
        public CachedMeterListDTL()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The setters here and in the next two properties discard the value, so these settings
            // are fixed per class; a subclass changes them only by overriding the getter.
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]      
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Builds a new MeterListDTL on each call and gives it this component's Site, so both hang
        /// off the same site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {            
            MeterListDTL rpt = new MeterListDTL();          
            rpt.Site = this.Site; 
            return rpt;         
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null supplies no key tailored to the request.
            string key = null;
            return key;           
        }
    }
}
