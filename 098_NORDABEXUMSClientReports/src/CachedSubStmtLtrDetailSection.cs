/*
 * Wraps the SubStmtLtrDetailSection report as a cacheable component: callers read its fixed cache
 * settings, then call CreateReport to get a new report document.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports {


	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedSubStmtLtrDetailSection : Component, ICachedReport {

		public CachedSubStmtLtrDetailSection() {
		}

		#region ICachedReport Members

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			// Fixed at true; the empty setter below discards any assignment.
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
				return false;
			}
            set {
            }
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
			get {
				// Returns the shared default timeout; setting this property has no effect.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
            set {
            }
		}

		public virtual ReportDocument CreateReport() {
			SubStmtLtrDetailSection rpt = new SubStmtLtrDetailSection();
			// Each call returns a new report that carries this component's Site.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request) {
			// Null for every request, so no request-specific key is supplied.
			return null;
		}

		#endregion
	}
}
