namespace NORDABEX.UMS.Client.Addin.BraraLin
{
    using NORDABEX.UMS.Client.Presentation;

    /// <summary>
    /// Code-behind for View.xaml; the controller sets its DataContext.
    /// </summary>
    public partial class View : NordabexUserControl
    {
        public View()
        {
            this.InitializeComponent();
        }
    }
}
