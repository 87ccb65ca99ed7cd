/*
 * Strongly typed wrapper for the Crystal report stored as the embedded
 * YearlyWaterBudgetLetterDTL.rpt. Its fixed resource-name properties tell ReportClass which layout
 * to load. The other properties expose each section of the loaded ReportDefinition by fixed
 * position. CachedYearlyWaterBudgetLetterDTL.CreateReport builds instances of this class and
 * copies its own Site onto them. Every section accessor depends only on position, so the section
 * order inside the .rpt must match the indexes used here.
 */
using System.Resources;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using System.Drawing.Design;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for YearlyWaterBudgetLetterDTL.
	/// </summary>
    public class YearlyWaterBudgetLetterDTL : ReportClass
    {
        /// <summary>
        /// The constructor holds no state of its own; everything the report needs comes from the
        /// ReportClass base and the resource names below.
        /// </summary>
        public YearlyWaterBudgetLetterDTL()
        {
        }
        /// <summary>
        /// Short name of the embedded report file; it has to stay in step with the .rpt resource
        /// compiled into this assembly and with the file part of FullResourceName.
        /// </summary>
        public override string ResourceName
        { 
            get 
            { 
                return "YearlyWaterBudgetLetterDTL.rpt";
            } 
            // Any assigned value is dropped, so the name is fixed and can only be changed by
            // editing the literal above.
            set 
            {
                // do nothing 
            }
        }

        /// <summary>
        /// Always returns true, and assignment has no effect, following the same fixed-value
        /// pattern as the name properties.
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
        /// Full name made from a prefix that matches this class's namespace, plus "." and
        /// ResourceName: "NORDABEX.UMS.Client.Reports" + "." + "YearlyWaterBudgetLetterDTL.rpt". If
        /// either the namespace or the file name changes, this literal must change with it.
        /// </summary>
        public override string FullResourceName
        { 
            get 
            { 
                return "NORDABEX.UMS.Client.Reports.YearlyWaterBudgetLetterDTL.rpt";
            } 
            // The setter ignores its value, so the full name cannot be redirected at run time.
            set 
            {
                // do nothing
            }
        }

        // custom interface
        #region Custom Methods
        #region custom properties

        #region Sections

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection3
        {
            // Each section property returns the entry at a fixed index of
            // ReportDefinition.Sections. Only the index chooses the section, not the name. Adding,
            // removing or reordering sections in the .rpt therefore silently changes what each
            // property returns. An index beyond the last section, which is 28 here out of 29
            // sections, fails when the property is read. Browsable(false) keeps these properties
            // out of the property grid, and Hidden keeps them out of designer-generated code.
            get { return ReportDefinition.Sections[0]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection21
        {
            // The numbers in the names do not follow the positions. PageHeaderSection21 is index
            // 1, while PageHeaderSection1 is index 11, so always go by the index written in the
            // getter.
            get { return ReportDefinition.Sections[1]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection20
        {
            get { return ReportDefinition.Sections[2]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection6
        {
            get { return ReportDefinition.Sections[3]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection18
        {
            get { return ReportDefinition.Sections[4]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection5
        {
            get { return ReportDefinition.Sections[5]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection4
        {
            get { return ReportDefinition.Sections[6]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            get { return ReportDefinition.Sections[7]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get { return ReportDefinition.Sections[8]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection7
        {
            get { return ReportDefinition.Sections[9]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection15
        {
            get { return ReportDefinition.Sections[10]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get { return ReportDefinition.Sections[11]; }
        }    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1
        {
            // TSection1, at index 12, separates the first page header run (indexes 1 to 11) from
            // the second run (PageHeaderSection17 to PageHeaderSection12, indexes 13 to 21).
            get { return ReportDefinition.Sections[12]; }
        }    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection17
        {
            get { return ReportDefinition.Sections[13]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection10
        {
            get { return ReportDefinition.Sections[14]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection16
        {
            get { return ReportDefinition.Sections[15]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection9
        {
            get { return ReportDefinition.Sections[16]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection8
        {
            get { return ReportDefinition.Sections[17]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection11
        {
            get { return ReportDefinition.Sections[18]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection14
        {
            get { return ReportDefinition.Sections[19]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection13
        {
            get { return ReportDefinition.Sections[20]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection12
        {
            get { return ReportDefinition.Sections[21]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            // Group headers 1 and 2 (indexes 22 and 23) come before the detail section (24). Group
            // footers close them in reverse order, 2 then 1 (indexes 25 and 26), so group 1 is the
            // outer group and group 2 the inner.
            get { return ReportDefinition.Sections[22]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get { return ReportDefinition.Sections[23]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get { return ReportDefinition.Sections[24]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get { return ReportDefinition.Sections[25]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[26]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get { return ReportDefinition.Sections[27]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1
        {
            // The page footer comes after the report footer, at index 28, which is the last valid
            // position among the 29 sections.
            get { return ReportDefinition.Sections[28]; }
        }    
    #endregion
    #endregion
    #endregion
    }
}
