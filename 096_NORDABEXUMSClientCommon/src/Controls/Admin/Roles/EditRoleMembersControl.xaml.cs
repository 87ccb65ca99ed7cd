/*
 * Code-behind for a user control whose constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Roles
{
    public partial class EditRoleMembersControl : UserControl
    {
        public EditRoleMembersControl()
        {
            InitializeComponent();
        }
    }
}
