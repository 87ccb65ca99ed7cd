/*
 * WinForms form of fixed size that hosts the WPF View in its ElementHost; Controller.Show sets its
 * owner and shows it as an MDI child.
 */
using System.Windows.Forms;
using System.Windows.Controls;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace Nordabex.Ums.SolvaVia.Client
{
    public class Host : NordabexBaseElementHostForm
    {
        public Host()
        {
            InitializeComponent();

            // Set the hosted UserControl of the Host.
            ElementHost.Child = new View();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // SolvaViaPropertyManagement
            //
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(290, 125);
            this.Name = "SolvaViaPropertyManagement";
            this.ResumeLayout(false);
            this.Text = "SolvaVia Property Management";
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ShowIcon = false;
        }
    }
}
