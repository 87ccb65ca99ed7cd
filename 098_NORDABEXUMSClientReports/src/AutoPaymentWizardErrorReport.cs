/*
 * Pairs the AutoPaymentWizardErrorReport template with a caching Component built the same way as
 * the other report wrappers: constant cache settings, a null custom key, and a CreateReport that
 * makes a new report carrying the component's Site. The report class has no parameter accessors
 * and reads five sections by position from the template.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAutoPaymentWizardErrorReport : Component, ICachedReport
    {
        public CachedAutoPaymentWizardErrorReport()
        {
        }

        /// <summary>
        /// Always true; the setter ignores its value, so caching cannot be switched off on an
        /// instance.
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

        /// <summary>
        /// Each call yields a new AutoPaymentWizardErrorReport tied to this component's Site;
        /// nothing is stored between calls.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AutoPaymentWizardErrorReport rpt = new AutoPaymentWizardErrorReport();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key is created by ReportDocument.BuildCacheKeyForRequest

            // NOTE: Be very cautious when defining cache keys because if the cache key is not unique
            // then a report of one set of data can be served to a client of a different set of data!
            return null; // null key means rely on ReportDocument.BuildCacheKeyForRequest(request)
        }

    }

    public class AutoPaymentWizardErrorReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
		
        public AutoPaymentWizardErrorReport()
        {
        }
		
        public override string ResourceName
        {
            get
            {
                return "AutoPaymentWizardErrorReport.rpt";
            }
            set
            {
                // do nothing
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
                // do nothing
            }
        }
		
        public override string FullResourceName
        {
            get
            {
                // Formed as "NORDABEX.UMS.Client.Reports" + "." +
                // "AutoPaymentWizardErrorReport.rpt", the namespace plus ResourceName, so both
                // strings must change together if the file or namespace is renamed.
                return "NORDABEX.UMS.Client.Reports.AutoPaymentWizardErrorReport.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Sections are read by position from ReportDefinition.Sections: report header 0, page
        /// header 1, detail 2, report footer 3, page footer 4.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// ReportFooterSection1 is at 3, ahead of PageFooterSection1 at 4, because the index
        /// follows the template's stored order, not the order of the names.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
