using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI.NumericUpDown
{
    /// <summary>
    /// The framework's NumericUpDown: the Windows Forms control, addable to a designer components
    /// container like the other framework controls. NordabexForm disables it in View mode.
    /// </summary>
    public class NordabexNumericUpDown : System.Windows.Forms.NumericUpDown
    {
        public NordabexNumericUpDown()
        {
        }

        public NordabexNumericUpDown(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
