/*
 * Exposes the mailing labels Crystal Reports layout in two forms: as a typed report object, and as
 * a cacheable component that builds that object. MailingLabelsDTL names the embedded .rpt resource
 * and reads its five sections by fixed position. CachedMailingLabelsDTL makes a fresh
 * MailingLabelsDTL on each CreateReport call, passes along its own Site, and reports fixed caching
 * settings. Every overridden property setter is empty, so assigned values are dropped and the
 * getters keep returning their constants.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class MailingLabelsDTL : ReportClass
    {
        public MailingLabelsDTL()
        {
        }

        /// <summary>
        /// The short name and FullResourceName below refer to the same .rpt, so renaming or moving
        /// the file means changing both strings together.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "MailingLabelsDTL.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Fixed at true; the empty setter means no caller can switch it off.
        /// </summary>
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
                return "NORDABEX.UMS.Client.Reports.MailingLabelsDTL.rpt";
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                // Sections are looked up by position, so each index relies on the section order
                // stored in the .rpt. Reordering sections in the layout changes what every one of
                // these properties returns.
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1
        {
            get
            {
                // PageFooterSection1 sits at index 4, after ReportFooterSection1 at 3, so the
                // footer positions do not mirror the header order at 0 and 1.
                return base.ReportDefinition.Sections[4];
            }
        }
    }

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedMailingLabelsDTL : Component, ICachedReport
    {

        public CachedMailingLabelsDTL()
        {
        }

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

        public virtual ReportDocument CreateReport()
        {
            // Each call builds a new report object instead of reusing one; copying Site places it
            // in the same component container as this factory.
            MailingLabelsDTL rpt = new MailingLabelsDTL();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request, so the RequestContext argument is never read.
            return null;
        }
    }
}
