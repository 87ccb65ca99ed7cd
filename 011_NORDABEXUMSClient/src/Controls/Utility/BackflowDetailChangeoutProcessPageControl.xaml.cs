namespace NORDABEX.UMS.Client.Controls.Utility
{
    /// <summary>
    /// The control that the backflow detail changeout's process page hosts (its plain view).
    /// </summary>
    public partial class BackflowDetailChangeoutProcessPageControl
    {
        public BackflowDetailChangeoutProcessPageControl()
        {
            InitializeComponent();
        }
    }
}
