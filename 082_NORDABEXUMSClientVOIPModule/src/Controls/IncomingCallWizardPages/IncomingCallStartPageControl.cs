/*
 * The constructor only runs InitializeComponent, which loads this start page's markup-defined
 * content.
 */
namespace NORDABEX.UMS.Client.VOIPModule.Controls.IncomingCallWizardPages
{
    /// <summary>
    /// Interaction logic for IncomingCallStartPageControl.xaml
    /// </summary>
    public partial class IncomingCallStartPageControl
    {
        public IncomingCallStartPageControl()
        {
            InitializeComponent();
        }
    }
}
