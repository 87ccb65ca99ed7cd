/*
 * Wraps the embedded report layout "CheckEditList.rpt" in a typed report object, and pairs it with
 * a component that hands out new copies of that report to the report cache. CheckEditList finds
 * its layout through the resource names it overrides. It exposes sixteen sections and twenty-four
 * parameters of the loaded layout as properties, each of which reads the definition by a fixed
 * position. CachedCheckEditList builds a new CheckEditList on each CreateReport call, copies its
 * own Site onto it, and reports constant cache settings. Callers set parameter values through the
 * typed properties after construction, so every position used here must match the order stored in
 * the .rpt file.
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
    /// The class declares no fields, so every member below either returns a constant or reads
    /// ReportDefinition or DataDefinition of the loaded layout.
    /// </summary>
    public class CheckEditList : ReportClass
    {
        /// <summary>
        /// Takes no arguments and adds nothing to the base constructor, so the layout to load comes
        /// only from the resource-name overrides below.
        /// </summary>
        public CheckEditList() : base()
        {
        }

        /// <summary>
        /// Short name of the embedded layout. The setter body is empty, so assigning a value leaves
        /// the name unchanged.
        /// </summary>
        public override string ResourceName
        {
            get { return "CheckEditList.rpt"; }
            set { }
        }
                       
        /// <summary>
        /// Returns true on every read and ignores assignment, like the other overridden properties
        /// in this class.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Namespace-qualified name of the embedded layout. Renaming the namespace or the .rpt file
        /// means this string has to be changed to match.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.CheckEditList.rpt"; }
            set { }
        }

        /// <summary>
        /// Browsable(false) keeps the property out of the designer's property grid, and the Hidden
        /// setting stops the designer from writing its value into code. Every section and parameter
        /// accessor below carries the same pair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh {
            get {
                // Section properties index ReportDefinition.Sections by position, not by name, so
                // srh is whatever section sits first in the layout. Adding or removing a section
                // in the .rpt shifts every later index.
                return this.ReportDefinition.Sections[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 {
            get {
                // The ReportHeaderSection numbers do not follow index order: this one, numbered 3,
                // is at index 1, while ReportHeaderSection1 is at index 11.
                return this.ReportDefinition.Sections[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection19 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection21 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection20 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection22 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                // Index 11 is the last of the ReportHeaderSection properties. sph follows at 12
                // and srd2 at 13.
                return this.ReportDefinition.Sections[11];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd2 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                // ReportFooterSection1 sits at index 14, one before spf.
                return this.ReportDefinition.Sections[14];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf {
            get {
                // spf at index 15 is the last section exposed, so the layout needs at least
                // sixteen sections. A shorter Sections collection would make this getter fail when
                // it is read.
                return this.ReportDefinition.Sections[15];
            }
        }
        /// <summary>
        /// Parameter properties work the same way against DataDefinition.ParameterFields, positions
        /// 0 through 23. Each getter looks the field up again on every call.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer {
            get {
                // The cast exposes the field through IParameterField. If the object at this
                // position did not implement that interface, the cast would throw
                // InvalidCastException.
                return (IParameterField)(this.DataDefinition.ParameterFields[0]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[1]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[2]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[3]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[4]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[5]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[6]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate {
            get {
                // Example: prmFromDate reads position 7 and prmToDate position 8. If a parameter
                // were inserted ahead of them in the .rpt, both properties would return the
                // neighbouring field, so indexes and names must be kept in step with the layout.
                return (IParameterField)(this.DataDefinition.ParameterFields[7]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[8]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[9]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmHeadingUnposted {
            get {
                // prmHeadingUnposted at 10 and prmHeading at 11 are separate fields that happen to
                // sit next to each other.
                return (IParameterField)(this.DataDefinition.ParameterFields[10]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmHeading {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[11]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes {
            get {
                // prmYes at 12 and prmNo at 13 are two independent fields read by adjacent
                // positions.
                return (IParameterField)(this.DataDefinition.ParameterFields[12]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[13]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRegularBills {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[14]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFinalBills {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[15]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCreditBalance {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[16]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmZeroBills {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[17]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNoCurrentBill {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[18]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDetailed {
            get {
                // prmDetailed reads position 19, between prmNoCurrentBill at 18 and prmCustomerUDC
                // at 20.
                return (IParameterField)(this.DataDefinition.ParameterFields[19]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[20]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[21]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus {
            get {
                return (IParameterField)(this.DataDefinition.ParameterFields[22]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity {
            get {
                // prmLimitCommunity is read at position 23, while the other Limit parameters
                // occupy 0 through 4, so parameter order in the layout is not grouped by name.
                return (IParameterField)(this.DataDefinition.ParameterFields[23]);
            }
        }
    }

    /// <summary>
    /// ToolboxBitmap takes the designer toolbox icon from the "report.bmp" resource located beside
    /// ExportOptions in its assembly.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCheckEditList : Component, ICachedReport
    {
        /// <summary>
        /// Performs no setup; every setting below is a constant.
        /// </summary>
        public CachedCheckEditList()
        {
        }

        /// <summary>
        /// Returns true on every read, and the setter discards assignments, so caching cannot be
        /// turned off through this property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Returns false on every read; as with IsCacheable, assignments are ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Returns the shared default from CachedReportConstants rather than a value specific
            // to this report, and setting the property has no effect.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
                        
        /// <summary>
        /// Builds a new CheckEditList on each call instead of keeping one, so no two calls return
        /// the same object.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CheckEditList rpt = new CheckEditList();
            // Copies this component's Site so the new report is attached to the same container.
            // When this component is not sited, Site is null and the report receives null as well.
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// The request is accepted but never read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            
            // Null is returned for every request, so this method supplies no customized key and
            // never tells two requests apart.
            return key;
        } 
    }
}
