/*
 * Shows a Crystal Reports document in a maximized form that holds one viewer docked to fill it.
 * The constructor binds the caller's document as the viewer's source. The chosen zoom is applied
 * when the form is first shown. The form disposes the document itself when it closes, so callers
 * must not use it afterwards. Pressing Escape closes the form.
 */
namespace NORDABEX.UMS.FWK.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using CrystalDecisions.CrystalReports.Engine;
    using NORDABEX.UMS.FWK.UI.CrystalReportViewer;
    public class ReportPreview : System.Windows.Forms.Form
    {
        private NORDABEX.UMS.FWK.UI.CrystalReportViewer.NordabexCrystalReportViewer ReportViewer;
        private System.ComponentModel.IContainer components;
        private ReportDocument rptDocument;
        /// <summary>
        /// This is kept until OnShown, where it is passed to the viewer's Zoom method.
        /// </summary>
        private int intZoomLevel;

        /// <summary>
        /// Zoom of the report form's own preview: the page at its actual size (100 percent).
        /// </summary>
        public const int PREVIEW = 100;

        /// <summary>
        /// Opens the preview at zoom level 1.
        /// </summary>
        public ReportPreview(ReportDocument RptDoc)
            : this(RptDoc, 1)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="RptDoc"></param>
        public ReportPreview(ReportDocument RptDoc, int zoomLevel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ReportViewer.EnableToolTips = false;

            rptDocument = RptDoc;
            intZoomLevel = zoomLevel;

            try
            {
                // A failure while binding is only reported in a message box, and construction
                // still completes.
                ReportViewer.ReportSource = rptDocument;
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ecrptEngEx)
            {
                System.Windows.Forms.MessageBox.Show(ecrptEngEx.Message + ", " + ecrptEngEx.Source);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + ", " + ex.Source);

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed disposal path releases the designer container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ReportViewer = new NORDABEX.UMS.FWK.UI.CrystalReportViewer.NordabexCrystalReportViewer(this.components);
            this.SuspendLayout();
            //
            // ReportViewer
            //
            this.ReportViewer.ActiveViewIndex = -1;
            this.ReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportViewer.EnableToolTips = false;
            this.ReportViewer.Location = new System.Drawing.Point(0, 0);
            this.ReportViewer.Name = "ReportViewer";
            this.ReportViewer.Size = new System.Drawing.Size(950, 630);
            this.ReportViewer.TabIndex = 0;
            this.ReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            //
            // ReportPreview
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(950, 630);
            this.Controls.Add(this.ReportViewer);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ReportPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape is handled here and reported as consumed, so it never reaches the viewer; all
            // other keys take the normal route.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }


            return base.ProcessCmdKey(ref msg, keyData);
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // The base call runs the Closing handlers first, so a handler that sets Cancel keeps
            // the document alive while the form stays open.
            if (!e.Cancel)
            {
                if (rptDocument != null)
                    rptDocument.Dispose();
            }
        }
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // OnShown runs only the first time the form is displayed, so the zoom is set once and
            // is not reapplied.
            ReportViewer.Zoom(intZoomLevel);
        }
    }
}
