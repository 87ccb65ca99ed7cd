using System;

namespace NORDABEX.UMS.FWK.UI.HelpProvider
{
    /// <summary>
    /// The framework's help provider: the Windows Forms HelpProvider as a designer component of
    /// the form's container.
    /// </summary>
    public class NordabexHelpProvider : System.Windows.Forms.HelpProvider
    {
        public NordabexHelpProvider(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        public NordabexHelpProvider()
        {
        }
    }
}
