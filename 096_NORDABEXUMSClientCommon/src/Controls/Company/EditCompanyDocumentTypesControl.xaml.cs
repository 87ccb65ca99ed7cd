/*
 * Code-behind for a WPF control that adds one bindable dependency property,
 * AllDocumentTypesItemSource, typed as object so any value can be set or bound to it.
 */
using System.Windows;

namespace NORDABEX.UMS.Client.Common.Controls.Company
{
    /// <summary>
    /// EditCompanyDocumentTypesControl.xaml interaction logic
    /// </summary>
    public partial class EditCompanyDocumentTypesControl
    {
        /// <summary>
        /// It is registered with no metadata, so its default is null and no callback runs when it
        /// changes.
        /// </summary>
        public static DependencyProperty AllDocumentTypesItemSourceProperty = DependencyProperty.Register("AllDocumentTypesItemSource", typeof(object), typeof(EditCompanyDocumentTypesControl));

        public object AllDocumentTypesItemSource
        {
            // The wrapper only forwards to GetValue and SetValue; bindings set the property
            // without going through this accessor.
            get { return GetValue(AllDocumentTypesItemSourceProperty); }
            set { SetValue(AllDocumentTypesItemSourceProperty, value); }
        }

        public EditCompanyDocumentTypesControl()
        {
            this.InitializeComponent();
        }
    }
}
