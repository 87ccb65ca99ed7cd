using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Server.LeakAdjustment.Client
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class View : NordabexUserControl
    {
        /// <summary>
        /// The layout is defined in View.xaml; this code only loads it.
        /// </summary>
        public View()
        {
            InitializeComponent();
        }
    }
}
