/*
 * Form that fills its client area with a SetupDocumentsGridControl. MenuItemID reads and writes
 * the grid's own value, and FormLoad runs the base load before asking the grid to refresh its
 * documents.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin.ApplicationSetup;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class ApplicationSetupDocuments : NordabexBaseForm
    {
        private SetupDocumentsGridControl grdDocuments;

        public int MenuItemID
        {
            get { return grdDocuments.MenuItemID; }
            set { grdDocuments.MenuItemID = value; }
        }

        public ApplicationSetupDocuments()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.grdDocuments = new SetupDocumentsGridControl();
            this.SuspendLayout();
            // 
            // grdDocuments
            // 
            this.grdDocuments.ActivityID = 457;
            this.grdDocuments.CustomerID = 0;
            this.grdDocuments.DataSource = null;
            this.grdDocuments.Dock = DockStyle.Fill;
            this.grdDocuments.FormID = 457;
            this.grdDocuments.Location = new Point(0, 0);
            this.grdDocuments.Name = "_Documents";
            this.grdDocuments.Padding = new Padding(5);
            this.grdDocuments.Size = new Size(312, 283);
            this.grdDocuments.TabIndex = 0;
            this.grdDocuments.TitleLabelName = "grdNoteAttachments";
            this.grdDocuments.TitleLabelVisible = false;
            // 
            // ApplicationSetupDocuments
            // 
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.grdDocuments);
            this.Name = "ApplicationSetupDocuments";
            this.Text = "Application Setup Documents";
            this.ResumeLayout(false);

        }

        public override void FormLoad()
        {
            base.FormLoad();
            grdDocuments.RefreshDocuments();
        }
    }
}
