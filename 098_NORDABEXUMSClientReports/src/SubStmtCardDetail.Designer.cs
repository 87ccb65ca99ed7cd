namespace NORDABEX.UMS.Client.Reports
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using CrystalDecisions.Shared;
  using CrystalDecisions.ReportSource;
  using CrystalDecisions.CrystalReports.Engine;


  public class SubStmtCardDetail : ReportClass
  {
    public SubStmtCardDetail() { }

    public override string ResourceName
    {
        get
        {
            return "SubStmtCardDetail.rpt";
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
            return "NORDABEX.UMS.Client.Reports.SubStmtCardDetail.rpt";
        }
        set
        {
            // do nothing   
        }
    }

    /// <summary>
    /// Gets ReportHeaderSection5 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
    {
        get
        {
            return this.ReportDefinition.Sections[0];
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
            return this.ReportDefinition.Sections[1];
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
            return this.ReportDefinition.Sections[2];
        }
    }

    /// <summary>
    /// Gets GroupHeaderSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
    {
        get
        {
            return this.ReportDefinition.Sections[3];
        }
    }

    /// <summary>
    /// Gets DetailSection2 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
    {
        get
        {
            return this.ReportDefinition.Sections[4];
        }
    }

    /// <summary>
    /// Gets GroupFooterSection1 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
    {
        get
        {
            return this.ReportDefinition.Sections[5];
        }
    }

    /// <summary>
    /// Gets ReportFooterSection5 section from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection5
    {
        get
        {
            return this.ReportDefinition.Sections[6];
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
            return this.ReportDefinition.Sections[7];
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
            return this.ReportDefinition.Sections[8];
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
            return this.ReportDefinition.Sections[9];
        }
    }

    /// <summary>
    /// Gets the Parameter_Pm-CommandStatementID parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_Pm_CommandStatementID
    {
        get
        {
            return this.DataDefinition.ParameterFields[0];
        }
    }

    /// <summary>
    /// Gets the Parameter_i_Params parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_i_Params
    {
        get
        {
            return this.DataDefinition.ParameterFields[1];
        }
    }

    /// <summary>
    /// Gets the Parameter_i_OrderBy parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_i_OrderBy
    {
        get
        {
            return this.DataDefinition.ParameterFields[2];
        }
    }

    /// <summary>
    /// Gets the Parameter_i_CreditBalance parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_i_CreditBalance
    {
        get
        {
            return this.DataDefinition.ParameterFields[3];
        }
    }

    /// <summary>
    /// Gets the Parameter_i_ZeroBalance parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_i_ZeroBalance
    {
        get
        {
            return this.DataDefinition.ParameterFields[4];
        }
    }

    /// <summary>
    /// Gets the Parameter_i_AutoPayment parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_i_AutoPayment
    {
        get
        {
            return this.DataDefinition.ParameterFields[5];
        }
    }

    /// <summary>
    /// Gets the Parameter_i_PrintDuplicate parameter field from the report.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_i_PrintDuplicate
    {
        get
        {
            return this.DataDefinition.ParameterFields[6];
        }
    }
  }


  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedSubStmtCardDetail : Component, ICachedReport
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
          SubStmtCardDetail inst = new SubStmtCardDetail();
          inst.Site = this.Site;
          return inst;
      }

      public virtual string GetCustomizedCacheKey(RequestContext request)
      {
          return null;
      }
  }

}
