/*
 * Wraps the embedded Crystal Reports layout MFIHistorySMR.rpt as a typed report and pairs it with
 * a component that hands out cacheable instances of it. MFIHistorySMR finds its layout through
 * fixed resource names. It exposes each of the layout's 17 sections and 15 parameter fields as a
 * property that looks up the loaded definition by position. CachedMFIHistorySMR is the piece a
 * caching report source works with: it reports fixed cache settings and builds a fresh
 * MFIHistorySMR on each CreateReport call. The parameter order and indexes match MFIHistoryDTL, so
 * callers can fill either report's parameters the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Summary description for MFIHistorySMR.
    /// </summary>
	public class MFIHistorySMR : ReportClass
	{
		/// <summary>
		/// The constructor does no loading of its own; the report class locates its layout through
		/// the resource name properties below.
		/// </summary>
		public MFIHistorySMR()
		{
		}
		
		/// <summary>
		/// Names the .rpt file embedded with this class. The setter discards any value, so the name
		/// cannot be redirected at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "MFIHistorySMR.rpt";
			}
			set
			{
				// do nothing
			}
		}
		
		/// <summary>
		/// Fixed to true; assignments are ignored, as with the other overridden properties here.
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
		/// Must equal the manifest resource name the layout is embedded under, which is the
		/// namespace plus the file name. If the project's default namespace or the file's folder
		/// changes, this string has to change with it, or the lookup by this name fails.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.MFIHistorySMR.rpt";
			} 
			set
			{
				// do nothing
			}
		}
		
        /// <summary>
        /// Section accessors are positional, with index 0 as the first section in the layout's
        /// order. Adding, removing or reordering sections in the .rpt shifts which section each
        /// property returns, so the indexes here must be renumbered to match. Browsable(false) and
        /// Hidden keep these properties out of the property grid and out of designer-generated
        /// code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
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

        /// <summary>
        /// sph sits at index 9, between the report header sections at 1 to 8 and the group headers
        /// at 10 and 11.
        /// </summary>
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
        /// srd2 at index 12 lies between the group headers and the group footers. The footers then
        /// run in reverse of the headers: GroupFooterSection2 is at 13, before GroupFooterSection1
        /// at 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                return ReportDefinition.Sections[12];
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
                return ReportDefinition.Sections[13];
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
                return ReportDefinition.Sections[14];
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
                return ReportDefinition.Sections[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                // spf at index 16 is the last of the 17 sections this class exposes.
                return ReportDefinition.Sections[16];
            }
        }

        /// <summary>
        /// Parameter accessors take the field at a fixed position in
        /// DataDefinition.ParameterFields, from 0 through 14, following the order the parameters
        /// have in the layout. The property name carries the parameter's name, but the lookup uses
        /// only the index. A parameter renamed or reordered in the .rpt would therefore come back
        /// under the wrong property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
		{
			get
			{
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
        /// <summary>
        /// prmFromDate and prmToDate sit at 7 and 8. These accessors only hand back the field
        /// objects, so any relation between the two values is left to whoever sets them and to the
        /// layout.
        /// </summary>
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
        /// <summary>
        /// prmDetailed at 13 is returned like the others; what it changes in the output is decided
        /// inside the layout, not in this class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmDetailed
		{
			get
			{
				return DataDefinition.ParameterFields[13];
			}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			get
			{
				// Index 14 is the last of the 15 parameter fields.
				return DataDefinition.ParameterFields[14];
			}
		}
	}

	/// <summary>
	/// Summary description for CachedMFIHistorySMR.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedMFIHistorySMR : Component, ICachedReport
	{
		public CachedMFIHistorySMR()
		{
		}
	
		/// <summary>
		/// Always reports true so the report source may keep and reuse instances. The setter
		/// ignores values, so turning caching off needs a subclass override, which the virtual
		/// modifier permits.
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
                // do nothing
			}
		}
		
		/// <summary>
		/// Fixed at false. Assignments are discarded, so only an override can change the answer.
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
                // do nothing
			}
		}
		
		/// <summary>
		/// Uses the library's default timeout from CachedReportConstants rather than a value of its
		/// own; setting the property has no effect.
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
				// do nothing
			}
		}
		
		/// <summary>
		/// A caching report source calls this to get a report instance whenever it needs one, for
		/// example on a cache miss or after the timeout above.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			// A new report object is built on every call, so two calls never return the same
			// instance.
			MFIHistorySMR rpt = new MFIHistorySMR();
			// Copies this component's Site so the report belongs to the same container as the
			// component that made it. When this component is not sited, Site is null and the new
			// report is unsited as well.
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// The request argument is never read, so every request gets the same null answer.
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
