/*
 * Code-behind for a prompt window built on NordabexWindow; the constructor only builds the
 * XAML-defined content.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;


namespace NORDABEX.UMS.Client.Common.Windows.Common
{
  /// <summary>
  /// Interaction logic for PromptWindow.xaml
  /// </summary>
  public partial class PromptWindow : NordabexWindow
  {
    public PromptWindow()
    {
      this.InitializeComponent();
    }

  }
}
