/*
 * Code-behind for a person phone control that builds Windows Forms grid column definitions when it
 * is created. The columns cover phone type, description, number, extension and a primary flag.
 * Column creation is skipped when the control runs inside a visual designer.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for PersonPhoneControl.xaml
    /// </summary>
    public partial class PersonPhoneControl : NordabexUserControl
    {
        /// <summary>
        /// Assigned once in the constructor after InitializeComponent and not replaceable from
        /// outside.
        /// </summary>
        public PersonPhoneGridColumns PersonPhoneColumns
        {
            get;
            private set;
        }

        public PersonPhoneControl()
        {
            InitializeComponent();
            PersonPhoneColumns = new PersonPhoneGridColumns();
        }
    }

    public class PersonPhoneGridColumns : NORDABEX.UMS.FWK.UI.DataGridView.Columns.DataGridViewColumns
    {
        public readonly DataGridViewTextBoxColumn PhoneType;
        public readonly DataGridViewTextBoxColumn PhoneDescription;
        public readonly DataGridViewTextBoxColumn PhoneNo;
        public readonly DataGridViewTextBoxColumn Extension;
        public readonly DataGridViewCheckBoxColumn PhoneIsPrimary;

        public PersonPhoneGridColumns()
        {
            // In design mode all five column fields stay null, so code using them must check for
            // null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // PhoneType reads the row property PhoneTypeDesc, not PhoneType, so renaming the
                // field does not change the bound property, and the reverse holds too.
                PhoneType = new DataGridViewTextBoxColumn { DataPropertyName = "PhoneTypeDesc", HeaderText = "Phone Type", ReadOnly = true };
                PhoneDescription = new DataGridViewTextBoxColumn { DataPropertyName = "PhoneDescription", HeaderText = "Description", ReadOnly = true };
                PhoneNo = new DataGridViewTextBoxColumn { DataPropertyName = "PhoneNo", HeaderText = "Phone No.", ReadOnly = true };
                Extension = new DataGridViewTextBoxColumn { DataPropertyName = "Extension", HeaderText = "Ext.", ReadOnly = true };
                PhoneIsPrimary = new DataGridViewCheckBoxColumn { DataPropertyName = "PhoneIsPrimary", HeaderText = "Primary", ReadOnly = true };
            }
        }
    }
}
