using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace NORDABEX.UMS.Client.Reports
{
  /// <summary>
  ///	Summary description for CachedDeletedPaymentListCND.
  /// </summary>
  [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
  public class CachedDeletedPaymentListCND : Component, ICachedReport
  {
    /// <summary>
    /// Cache-enabled wrapper that report viewers use; each call to CreateReport builds a new
    /// DeletedPaymentListCND.
    /// </summary>
    public CachedDeletedPaymentListCND()
    {
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      // Always reports cacheable; the setter ignores assignments.
      get { return true; }
      set { /* NOTE : Cannot set IsCacheable on a strongly typed report object*/ }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
      // Fixed at false and the setter does nothing, so logon info is never shared.
      get { return false; /* Note: Cannot change ShareDBPropertyInfo when ReportDocument is obtained from a ReportSource */}
      set {}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual System.TimeSpan CacheTimeOut
    {
      // Every instance uses the shared default timeout; assigning a value has no effect.
      get { return CachedReportConstants.DEFAULT_TIMEOUT; }
      set { /* NOTE : Cannot set CacheTimeOut on a strongly typed report object*/ }
    }

    public virtual ReportDocument CreateReport ()
    {
      // A new report is built on each call, so no instance is shared between requests.
      DeletedPaymentListCND rpt = new DeletedPaymentListCND();
      // Passes this component's site on so the report has the same container context.
      rpt.Site = Site;
      return rpt;
    }

    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      // Returning null adds no custom part to the cache key, so entries depend only on the
      // information the caching layer itself uses.
      string key = null;
        return key;
    }
  }
}
