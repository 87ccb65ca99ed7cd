using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.WaterConservation
{
    /// <summary>
    /// The account's calculated conservations (EditUtilityCalculatedConservationsControl) as the utility maintenance
    /// form embeds them in its conservation tab; the form hands it the view model through ViewModel.
    /// </summary>
    public partial class EmbeddedEditUtilityCalculatedConservationsControl : NordabexUserControl
    {
        public EmbeddedEditUtilityCalculatedConservationsControl()
        {
            InitializeComponent();
        }
    }
}
