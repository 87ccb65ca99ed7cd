using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.PhoneTypes
{
    /// <summary>
    /// The dialog in which PhoneTypeController adds or edits one phone type; its content,
    /// PhoneTypeView, is the window's View.
    /// </summary>
    public partial class PhoneTypeWindow : NordabexWindow
    {
        public PhoneTypeWindow()
        {
            InitializeComponent();
        }
    }
}
