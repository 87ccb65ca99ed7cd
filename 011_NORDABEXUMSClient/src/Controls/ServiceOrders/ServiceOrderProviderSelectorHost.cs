
/*
 * Wraps a new ServiceOrderProviderSelectorView in a resizable 220 by 120 host form with no icon,
 * titled "Service Order Provider".
 */
namespace NORDABEX.UMS.Client.Controls.ServiceOrders
{
    /// <summary>
    /// Hosts [ServiceOrderProviderSelector]
    /// </summary>
    public class ServiceOrderProviderSelectorHost : Presentation.Forms.NordabexBaseElementHostForm
    {
        /// <summary>
        /// The view is created here and passed to the base constructor, so it exists before
        /// InitializeComponent runs; the base form determines what the false argument does.
        /// </summary>
        public ServiceOrderProviderSelectorHost() : base(new ServiceOrderProviderSelectorView(), false)
        {    
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(220, 120);
            this.Name = "ServiceOrderProviderSelector";
            this.Text = "Service Order Provider";
            this.ResumeLayout(false);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
