/*
 * Dialog that lets the user pick the report columns an export is grouped by. The constructor lists
 * the columns of the first table of the given DataSet in a mover list, showing and keying each by
 * ColumnName. The OK button starts disabled and is enabled only while at least one item is
 * selected. After an OK close, the caller reads the choice from SelectedGroup.
 */
using System;
using System.Collections;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Button;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    public partial class NordabexExportReportGroupingDialog : NordabexBaseForm
    {
        #region internal stuff
        NordabexGroupBox grpExportGroupSelection;
        NordabexMoverListBox cmlExportGrouping;
        NordabexButtonBase btnCancel;
        NordabexButtonBase btnOK;
        NordabexErrorProvider eprReportGrouping;
        #endregion
        public NordabexExportReportGroupingDialog(DataSet reportData)
        {
            InitializeComponent();
            // Requires reportData to hold at least one table; the column references are copied
            // into a new list, so columns added to or removed from the table later do not appear.
            ArrayList groupingList = new ArrayList(reportData.Tables[0].Columns);
            cmlExportGrouping.AvailableItemsDataSource = groupingList;
            cmlExportGrouping.AvailableItemsDisplayMember = "ColumnName";
            cmlExportGrouping.AvailableItemsValueMemeber = "ColumnName";
            cmlExportGrouping.SelectedItemsChanged += new SelectedItemsChangedHandler(cmlExportGrouping_SelectedItemsChanged);
            this.btnOK.Click += new EventHandler(btnOK_Click);
        }
        void cmlExportGrouping_SelectedItemsChanged()
        {
            this.btnOK.Enabled = cmlExportGrouping.SelectedItems.Count > 0;
        }
        #region properties
        public IList SelectedGroup
        {
            get { return cmlExportGrouping.SelectedItems; }
        }
        #endregion
        #region private methods
        private bool IsValidData()
        {
            bool isValid = true;
            // Clears any earlier error text on the mover list before checking.
            eprReportGrouping.SetError(cmlExportGrouping, string.Empty);
            Control ctlInError = null;
            if (ctlInError != null)
            {
                isValid = false;
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_VALIDATION_FAIL), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctlInError.Focus();
            }
            return isValid;
        }
        #endregion
        #region eventhandler
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!IsValidData())
            {
                // btnOK carries DialogResult OK, so resetting it to None here keeps the dialog
                // open when validation fails.
                this.DialogResult = DialogResult.None;
                return;
            }
            this.Close();
        }
        #endregion
    }
}
