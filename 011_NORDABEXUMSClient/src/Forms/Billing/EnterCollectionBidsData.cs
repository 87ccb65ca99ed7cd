/*
 * Collects collection-bid details in an edit dialog: PreLoadData fills the Include list from the
 * billing service and sets the listing date to today, and Cancel closes the form. Errors are
 * reported in a message box rather than thrown to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public partial class EnterCollectionBidsData : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>
        /// Read once by the field initializer, when the form is constructed.
        /// </summary>
        int intUserID = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        public EnterCollectionBidsData()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Pre Load Data
        /// <summary>
        /// Returns false after reporting any exception that reaches it. Errors inside
        /// PrePopulateCombo are reported there and do not stop this method from returning true.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PrePopulateCombo();
                // The bid due date picker compares itself against this picker with
                // GreaterThanEqual.
                ldpDateListed.DatePickerValue = DateTime.Today;
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Fatal), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        #endregion

        private void PrePopulateCombo()
        {
            try
            {
                // A service failure arrives as FacadeException, and its message is shown
                // unchanged.
                DataTable include = RemoteObjects.Invoke<IBillingUtils, DataTable>(r => r.ListInclude());
                lcgInclude.Bind(include, "CONST_NAME", "CONST_VAL");
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Fatal), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            Close();
        }
    }
}
