namespace NORDABEX.UMS.Client.Controls.Utility
{
    /// <summary>
    /// The control that the backflow detail changeout's start page hosts (its plain view).
    /// </summary>
    public partial class BackflowDetailChangeoutStartPageControl
    {
        public BackflowDetailChangeoutStartPageControl()
        {
            InitializeComponent();
        }
    }
}
