
/*
 * Wraps a new SetupServiceOrderProviderConfigurationsView in a resizable 700 by 385 host form with
 * no icon, set up the same way as the provider selector host.
 */
namespace NORDABEX.UMS.Client.Controls.ServiceOrders
{
    /// <summary>
    /// Hosts [SetupServiceOrderProviderConfigurationsView]
    /// </summary>
    public class SetupServiceOrderProviderConfigurationsHost : Presentation.Forms.NordabexBaseElementHostForm
    {
        /// <summary>
        /// Each host creates its own view instance for the base form before applying its size and
        /// title settings.
        /// </summary>
        public SetupServiceOrderProviderConfigurationsHost() : 
            base(new SetupServiceOrderProviderConfigurationsView(), false)
        {    
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(700, 385);
            this.Name = "ServiceOrderProviderInterfaceConfig";
            this.Text = "Service Order Provider Configuration";
            this.ResumeLayout(false);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
