/*
 * Result view of the rate code testing tool; its code-behind just builds the XAML controls and
 * adds no logic.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
    /// <summary>
    /// Interaction logic for RateCodeTestingToolResultView.xaml
    /// </summary>
    public partial class RateCodeTestingToolResultView : NordabexUserControl
    {
        public RateCodeTestingToolResultView()
        {
            InitializeComponent();
        }
    }
}
