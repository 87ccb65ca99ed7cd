/*
 * Cacheable component for the TaxLienReportRegisterCND report: callers read fixed caching settings
 * through ICachedReport, and CreateReport hands back a new report instance on each call.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports {


	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedTaxLienReportRegisterCND : Component, ICachedReport {

		public CachedTaxLienReportRegisterCND() {
		}

		#region ICachedReport Members

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {
				// Constant true, so this report is always marked cacheable; the setter ignores
				// input.
				return true;
			}
            set {
            }
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get {
				// Constant false; writes to this property are ignored.
				return false;
			}
            set {
            }
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
			get {
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
            set {
            }
		}

		public virtual ReportDocument CreateReport() {
			TaxLienReportRegisterCND rpt = new TaxLienReportRegisterCND();
			// Copy the component's Site onto the fresh report so both share the same site.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request) {
			// No customized key is built; null is returned for any request.
			return null;
		}

		#endregion
	}
}
