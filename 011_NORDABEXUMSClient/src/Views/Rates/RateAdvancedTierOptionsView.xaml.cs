/*
 * User control for advanced rate tier options; its code-behind only builds the XAML-declared
 * controls and adds no logic.
 */
using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
    /// <summary>
    /// Interaction logic for RateAdvancedTierOptionsView.xaml
    /// </summary>
    public partial class RateAdvancedTierOptionsView : NordabexUserControl
    {
        public RateAdvancedTierOptionsView()
        {
            InitializeComponent();
        }
	}
}
