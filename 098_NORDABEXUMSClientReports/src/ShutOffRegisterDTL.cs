/*
 * Gives typed access to a Crystal Reports layout that is loaded as an embedded resource.
 * ShutOffRegisterDTL names that resource and exposes each report section and parameter field as a
 * read-only property that reads ReportDefinition.Sections or DataDefinition.ParameterFields at a
 * fixed position. CachedShutOffRegisterDTL is an ICachedReport component whose CreateReport builds
 * a new ShutOffRegisterDTL on each call and gives it the component's Site. Every accessor relies
 * on the loaded template having its sections and parameters in exactly the order hard-coded here.
 * The properties that have setters return constants and discard any value assigned to them.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Every accessor in this class maps a name to a position, not to a name inside the template,
    /// so the report layout and these indexes must change together. If a section or parameter is
    /// inserted or removed in the .rpt, every accessor after that point returns a different object
    /// and raises no error.
    /// </summary>
    public class ShutOffRegisterDTL : ReportClass
    {
        /// <summary>
        /// The constructor does no work of its own, so any loading of the layout is left to
        /// ReportClass.
        /// </summary>
        public ShutOffRegisterDTL() {}
        /// <summary>
        /// The plain file name of the layout; the setter is empty, so assigning a value leaves the
        /// getter still returning this constant.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "ShutOffRegisterDTL.rpt";
            }
            set
            {
                //do nothing;
            }
        }

        /// <summary>
        /// Always reports true; the setter discards what is assigned, so callers cannot switch this
        /// off through the property.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// Must equal the manifest name of the embedded .rpt, which .NET builds from the default
        /// namespace, the folder path and the file name. If the file moves to another folder or the
        /// namespace changes, this string must be updated to match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.ShutOffRegisterDTL.rpt";
            }
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// Browsable(false) hides the property from the designer's property grid, and the Hidden
        /// serialization setting keeps the designer from writing it into generated code; every
        /// accessor below uses the same pair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh
        {
            get
            {
                // Index 0 is the first section of the template. Example of the positional rule: if
                // a new section is inserted before index 12, sph still reads Sections[12] and so
                // returns the new section instead of its old one.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get
            {
                // The numbers in these section names do not follow their positions.
                // ReportHeaderSection3 sits at index 1, ReportHeaderSection9 at 2 and
                // ReportHeaderSection1 at 11, so find a section by the index it returns and not by
                // its number.
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9
        {
            get
            {
                // Indexes 1 through 11 are all named ReportHeaderSection, in the order 3, 9, 8, 7,
                // 15, 16, 17, 6, 2, 4, 1.
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection15
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection16
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                // Index 11 is the last of the eleven ReportHeaderSection accessors; sph follows
                // directly at 12.
                return ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4
        {
            get
            {
                // Indexes 13 to 17 hold the group headers in the order 4, LocationNo, 1, 3, 2. The
                // group footers at 19 to 23 run in exactly the reverse order: 2, 3, 1, LocationNo,
                // 4.
                return ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sghLocationNo
        {
            get
            {
                // sghLocationNo at 14 pairs by name with sgfLocationNo at 22; both are second from
                // the outside of the header and footer runs.
                return ReportDefinition.Sections[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd2
        {
            get
            {
                // srd2 at 18 is the only section between the last group header (17) and the first
                // group footer (19).
                return ReportDefinition.Sections[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[21];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sgfLocationNo
        {
            get
            {
                // Matching by name with sghLocationNo at index 14.
                return ReportDefinition.Sections[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4
        {
            get
            {
                // GroupFooterSection4 at 23 closes the footer run, matching GroupHeaderSection4 at
                // 13, which opens the header run.
                return ReportDefinition.Sections[23];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                // Indexes 24 and 25 are the two ReportFooterSection accessors, in name order.
                return ReportDefinition.Sections[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[25];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf
        {
            get
            {
                // spf reads index 26, the highest section index used, so the template must hold at
                // least 27 sections for every section accessor to resolve.
                return ReportDefinition.Sections[26];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Parameter accessors follow the same positional rule, but against
                // DataDefinition.ParameterFields. Indexes 0 to 15 carry plain prm names, and 16 to
                // 25 repeat the names from 0 to 9 with a PenaltyRegisterCND1rpt prefix.
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // Index 5 is the route filter; its prefixed counterpart is index 21.
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            get
            {
                // The date range parameters sit next to each other at 7 and 8. Their prefixed
                // counterparts are at 23 and 24, which is 16 positions later, the same offset as
                // every prefixed pair.
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // Indexes 10 to 15 (CustomerUDC, LocationUDC, UtilityStatus, ChargesDueBefore,
                // Posted, LimitCommunity) have no prefixed counterpart among these accessors.
                return DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmChargesDueBefore
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmPosted
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // prmLimitCommunity at 15 is the last unprefixed parameter. Although it has a
                // Limit name like indexes 0 to 4, it has no prefixed twin.
                return DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer
        {
            get
            {
                // The first prefixed parameter. Its name matches index 0, but it is a separate
                // field, so a value set through Parameter_prmLimitCustomer does not reach this one
                // through these accessors. Each of the pair must be set on its own.
                return DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle
        {
            get
            {
                return DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute
        {
            get
            {
                // Index 21 pairs with index 5, the route filter, following the offset of 16
                // between each prefixed parameter and its plain counterpart (5 + 16 = 21).
                return DataDefinition.ParameterFields[21];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate
        {
            get
            {
                return DataDefinition.ParameterFields[23];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate
        {
            get
            {
                return DataDefinition.ParameterFields[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria
        {
            get
            {
                // Index 25 is the highest parameter index used, so ParameterFields must hold at
                // least 26 entries. It pairs with prmSortCriteria at index 9.
                return DataDefinition.ParameterFields[25];
            }
        }
    }
    /// <summary>
    /// The ToolboxBitmap attribute takes its icon from the resource "report.bmp" in the assembly
    /// that defines ExportOptions. The class itself implements ICachedReport, so a report viewer or
    /// cache can ask it for ShutOffRegisterDTL instances.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedShutOffRegisterDTL : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// The constructor stores nothing; the only state used later is the Site inherited from
        /// Component.
        /// </summary>
        public CachedShutOffRegisterDTL() { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always reports true; the setter discards what is assigned.
                return true;
            }
            set
            {
                //do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always reports false, and assigned values are discarded the same way.
                return false;
            }
            set
            {
                //do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Returns the library's default timeout constant instead of a value of its own;
                // the setter leaves it unchanged.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // A new report object is built on each call, so two callers never share one instance
            // through this method.
            ShutOffRegisterDTL rpt = new ShutOffRegisterDTL();
            // Copies the component's Site onto the report so both sit in the same container. If
            // this component has not been sited, Site is null and the report receives null.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request, and the request argument is not read, so no request
            // gets a key of its own from this method.
            return null;
        }
    }
}
