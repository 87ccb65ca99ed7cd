using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The fields of one meter size and its OK and Cancel buttons, bound to MeterSizeController.
    /// </summary>
    public partial class MeterSizeView : NordabexUserControl
    {
        public MeterSizeView()
        {
            InitializeComponent();
        }
    }
}
