#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
	/// <summary>
	/// Interaction logic for SetupRelayServerWindow.xaml
	/// </summary>
  public partial class SetupRelayServerWindow : NordabexWindow
  {
    #region CLASS CONSTRUCTORS
		/// <summary>
		/// SetupRelayServerWindow
		/// </summary>
    public SetupRelayServerWindow()
    {
      // Builds the controls declared in the XAML, so no named element can be used before this
      // call.
      InitializeComponent();
    }
    #endregion CLASS CONSTRUCTORS
  }
}
