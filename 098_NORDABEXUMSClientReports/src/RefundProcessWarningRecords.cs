/*
 * Wraps the embedded RefundProcessWarningRecords.rpt as a typed Crystal Reports class, whose fixed
 * resource names tell the ReportClass base which report to load. It exposes seven sections by
 * position. Unlike the two refund list reports, it exposes no parameter fields and has no
 * companion ICachedReport component.
 */
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for RefundProcessWarningRecords.
	/// </summary>
	public class RefundProcessWarningRecords : ReportClass
	{
	    public RefundProcessWarningRecords()
		{
		}

        /// <summary>
        /// The setter discards any value, so the short resource name stays fixed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "RefundProcessWarningRecords.rpt";
            }
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Must name the same .rpt as ResourceName, qualified by the current namespace.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.RefundProcessWarningRecords.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Sections are read by position 0 to 6, so these indexes must follow the order in the
        /// .rpt. The two detail sections sit at 3 and 4, between Section3 and Section4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
		{
			get{ return ReportDefinition.Sections[0]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
		{
			get{ return ReportDefinition.Sections[1]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
		{
			get{ return ReportDefinition.Sections[2]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
		{
			get{ return ReportDefinition.Sections[3]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2
		{
			get{ return ReportDefinition.Sections[4]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
		{
			get{ return ReportDefinition.Sections[5]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
		{
			get{ return ReportDefinition.Sections[6]; }
		}
	}
}
