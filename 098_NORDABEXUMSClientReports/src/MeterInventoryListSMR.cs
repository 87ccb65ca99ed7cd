/*
 * Defines the summary variant of the meter inventory report: a typed wrapper around its embedded
 * Crystal Reports layout, plus a factory component that a report server can cache.
 * MeterInventoryListSMR names its layout resource. It exposes thirteen sections and twenty-four
 * parameter fields by fixed position. The parameter names and indexes are the same as in the
 * detail report class, but this layout has no group header or footer sections.
 * CachedMeterInventoryListSMR returns constant cache settings and creates a new
 * MeterInventoryListSMR for each CreateReport call.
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
    /// Keeps no fields; each member returns a constant or reads the report definition that
    /// ReportClass holds.
    /// </summary>
    public class MeterInventoryListSMR : ReportClass
    {
        /// <summary>
        /// Constructor does nothing; the layout is found through ResourceName and FullResourceName.
        /// </summary>
        public MeterInventoryListSMR()
        {
        }
        
        /// <summary>
        /// File name of the summary layout, fixed by the getter so callers cannot redirect it.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "MeterInventoryListSMR.rpt";
            }
            // Any value assigned here is ignored; the getter keeps returning the constant.
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Constant true, with a setter that discards input.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Qualified resource name, formed as the namespace followed by the file name above; the
        /// two strings have to stay in step when the layout file is renamed or moved.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.MeterInventoryListSMR.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Sections are read from ReportDefinition.Sections by index; srhMeterList is index 0.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhMeterList
        {
            // Because the index is fixed, a section inserted earlier in the layout shifts every
            // later property onto the wrong section, and removing sections makes the highest
            // indexes fail when read.
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhLimit5
        {
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter1
        {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9
        {
            get { return ReportDefinition.Sections[5]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection11
        {
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhSort4
        {
            get { return ReportDefinition.Sections[8]; }
        }

        /// <summary>
        /// Indexes 0 to 9 carry the same names and positions as in the detail report, so the two
        /// layouts share their report header order.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1
        {
            get { return ReportDefinition.Sections[9]; }
        }

        /// <summary>
        /// Here TSection3 follows TSection1 directly at index 10, because this layout has no group
        /// sections; the detail report reaches TSection3 only at index 14.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection3
        {
            get { return ReportDefinition.Sections[10]; }
        }

        /// <summary>
        /// Report footer sits at index 11, against 17 in the detail report, a difference of the six
        /// group sections that layout adds.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get { return ReportDefinition.Sections[11]; }
        }

        /// <summary>
        /// Index 12 is the last section read, giving thirteen sections.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2
        {
            get { return ReportDefinition.Sections[12]; }
        }

        /// <summary>
        /// Parameters come from DataDefinition.ParameterFields at indexes 0 to 23, matching the
        /// detail report name for name, so one routine can fill either report by position.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            // Reordering parameters in the designer changes which field each property returns;
            // nothing here checks the parameter's name.
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get { return DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get { return DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get { return DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get { return DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get { return DataDefinition.ParameterFields[7]; }
        }

        /// <summary>
        /// The meter option parameters occupy consecutive indexes, 8 through 17.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmMeterOn
        {
            get { return DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmMeterOff
        {
            get { return DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmMeterSize
        {
            get { return DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRemoteMeters
        {
            get { return DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNoRemoteMeters
        {
            get { return DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAllMeters
        {
            get { return DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmTransmitter
        {
            get { return DataDefinition.ParameterFields[14]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNoTransmitter
        {
            get { return DataDefinition.ParameterFields[15]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes
        {
            get { return DataDefinition.ParameterFields[16]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo
        {
            get { return DataDefinition.ParameterFields[17]; }
        }

        /// <summary>
        /// The from and to date parameters are indexes 18 and 19; the property hands back the field
        /// definition, not its current value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            get { return DataDefinition.ParameterFields[18]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get { return DataDefinition.ParameterFields[19]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get { return DataDefinition.ParameterFields[20]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get { return DataDefinition.ParameterFields[21]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get { return DataDefinition.ParameterFields[22]; }
        }

        /// <summary>
        /// The final parameter is index 23; the limit parameters are split, with indexes 1 to 5 at
        /// the start and this one at the end.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get { return DataDefinition.ParameterFields[23]; }
        }
    }
    
    /// <summary>
    /// Summary description for CachedMeterInventoryListSMR.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedMeterInventoryListSMR : Component, ICachedReport
    {
        /// <summary>
        /// No setup; the component's Site is used only when a report is created.
        /// </summary>
        public CachedMeterInventoryListSMR()
        {
        }

        /// <summary>
        /// Constant true, so reports from this factory are offered for caching no matter what is
        /// assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { /* do nothing */ }
        }

        /// <summary>
        /// Constant false; attempts to enable sharing are discarded.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { /* do nothing */ }
        }

        /// <summary>
        /// Uses the common default from CachedReportConstants, the same source as the detail
        /// factory, so both time out alike.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { /* do nothing */ }
        }

        /// <summary>
        /// A fresh summary report is made on each call; nothing is kept in the factory between
        /// calls.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            MeterInventoryListSMR rpt = new MeterInventoryListSMR();
            // Copies this component's Site to the new report; an unsited factory passes null.
            rpt.Site = Site;
            return rpt;		
        }

        /// <summary>
        /// The request is not inspected, so no request changes the key this method returns.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key generated by RAS is enough for most reports.
            // If you want to make cache key based on custom criteria, put your own
            // key generation code here.

            // returning null means using default key generated by RAS.
            return null;
        }
    }
}
