/*
 * Code-behind for a NordabexWindow; constructing it loads the controls and bindings declared in
 * the matching XAML file.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Demographics
{
    /// <summary>
    /// Interaction logic for EditAccountDemographicsWindow.xaml
    /// </summary>
    public partial class EditAccountDemographicsWindow : NordabexWindow
    {
        public EditAccountDemographicsWindow()
        {            
            // The NordabexWindow base constructor has already run here, so the markup is applied
            // on top of whatever that base setup did.
            this.InitializeComponent();            
        }
    }
}
