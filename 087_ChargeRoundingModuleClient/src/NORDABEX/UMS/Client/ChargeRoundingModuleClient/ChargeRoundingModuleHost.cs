/*
 * WinForms host window that places the WPF charge rounding control inside the base form's
 * ElementHost and sizes itself to 850 by 400, resizable. Its components container is disposed
 * along with the form.
 */
using System.ComponentModel;
using NORDABEX.UMS.Client.ChargeRoundingModuleClient.Controls;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ChargeRoundingModuleClient
{
    public class ChargeRoundingModuleHost : NordabexBaseElementHostForm
    {
        public ChargeRoundingModuleHost()
        {
            InitializeComponent();

            // No view model is assigned here; the add-in sets one through the form's ViewModel
            // property after construction.
            ElementHost.Child = new ChargeRoundingModuleControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;

        private void InitializeComponent()
        {
            SuspendLayout();
           
            ClientSize = new Size(850, 400);
            Size = ClientSize;
            FormBorderStyle = FormBorderStyle.Sizable;
            Name = "ChargeRoundingModuleHost";
            Text = "Charge Rounding Tool";
            ResumeLayout(false);
        }
        #endregion // Windows Form Designer generated code
    }
}
