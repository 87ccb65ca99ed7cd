/*
 * Opens a window that places a new EditCYMAConfigurationControl in the ElementHost from
 * NordabexBaseElementHostForm, so this WPF editor runs inside a Windows Forms form.
 */
using NORDABEX.UMS.Client.Common.Controls.CYMA;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Controls;
using System.Windows.Forms;



namespace NORDABEX.UMS.Client.Common.Forms.CYMA
{
    /// <summary>
    /// Hosts the control that edits the CYMA direct configuration.
    /// </summary>
    public partial class EditCYMAConfigurationHost : NordabexBaseElementHostForm
    {
        public EditCYMAConfigurationHost()
        {
            InitializeComponent();
            

            this.ElementHost.Child = new EditCYMAConfigurationControl();           
        }
    }
}
