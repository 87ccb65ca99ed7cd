/*
 * Contract for a controller that shows its configuration dialog over the Windows Forms owner
 * window it is given.
 */
using System.Windows.Forms;

namespace NORDABEX.UMS.Common.VOIPModule.Interfaces
{
    // -----------------------------------------------------------------------------------------
    public interface ICallRecorderConfigurationController
    {
        void ShowDialog(IWin32Window owner);
    }
}
