using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Common.Windows.Common
{
  /// <summary>
  /// Lets the user tick the cycles, routes or communities of the selected limit option. It binds
  /// to the BaseLimitOptionsViewModel it is given, so each tick takes effect at once.
  /// </summary>
  public partial class ChooseLimitItemsWindow : NordabexWindow
  {
    public ChooseLimitItemsWindow()
    {
      this.InitializeComponent();
    }

  }
}
