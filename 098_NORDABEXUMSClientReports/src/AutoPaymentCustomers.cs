/*
 * Wraps the AutoPaymentCustomers Crystal report template in two classes: a strongly typed
 * ReportClass subclass, and a Component that builds that report for cached report serving.
 * CachedAutoPaymentCustomers answers ICachedReport with fixed values: caching on, no shared
 * database logon, the shared default timeout, and a null custom key so the key comes from the
 * request. Its CreateReport is where AutoPaymentCustomers is instantiated, and the new report
 * receives the component's own Site. The report class names its embedded .rpt resource. It exposes
 * each report section and parameter field through accessors that read by position, so every index
 * mirrors the order stored in the template.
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
    /// The ToolboxBitmap attribute takes the icon resource named "report.bmp" from the assembly of
    /// ExportOptions, so designers show this component with that icon; the class holds no fields,
    /// and each of its properties returns a constant.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAutoPaymentCustomers : Component, ICachedReport
    {
        public CachedAutoPaymentCustomers()
        {
        }

        /// <summary>
        /// Always true whatever is assigned, because the setter discards its value. The Browsable
        /// and hidden-serialization attributes keep the designer from showing this property or
        /// writing it into generated code, since it cannot hold a value.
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

        /// <summary>
        /// Returns false on every read; a value set here is dropped, so logon sharing cannot be
        /// turned on through this component.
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

        /// <summary>
        /// Reads the shared CachedReportConstants.DEFAULT_TIMEOUT each time, so changing that
        /// constant changes the timeout of every wrapper that returns it; because the setter is
        /// ignored, there is no per-instance override.
        /// </summary>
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
        /// Builds a fresh AutoPaymentCustomers on every call and keeps no reference to it, so the
        /// caller owns the returned document.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AutoPaymentCustomers rpt = new AutoPaymentCustomers();
            // Copies this component's Site onto the report so the new document sits in the same
            // container; if the component is unsited, the report's Site is set to null as well.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request argument is never read, so every request gets the same null answer and all
        /// uniqueness of the key rests on the default builder.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key is created by ReportDocument.BuildCacheKeyForRequest

            // NOTE: Be very cautious when defining cache keys because if the cache key is not unique
            // then a report of one set of data can be served to a client of a different set of data!
            return null; // null key means rely on ReportDocument.BuildCacheKeyForRequest(request)
        }

    }

    /// <summary>
    /// Typed handle for the AutoPaymentCustomers.rpt template: 17 section accessors (indices 0 to
    /// 16) and 17 parameter accessors (indices 0 to 16), each reading live from ReportDefinition or
    /// DataDefinition and caching nothing.
    /// </summary>
    public class AutoPaymentCustomers : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
		
        public AutoPaymentCustomers()
        {
        }
		
        /// <summary>
        /// Short file name of the template, kept in step with FullResourceName, which prefixes it
        /// with the namespace; the setter ignores assignments.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "AutoPaymentCustomers.rpt";
            }
            set
            {
                // do nothing
            }
        }
		
        /// <summary>
        /// Fixed at true; assignments are dropped.
        /// </summary>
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
		
        /// <summary>
        /// Namespace plus "." plus ResourceName: "NORDABEX.UMS.Client.Reports" + "." +
        /// "AutoPaymentCustomers.rpt" gives this string, which must match the embedded resource's
        /// name. Renaming the namespace or the .rpt file without editing both strings breaks the
        /// lookup.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.AutoPaymentCustomers.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Position 0 of ReportDefinition.Sections. Every section accessor trusts the section order
        /// saved in the .rpt, so inserting, deleting or reordering a section in the designer shifts
        /// every later index and makes these properties return other sections.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// The ReportHeaderSection names run 5, 10, 9, 15, 21, 23, 19, 6, 4, 1 across positions 1
        /// to 10, so the number in a name says nothing about its position; look up the index, not
        /// the suffix.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// sph sits at position 11, after the ten numbered report header sections and before srd2
        /// at 12.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// Positions 13, 14 and 15 hold ReportFooterSection1, 2 and 4, followed by spf at 16, the
        /// last section index this class reads.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }

        /// <summary>
        /// Position 0 of DataDefinition.ParameterFields. Parameter accessors are positional like
        /// the sections, so their indices follow the parameter order stored in the template rather
        /// than their names, and each read returns the field from the live definition.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// In this report prmFromDate, prmToDate and prmSortCriteria occupy positions 7, 8 and 9,
        /// while AverageChargeList stores prmSortCriteria at 7 and the dates at 8 and 9, so indices
        /// cannot be copied between report classes.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmGroupItem
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// Parameter_COMPANY at 14 breaks the prm naming pattern, but like the others it is reached
        /// only by position.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_COMPANY
        {
            get
            {
                return this.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAutoPaymentType
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }

        /// <summary>
        /// Last parameter, at position 16. A parameter appended to the template needs a new
        /// accessor at 17, while one inserted earlier renumbers every accessor after it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return this.DataDefinition.ParameterFields[16];
            }
        }
    }
}
