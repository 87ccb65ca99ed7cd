/*
 * Wraps the embedded layout "CheckRegister.rpt" in a typed report object, and pairs it with a
 * component that creates new instances of that report for the report cache. CheckRegister names
 * its layout through overridden resource properties. It exposes thirteen sections and twenty-four
 * parameters of the loaded layout through getters that read the definition by position.
 * CachedCheckRegister returns a new CheckRegister from each CreateReport call with its own Site
 * copied across, and answers the cache settings with constants. Parameter values are set through
 * the typed properties after construction, so the positions used here have to agree with the order
 * stored in the .rpt file.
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
    /// Holds no fields, so each member either returns a constant or reads the loaded layout's
    /// ReportDefinition or DataDefinition.
    /// </summary>
    public class CheckRegister : ReportClass
    {
        /// <summary>
        /// No arguments and no work beyond the base constructor. Which layout is loaded depends
        /// only on the resource-name overrides that follow.
        /// </summary>
        public CheckRegister() : base()
        {
        }

        /// <summary>
        /// Short name of the embedded layout. Assignments are ignored because the setter is empty.
        /// </summary>
        public override string ResourceName
        {
            get { return "CheckRegister.rpt"; }
            set { }
        }
                       
        /// <summary>
        /// Returns true on every read, and the setter discards any value.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Fully qualified resource name of the layout. It has to be updated whenever the namespace
        /// or the .rpt file name changes.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.CheckRegister.rpt"; }
            set { }
        }

        /// <summary>
        /// Browsable(false) hides the property from the designer's property grid, and the Hidden
        /// serialization setting keeps the designer from emitting its value into code. All
        /// accessors below carry the same attributes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh {
            get {
                // Sections are taken by position in ReportDefinition.Sections, not by name, so srh
                // is whichever section comes first. Any section added to or removed from the .rpt
                // moves the indexes that follow it.
                return this.ReportDefinition.Sections[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 {
            get {
                // ReportHeaderSection3 is at index 1; the numbers in these names do not track the
                // index.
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
                // ReportHeaderSection5 at index 8 is the last ReportHeaderSection property here,
                // and sph follows at 9.
                return this.ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd2 {
            get {
                // srd2 at index 10 lies between sph and ReportFooterSection1 at 11.
                return this.ReportDefinition.Sections[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf {
            get {
                // spf at index 12 is the final section exposed, so the layout must hold at least
                // thirteen sections. Reading this property against a shorter collection would
                // fail.
                return this.ReportDefinition.Sections[12];
            }
        }
        /// <summary>
        /// Parameter getters follow the same pattern over DataDefinition.ParameterFields, positions
        /// 0 through 23, and look the field up again on each read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer {
            get {
                // The cast returns the field as IParameterField. An object at this position that
                // does not implement the interface would make it throw InvalidCastException.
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
                // Example: prmFromDate uses position 7 and prmToDate position 8. A new parameter
                // placed before them in the .rpt would shift both by one, and each property would
                // return its neighbour's field.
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
                // prmHeadingUnposted at 10 and prmHeading at 11 are distinct fields in adjacent
                // positions.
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
                return (IParameterField)(this.DataDefinition.ParameterFields[12]);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo {
            get {
                // prmNo at 13 follows prmYes at 12; each is a separate field.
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
                // prmLimitCommunity is taken from position 23, apart from the other Limit
                // parameters at 0 through 4, so layout order does not follow naming.
                return (IParameterField)(this.DataDefinition.ParameterFields[23]);
            }
        }
    }

    /// <summary>
    /// The toolbox icon comes from the "report.bmp" resource located beside ExportOptions in its
    /// assembly.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCheckRegister : Component, ICachedReport
    {
        /// <summary>
        /// No setup is done; all settings below are fixed.
        /// </summary>
        public CachedCheckRegister()
        {
        }

        /// <summary>
        /// Returns true on every read, and assignments are dropped, so caching stays enabled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Returns false on every read; setting it changes nothing.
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
            // Returns the shared default from CachedReportConstants, and the setter ignores
            // assigned values.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
                        
        /// <summary>
        /// Each call builds a new CheckRegister instead of reusing one, so two calls never return
        /// the same object.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CheckRegister rpt = new CheckRegister();
            // Passes on this component's Site so the report joins the same container. An unsited
            // component passes null.
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// The request argument is not read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            
            // Null is returned for every request, so no customized key is supplied and this method
            // never distinguishes one request from another.
            return key;
        } 
    }
}
