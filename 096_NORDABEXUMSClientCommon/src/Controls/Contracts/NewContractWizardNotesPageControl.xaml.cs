/*
 * Code-behind for the notes content control of the new-contract wizard; it only loads its markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardNotesPageControl.xaml
    /// </summary>
    public partial class NewContractWizardNotesPageControl : NordabexUserControl
    {
        public NewContractWizardNotesPageControl()
        {
            InitializeComponent();
        }
    }
}
