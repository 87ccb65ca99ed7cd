/*
 * Serves the PreShutoffDTL report to the Crystal Reports caching layer through ICachedReport.
 * CreateReport builds each new report instance, and the three properties return fixed cache
 * settings whose setters throw away any assigned value.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedPreShutoffDTL : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedPreShutoffDTL()
        {
        }

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Fixed at true; the setter is empty, so assigning false has no effect.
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
        public virtual System.Boolean ShareDBLogonInfo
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
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        #endregion
   
        #region Methods
        /// <summary>
        /// Returns a new PreShutoffDTL on every call and passes it this component's Site, so the
        /// report is sited in the same container as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            PreShutoffDTL rpt = new PreShutoffDTL();
            rpt.Site = Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) 
        {
            // Ignores the request and returns null, so no customized cache key is supplied.
            string key = null;
            return key;
        }
        #endregion
    }
}
