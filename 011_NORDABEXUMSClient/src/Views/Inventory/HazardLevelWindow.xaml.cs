using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which HazardLevelController adds or edits one hazard level; its content, HazardLevelView, is the window's View.
    /// </summary>
    public partial class HazardLevelWindow : NordabexWindow
    {
        public HazardLevelWindow()
        {
            InitializeComponent();
        }
    }
}
