/*
 * Shows the first page of the customer arrangement wizard, which lists arrangement setup warnings
 * fetched from the customer service before the user moves on. PreLoadData picks the path. When the
 * wizard was opened from a customer control panel, it loads the warning rows, lists each row that
 * has reached its allowed count and records that in HasWarnings. Otherwise it builds the wizard
 * check list table and advances. With no warnings listed, the page calls OnWizardNext itself, and
 * OnSetActive sets the wizard buttons to Next.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    public partial class CAWWelcome : WizardPage
    {
        #region fields
        /// <summary>
        /// Set to true by PreLoadData when a row reaches its allowed count, or set through
        /// HasWarnings; UpdateWizardCheckList reads it to decide whether this page is marked
        /// available.
        /// </summary>
        private bool blnHasWarning;
        /// <summary>
        /// Starts as an empty table and is replaced by the remote result, which may be null, so
        /// PreLoadData checks for null before reading rows.
        /// </summary>
        private DataTable dtbWarning = new DataTable();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CAWWelcome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the page title.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                return "Arrangement setup warnings";
            }
        }

        /// <summary>
        /// Whether arrangement setup has some warning or not.
        /// </summary>
        public bool HasWarnings
        {
            get
            {
                return this.blnHasWarning;
            }
            set
            {
                this.blnHasWarning = value;
            }
        }

        #region Method: DisplayTextInUpperCase
        /// <summary>
        /// Checks whether text is to be displayed in upper case.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (!NORDABEXInit.IsTextUpperCase)
                return;
        }
        #endregion

        #region method: PreLoadData
        public override bool PreLoadData()
        {
            try
            {
                // The exact type is compared, so a form derived from CustomerControlPanel takes
                // the else branch. If this page is not hosted in a WizardBaseClass, Wizard is null
                // and the access throws, ending in the general catch below.
                if (Wizard.FormParent != null && Wizard.FormParent.GetType() == typeof(Customer.CustomerControlPanel))
                {
                    dtbWarning = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetArrangementWarnings(Wizard.CustomerID, Wizard.LocationID, NORDABEXInit.CompanyID));

                    if (dtbWarning != null && dtbWarning.Rows.Count > 0)
                    {
                        for (int intIndex = 0; intIndex < dtbWarning.Rows.Count; intIndex++)
                        {
                            // Both columns go through ToString and Convert.ToInt32, so a DBNull or
                            // non-numeric value throws and is reported by the general catch.
                            // Example: WarningCount 3 with AllowedWarningCount 3 passes since 3 >=
                            // 3, and with WarningMonths 6 it adds "More than 3 <condition> in 6
                            // months".
                            if (Convert.ToInt32(dtbWarning.Rows[intIndex]["WarningCount"].ToString()) >= Convert.ToInt32(dtbWarning.Rows[intIndex]["AllowedWarningCount"].ToString()))
                            {
                                this.lstWarnings.Items.Add("More than " + dtbWarning.Rows[intIndex]["WarningCount"].ToString() +
                                                           " " + dtbWarning.Rows[intIndex]["ExceptionCondition"].ToString() +
                                                           " in " + dtbWarning.Rows[intIndex]["WarningMonths"].ToString() + " months");
                                HasWarnings = true;
                            }
                        }
                    }

                    // If no warnings, move on.
                    if (!HasWarnings)
                        this.OnWizardNext();
                }
                else
                    this.StartNewWizard();

                // True is returned even after the page has advanced itself; only a caught
                // exception gives false, after a message box captioned with this control's Text.
                return true;
            }
            catch (FacadeException fe)
            {
                // A FacadeException's own message is shown as is, while other exceptions are
                // turned into text by CustomMessage.Get.
                MessageBox.Show((IWin32Window)this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show((IWin32Window)this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        #endregion

        #region method: OnSetActive
        public override bool OnSetActive()
        {
            this.DisplayTextInUpperCase();
            // Runs each time the page is entered, making Next visible and Cancel enabled before
            // setting the wizard buttons to Next.
            this.Wizard.btnNext.Visible = true;
            this.Wizard.btnCancel.Enabled = true;
            this.Wizard.SetWizardButtons(WizardButton.Next);
            return true;
        }
        #endregion

        #region method: CAWWelcome_Load
        private void CAWWelcome_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region method: StartNewWizard
        /// <summary>
        /// Starts a new arrangement wizard
        /// </summary>
        private void StartNewWizard()
        {
            // Builds the check list first, then advances; the string OnWizardNext returns is
            // dropped here.
            this.UpdateWizardCheckList();

            this.OnWizardNext();
        }
        #endregion

        #region method: IsValidData
        /// <summary>
        /// Validates data.
        /// </summary>
        private bool IsValidData()
        {
            return true;
        }

        #endregion

        #region method: OnWizardNext
        /// <summary>
        /// Proceeds to the next set of tables and button states
        /// </summary>
        public override string OnWizardNext()
        {
            // IsValidData always returns true, so this always returns base.OnWizardNext(), which
            // in WizardPage is an empty string; the fallback would name this page.
            if (this.IsValidData())
            {
                return base.OnWizardNext();
            }

            return "CAWWelcome";
        }
        #endregion

        #region method: UpdateWizardCheckList
        /// <summary>
        /// Builds the wizard check list table if it does not exist yet.
        /// </summary>
        private void UpdateWizardCheckList()
        {
            // Runs only when WizardSource has no WizardCheckList table, so a later call leaves the
            // existing table and its availability flags unchanged.
            if (!this.Wizard.WizardSource.Tables.Contains("WizardCheckList"))
            {
                DataTable dtbWarning = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetArrangementWarnings(Wizard.CustomerID, Wizard.LocationID, NORDABEXInit.CompanyID));
                DataTable dtbWizardCheckList = new DataTable("WizardCheckList");
                dtbWizardCheckList.Columns.Add("WizardPage", typeof(string));
                dtbWizardCheckList.Columns.Add("IsAvailable", typeof(bool));

                //Add rows in the order in which they need to navigate.
                DataRow dtrWizardPage = dtbWizardCheckList.NewRow();
                // Rows are added in navigation order, and the four later pages are always
                // available. This page is available only when HasWarnings is true. On the
                // StartNewWizard path PreLoadData has not set it, so it is false unless a caller
                // set the property.
                dtrWizardPage["WizardPage"] = "CAWWelcome";
                if (this.HasWarnings)
                    dtrWizardPage["IsAvailable"] = true;
                else
                    dtrWizardPage["IsAvailable"] = false;
                dtbWizardCheckList.Rows.Add(dtrWizardPage);

                dtrWizardPage = dtbWizardCheckList.NewRow();
                dtrWizardPage["WizardPage"] = "CAWSetup";
                dtrWizardPage["IsAvailable"] = true;
                dtbWizardCheckList.Rows.Add(dtrWizardPage);

                dtrWizardPage = dtbWizardCheckList.NewRow();
                dtrWizardPage["WizardPage"] = "CAWReview";
                dtrWizardPage["IsAvailable"] = true;
                dtbWizardCheckList.Rows.Add(dtrWizardPage);

                dtrWizardPage = dtbWizardCheckList.NewRow();
                dtrWizardPage["WizardPage"] = "CAWConfirmation";
                dtrWizardPage["IsAvailable"] = true;
                dtbWizardCheckList.Rows.Add(dtrWizardPage);

                dtrWizardPage = dtbWizardCheckList.NewRow();
                dtrWizardPage["WizardPage"] = "CAWFinish";
                dtrWizardPage["IsAvailable"] = true;
                dtbWizardCheckList.Rows.Add(dtrWizardPage);

                // Once the table is in WizardSource, later calls skip the whole block instead of
                // rebuilding it.
                this.Wizard.WizardSource.Tables.Add(dtbWizardCheckList);
            }
        }
        #endregion
    }
}
