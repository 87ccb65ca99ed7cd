/*
 * Gives the report cache a factory for GLCodeGroupSMR reports. The cache settings are fixed:
 * caching is on, the timeout is CachedReportConstants.DEFAULT_TIMEOUT and database logon info is
 * not shared. Every CreateReport call builds a separate report that inherits this component's
 * Site.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// The toolbox icon is the report.bmp resource from the assembly that defines ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedGLCodeGroupSMR : Component, ICachedReport
    {

#region "Constructors"

        public CachedGLCodeGroupSMR()
        {
        }

#endregion

#region "Public Properties"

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

        /// <summary>
        /// Assignments are discarded, so this getter's false cannot be switched on through the
        /// setter. A subclass has to override the property to change it.
        /// </summary>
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
            // A new instance is made on each call, so callers never share one report object
            // through this method.
            GLCodeGroupSMR Rpt = new GLCodeGroupSMR();
            Rpt.Site = this.Site;
            return Rpt;
        }


        /// <summary>
        /// Override to supply a customized caching key.
        /// </summary>
        /// <param name="request">
        /// Data holder class containing current request information.
        /// </param>
        /// <returns>
        /// Should return null to use the default cache key generation.
        /// </returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request argument is not read here. Every request therefore gets the same null
            // result.
            return null;
        }

#endregion
    }

}
