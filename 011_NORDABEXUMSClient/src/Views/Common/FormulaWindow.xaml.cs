using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The dialog in which FormulaController adds or edits one formula; its content, FormulaView,
    /// is the window's View.
    /// </summary>
    public partial class FormulaWindow : NordabexWindow
    {
        public FormulaWindow()
        {
            InitializeComponent();
        }
    }
}
