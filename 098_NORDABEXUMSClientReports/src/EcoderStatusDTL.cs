/*
 * Exposes one embedded report definition as a typed report class, plus a component that hands out
 * new instances of it to caching report sources. EcoderStatusDTL pins its resource names to fixed
 * strings and ignores any assignment to them. Its section and parameter accessors read
 * ReportDefinition.Sections and DataDefinition.ParameterFields by fixed position, so they match
 * only while the report keeps that order. CachedEcoderStatusDTL reports fixed cache settings and
 * builds a fresh EcoderStatusDTL, carrying over its own Site, each time CreateReport is called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// The class adds no state of its own; every accessor below reads from the definition the base
	/// class holds, so each getter returns whatever object sits at that index right now.
	/// </summary>
	public class EcoderStatusDTL : ReportClass
	{
		/// <summary>
		/// The constructor adds no setup, so the class behaves like a plain ReportClass except for
		/// the overridden resource names and accessors.
		/// </summary>
		public EcoderStatusDTL() {}

		/// <summary>
		/// The getter always returns the bare file name and the setter discards its value, so code
		/// that tries to point this class at another report file has no effect.
		/// </summary>
		public override string ResourceName	
		{
			get 
			{
				return "EcoderStatusDTL.rpt";	
			}
			set 
			{
				// do nothing, this class hard codes the report filename.
			}
		}

		/// <summary>
		/// Fixed to true; the empty setter means assignments from designers or callers are silently
		/// dropped.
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
		/// This qualified name is the class namespace followed by the file name, which is how .NET
		/// names an embedded resource, so renaming the namespace or the file without changing this
		/// string breaks the match.
		/// </summary>
		public override string FullResourceName	
		{
			get 
			{
				 return "NORDABEX.UMS.Client.Reports.EcoderStatusDTL.rpt";
			}
			set 
			{
				 // do nothing, this class hard codes the report filename.
			}
		}

		/// <summary>
		/// Both attributes keep the property out of the property grid and out of designer-written
		/// code; the same pair is repeated on every accessor below.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section srh
		{
			// Sections are taken by position, not by name: srh is position 0 and spf is position
			// 22, giving 23 section accessors in index order.
			get {return ReportDefinition.Sections[0];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection3
		{
			get {return ReportDefinition.Sections[1];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection9
		{
			get {return ReportDefinition.Sections[2];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection8
		{
			get {return ReportDefinition.Sections[3];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection7
		{
			get {return ReportDefinition.Sections[4];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection6
		{
			get {return ReportDefinition.Sections[5];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection16
		{
			get {return ReportDefinition.Sections[6];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection15
		{
			get {return ReportDefinition.Sections[7];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection5
		{
			get {return ReportDefinition.Sections[8];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection2
		{
			get {return ReportDefinition.Sections[9];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection17
		{
			get {return ReportDefinition.Sections[10];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection18
		{
			get {return ReportDefinition.Sections[11];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection19
		{
			get {return ReportDefinition.Sections[12];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection1
		{
			get {return ReportDefinition.Sections[13];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection4
		{
			get {return ReportDefinition.Sections[14];}
		}

		/// <summary>
		/// If the report gains or loses a section before position 15, this and every later accessor
		/// return a different section than their names suggest.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section sph
		{
			get {return ReportDefinition.Sections[15];}
		}

		/// <summary>
		/// sghLocationNo (16) and sgfLocationNo (20) enclose GroupHeaderSection1 (17), srd1 (18)
		/// and GroupFooterSection1 (19), matching the nesting of the index order.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section sghLocationNo
		{
			get {return ReportDefinition.Sections[16];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupHeaderSection1
		{
			get {return ReportDefinition.Sections[17];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section srd1
		{
			get {return ReportDefinition.Sections[18];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupFooterSection1
		{
			get {return ReportDefinition.Sections[19];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section sgfLocationNo
		{
			get {return ReportDefinition.Sections[20];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section srf
		{
			get {return ReportDefinition.Sections[21];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section spf
		{
			get {return ReportDefinition.Sections[22];}
		}

		/// <summary>
		/// Parameters are also read by position, from 0 through 17, giving 18 parameter accessors.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLimitCustomer
		{
			get {return DataDefinition.ParameterFields[0];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLimitLocation
		{
			get {return DataDefinition.ParameterFields[1];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLimitRoute
		{
			get {return DataDefinition.ParameterFields[2];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLimitBillGroup
		{
			get {return DataDefinition.ParameterFields[3];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLimitCycle
		{
			get {return DataDefinition.ParameterFields[4];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get {return DataDefinition.ParameterFields[5];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get {return DataDefinition.ParameterFields[6];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmSortCriteria
		{
			get {return DataDefinition.ParameterFields[7];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmFromDate
		{
			// Position matters: if a new parameter were inserted at position 0, the field now at 7
			// would move to 8, and this getter would return prmSortCriteria instead of
			// prmFromDate.
			get {return DataDefinition.ParameterFields[8];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmToDate
		{
			get {return DataDefinition.ParameterFields[9];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmCustomerUDC
		{
			get {return DataDefinition.ParameterFields[10];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLocationUDC
		{
			get {return DataDefinition.ParameterFields[11];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmUtilityStatus
		{
			get {return DataDefinition.ParameterFields[12];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmStatusType
		{
			get {return DataDefinition.ParameterFields[13];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmAMRType
		{
			get {return DataDefinition.ParameterFields[14];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmCodesAndValues
		{
			get {return DataDefinition.ParameterFields[15];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmInclude
		{
			get {return DataDefinition.ParameterFields[16];}
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_prmLimitCommunity
		{
			// The last accessor stops at position 17; a parameter added after it in the report has
			// no typed accessor here.
			get {return DataDefinition.ParameterFields[17];}
		}
	}

	/// <summary>
	/// The attribute sets the toolbox icon from the bitmap resource named report.bmp, looked up
	/// beside the ExportOptions type.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedEcoderStatusDTL : Component, ICachedReport
	{
		public CachedEcoderStatusDTL()
		{
		}

		/// <summary>
		/// Always reports true and ignores assignment, so a caching report source sees this report
		/// as cacheable whatever a caller sets.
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
		/// Always false with assignments ignored, so logon details are not shared through this
		/// component.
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
		/// The timeout comes from CachedReportConstants.DEFAULT_TIMEOUT and cannot be changed
		/// through the setter.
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
		/// Each call builds a new EcoderStatusDTL rather than reusing one, so callers never share a
		/// report object through this method.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			EcoderStatusDTL rpt = new EcoderStatusDTL();
			// Copying Site gives the new report the same container and services as this component;
			// a null Site is copied as null.
			rpt.Site = this.Site;
			return rpt;
		}

		/// <summary>
		/// The request argument is not read, so every request gets the same null result.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The default cache Key is generated by the CachedReportSource object.  
			// If you wish to generate you own CacheKey override this method otherwise 
			// simply return a null reference.
			string key = null;

			return key;
		}
	}
}
