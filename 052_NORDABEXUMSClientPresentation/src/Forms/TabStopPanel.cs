using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Presentation.Forms
{
    /// <summary>
    /// Panel that takes part in the Tab order and can take focus itself, so a host can pass the
    /// focus on to the control it holds when the panel receives it.
    /// </summary>
    public class TabStopPanel : Panel
    {
        public TabStopPanel()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }
    }
}
