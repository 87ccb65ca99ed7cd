/*
 * Code-behind for a person email control that builds a set of Windows Forms grid column
 * definitions when it is created. The columns cover email type, description, address and a primary
 * flag. They are created only at runtime and not inside a visual designer.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for PersonEmailControl.xaml
    /// </summary>
    public partial class PersonEmailControl : NordabexUserControl
    {
        /// <summary>
        /// Set once in the constructor after InitializeComponent; the private setter keeps callers
        /// from replacing it.
        /// </summary>
        public PersonEmailGridColumns PersonEmailColumns
        {
            get;
            private set;
        }

        public PersonEmailControl()
        {
            InitializeComponent();
            PersonEmailColumns = new PersonEmailGridColumns();
        }
    }

    public class PersonEmailGridColumns : NORDABEX.UMS.FWK.UI.DataGridView.Columns.DataGridViewColumns
    {
        public readonly DataGridViewTextBoxColumn EmailTypeDescription;
        public readonly DataGridViewTextBoxColumn EmailDescription;
        public readonly DataGridViewTextBoxColumn EmailAddress;
        public readonly DataGridViewCheckBoxColumn EmailIsPrimary;

        /// <summary>
        /// LicenseManager.UsageMode is DesignTime inside a visual designer, so there all four
        /// fields stay null and any code reading them must allow for that.
        /// </summary>
        public PersonEmailGridColumns()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Each DataPropertyName must match a property name on the bound row objects, or
                // the column shows empty cells. Every column here is read-only.
                EmailTypeDescription = new DataGridViewTextBoxColumn { ReadOnly = true, DataPropertyName = "EmailTypeDescription", HeaderText = "Type" };
                EmailDescription = new DataGridViewTextBoxColumn { ReadOnly = true, DataPropertyName = "EmailDescription", HeaderText = "Description" };
                EmailAddress = new DataGridViewTextBoxColumn { ReadOnly = true, DataPropertyName = "EmailAddress", HeaderText = "Email Address" };
                EmailIsPrimary = new DataGridViewCheckBoxColumn { ReadOnly = true, DataPropertyName = "EmailIsPrimary", HeaderText = "Primary" };
            }
        }
    }
}
