/*
 * Code-behind for a WPF user control; the constructor only loads the layout defined in its XAML
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS.Controls
{
  /// <summary>
  /// EditOAISYSConfigurationControl.xaml.cs
  /// </summary>
  public partial class EditOAISYSConfigurationControl : UserControl
  {
    #region Ctors

    /// <summary>
    /// EditOAISYSConfigurationControl
    /// </summary>
    public EditOAISYSConfigurationControl()
    {
      InitializeComponent();
    }

    #endregion
  }
}
