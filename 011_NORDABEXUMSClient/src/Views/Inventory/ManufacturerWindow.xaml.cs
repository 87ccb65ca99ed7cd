using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which ManufacturerController adds or edits one manufacturer; its content, ManufacturerView, is the window's View.
    /// </summary>
    public partial class ManufacturerWindow : NordabexWindow
    {
        public ManufacturerWindow()
        {
            InitializeComponent();
        }
    }
}
