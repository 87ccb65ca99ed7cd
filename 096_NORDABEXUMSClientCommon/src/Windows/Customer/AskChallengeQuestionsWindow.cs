using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Customer
{
    /// <summary>
    /// Asks the challenge questions of an AskChallengeQuestionsViewModel (its DataContext) before
    /// the control panel opens a customer; Proceed and Bypass close it with true, Cancel with false.
    /// </summary>
    public partial class AskChallengeQuestionsWindow : NordabexWindow
    {
        public AskChallengeQuestionsWindow()
        {
            this.InitializeComponent();
        }
    }
}
