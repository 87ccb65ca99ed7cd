/*
 * Exposes the Crystal Reports detail report GLCodeGroupDTL to the report cache as a component. Its
 * fixed properties allow caching under the default timeout, without shared database logon.
 * CreateReport returns a new report that carries this component's Site.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedGLCodeGroupDTL : Component, ICachedReport
    {

#region "Constructors"

        public CachedGLCodeGroupDTL()
        {
        }

#endregion

#region "Public Properties"

        /// <summary>
        /// The setter drops its value, so IsCacheable stays true. Hiding the property from the
        /// property grid and from designer serialization keeps generated code from writing an
        /// assignment that would be lost.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

#region "Public Methods"

        public virtual ReportDocument CreateReport()
        {
            GLCodeGroupDTL Rpt = new GLCodeGroupDTL();
            // Copying Site lets the new report reach the same container services as this
            // component. It is null when the component is not sited.
            Rpt.Site = this.Site;
            return Rpt;
        }


        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }

#endregion
    }

}
