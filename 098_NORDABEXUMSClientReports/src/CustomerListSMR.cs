/*
 * Binds the embedded Crystal Reports customer list layout to a typed ReportClass and exposes its
 * sections and parameter fields under fixed names. ResourceName and FullResourceName name the
 * embedded .rpt resource, and their setters discard assignments, so every instance points at the
 * same layout. Each section and parameter getter indexes straight into ReportDefinition.Sections
 * or DataDefinition.ParameterFields, so a name only returns the right object while the order in
 * the .rpt file matches the index used here. CachedCustomerListSMR.CreateReport builds instances
 * of this class and copies its own Site onto each one.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
	///<summary>
	/// Summary description for CustomerListSMR.
	///</summary>
	public class CustomerListSMR : ReportClass
	{
		/// <summary>
		/// Does no setup of its own; which layout is used is decided by the ResourceName and
		/// FullResourceName overrides, not by anything done here.
		/// </summary>
		public CustomerListSMR() {}
		
		
		/// <summary>
		/// Short resource name of the layout file; the getter returns a constant, so the value is
		/// the same for every instance regardless of what callers assign.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CustomerListSMR.rpt";
			}
			// Assignments are ignored, so setting ResourceName leaves the constant above in
			// effect; pointing this class at another layout means changing the literal, not the
			// property.
			set
			{
				// do nothing
			}
		}
		
		 
		/// <summary>
		/// Gets a value indicating whether this <see cref="T:CrystalDecisions.CrystalReports.Engine.ReportClass"/> has a new generator.
		/// </summary>
		/// <value>
		/// <c>true</c> if the report uses the new generating logic  by default; otherwise, <c>false</c>.
		/// </value>
		public override Boolean NewGenerator
		{
			get
			{
				// Returns true on every read, because the setter below discards whatever is
				// assigned.
				return true;
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Gets the full name of the resource.
		/// </summary>
		/// <value>Name of the full resource.</value>
        public override string FullResourceName
		{
			get
			{
                // Namespace-qualified form of ResourceName: the prefix
                // NORDABEX.UMS.Client.Reports, a dot, then CustomerListSMR.rpt; if the .rpt file
                // or the namespace is renamed, this literal and the one in ResourceName must
                // change together.
                return "NORDABEX.UMS.Client.Reports.CustomerListSMR.rpt";
			}

            // Discards assignments for the same reason as the other setters, keeping the resource
            // name fixed.
            set
            {
                // do nothing
            }
		}
		
		
        /// <summary>
        /// These two attributes, repeated on every accessor below, hide the property from the
        /// designer property grid and keep the designer from writing it into generated code. The
        /// section accessors that follow map names to positions 0 through 23 of
        /// ReportDefinition.Sections, and the numeric suffixes do not follow index order:
        /// ReportHeaderSection22 is index 1 while ReportHeaderSection11 is index 2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1
		{
			get
			{
				// Looked up on each read rather than stored in a field, so it reflects the report
				// definition the base class currently holds.
				return ReportDefinition.Sections[0];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection22
		{
			get
			{
				// Index 1 belongs to the section named with suffix 22; rely on the index, not the
				// suffix, when matching a property to a band in the designer.
				return ReportDefinition.Sections[1];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection11
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection10
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection12
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection7
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection18
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection20
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection19
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection13
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection26
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection14
		{
			get
			{
				return ReportDefinition.Sections[12];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection21
		{
			get
			{
				return ReportDefinition.Sections[13];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection24
		{
			get
			{
				return ReportDefinition.Sections[14];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection25
		{
			get
			{
				return ReportDefinition.Sections[15];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection9
		{
			get
			{
				return ReportDefinition.Sections[16];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection15
		{
			get
			{
				return ReportDefinition.Sections[17];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection17
		{
			get
			{
				return ReportDefinition.Sections[18];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection16
		{
			get
			{
				// Last of the twenty report header accessors, which together cover indices 0
				// through 19.
				return ReportDefinition.Sections[19];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get
			{
				// With the header bands at 0 through 19, the page header sits at 20, followed by
				// detail at 21, report footer at 22 and page footer at 23.
				return ReportDefinition.Sections[20];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return ReportDefinition.Sections[21];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get
			{
				// Report footer comes before the page footer in this ordering, so index 22 is the
				// report footer and 23 the page footer.
				return ReportDefinition.Sections[22];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageFooterSection1
		{
			get
			{
				// Highest section index used here; a section added to the .rpt is not reachable
				// through these named properties and has to be read from ReportDefinition.Sections
				// directly.
				return ReportDefinition.Sections[23];
			}
		}
		
		
        /// <summary>
        /// Parameter accessors from here to Parameter_prmLimitCommunity map names to positions 0
        /// through 24 of DataDefinition.ParameterFields; inserting, removing or reordering a
        /// parameter in the .rpt shifts every later index, and these properties would then return a
        /// different parameter under the old name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmInclude
		{
			get
			{
				// Like the section getters, reads the collection each time instead of caching the
				// field.
				return DataDefinition.ParameterFields[0];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get
			{
				// The limit parameters occupy indices 1 through 5 in a row (customer, location,
				// route, bill group, cycle); prmLimitCommunity is not in this run and sits last,
				// at 24.
				return DataDefinition.ParameterFields[1];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get
			{
				// The two filter parameters follow the limit group at indices 6 and 7.
				return DataDefinition.ParameterFields[7];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmReportType
		{
			get
			{
				// prmSortCriteria at 8 and prmReportType at 9 sit between the filter parameters
				// and the user-defined-code parameters at 10 and 11.
				return DataDefinition.ParameterFields[9];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get
			{
				return DataDefinition.ParameterFields[10];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get
			{
				return DataDefinition.ParameterFields[11];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get
			{
				// The status-related parameters run from index 12 (prmUtilityStatus) through 17
				// (prmNew), including prmUtilityStatusWaiting at 15 and prmAll at 16.
				return DataDefinition.ParameterFields[12];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmIsActive
		{
			get
			{
				return DataDefinition.ParameterFields[13];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmInActive
		{
			get
			{
				return DataDefinition.ParameterFields[14];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatusWaiting
		{
			get
			{
				return DataDefinition.ParameterFields[15];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmAll
		{
			get
			{
				return DataDefinition.ParameterFields[16];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmNew
		{
			get
			{
				return DataDefinition.ParameterFields[17];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmDateServiceOnFrom
		{
			get
			{
				// The service date range is split across two adjacent parameters, start at index
				// 18 and end at index 19.
				return DataDefinition.ParameterFields[18];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmDateServiceOnThrough
		{
			get
			{
				return DataDefinition.ParameterFields[19];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmYes
		{
			get
			{
				// prmYes at 20 and prmNo at 21 are separate parameter fields rather than one value
				// with two states.
				return DataDefinition.ParameterFields[20];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmNo
		{
			get
			{
				return DataDefinition.ParameterFields[21];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmIsBankrupt
		{
			get
			{
				return DataDefinition.ParameterFields[22];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmIsEbill
		{
			get
			{
				// prmIsBankrupt at 22 and prmIsEbill at 23 are the last two before the final
				// parameter.
				return DataDefinition.ParameterFields[23];
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCommunity
		{
			get
			{
				// Index 24 is the highest parameter position used, so this class covers 25
				// parameter fields in total.
				return DataDefinition.ParameterFields[24];
			}
		}
	}
}
