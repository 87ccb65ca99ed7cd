/*
 * WinForms window that hosts the WPF View in its ElementHost; minimum and maximum height are both
 * 245, so only the width can change.
 */
namespace MassRegisterUsageOverrideImportClient
{
    using System.Windows.Media;

    public class Host : NORDABEX.UMS.Client.Presentation.Forms.NordabexBaseElementHostForm
    {
        public Host()
        {
            this.InitializeComponent();

            // Place a child inside the ElementHost. 
            this.ElementHost.Child = new View();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // WpfHostForm
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;

            this.MinimumSize = new System.Drawing.Size(220, 245);
            this.ClientSize = new System.Drawing.Size(400, 245);
            this.MaximumSize = new System.Drawing.Size(int.MaxValue, 245);
            this.Name = "MassRegisterUsageOverrideImport";
            this.ResumeLayout(false);
            this.Text = "Mass Register Usage Override Import";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
