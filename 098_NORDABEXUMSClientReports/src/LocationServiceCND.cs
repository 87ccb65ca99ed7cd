/*
 * Exposes the LocationServiceCND.rpt Crystal report as a typed ReportClass and gives names to its
 * sections and parameter fields. The base class finds the report template through ResourceName and
 * FullResourceName. Every other property is a read-only shortcut that indexes
 * ReportDefinition.Sections or DataDefinition.ParameterFields by a hard-coded position each time
 * it is read. Nothing is stored, so the class holds no state of its own. Each name is correct only
 * while the template keeps its sections and parameters in the same order. CachedLocationServiceCND
 * creates instances of it through CreateReport.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;


namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// The engine's ReportClass does the loading and report work; this subclass only adds names and
	/// fixed resource settings.
	/// </summary>
	public class LocationServiceCND : ReportClass
	{
		/// <summary>
		/// Empty constructor; the cached wrapper's CreateReport builds the instance and then sets
		/// its Site.
		/// </summary>
		public LocationServiceCND() {}


		/// <summary>
		/// Short file name of the report template; the setter discards any value, so the name
		/// cannot be redirected at run time.
		/// </summary>
		public override string ResourceName
		{
			get { return "LocationServiceCND.rpt";  }  
			set { /*Do nothing*/ }
		}

      
		/// <summary>
		/// Fixed to true; as with the other overrides here, assignments are ignored.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true;  }  
			set { /*Do nothing*/ }
		}

      
		/// <summary>
		/// Namespace-qualified template name the base class uses to find the report; moving the
		/// class to another namespace or renaming the .rpt means editing this string to match.
		/// </summary>
		public override string FullResourceName
		{
			get { return "NORDABEX.UMS.Client.Reports.LocationServiceCND.rpt";  }  
			set { /*Do nothing*/ }
		}

      
		/// <summary>
		/// Index 0, the first section of the template. Like every property below, it is hidden from
		/// the property grid and from designer serialization. It reads the collection afresh on
		/// each call.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section srh                                        
		{
			get { return ReportDefinition.Sections[0];}
		}


		/// <summary>
		/// Indices 1 to 9 are the report header sections, but the numbers in their names do not
		/// follow index order: index 1 is ReportHeaderSection5 and index 2 is ReportHeaderSection8.
		/// Match them by index, not by name suffix.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection5                       
		{
			get { return ReportDefinition.Sections[1];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection8                       
		{
			get { return ReportDefinition.Sections[2];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection7                       
		{
			get { return ReportDefinition.Sections[3];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection6                       
		{
			get { return ReportDefinition.Sections[4];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection2                       
		{
			get { return ReportDefinition.Sections[5];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection15                      
		{
			get { return ReportDefinition.Sections[6];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection4                       
		{
			get { return ReportDefinition.Sections[7];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection16                      
		{
			get { return ReportDefinition.Sections[8];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportHeaderSection14                      
		{
			get { return ReportDefinition.Sections[9];}
		}


		/// <summary>
		/// Index 10 is the first section after the run of report header sections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section sph                                        
		{
			get { return ReportDefinition.Sections[10];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section OwnerHeader                                
		{
			get { return ReportDefinition.Sections[11];}
		}


		/// <summary>
		/// Indices 12 to 15 are group headers, and 17 to 20 are their footers in mirrored order.
		/// LocationNo sits at 12 and 20, CustomerName at 14 and 18, group 2 at 13 and 19, and group
		/// 1 at 15 and 17.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section sghLocationNo                              
		{
			get { return ReportDefinition.Sections[12];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section GroupHeaderSection2                        
		{
			get { return ReportDefinition.Sections[13];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section sghCustomerName                            
		{
			get { return ReportDefinition.Sections[14];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section GroupHeaderSection1                        
		{
			get { return ReportDefinition.Sections[15];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section srd                                        
		{
			// Index 16 lies between the last group header and the first group footer.
			get { return ReportDefinition.Sections[16];}
		}


		/// <summary>
		/// Adding or removing a group in the template shifts this index and every later one, which
		/// would point these properties at the wrong sections without any error at compile time.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section GroupFooterSection1                        
		{
			get { return ReportDefinition.Sections[17];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section sgfCustomerName                            
		{
			get { return ReportDefinition.Sections[18];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section GroupFooterSection2                        
		{
			get { return ReportDefinition.Sections[19];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section sfgLocationNo                              
		{
			get { return ReportDefinition.Sections[20];}
		}


		/// <summary>
		/// Indices 21 to 24 close the section list. The template must hold at least 25 sections for
		/// every getter here to resolve.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section srf                                        
		{
			get { return ReportDefinition.Sections[21];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportFooterSection1                       
		{
			get { return ReportDefinition.Sections[22];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section ReportFooterSection2                       
		{
			get { return ReportDefinition.Sections[23];}
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Section spf                                        
		{
			get { return ReportDefinition.Sections[24];}
		}

      
		/// <summary>
		/// Parameter fields 0 to 13 carry the unprefixed names. Each index is the field's position
		/// in DataDefinition.ParameterFields, so reordering parameters in the template changes
		/// which parameter a caller sets through these properties.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmReportType       
		{
			// Index 0; its prefixed counterpart sits at 14, an offset of 14 rather than the 18
			// used by most later pairs.
			get { return DataDefinition.ParameterFields[0];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLimitCustomer    
		{
			get { return DataDefinition.ParameterFields[1];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLimitLocation    
		{
			get { return DataDefinition.ParameterFields[2];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLimitRoute       
		{
			get { return DataDefinition.ParameterFields[3];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLimitBillGroup   
		{
			get { return DataDefinition.ParameterFields[4];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLimitCycle       
		{
			get { return DataDefinition.ParameterFields[5];}
		}

      
		/// <summary>
		/// Indices 6 and 7 hold the two Filter parameters. The Limit parameters occupy 1 to 5, with
		/// LimitCommunity standing apart at 12.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get { return DataDefinition.ParameterFields[6];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get { return DataDefinition.ParameterFields[7];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmSortCriteria     
		{
			get { return DataDefinition.ParameterFields[8];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmCustomerUDC      
		{
			get { return DataDefinition.ParameterFields[9];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLocationUDC      
		{
			get { return DataDefinition.ParameterFields[10];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmUtilityStatus    
		{
			// Index 11 ends the run of unprefixed names that reappear in the prefixed set.
			get { return DataDefinition.ParameterFields[11];}
		}

		/// <summary>
		/// Indices 12 and 13 have no prefixed counterpart among indices 14 to 29.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmLimitCommunity   
		{
			get { return DataDefinition.ParameterFields[12];}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_prmIsRental         
		{
			get { return DataDefinition.ParameterFields[13];}
		}

      
		/// <summary>
		/// Indices 14 to 29 form a second set of parameter fields whose names carry the
		/// LocationServiceSummaryrpt prefix. They sit at their own indices, so code that sets
		/// parameters through these properties has to address each set separately.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmReportType       
		{
			get { return DataDefinition.ParameterFields[14];}
		}

      
		/// <summary>
		/// Sort2 to Sort5, at indices 15 to 18, exist only in the prefixed set; the unprefixed set
		/// has no numbered sort fields.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmSort2            
		{
			get { return DataDefinition.ParameterFields[15];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmSort3            
		{
			get { return DataDefinition.ParameterFields[16];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmSort4            
		{
			get { return DataDefinition.ParameterFields[17];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmSort5            
		{
			get { return DataDefinition.ParameterFields[18];}
		}

      
		/// <summary>
		/// From here the prefixed set repeats unprefixed names in the same order at an offset of
		/// 18. LimitCustomer at 19 pairs with index 1, and UtilityStatus at 29 pairs with index 11.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmLimitCustomer    
		{
			get { return DataDefinition.ParameterFields[19];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmLimitLocation    
		{
			get { return DataDefinition.ParameterFields[20];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmLimitRoute       
		{
			get { return DataDefinition.ParameterFields[21];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmLimitBillGroup   
		{
			get { return DataDefinition.ParameterFields[22];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmLimitCycle      
		{
			get { return DataDefinition.ParameterFields[23];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmFilterServiceRoute
		{
			get { return DataDefinition.ParameterFields[24];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmFilterRevenueClass
		{
			// The offset of 18 holds here too: FilterRevenueClass at 25 pairs with index 7.
			get { return DataDefinition.ParameterFields[25];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmSortCriteria     
		{
			get { return DataDefinition.ParameterFields[26];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmCustomerUDC      
		{
			get { return DataDefinition.ParameterFields[27];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmLocationUDC      
		{
			get { return DataDefinition.ParameterFields[28];}
		}

      
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IParameterField Parameter_LocationServiceSummaryrpt_prmUtilityStatus    
		{
			// Index 29 is the highest parameter index used, so the template needs at least 30
			// parameter fields for every getter here to resolve.
			get { return DataDefinition.ParameterFields[29];}
		}

	}  
}	
