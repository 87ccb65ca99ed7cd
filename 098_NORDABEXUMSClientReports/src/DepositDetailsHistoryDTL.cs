/*
 * Wraps one Crystal Reports layout, embedded in the assembly as a resource, in a typed report
 * class, and adds a companion component that a report cache can use to build it.
 * DepositDetailsHistoryDTL names its resource through two fixed strings. It exposes each report
 * section and each parameter field as a read-only property that indexes into the loaded definition
 * by position. CachedDepositDetailsHistoryDTL implements ICachedReport: its fixed settings tell
 * the caching layer how to treat the report, and CreateReport returns a fresh
 * DepositDetailsHistoryDTL that carries the component's Site. Every accessor depends on the
 * section and parameter order inside the .rpt file, so changing that order changes what each
 * property returns.
 */
using System;
using System.Runtime.Serialization.Formatters;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Typed view over the report layout: ReportClass supplies loading, data binding and export,
	/// and this subclass adds the resource names and position-based accessors.
	/// </summary>
	public class DepositDetailsHistoryDTL : ReportClass
	{
		/// <summary>
		/// The constructor does nothing itself, so the layout is reached through the base class and
		/// the resource name properties below, not through code here.
		/// </summary>
		public DepositDetailsHistoryDTL()
		{
		}

		/// <summary>
		/// Short resource name of the embedded layout; it must stay in step with the file name
		/// ending of FullResourceName.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "DepositDetailsHistoryDTL.rpt";
			}
			// The setter discards every value, so assigning ResourceName has no effect and the
			// report always resolves to the same file.
			set
			{				
			}

		}

        /// <summary>
        /// Always reports true to the base class; like the other fixed properties here, its setter
        /// ignores assignments.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {             
            }
        }
        
		/// <summary>
		/// Must equal the manifest resource name of the embedded .rpt, which is the namespace
		/// joined to the file name: "NORDABEX.UMS.Client.Reports" + "." +
		/// "DepositDetailsHistoryDTL.rpt". If the file or its default namespace moves, this string
		/// has to change with it or the layout cannot be found.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.DepositDetailsHistoryDTL.rpt";
			}
			// An empty setter keeps the name fixed even when code or a designer tries to assign
			// it.
			set
			{				
			}

		}
        
        /// <summary>
        /// These two attributes hide the property from the designer's property grid and keep it out
        /// of serialized designer code; the value is computed from the loaded definition on each
        /// read, so there is nothing to persist.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section srh
		{
			get
			{
				// Sections are fetched by position: index 0 is the first section in the layout.
				// The names only label positions, so reordering sections in the .rpt silently
				// shifts every accessor, and removing sections makes the higher indexes fail.
				return this.ReportDefinition.Sections[0];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
		{
			get
			{
				// Indexes 1 through 10 are a run of report-header sections. Their numeric suffixes
				// (6, 17, 1, 11, 10, 2, 3, 5, 9, 4) do not follow their positions, so locate a
				// section by its index, not by its name.
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection11
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section sph
		{
			get
			{
				// Index 11 begins the page-header sections, followed by PageHeaderSection2 at 12
				// and PageHeaderSection1 at 13.
				return this.ReportDefinition.Sections[11];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
		{
			get
			{
				// Group headers occupy indexes 14 through 20, with suffixes in the order 5, 6, 7,
				// 3, 1, 4, 2; the position, not the suffix, selects the section.
				return this.ReportDefinition.Sections[14];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection7
		{
			get
			{
				return this.ReportDefinition.Sections[16];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[17];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[18];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[19];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[20];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
		{
			get
			{
				// The detail section sits at index 21, after every header, and srd1 follows at 22.
				return this.ReportDefinition.Sections[21];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section srd1
		{
			get
			{
				return this.ReportDefinition.Sections[22];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				// Group footers occupy indexes 23 through 30, with suffixes in the order 2, 4, 1,
				// 8, 3, 7, 6, 5. There are eight footers against seven group headers, so the
				// counts do not pair one to one.
				return this.ReportDefinition.Sections[23];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
		{
			get
			{
				return this.ReportDefinition.Sections[24];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[25];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection8
		{
			get
			{
				return this.ReportDefinition.Sections[26];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[27];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7
		{
			get
			{
				return this.ReportDefinition.Sections[28];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
		{
			get
			{
				return this.ReportDefinition.Sections[29];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
		{
			get
			{
				return this.ReportDefinition.Sections[30];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section srf
		{
			get
			{
				// Index 31 is srf, and spf at 32 is the last section exposed. This gives 33
				// section accessors in all, so the layout must hold at least 33 sections or the
				// highest accessors throw on read.
				return this.ReportDefinition.Sections[31];
			}
		}
		
		[Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section spf
		{
			get
			{
				return this.ReportDefinition.Sections[32];
			}
		}
		
        /// <summary>
        /// Parameter fields are also reached by position in DataDefinition.ParameterFields, from
        /// index 0 here up to 20, which makes 21 accessors. Callers read or set parameter values
        /// through these, and a reordered parameter list in the .rpt would send values to the wrong
        /// field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Index 0 is the first parameter; the following Limit parameters take indexes 1 to
                // 4 in declaration order.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // The two Filter parameters are at 5 and 6, and the sort parameter follows at 7.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                // The date range is split across two fields, index 8 for the start and index 9 for
                // the end; a caller has to set both.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // Indexes 10 and 11 hold the two UDC parameters, and 12 holds the utility status
                // parameter.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCHG
        {
            get
            {
                // Indexes 13 to 18 come in adjacent pairs: prmCHG and prmCharge, prmADJ and
                // prmAdjustment, prmPYMT and prmPayment. Each member of a pair is a separate field
                // with its own value.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCharge
        {
            get
            {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmADJ
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAdjustment
        {
            get
            {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPYMT
        {
            get
            {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPayment
        {
            get
            {
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDeposit
        {
            get
            {
                // Index 19 is the deposit parameter, and index 20 below is the last parameter
                // exposed.
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // Highest parameter index used; the layout must define at least 21 parameter
                // fields for this read to succeed.
                return this.DataDefinition.ParameterFields[20];
            }
        }
	}
    
	/// <summary>
	/// Component that a report cache uses to create and describe this report. The attribute takes
	/// its toolbox icon from the "report.bmp" resource in the assembly that declares ExportOptions.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions),"report.bmp")]
	public class CachedDepositDetailsHistoryDTL : Component, ICachedReport
	{
		/// <summary>
		/// The constructor stores no state; each property below returns a constant, and
		/// CreateReport builds its result on demand.
		/// </summary>
		public CachedDepositDetailsHistoryDTL()
		{
		}

        /// <summary>
        /// Always declares the report cacheable; the empty setter means this cannot be switched off
        /// per instance without overriding the virtual property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

        /// <summary>
        /// Always false, so the caching layer is told not to share database logon information
        /// between report instances; assignments are ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

        /// <summary>
        /// The timeout always comes from the library's CachedReportConstants.DEFAULT_TIMEOUT, not
        /// from a value stored here, and setting it has no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}


		/// <summary>
		/// Each call constructs a new report instance instead of returning a shared one, so the
		/// cache, not this method, decides when an instance is reused.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			DepositDetailsHistoryDTL rptDoc = new DepositDetailsHistoryDTL();
            // Copying the component's Site gives the new report the same designer or container
            // context as this component; if the component is not sited, the report's Site is null
            // too.
            rptDoc.Site = Site;
            return rptDoc;
		}

		/// <summary>
		/// Always returns null and never reads the request, so it adds no request-specific part to
		/// the cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			String key = null;
			return key;
		}
	}
}
