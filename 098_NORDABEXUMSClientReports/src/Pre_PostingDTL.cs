/*
 * Strongly typed access to the embedded Crystal report "Pre-PostingDTL.rpt" and a factory that can
 * hand it to a report cache. Pre_PostingDTL fixes the resource names the report is identified by,
 * then exposes each report section and each parameter field as a property that reads the base
 * ReportDefinition or DataDefinition collections by fixed position. CachedPre_PostingDTL builds a
 * fresh Pre_PostingDTL on every CreateReport call and reports fixed cache settings. Callers set
 * parameter values through the Parameter_ properties and adjust layout through the section
 * properties on the instance they receive.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    
    
    /// <summary>
    /// The false toolbox attribute keeps this report type off the designer toolbox. The hidden,
    /// non-browsable attributes on each member keep it out of the property grid and out of designer
    /// serialization.
    /// </summary>
    [ToolboxItemAttribute(false)]
    public class Pre_PostingDTL : ReportClass {
        
        /// <summary>
        /// Does no setup of its own. Everything the properties below return is read from the base
        /// ReportClass state.
        /// </summary>
        public Pre_PostingDTL() {
        }
        
        /// <summary>
        /// The value is a constant with a hyphen, while the class name uses an underscore. Renaming
        /// the class therefore leaves this name unchanged. The empty setter silently discards any
        /// assignment.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override string ResourceName {
            get {
                return "Pre-PostingDTL.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed at true. Assignments are discarded like the other setters here.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// This is the namespace-qualified form of ResourceName. It has to match the embedded
        /// resource name exactly, hyphen included, for the report to be identified. Its setter also
        /// ignores writes.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.Pre-PostingDTL.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Every section property looks up ReportDefinition.Sections by index, not by name. If
        /// sections are added, removed or reordered in the .rpt, these getters silently return
        /// different sections.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[0];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 {
            get {
                return base.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// The names do not follow index order. ReportHeaderSection10 sits at index 2, and the ten
        /// report headers hold indices 0–9 as 1, 2, 10, 12, 7, 15, 17, 18, 9, 13.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10 {
            get {
                return base.ReportDefinition.Sections[2];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12 {
            get {
                return base.ReportDefinition.Sections[3];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection15 {
            get {
                return base.ReportDefinition.Sections[5];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17 {
            get {
                return base.ReportDefinition.Sections[6];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection18 {
            get {
                return base.ReportDefinition.Sections[7];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 {
            get {
                return base.ReportDefinition.Sections[8];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection13 {
            get {
                return base.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// The single page header follows directly after the ten report headers, at index 10.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Group headers take indices 11–17 in the order 1, 2, 4, 3, 6, 7, 5.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[11];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2 {
            get {
                return base.ReportDefinition.Sections[12];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4 {
            get {
                return base.ReportDefinition.Sections[13];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3 {
            get {
                return base.ReportDefinition.Sections[14];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection6 {
            get {
                return base.ReportDefinition.Sections[15];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection7 {
            get {
                return base.ReportDefinition.Sections[16];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection5 {
            get {
                return base.ReportDefinition.Sections[17];
            }
        }
        
        /// <summary>
        /// The two detail sections sit between the group headers and footers, at indices 18 and 19.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 {
            get {
                return base.ReportDefinition.Sections[18];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 {
            get {
                return base.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Group footers take indices 20–26 in the order 5, 7, 6, 3, 4, 2, 1. This is exactly the
        /// reverse of the header order 1, 2, 4, 3, 6, 7, 5, so the innermost group's footer comes
        /// first.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection5 {
            get {
                return base.ReportDefinition.Sections[20];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection7 {
            get {
                return base.ReportDefinition.Sections[21];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection6 {
            get {
                return base.ReportDefinition.Sections[22];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3 {
            get {
                return base.ReportDefinition.Sections[23];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4 {
            get {
                return base.ReportDefinition.Sections[24];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            get {
                return base.ReportDefinition.Sections[25];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                return base.ReportDefinition.Sections[26];
            }
        }
        
        /// <summary>
        /// Report footers fill indices 27–31 in the order 3, 5, 2, 4, 1.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3 {
            get {
                return base.ReportDefinition.Sections[27];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection5 {
            get {
                return base.ReportDefinition.Sections[28];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2 {
            get {
                return base.ReportDefinition.Sections[29];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection4 {
            get {
                return base.ReportDefinition.Sections[30];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                return base.ReportDefinition.Sections[31];
            }
        }
        
        /// <summary>
        /// The last section, at index 32, which makes 33 sections in all (0–32).
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection2 {
            get {
                return base.ReportDefinition.Sections[32];
            }
        }
        
        /// <summary>
        /// Parameter properties read DataDefinition.ParameterFields by position 0–13, in the order
        /// declared here. Their names are not looked up, so the parameter order in the .rpt must
        /// match these indices. Values set on a returned field apply to this report instance.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer {
            get {
                return base.DataDefinition.ParameterFields[0];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation {
            get {
                return base.DataDefinition.ParameterFields[1];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute {
            get {
                return base.DataDefinition.ParameterFields[2];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup {
            get {
                return base.DataDefinition.ParameterFields[3];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle {
            get {
                return base.DataDefinition.ParameterFields[4];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute {
            get {
                return base.DataDefinition.ParameterFields[5];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass {
            get {
                return base.DataDefinition.ParameterFields[6];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria {
            get {
                return base.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// The date range is split over two fields, prmFromDate at index 8 and prmToDate at index
        /// 9. Each must be set through its own property.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate {
            get {
                return base.DataDefinition.ParameterFields[8];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate {
            get {
                return base.DataDefinition.ParameterFields[9];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC {
            get {
                return base.DataDefinition.ParameterFields[10];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC {
            get {
                return base.DataDefinition.ParameterFields[11];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus {
            get {
                return base.DataDefinition.ParameterFields[12];
            }
        }
        
        /// <summary>
        /// The last parameter, at index 13, giving 14 parameter fields.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity {
            get {
                return base.DataDefinition.ParameterFields[13];
            }
        }
    }

    /// <summary>
    /// Implements ICachedReport so a caching report source can ask this component for new
    /// Pre_PostingDTL instances and for its cache settings. All settings are constants, and every
    /// setter ignores assignments.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class CachedPre_PostingDTL : System.ComponentModel.Component, ICachedReport {

        /// <summary>
        /// Holds no state. Each report it supplies is built fresh in CreateReport.
        /// </summary>
        public CachedPre_PostingDTL() {
        }

        /// <summary>
        /// Always reports the report as cacheable, and writes are ignored.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                    return true;
            }
            set {
            }
        }

        /// <summary>
        /// Always false, and writes are ignored.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                    return false;
            }
            set {
            }
        }

        /// <summary>
        /// Returns the shared constant CachedReportConstants.DEFAULT_TIMEOUT instead of a value of
        /// its own. Assignments have no effect.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        /// <summary>
        /// Returns a new Pre_PostingDTL on each call, so no two callers share section or parameter
        /// state through this method.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            Pre_PostingDTL rpt = new Pre_PostingDTL();
            // Passes this component's Site to the report, so the new report sits in the same
            // container context as its factory.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Ignores the request and returns null for every call.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
