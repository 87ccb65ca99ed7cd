/*
 * Gives Crystal Reports' ICachedReport caching a wrapper for InventoryItemHistoryReport. Caching
 * is always allowed, database logon sharing is always off and the timeout is always the library
 * default. The wrapper builds a new report on request, and its setters discard whatever is
 * assigned to them.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedInventoryItemHistoryReport : Component, ICachedReport
    {
        public CachedInventoryItemHistoryReport()
        {
        }

        #region ICachedReport Members

        /// <summary>
        /// Reads as true no matter what is assigned, so this report is always cacheable.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Always CachedReportConstants.DEFAULT_TIMEOUT; the empty setter keeps the library default
        /// in force.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Builds a new report on each call and gives it this component's Site, so a designer host
        /// can reach it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            InventoryItemHistoryReport rpt = new InventoryItemHistoryReport();

            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Ignores the request and returns null for every call.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            // By default, let the CrystalReportViewer control handle caching.
            return key;
        }

        #endregion ICachedReport Members
    }
}
