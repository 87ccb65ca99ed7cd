/*
 * Code-behind for the role editor. The constructor loads the XAML, and a Role dependency property
 * carries the RoleViewModel that the host supplies for the markup to bind against.
 */
#region

using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.Admin;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for EditRoleControl.xaml
    /// </summary>
    public partial class EditRoleControl : UserControl
    {
        #region Constructors and Destructors
        /// <summary>
        /// Registered without metadata, so Role is null until a host sets or binds it, and the
        /// markup must cope with that.
        /// </summary>
        public static readonly DependencyProperty RoleProperty = DependencyProperty.Register("Role",
            typeof(RoleViewModel), typeof(EditRoleControl));

        public RoleViewModel Role
        {
            get { return (RoleViewModel)GetValue(RoleProperty); }
            set { SetValue(RoleProperty, value); }
        }

        public EditRoleControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
