/*
 * Resizable 350×175 window that passes a new EditAmrTypeView to the base host form and sets its
 * name and title.
 */
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Inventory;

namespace NORDABEX.UMS.Client.Forms.Inventory
{
    public class EditAmrTypeHost : NordabexBaseElementHostForm
    {
        public EditAmrTypeHost() : base(new EditAmrTypeView())
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(350, 175);
            this.Name = "EditAmrType";
            this.ResumeLayout(false);

            this.Text = "Edit AMR Type";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
