using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI.DomainUpDown
{
    /// <summary>
    /// The framework's DomainUpDown: the Windows Forms control, addable to a designer components
    /// container like the other framework controls. NordabexForm disables it in View mode.
    /// </summary>
    public class NordabexDomainUpDown : System.Windows.Forms.DomainUpDown
    {
        public NordabexDomainUpDown()
        {
        }

        public NordabexDomainUpDown(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
