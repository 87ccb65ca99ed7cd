/*
 * Binds a Crystal Reports typed report to its embedded resource and supplies a cached-report
 * component that creates instances of it. The typed report class returns fixed resource names and
 * ignores any attempt to set them. Its section properties index ReportDefinition.Sections by
 * position, so they follow the order of sections in the report layout. The cache component always
 * reports fixed cache settings and builds a fresh report on each CreateReport call.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Nordabex.Ums.Adp.Client.Reports
{
    // Note: This file serves as an intellisense reference for the report. 
    // If additional changes are made to the report it is necessary to update this file.  

    public class TaxCalculationErrorReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public TaxCalculationErrorReport() : base()
        {
        }

        /// <summary>
        /// The getter returns a constant and the setter discards its value, so the report always
        /// loads the same resource whatever a caller assigns.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "TaxCalculationErrorReport.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                // This namespace-qualified name has to match the manifest name of the embedded
                // .rpt file, or the engine cannot find the report definition.
                return "Nordabex.Ums.Adp.Client.Reports.TaxCalculationErrorReport.rpt";
            }
            set
            {
            }
        } 

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Positional access: this works only while the layout has at least one section,
                // and it throws if the collection is shorter than the index used.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedTaxCalculationErrorReport : Component, ICachedReport
    {
        public CachedTaxCalculationErrorReport() 
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Caching is always on; assignments are ignored.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so each cached report keeps its own database logon rather than sharing
            // one.
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // The timeout comes from the shared default constant, and the setter has no effect.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            TaxCalculationErrorReport rpt = new  TaxCalculationErrorReport();
            // The new report takes this component's Site, which places it in the same designer
            // container as the component that created it.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null lets the report engine build its usual cache key for the request.
            return null;            // Use default logic
        }
    } 
}
