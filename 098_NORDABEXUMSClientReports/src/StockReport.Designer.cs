namespace NORDABEX.UMS.Client.Reports
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using CrystalDecisions.Shared;
  using CrystalDecisions.ReportSource;
  using CrystalDecisions.CrystalReports.Engine;

  public class StockReport : ReportClass
  {
    public StockReport() { }

    public override string ResourceName
    {
        get
        {
            return "StockReport.rpt";
        }
        set
        {
            // do nothing
        }
    }

    public override bool NewGenerator
    {
        get
        {
            return true;
        }
        set { }
    }

    public override string FullResourceName
    {
        get
        {
            return "NORDABEX.UMS.Client.Reports.StockReport.rpt";
        }
        set
        {
            // do nothing   
        }
    }

    /// <summary>
    /// Gets ReportHeaderSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
    {
        get
        {
            return this.ReportDefinition.Sections[0];
        }
    }

    /// <summary>
    /// Gets ReportHeaderSection2 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
    {
        get
        {
            return this.ReportDefinition.Sections[1];
        }
    }

    /// <summary>
    /// Gets ReportHeaderSection3 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
    {
        get
        {
            return this.ReportDefinition.Sections[2];
        }
    }

    /// <summary>
    /// Gets PageHeaderSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
    {
        get
        {
            return this.ReportDefinition.Sections[3];
        }
    }

    /// <summary>
    /// Gets DetailSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
    {
        get
        {
            return this.ReportDefinition.Sections[4];
        }
    }

    /// <summary>
    /// Gets ReportFooterSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
    {
        get
        {
            return this.ReportDefinition.Sections[5];
        }
    }

    /// <summary>
    /// Gets ReportFooterSection2 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
    {
        get
        {
            return this.ReportDefinition.Sections[6];
        }
    }

    /// <summary>
    /// Gets PageFooterSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
    {
        get
        {
            return this.ReportDefinition.Sections[7];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmFromDate parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
    {
        get
        {
            return this.DataDefinition.ParameterFields[0];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmToDate parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
    {
        get
        {
            return this.DataDefinition.ParameterFields[1];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLimitCustomer parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
    {
        get
        {
            return this.DataDefinition.ParameterFields[2];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLimitLocation parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
    {
        get
        {
            return this.DataDefinition.ParameterFields[3];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLimitRoute parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
    {
        get
        {
            return this.DataDefinition.ParameterFields[4];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLimitBillGroup parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
    {
        get
        {
            return this.DataDefinition.ParameterFields[5];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLimitCycle parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
    {
        get
        {
            return this.DataDefinition.ParameterFields[6];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmFilterServiceRoute parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
    {
        get
        {
            return this.DataDefinition.ParameterFields[7];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmFilterRevenueClass parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
    {
        get
        {
            return this.DataDefinition.ParameterFields[8];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmSortCriteria parameter field from the report.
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
    /// Gets the Parameter_prmCustomerUDC parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
    {
        get
        {
            return this.DataDefinition.ParameterFields[10];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLocationUDC parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
    {
        get
        {
            return this.DataDefinition.ParameterFields[11];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmUtilityStatus parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
    {
        get
        {
            return this.DataDefinition.ParameterFields[12];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmLimitCommunity parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
    {
        get
        {
            return this.DataDefinition.ParameterFields[13];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmCompanyName parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmCompanyName
    {
        get
        {
            return this.DataDefinition.ParameterFields[14];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmCertificateStatus parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmCertificateStatus
    {
        get
        {
            return this.DataDefinition.ParameterFields[15];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmStockClassification parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmStockClassification
    {
        get
        {
            return this.DataDefinition.ParameterFields[16];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmNonServiceCertificates parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmNonServiceCertificates
    {
        get
        {
            return this.DataDefinition.ParameterFields[17];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmSortOrder parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmSortOrder
    {
        get
        {
            return this.DataDefinition.ParameterFields[18];
        }
    }

    /// <summary>
    /// Gets the Parameter_prmSortBy parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmSortBy
    {
        get
        {
            return this.DataDefinition.ParameterFields[19];
        }
    }
  }


  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedStockReport : Component, ICachedReport
  {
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
              // Do nothing   
          }
      }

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

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual System.TimeSpan CacheTimeOut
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

      public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
      {
          StockReport inst = new StockReport();
          inst.Site = this.Site;
          return inst;
      }

      public virtual string GetCustomizedCacheKey(RequestContext request)
      {
          return null;
      }
  }

}
