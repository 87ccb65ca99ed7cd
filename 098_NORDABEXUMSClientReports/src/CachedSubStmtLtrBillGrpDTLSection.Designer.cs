namespace NORDABEX.UMS.Client.Reports
{
 
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using CrystalDecisions.Shared;
  using CrystalDecisions.ReportSource;
  using CrystalDecisions.CrystalReports.Engine;

  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedSubStmtLtrBillGrpDTLSection : Component, ICachedReport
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
          SubStmtLtrBillGrpDTLSection inst = new SubStmtLtrBillGrpDTLSection();
          inst.Site = this.Site;
          return inst;
      }

      public virtual string GetCustomizedCacheKey(RequestContext request)
      {
          return null;
      }
  }

}
