namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The AMR type editor (EditAmrTypeHost): its name, kinds and import/export file layouts.
    /// </summary>
    public partial class EditAmrTypeView
    {
        public EditAmrTypeView()
        {
            InitializeComponent();
        }
    }
}
