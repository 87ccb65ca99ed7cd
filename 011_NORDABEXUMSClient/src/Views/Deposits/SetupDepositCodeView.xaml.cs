using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// The deposit code list with its Add, Edit, Delete and Close buttons, bound to SetupDepositCodeController.
    /// </summary>
    public partial class SetupDepositCodeView : NordabexUserControl
    {
        public SetupDepositCodeView()
        {
            InitializeComponent();
        }
    }
}
