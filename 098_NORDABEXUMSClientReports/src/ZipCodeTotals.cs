/*
 * Strongly typed wrapper for the embedded ZipCodeTotals.rpt, whose fixed resource names tell
 * ReportClass which layout to load. Eight section properties map to positions 0 to 7 of
 * ReportDefinition.Sections. Twenty-one parameter properties map to positions 0 to 20 of
 * DataDefinition.ParameterFields. CachedZipCodeTotals.CreateReport creates this class and assigns
 * its own Site to it. Every accessor works by position alone, so the order of sections and
 * parameters in the .rpt must stay exactly as these indexes expect.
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
	/// Summary description for ZipCodeTotals.
	/// </summary>
    public class ZipCodeTotals : ReportClass
    {
        /// <summary>
        /// The constructor sets nothing; the report's state comes from the ReportClass base and the
        /// fixed resource names.
        /// </summary>
        public ZipCodeTotals()
        {
        }
        /// <summary>
        /// File name of the embedded report; it must match the .rpt resource in this assembly and
        /// the final part of FullResourceName.
        /// </summary>
        public override string ResourceName
        { 
            get 
            { 
                return "ZipCodeTotals.rpt";
            } 
            // Assignment is ignored, so this name can only be changed in the source.
            set 
            {
                // do nothing 
            }
        }

        /// <summary>
        /// Always returns true, and its setter discards the value, just like the two name
        /// properties.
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
        /// Built from the namespace prefix plus ResourceName: "NORDABEX.UMS.Client.Reports" + "." +
        /// "ZipCodeTotals.rpt". Renaming either part means updating this literal too.
        /// </summary>
        public override string FullResourceName
        { 
            get 
            { 
                return "NORDABEX.UMS.Client.Reports.ZipCodeTotals.rpt";
            } 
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
        public Section Section1
        {
            // Each section property returns the section at a fixed index of
            // ReportDefinition.Sections, and the name plays no part in the lookup. Reordering
            // sections in the .rpt shifts every property after the change, and a missing index
            // fails only when the property is read.
            get { return ReportDefinition.Sections[0]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[1]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            // ReportHeaderSection3 sits at index 2, ahead of ReportHeaderSection2 at index 3, so
            // the name numbers do not give the position.
            get { return ReportDefinition.Sections[2]; }
        }    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get { return ReportDefinition.Sections[3]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[4]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[5]; }
        }    
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[6]; }
        }    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            // Index 7 is the last section this class expects, so the .rpt must have at least 8
            // sections.
            get { return ReportDefinition.Sections[7]; }
        }
    #endregion
        #region parameters

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            // Each parameter property returns the field at a fixed index of
            // DataDefinition.ParameterFields, not the field whose name matches the property. If a
            // parameter is added, removed or reordered in the .rpt, every later property refers to
            // a different field without any error.
            get { return DataDefinition.ParameterFields[0]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            // The two date parameters, prmFromDate and prmToDate, take the first two positions, 0
            // and 1.
            get { return DataDefinition.ParameterFields[1]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            // The prmLimit parameters are not contiguous. They run from index 2 to 6 (Customer,
            // Location, Route, BillGroup, Cycle), and prmLimitCommunity appears separately at
            // index 13.
            get { return DataDefinition.ParameterFields[2]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get { return DataDefinition.ParameterFields[3]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get { return DataDefinition.ParameterFields[4]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get { return DataDefinition.ParameterFields[5]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get { return DataDefinition.ParameterFields[6]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            // prmFilterServiceRoute and prmFilterRevenueClass occupy indexes 7 and 8, between the
            // limit block and prmSortCriteria.
            get { return DataDefinition.ParameterFields[7]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get { return DataDefinition.ParameterFields[8]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            // prmSortCriteria is the single parameter at index 9.
            get { return DataDefinition.ParameterFields[9]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            // The two UDC parameters sit next to each other: customer at index 10 and location at
            // index 11.
            get { return DataDefinition.ParameterFields[10]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get { return DataDefinition.ParameterFields[11]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get { return DataDefinition.ParameterFields[12]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get { return DataDefinition.ParameterFields[13]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRegularBills
        {
            // The last seven parameters, from prmRegularBills at index 14 through prmFirstBills at
            // index 20, end the list.
            get { return DataDefinition.ParameterFields[14]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFinalBills
        {
            get { return DataDefinition.ParameterFields[15]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCreditBalance
        {
            get { return DataDefinition.ParameterFields[16]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAutoPayment
        {
            get { return DataDefinition.ParameterFields[17]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmZeroBalance
        {
            get { return DataDefinition.ParameterFields[18]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmEmailBills
        {
            get { return DataDefinition.ParameterFields[19]; }
        }
    
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFirstBills
        {
            // Index 20 is the highest parameter position used, so the .rpt must define at least 21
            // parameters for every accessor to resolve.
            get { return DataDefinition.ParameterFields[20]; }
        }
        #endregion
    #endregion
    #endregion
    }
}
