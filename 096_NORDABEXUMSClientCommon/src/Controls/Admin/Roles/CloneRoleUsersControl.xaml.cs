/*
 * Code-behind for a user control that exposes one bindable DataTemplate, SourceItemTemplate, for
 * its markup to use when showing source items.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Roles
{
    public partial class CloneRoleUsersControl : UserControl
    {
        /// <summary>
        /// The default is null and there is no change callback, so setting a template only stores
        /// it.
        /// </summary>
        public static readonly DependencyProperty SourceItemTemplateProperty =
            DependencyProperty.Register("SourceItemTemplate", typeof(DataTemplate), typeof(CloneRoleUsersControl), new PropertyMetadata(null));
        public DataTemplate SourceItemTemplate
        {
            get { return (DataTemplate)GetValue(SourceItemTemplateProperty); }
            set { SetValue(SourceItemTemplateProperty, value); }
        }

        public CloneRoleUsersControl()
        {
            InitializeComponent();
        }
    }
}
