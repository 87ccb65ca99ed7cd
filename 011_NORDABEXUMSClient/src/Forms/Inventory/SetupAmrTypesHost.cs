/*
 * Resizable 350×350 window that passes a new SetupAmrTypesView to the base host form and labels it
 * Setup AMR Types.
 */
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Inventory;

namespace NORDABEX.UMS.Client.Forms.Inventory
{
    public class SetupAmrTypesHost : NordabexBaseElementHostForm
    {
        public SetupAmrTypesHost() : base(new SetupAmrTypesView())
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(350, 350);
            this.Name = "SetupAmrTypes";
            this.ResumeLayout(false);
            this.Text = "Setup AMR Types";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
