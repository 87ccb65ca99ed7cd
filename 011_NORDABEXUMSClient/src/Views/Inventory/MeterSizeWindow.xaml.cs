using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which MeterSizeController adds or edits one meter size; its content, MeterSizeView, is the window's View.
    /// </summary>
    public partial class MeterSizeWindow : NordabexWindow
    {
        public MeterSizeWindow()
        {
            InitializeComponent();
        }
    }
}
