using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    /// <summary>
    /// Interaction logic for RateUsageMinimumControl.xaml
    /// </summary>
    public partial class RateUsageMinimumControl : UserControl
    {
        /// <summary>
        /// A plain WPF user control with no code of its own; RateUsageMinimumTabPage hosts it and
        /// sets its DataContext (the RateUsageMinimumController).
        /// </summary>
        public RateUsageMinimumControl()
        {
            InitializeComponent();
        }
    }
}
