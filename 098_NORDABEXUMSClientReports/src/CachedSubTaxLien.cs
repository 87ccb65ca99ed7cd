/*
 * Exposes the SubTaxLien report through ICachedReport: its cache settings are fixed getters whose
 * setters do nothing, and CreateReport builds the report on demand.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports {


	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedSubTaxLien : Component, ICachedReport {

		public CachedSubTaxLien() {
		}

		#region ICachedReport Members

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {
				return true;
			}
            set {
            }
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get {
				// Always false; the empty setter drops any assigned value.
				return false;
			}
            set {
            }
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
			get {
				// Uses the common default timeout rather than a per-report value.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
            set {
            }
		}

		public virtual ReportDocument CreateReport() {
			SubTaxLien rpt = new SubTaxLien();
			// The new report takes this component's Site before it is returned.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request) {
			// Returns null whatever the request holds.
			return null;
		}

		#endregion
	}
}
