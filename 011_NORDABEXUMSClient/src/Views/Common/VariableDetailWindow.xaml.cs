using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The dialog in which VariableController adds or edits one variable; its content,
    /// VariableDetailView, is the window's View.
    /// </summary>
    public partial class VariableDetailWindow : NordabexWindow
    {
        public VariableDetailWindow()
        {
            InitializeComponent();
        }
    }
}
