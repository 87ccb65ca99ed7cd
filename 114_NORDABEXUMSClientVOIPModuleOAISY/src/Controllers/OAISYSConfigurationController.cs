using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.VOIPModule.OAISYS.ViewModels;
using NORDABEX.UMS.Client.VOIPModule.OAISYS.Windows;
using NORDABEX.UMS.Common.VOIPModule.Interfaces;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS.Controllers
{
  /// <summary>
  /// The OAISYSConfigurationController class is responsible to perform any actions 
  /// required by the GUI to show the OAISYSConfiguration Management Screen.
  /// </summary>
  [Export(typeof(ICallRecorderConfigurationController))]
  public class OAISYSConfigurationController : ICallRecorderConfigurationController
  {
    #region Public Methods

    /// <summary>
    /// The ShowDialog method is responsible for displaying the EditOAISYSConfigurationWindow dialog window.
    /// </summary>
    /// <param name="owner">
    /// The form that owns the EditOAISYSConfigurationWindow to be displayed.
    /// </param>
    public void ShowDialog(IWin32Window owner)
    {
      // Initialize returns at once; loading continues while the window is open and OK stays
      // disabled until it completes.
      using (var editOAISYSConfigurationViewModel = new EditOAISYSConfigurationViewModel())
      {
        editOAISYSConfigurationViewModel.Initialize();
        using (var editOAISYSConfigurationWindow = new EditOAISYSConfigurationWindow())
        {
          // The Windows Forms owner keeps the WPF dialog modal to, and centred over, the host
          // form.
          editOAISYSConfigurationWindow.OwnerForm = owner;
          editOAISYSConfigurationWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
          editOAISYSConfigurationWindow.ViewModel = editOAISYSConfigurationViewModel;
          editOAISYSConfigurationWindow.ShowDialog();
          // Releases the owner before disposal so the window holds no reference to the host form.
          editOAISYSConfigurationWindow.OwnerForm = null;
        }
      }
    }

    #endregion
  }
}
