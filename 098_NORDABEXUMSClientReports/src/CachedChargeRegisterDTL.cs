/*
 * Supplies report instances of type ChargeRegisterDTL to Crystal's cached report handling through
 * ICachedReport. The caching settings are fixed: caching is on, database logon info is not shared,
 * and the timeout is the library default. Assignments to these properties are ignored.
 * CreateReport builds a new report for each call and gives it this component's Site.
 */
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using System.Drawing;
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedChargeRegisterDTL : Component, ICachedReport
    {
        public CachedChargeRegisterDTL()
        {
        }

        /// <summary>
        /// Hidden from the property grid and the designer's serializer, since the getter is
        /// constant and the setter discards any value.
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Each call returns a new ChargeRegisterDTL rather than a stored one, so instances are
        /// never shared between callers; the copied Site places the report in this component's
        /// container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ReportDocument _report = new ChargeRegisterDTL();
            _report.Site = this.Site;
            return _report;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default is null, which uses Cystal's Key calculator
            return null;
        }

    }
}
