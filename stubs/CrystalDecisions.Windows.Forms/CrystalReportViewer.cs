// Stand-in for the Crystal Reports runtime (CrystalDecisions.Windows.Forms): the report viewer control.
// There is no renderer: the viewer is a plain control that keeps the report it is given and the zoom
// level it is set to.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None
    }

    public class CrystalReportViewer : UserControl
    {
        private int zoomLevel = 100;

        /// <summary>The report shown: a ReportDocument or a cached report.</summary>
        public object ReportSource { get; set; }

        public bool EnableToolTips { get; set; }

        public int ActiveViewIndex { get; set; }

        public ToolPanelViewType ToolPanelView { get; set; }

        public void Zoom(int zoomLevel)
        {
            this.zoomLevel = zoomLevel;
        }
    }
}
