/*
 * Resizable 700×400 window hosting a new AmrDirectView for one provider. The form is named after
 * the enum value and titled with that provider's descriptive entry plus " Direct".
 */
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Forms.Inventory
{
    internal class AmrDirectHost : NordabexBaseElementHostForm
    {
        public AmrDirectHost(AmrDirectProvider provider)
        {
            InitializeComponent(provider);
            this.ElementHost.Child = new AmrDirectView();
        }

        private void InitializeComponent(AmrDirectProvider provider)
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(700, 400);
            this.Name = provider.ToString();
            this.ResumeLayout(false);
            
            this.Text = DescriptiveEnum<AmrDirectProvider>.Entries[provider] + " Direct";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
