/*
 * Code-behind for the OAISYS configuration dialog window, built on NordabexWindow; the constructor
 * only loads the XAML through InitializeComponent.
 */
using NORDABEX.UMS.Client.Presentation;
using System.CodeDom.Compiler;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS.Windows
{
  /// <summary>
  /// Interaction logic for EditOAISYSConfigurationWindow.xaml
  /// </summary>
  public partial class EditOAISYSConfigurationWindow : NordabexWindow
  {
    public EditOAISYSConfigurationWindow()
    {
      InitializeComponent();
    }
  }
}
