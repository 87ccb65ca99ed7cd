/*
 * Binds the embedded Crystal report definition ChargeRegisterDTL.rpt to a typed ReportClass. The
 * report is found through fixed resource names. The class exposes each report section and each
 * parameter field as a named property. Every property reads a fixed position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields, so the order of the properties must
 * match the order stored in the .rpt file. If sections or parameters are added, removed or
 * reordered in the designer, this code must be changed the same way, or the properties will return
 * the wrong item.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters;

namespace NORDABEX.UMS.Client.Reports {
/// <summary>
/// Holds no fields of its own. All state lives in the ReportClass base, and the properties below
/// only index into the definitions it exposes.
/// </summary>
public class ChargeRegisterDTL : ReportClass
{
  /// <summary>
  /// The constructor does nothing extra. The base class locates the report through the resource
  /// names returned below.
  /// </summary>
  public ChargeRegisterDTL()
  {
  }

  /// <summary>
  /// The short file name of the embedded report. It goes together with FullResourceName, which adds
  /// the namespace. Both must stay equal to the .rpt file's name and its location in the assembly,
  /// or the report definition cannot be found.
  /// </summary>
  public override string ResourceName
  {
    get
    {
      return "ChargeRegisterDTL.rpt";
    }

    // Discards the value, so the resource name cannot be redirected at run time; another layout
    // needs another class.
    set
    {
	// Do nothing
    }
  }

  /// <summary>
  /// Always reports true. The setter ignores any value, so callers cannot switch this flag off.
  /// </summary>
  public override bool NewGenerator
  {
    get
    {
      return true;
    }

    set
    {
	// Do nothing
    }
  }

  /// <summary>
  /// The namespace-qualified manifest name under which the .rpt is embedded. The namespace part
  /// matches this class's namespace, and the file part matches ResourceName. Renaming the namespace
  /// or moving the file changes the real manifest name, so this string must change with it.
  /// </summary>
  public override String FullResourceName
  {
    get
    {
      return "NORDABEX.UMS.Client.Reports.ChargeRegisterDTL.rpt";
    }

    // Ignored like the other setters; the full resource name is fixed for this type.
    set
    {
	// Do nothing
    }
  }



        #region SectionProperties

        /// <summary>
        /// Section accessors start here. Each one returns ReportDefinition.Sections at a fixed
        /// index from 0 to 24, covering 25 sections in stored order. The number inside a name does
        /// not give its position: ReportHeaderSection4 is at index 1 and ReportHeaderSection1 at
        /// index 8. If the definition holds fewer sections, the indexer fails instead of returning
        /// null.
        /// </summary>
        [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section srh
             {
              get
              {
               return this.ReportDefinition.Sections[0];
              }
              }

              /// <summary>
              /// Second stored section, at index 1. It is the first of eight report header
              /// sections, indices 1 to 8, that follow srh.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
             {
              get
              {
               return this.ReportDefinition.Sections[1];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18
             {
              get
              {
               return this.ReportDefinition.Sections[2];
              }
              }

              /// <summary>
              /// Index 3 holds ReportHeaderSection17, which comes after ReportHeaderSection18 at
              /// index 2. Stored order, not name order, decides the index.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
             {
              get
              {
               return this.ReportDefinition.Sections[3];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23
             {
              get
              {
               return this.ReportDefinition.Sections[4];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
             {
              get
              {
               return this.ReportDefinition.Sections[5];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
             {
              get
              {
               return this.ReportDefinition.Sections[6];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection22
             {
              get
              {
               return this.ReportDefinition.Sections[7];
              }
              }

              /// <summary>
              /// Last report header section, at index 8, even though its name carries the lowest
              /// number of the group.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
             {
              get
              {
               return this.ReportDefinition.Sections[8];
              }
              }

              /// <summary>
              /// Index 9, between the report headers and the group headers.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section sph
             {
              get
              {
               return this.ReportDefinition.Sections[9];
              }
              }

              /// <summary>
              /// The first of four group header sections at indices 10 to 13. Their stored order is
              /// 1, 2, 4, 3 by name, so GroupHeaderSection4 sits at index 12, before
              /// GroupHeaderSection3.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
             {
              get
              {
               return this.ReportDefinition.Sections[10];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
             {
              get
              {
               return this.ReportDefinition.Sections[11];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
             {
              get
              {
               return this.ReportDefinition.Sections[12];
              }
              }

              /// <summary>
              /// GroupHeaderSection3 is at index 13, after GroupHeaderSection4 at index 12.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
             {
              get
              {
               return this.ReportDefinition.Sections[13];
              }
              }

              /// <summary>
              /// Index 14 holds srd2, which comes before DetailSection1 at index 15.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section srd2
             {
              get
              {
               return this.ReportDefinition.Sections[14];
              }
              }

              /// <summary>
              /// Index 15, between the last group header (13) and the first group footer (16).
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
             {
              get
              {
               return this.ReportDefinition.Sections[15];
              }
              }

              /// <summary>
              /// The first of three group footer sections at indices 16 to 18, stored as 3, 2, 1 by
              /// name. This is the reverse of the header names, and there is no GroupFooterSection4
              /// to pair with GroupHeaderSection4.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
             {
              get
              {
               return this.ReportDefinition.Sections[16];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
             {
              get
              {
               return this.ReportDefinition.Sections[17];
              }
              }

              /// <summary>
              /// Last group footer, at index 18. The report footers follow right after it.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
             {
              get
              {
               return this.ReportDefinition.Sections[18];
              }
              }

              /// <summary>
              /// The first of five report footer sections at indices 19 to 23. Their stored name
              /// order is 1, 3, 2, 5, 4.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
             {
              get
              {
               return this.ReportDefinition.Sections[19];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
             {
              get
              {
               return this.ReportDefinition.Sections[20];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
             {
              get
              {
               return this.ReportDefinition.Sections[21];
              }
              }

              /// <summary>
              /// ReportFooterSection5 is at index 22, one place before ReportFooterSection4 at
              /// index 23.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection5
             {
              get
              {
               return this.ReportDefinition.Sections[22];
              }
              }

              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4
             {
              get
              {
               return this.ReportDefinition.Sections[23];
              }
              }

              /// <summary>
              /// Last section, at index 24. With the 25 sections from 0 to 24, any section added to
              /// the .rpt lands at an index that no property here reads until one is added.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.CrystalReports.Engine.Section spf
             {
              get
              {
               return this.ReportDefinition.Sections[24];
              }
              }
        #endregion

        #region ParameterFields

              /// <summary>
              /// Parameter accessors start here. Each one returns DataDefinition.ParameterFields at
              /// a fixed index from 0 to 40, covering 41 fields. Callers use these typed properties
              /// to set values or read defaults without looking up fields by name. Like the
              /// sections, these indices depend on the order in the .rpt, so the property name and
              /// the stored field name can drift apart without notice.
              /// </summary>
              [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
             {
              get
              {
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
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
             {
              get
              {
               return this.DataDefinition.ParameterFields[2];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
             {
              get
              {
               return this.DataDefinition.ParameterFields[3];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
             {
              get
              {
               return this.DataDefinition.ParameterFields[4];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
             {
              get
              {
               return this.DataDefinition.ParameterFields[5];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
             {
              get
              {
               return this.DataDefinition.ParameterFields[6];
              }
             }
             /// <summary>
             /// Index 7. Its value type and any default are set in the .rpt definition, not in this
             /// class.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
             {
              get
              {
               return this.DataDefinition.ParameterFields[7];
              }
             }
             /// <summary>
             /// Index 8, right after prmFromDate. The two are separate fields, and nothing here
             /// checks one against the other.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
             {
              get
              {
               return this.DataDefinition.ParameterFields[8];
              }
             }
             /// <summary>
             /// Index 9. This property only returns the field; how its value affects the output is
             /// defined in the report.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
             {
              get
              {
               return this.DataDefinition.ParameterFields[9];
              }
             }
             /// <summary>
             /// Indices 10 and 11 are two separate fields, prmHeadingUnposted and prmHeading. Each
             /// one must be set on its own.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmHeadingUnposted
             {
              get
              {
               return this.DataDefinition.ParameterFields[10];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmHeading
             {
              get
              {
               return this.DataDefinition.ParameterFields[11];
              }
             }
             /// <summary>
             /// prmYes at index 12 and prmNo at index 13 are separate fields, each exposed on its
             /// own.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmYes
             {
              get
              {
               return this.DataDefinition.ParameterFields[12];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmNo
             {
              get
              {
               return this.DataDefinition.ParameterFields[13];
              }
             }
             /// <summary>
             /// Indices 14 to 18 are five separate fields: regular, final, credit balance, zero and
             /// no current bill. Each is returned as its own IParameterField.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmRegularBills
             {
              get
              {
               return this.DataDefinition.ParameterFields[14];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmFinalBills
             {
              get
              {
               return this.DataDefinition.ParameterFields[15];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmCreditBalance
             {
              get
              {
               return this.DataDefinition.ParameterFields[16];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmZeroBills
             {
              get
              {
               return this.DataDefinition.ParameterFields[17];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmNoCurrentBill
             {
              get
              {
               return this.DataDefinition.ParameterFields[18];
              }
             }
             /// <summary>
             /// Index 19. The property returns the field only; any effect on which sections print
             /// is set inside the report.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmDetailed
             {
              get
              {
               return this.DataDefinition.ParameterFields[19];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
             {
              get
              {
               return this.DataDefinition.ParameterFields[20];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
             {
              get
              {
               return this.DataDefinition.ParameterFields[21];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
             {
              get
              {
               return this.DataDefinition.ParameterFields[22];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmEmailBills
             {
              get
              {
               return this.DataDefinition.ParameterFields[23];
              }
             }
             /// <summary>
             /// Index 24, the last field without the ArrSummaryrpt_ prefix. Every field from index
             /// 25 onward carries that prefix.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
             {
              get
              {
               return this.DataDefinition.ParameterFields[24];
              }
             }
             /// <summary>
             /// The prefixed fields run from index 25 to 40, 16 fields in all. Several reuse a name
             /// from indices 0 to 24. For example, index 25 pairs with prmLimitCustomer at index 0.
             /// They are still separate entries, and this code copies nothing between them, so a
             /// caller must set each one on its own.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLimitCustomer
             {
              get
              {
               return this.DataDefinition.ParameterFields[25];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLimitLocation
             {
              get
              {
               return this.DataDefinition.ParameterFields[26];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLimitRoute
             {
              get
              {
               return this.DataDefinition.ParameterFields[27];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLimitBillGroup
             {
              get
              {
               return this.DataDefinition.ParameterFields[28];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLimitCycle
             {
              get
              {
               return this.DataDefinition.ParameterFields[29];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmFilterServiceRoute
             {
              get
              {
               return this.DataDefinition.ParameterFields[30];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmFilterRevenueClass
             {
              get
              {
               return this.DataDefinition.ParameterFields[31];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmFromDate
             {
              get
              {
               return this.DataDefinition.ParameterFields[32];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmToDate
             {
              get
              {
               return this.DataDefinition.ParameterFields[33];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmSortCriteria
             {
              get
              {
               return this.DataDefinition.ParameterFields[34];
              }
             }
             /// <summary>
             /// Indices 35 and 36 pair by name with prmCustomerUDC (20) and prmLocationUDC (21) in
             /// the unprefixed group.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmCustomerUDC
             {
              get
              {
               return this.DataDefinition.ParameterFields[35];
              }
             }
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLocationUDC
             {
              get
              {
               return this.DataDefinition.ParameterFields[36];
              }
             }
             /// <summary>
             /// Index 37 pairs by name with prmUtilityStatus at index 22.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmUtilityStatus
             {
              get
              {
               return this.DataDefinition.ParameterFields[37];
              }
             }
             /// <summary>
             /// Index 38. It has no like-named field among indices 0 to 24, so it exists only in
             /// the prefixed group.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmChargesDueBefore
             {
              get
              {
               return this.DataDefinition.ParameterFields[38];
              }
             }
             /// <summary>
             /// Index 39. Like prmChargesDueBefore, it appears only in the prefixed group.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmPosted
             {
              get
              {
               return this.DataDefinition.ParameterFields[39];
              }
             }
             /// <summary>
             /// Last parameter field, at index 40. It pairs by name with prmLimitCommunity at index
             /// 24. A field added to the .rpt after this one would land at index 41, which no
             /// property here reads.
             /// </summary>
             [Browsable(false)]
             [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
             public CrystalDecisions.Shared.IParameterField Parameter_ArrSummaryrpt_prmLimitCommunity
             {
              get
              {
               return this.DataDefinition.ParameterFields[40];
              }
             }
        #endregion
}

}
