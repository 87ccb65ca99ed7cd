/*
 * Wraps an embedded Crystal Reports layout in a typed report class and pairs it with a factory
 * component that a report server can cache. MeterInventoryListDTL names its layout resource. It
 * exposes nineteen report sections and twenty-four parameter fields as read-only properties, each
 * looked up by its fixed position in the loaded definition. CachedMeterInventoryListDTL implements
 * ICachedReport with fixed caching settings, and it builds a fresh MeterInventoryListDTL on every
 * CreateReport call. Each property's index must match the order of sections and parameters in the
 * layout file, because nothing checks names.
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
    /// Holds no fields of its own; every property below is either a constant or a lookup by index
    /// into collections kept by ReportClass.
    /// </summary>
    public class MeterInventoryListDTL : ReportClass
    {
        /// <summary>
        /// Empty constructor; the layout is located through the resource name properties rather
        /// than anything set here.
        /// </summary>
        public MeterInventoryListDTL()
        {
        }
        
        /// <summary>
        /// Short file name of the layout; the getter returns a constant, so this class always binds
        /// to the same layout.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "MeterInventoryListDTL.rpt";
            }
            // Assigned values are discarded, so setting ResourceName to switch layouts has no
            // effect; the returned string has to change instead.
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed to true; as with the name properties, the setter ignores whatever is assigned.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Namespace plus short name of the layout resource; this string and ResourceName must be
        /// changed together if the .rpt file is renamed or moved, or the two names will disagree.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.MeterInventoryListDTL.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Section properties map names to positions in ReportDefinition.Sections; srhMeterList is
        /// position 0, the first section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhMeterList
        {
            // Lookup is by index, not by name: if a section is added or removed ahead of this one
            // in the designer, the property returns whatever section now sits at that index, and
            // an index past the end fails only when the property is read.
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
        /// TSection1 at index 9 comes just before the four group header sections at indexes 10 to
        /// 13.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1
        {
            get { return ReportDefinition.Sections[9]; }
        }

        /// <summary>
        /// The group headers are numbered 4, 6, 7, 2 by name while their indexes run 10 to 13, so
        /// the number in a name says nothing about position; go by the index.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4
        {
            get { return ReportDefinition.Sections[10]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection6
        {
            get { return ReportDefinition.Sections[11]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection7
        {
            get { return ReportDefinition.Sections[12]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get { return ReportDefinition.Sections[13]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection3
        {
            get { return ReportDefinition.Sections[14]; }
        }

        /// <summary>
        /// The group footers sit at 15 and 16, after TSection3 at 14; the summary report class has
        /// no group sections, so its TSection3 is at index 10 instead.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get { return ReportDefinition.Sections[15]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4
        {
            get { return ReportDefinition.Sections[16]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get { return ReportDefinition.Sections[17]; }
        }

        /// <summary>
        /// Index 18 is the highest section index this class reads, giving nineteen sections in all.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2
        {
            get { return ReportDefinition.Sections[18]; }
        }

        /// <summary>
        /// Parameter properties read DataDefinition.ParameterFields at positions 0 to 23, with the
        /// same names at the same indexes as in the summary report class, so code that fills
        /// parameters by position works for both reports.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            // As with sections, the index must follow the parameter order in the layout;
            // reordering parameters in the designer changes which field each property returns.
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
        /// The meter option parameters take consecutive indexes from 8 (prmMeterOn) through 17
        /// (prmNo).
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
        /// prmFromDate and prmToDate are indexes 18 and 19; like every parameter property here,
        /// this returns the field definition, not a value.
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
        /// prmLimitCommunity is the last parameter, at index 23, after the UDC parameters, even
        /// though the other limit parameters sit at 1 to 5.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get { return DataDefinition.ParameterFields[23]; }
        }
    }
    
    /// <summary>
    /// Summary description for CachedMeterInventoryListDTL.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedMeterInventoryListDTL : Component, ICachedReport
    {
        /// <summary>
        /// Nothing to initialise; the component's Site is read later, in CreateReport.
        /// </summary>
        public CachedMeterInventoryListDTL()
        {
        }

        /// <summary>
        /// Always reports true, so the server may cache reports built by this factory; the setter
        /// discards values.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { /* do nothing */ }
        }

        /// <summary>
        /// Always reports false for sharing database logon info, whatever a caller assigns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { /* do nothing */ }
        }

        /// <summary>
        /// Takes the shared default from CachedReportConstants rather than a value for this report,
        /// so changing that constant changes the timeout of every report class that returns it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { /* do nothing */ }
        }

        /// <summary>
        /// Each call constructs a separate report instance; the factory stores nothing, so repeated
        /// calls do not share a document.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            MeterInventoryListDTL rpt = new MeterInventoryListDTL();
            // Hands the factory's Site on to the report so both belong to the same container
            // context; if the factory was never sited, this passes null.
            rpt.Site = Site;
            return rpt;		
        }

        /// <summary>
        /// The request argument is never read, so every request gets the same outcome regardless of
        /// its contents.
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
