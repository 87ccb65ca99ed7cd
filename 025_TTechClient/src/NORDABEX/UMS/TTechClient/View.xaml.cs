/*
 * Code-behind of the WPF view that Host embeds; InitializeComponent loads its markup.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.TTechClient
{
    public partial class View : NordabexUserControl
    {
        #region Constructor

        public View()
        {
            InitializeComponent();
        }

        #endregion
    }
}
