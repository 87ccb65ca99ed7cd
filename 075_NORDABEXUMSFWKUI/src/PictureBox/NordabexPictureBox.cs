using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI.PictureBox
{
    /// <summary>
    /// The framework's picture box: a Windows Forms PictureBox that can be added to a designer
    /// components container like the other framework controls.
    /// </summary>
    public class NordabexPictureBox : System.Windows.Forms.PictureBox
    {
        public NordabexPictureBox()
        {
        }

        public NordabexPictureBox(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
