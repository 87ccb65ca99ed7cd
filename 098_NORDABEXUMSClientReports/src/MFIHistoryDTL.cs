using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Summary description for MFIHistoryDTL.
    /// </summary>
	public class MFIHistoryDTL : ReportClass
	{
		public MFIHistoryDTL()
		{
		}
		
		public override string ResourceName
		{
			get
			{
				// This name and FullResourceName must describe the same embedded file.
				return "MFIHistoryDTL.rpt";
			}
			// The setter ignores assignments so the resource identity stays fixed to this class.
			set
			{
				// do nothing
			}
		}
		
		public override bool NewGenerator
		{
			get
			{
				// The setter below discards assignments, so this always reports true.
				return true;
			}
			set
			{
				// do nothing
			}
		}
		
		public override string FullResourceName
		{
			get
			{
				// This must equal the default namespace plus the file name of the embedded .rpt;
				// if either the namespace or the resource name changes, the report cannot be
				// loaded from the assembly.
				return "NORDABEX.UMS.Client.Reports.MFIHistoryDTL.rpt";
			} 
			set
			{
				// do nothing
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                // Sections are looked up by position, so this index must follow the section order
                // in the embedded .rpt layout; adding, removing or reordering a section in the
                // designer shifts every index after it.
                return ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection3 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection9 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection8 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection7 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection15 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection16 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection17 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportHeaderSection1 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection1 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection2 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection5 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection6 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection3 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection4 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupHeaderSection7 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupFooterSection6 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
        {
            get
            {
                // The footer order here (6, 4, 3, 5, 2, 1) mirrors the nesting of the group
                // headers, not their numbering.
                return ReportDefinition.Sections[18];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupFooterSection4 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupFooterSection3 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[20];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupFooterSection5 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
        {
            get
            {
                return ReportDefinition.Sections[21];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupFooterSection2 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[22];
            }
        }

        /// <summary>
        /// Gets a handle to the GroupFooterSection1 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[23];
            }
        }

        /// <summary>
        /// Gets a handle to the ReportFooterSection1 section of the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // Indexes 24 and 25 are the last two sections; any extra group in the layout would
                // push these out of place.
                return ReportDefinition.Sections[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                return ReportDefinition.Sections[25];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
		{
			get
			{
				// Parameter fields are also looked up by position, so indexes 0 through 14 must
				// match the parameter order stored in MFIHistoryDTL.rpt; a renamed or reordered
				// parameter in the layout would bind a value to the wrong filter.
				return DataDefinition.ParameterFields[0];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
		{
			get
			{
				return DataDefinition.ParameterFields[7];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
		{
			get
			{
				return DataDefinition.ParameterFields[9];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
		{
			get
			{
				return DataDefinition.ParameterFields[10];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
		{
			get
			{
				return DataDefinition.ParameterFields[11];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
		{
			get
			{
				return DataDefinition.ParameterFields[12];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmDetailed
		{
			get
			{
				// The detailed layout still carries the detail-level parameter at index 13, so
				// callers can set it the same way for both layouts.
				return DataDefinition.ParameterFields[13];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			get
			{
				// The community limit sits last at index 14 even though the other limits come
				// first; it must keep this position to match the layout.
				return DataDefinition.ParameterFields[14];
			}
		}
	}

	/// <summary>
	/// Summary description for CachedMFIHistoryDTL.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedMFIHistoryDTL : Component, ICachedReport
	{
		public CachedMFIHistoryDTL()
		{
		}
	
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				// The setter is a no-op, so this wrapper always reports itself as cacheable.
				return true;
			}
			set
			{
                // do nothing
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				// Returning false keeps each cached instance on its own database logon rather than
				// sharing one.
				return false;
			}
			set
			{
                // do nothing
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				// The timeout is fixed to the shared default; assignments through the setter are
				// ignored.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				// do nothing
			}
		}
		
		public virtual ReportDocument CreateReport()
		{
			// Each call builds a new report instance, so cached or displayed reports never share
			// one document and its parameter values.
			MFIHistoryDTL rpt = new MFIHistoryDTL();
			// The new report takes this component's Site so it joins the same design or hosting
			// container as the wrapper.
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// Returning null leaves the cache key to the report engine's default.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The default cache Key is generated by the ReportDocument.BuildCacheKey() method
			// To customize the cache key to your needs,
			// return the key string from this method
			return null;
		}
	}
}
