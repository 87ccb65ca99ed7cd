using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI.ListView
{
    /// <summary>
    /// The framework's ListView: the Windows Forms control, addable to a designer components
    /// container like the other framework controls. NordabexForm disables it in View mode.
    /// </summary>
    public class NordabexListView : System.Windows.Forms.ListView
    {
        public NordabexListView()
        {
        }

        public NordabexListView(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
