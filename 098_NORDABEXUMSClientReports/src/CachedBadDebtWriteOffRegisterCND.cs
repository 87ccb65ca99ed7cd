/*
 * Exposes the BadDebtWriteOffRegisterCND report as a cacheable component through ICachedReport. A
 * caching host reads IsCacheable, ShareDBLogonInfo and CacheTimeOut, then calls CreateReport to
 * get a new report document tied to this component's site. Every setter ignores its value, so
 * these answers stay fixed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace NORDABEX.UMS.Client.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedBadDebtWriteOffRegisterCND : Component, ICachedReport
    {
        public CachedBadDebtWriteOffRegisterCND()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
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
                // Do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout is the shared default from CachedReportConstants, not a value
                // specific to this report.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // Do nothing
            }
        }

        public virtual ReportDocument CreateReport()
        {
            BadDebtWriteOffRegisterCND rpt = new BadDebtWriteOffRegisterCND ();
            // Copying the site puts the new report in the same container as this component.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request is never inspected and the method always returns null, so no custom key is
        /// built from the request.
        /// </summary>
        public virtual String GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;

            return (key);
        }
    }
}
