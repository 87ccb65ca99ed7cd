/*
 * Wraps one Crystal Reports layout, embedded as ChargeRegisterSMR.rpt, in a typed report class,
 * and adds a companion component through which a viewer can create and cache that report. The
 * report class hands the engine fixed resource names, then exposes each layout section and each
 * parameter field as a property that reads the engine's own collections by fixed position. No
 * state is kept in either class, so each property lookup goes straight to ReportDefinition or
 * DataDefinition. The cached wrapper builds a fresh report on every CreateReport call and reports
 * fixed caching settings, ignoring any value assigned to them.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Summary description for ChargeRegisterSMR.
    /// </summary>
    public class ChargeRegisterSMR : ReportClass
    {
        /// <summary>
        /// Takes no arguments, so both designers and CreateReport below can build an instance;
        /// nothing is loaded here, since the layout is found through the resource name properties
        /// that follow.
        /// </summary>
        public ChargeRegisterSMR() { }

        /// <summary>
        /// Names the embedded layout file by its short name; the base class reads this and
        /// FullResourceName to find which .rpt to load.
        /// </summary>
        public override string ResourceName
        {
            get { return "ChargeRegisterSMR.rpt"; }
            // Assignments are ignored, so the name cannot be changed at run time and a caller that
            // sets it still gets the fixed value.
            set { } // Do nothing.
        }

        /// <summary>
        /// Always true and not settable, so the base class sees the same answer on every read.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { } // Do nothing.
        }

        /// <summary>
        /// Must equal the manifest name of the embedded .rpt, which .NET builds from the default
        /// namespace plus the file name; renaming the namespace, moving the file to a folder or
        /// renaming the .rpt changes that manifest name and the report would no longer be found.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.ChargeRegisterSMR.rpt"; }
            set { } // Do nothing.
        }

        /// <summary>
        /// Browsable(false) hides this property from the designer's property grid, and
        /// DesignerSerializationVisibility.Hidden keeps the designer from writing it into code;
        /// every accessor below carries the same pair for the same reason.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            // Returns the first section of the layout. All section accessors read by position, so
            // they stay right only while the .rpt keeps its sections in this order; adding,
            // removing or reordering sections in the layout shifts every later index.
            get { return this.ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            // The number in the name does not give the position: ReportHeaderSection5 sits at
            // index 1, directly after the first section.
            get { return this.ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            // Index 2; the report header sections are listed from here in the layout's order,
            // which runs 4, 3, 9, 8, 7 by name rather than by number.
            get { return this.ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get { return this.ReportDefinition.Sections[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18
        {
            // Indexes 7 to 9 hold ReportHeaderSection18, 19 and 20, in that order.
            get { return this.ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19
        {
            get { return this.ReportDefinition.Sections[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection20
        {
            get { return this.ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            // ReportHeaderSection1 is at index 10, not 0, which shows why these properties must be
            // used by name and not by guessing an index from the suffix.
            get { return this.ReportDefinition.Sections[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get { return this.ReportDefinition.Sections[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get { return this.ReportDefinition.Sections[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get { return this.ReportDefinition.Sections[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get { return this.ReportDefinition.Sections[14]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            // Index 15; together with ReportHeaderSection21 at 16 this ends the run of report
            // header sections that began at index 1.
            get { return this.ReportDefinition.Sections[15]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21
        {
            get { return this.ReportDefinition.Sections[16]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            // Index 17 falls between the last report header section and the group header, so code
            // that walks sections by number must skip it when it wants only headers.
            get { return this.ReportDefinition.Sections[17]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            // Group header at 18 and group footer at 20 surround srd2 at 19, so that section is
            // printed once per group between them.
            get { return this.ReportDefinition.Sections[18]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            // Index 19, the only section between the group header and footer.
            get { return this.ReportDefinition.Sections[19]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get { return this.ReportDefinition.Sections[20]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            // The three report footer sections sit at 21, 22 and 23, in the name order 2, 1, 3.
            get { return this.ReportDefinition.Sections[21]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get { return this.ReportDefinition.Sections[22]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
        {
            get { return this.ReportDefinition.Sections[23]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            // Index 24 is the last section, so the layout is expected to have 25 sections; if it
            // has fewer, this lookup cannot return the section named here.
            get { return this.ReportDefinition.Sections[24]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            // Parameters are read by position in DataDefinition.ParameterFields, so each index
            // must match the parameter's place in the .rpt; reordering parameters in the layout
            // silently swaps which value each property reaches.
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            // Index 4 is the last of the five prmLimit parameters in this run, which start at
            // index 0; prmLimitCommunity is kept apart at the end, at index 23.
            get { return this.DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            // The two prmFilter parameters follow at indexes 5 and 6.
            get { return this.DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get { return this.DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            // prmFromDate at 7 and prmToDate at 8 are separate fields, so a caller sets each one
            // on its own.
            get { return this.DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            // Index 9 holds the sort parameter, placed between the date range and the heading
            // parameters.
            get { return this.DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmHeadingUnposted
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmHeading
        {
            // prmHeadingUnposted at 10 and prmHeading at 11 are distinct fields next to each
            // other, so an off-by-one index here would swap the two.
            get { return this.DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmYes
        {
            // prmYes at 12 and prmNo at 13 are passed in as parameters, so the report takes these
            // values from the caller rather than from its own text.
            get { return this.DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNo
        {
            get { return this.DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRegularBills
        {
            // Indexes 14 to 18 hold RegularBills, FinalBills, ZeroBills, CreditBalance and
            // NoCurrentBill, in that order.
            get { return this.DataDefinition.ParameterFields[14]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFinalBills
        {
            get { return this.DataDefinition.ParameterFields[15]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmZeroBills
        {
            get { return this.DataDefinition.ParameterFields[16]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCreditBalance
        {
            get { return this.DataDefinition.ParameterFields[17]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNoCurrentBill
        {
            get { return this.DataDefinition.ParameterFields[18]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSummary
        {
            // Index 19 holds the summary parameter.
            get { return this.DataDefinition.ParameterFields[19]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            // The customer and location UDC parameters sit at 20 and 21.
            get { return this.DataDefinition.ParameterFields[20]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get { return this.DataDefinition.ParameterFields[21]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get { return this.DataDefinition.ParameterFields[22]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            // Index 23 is the last parameter, so the layout is expected to define 24 parameter
            // fields; one more or fewer in the .rpt moves or breaks this mapping.
            get { return this.DataDefinition.ParameterFields[23]; }
        }
    }

    /// <summary>
    /// Gives the component its toolbox icon, taken from the report.bmp resource in the assembly
    /// that defines ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedChargeRegisterSMR : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Holds no state, so every instance behaves the same and all work happens in CreateReport.
        /// </summary>
        public CachedChargeRegisterSMR()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Always true and not settable, so the caller is always told the report may be cached;
            // an assigned value is dropped.
            get { return true; }
            set { } // do nothing, read-only
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so database logon information is not shared between cached report
            // instances.
            get { return false; }
            set { } // do nothing, read-only
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Returns the shared default timeout from CachedReportConstants rather than a value of
            // its own, so changing the time needs a change here.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { } // do nothing, read-only
        }

        /// <summary>
        /// Builds a new ChargeRegisterSMR on each call instead of reusing one, so the parameter
        /// values and state of one report never carry over to the next.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ChargeRegisterSMR rpt = new ChargeRegisterSMR();
            // Passes this component's Site on to the report, so the report is placed in the same
            // container or design surface as the component that made it.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returning null for every request means all requests for this report share the default
        /// key, whatever request is passed in.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key is generated by CrystalReportViewer. 
            // Return null or an empty string to use the default cache key, 
            // otherwise return your own customized key here.
            return null;
        }
    }
}
