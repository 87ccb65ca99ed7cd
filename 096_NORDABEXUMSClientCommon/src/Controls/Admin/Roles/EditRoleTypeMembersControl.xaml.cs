/*
 * Code-behind for a user control exposing three bindable dependency properties, all defaulting to
 * null. RoleTypeMembers is an IUmsViewModel, while RoleTypeItemTemplate and UserItemTemplate are
 * DataTemplates. The values are only stored here and are left for the control's markup to consume.
 */
using NORDABEX.UMS.Client.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Roles
{
    public partial class EditRoleTypeMembersControl : UserControl
    {
        public static readonly DependencyProperty RoleTypeMembersProperty =
            DependencyProperty.Register("RoleTypeMembers", typeof(IUmsViewModel), typeof(EditRoleTypeMembersControl), new PropertyMetadata(null, RoleTypeMembersProperty_PropertyChanged));

        /// <summary>
        /// The body is empty, so assigning a new RoleTypeMembers value triggers no extra work in
        /// this class.
        /// </summary>
        static void RoleTypeMembersProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// As with the other wrappers, the getter casts the stored value back to IUmsViewModel.
        /// Bindings set the dependency property directly, without passing through this accessor.
        /// </summary>
        public IUmsViewModel RoleTypeMembers
        {
            get { return (IUmsViewModel)GetValue(RoleTypeMembersProperty); }
            set { SetValue(RoleTypeMembersProperty, value); }
        }

        public static readonly DependencyProperty RoleTypeItemTemplateProperty =
            DependencyProperty.Register("RoleTypeItemTemplate", typeof(DataTemplate), typeof(EditRoleTypeMembersControl), new PropertyMetadata(null));
        public DataTemplate RoleTypeItemTemplate
        {
            get { return (DataTemplate)GetValue(RoleTypeItemTemplateProperty); }
            set { SetValue(RoleTypeItemTemplateProperty, value); }
        }


        /// <summary>
        /// This is registered the same way as RoleTypeItemTemplate, with a null default and no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty UserItemTemplateProperty =
            DependencyProperty.Register("UserItemTemplate", typeof(DataTemplate), typeof(EditRoleTypeMembersControl), new PropertyMetadata(null));
        public DataTemplate UserItemTemplate
        {
            get { return (DataTemplate)GetValue(UserItemTemplateProperty); }
            set { SetValue(UserItemTemplateProperty, value); }
        }

        public EditRoleTypeMembersControl()
        {
            InitializeComponent();
        }
    }
}
