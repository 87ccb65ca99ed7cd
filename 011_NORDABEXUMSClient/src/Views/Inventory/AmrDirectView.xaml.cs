using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The AMR Direct import window's content: progress, the responses of AmrDirectController's
    /// view model, and its process, report and close commands.
    /// </summary>
    public partial class AmrDirectView : NordabexUserControl
    {
        public AmrDirectView()
        {
            InitializeComponent();
        }
    }
}
