/*
 * Shows a read-only summary of the arrangement held in the wizard's shared WizardSource data set,
 * and sends that data set to the remote customer service once the user ticks the confirmation box.
 * OnSetActive relabels Next as Finish, enables it only when the box is ticked, and rebuilds the
 * summary list. After that, the check box handler keeps the button in step with the box.
 * OnWizardNext creates the arrangement, writes the returned number into the first
 * CustomerArrangement row for the finish page to read, and accepts changes before moving on.
 * OnWizardBack restores the Next label.
 */
namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using NORDABEX.UMS.FWK.UI.ListBox;

    /// <summary>
    /// Summary description for CAWConfirmation.
    /// </summary>
    public class CAWConfirmation : WizardPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// When CreateTables has run, this holds an empty PaymentArrangements table with PaymentNo,
        /// DueDate and Amount columns.
        /// </summary>
        private DataTable dtbPaymentArrangements = null;
        /// <summary>
        /// The state of this box decides whether the Finish button is enabled, both on activation
        /// and whenever it changes.
        /// </summary>
        private NordabexCheckBox chkConfirm;
        /// <summary>
        /// Filled by PopulateDetails on every activation and then disabled, so it serves only as a
        /// display.
        /// </summary>
        private NordabexListBox lstDetails;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAWConfirmation"/> class.
        /// </summary>
        public CAWConfirmation()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer creates the list box and the check box with this container, so
            // disposing it releases them together.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstDetails = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.chkConfirm = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.SuspendLayout();
            //
            // lstDetails
            //
            this.lstDetails.FormattingEnabled = true;
            this.lstDetails.Location = new System.Drawing.Point(3, 2);
            this.lstDetails.Name = "lstDetails";
            this.lstDetails.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDetails.Size = new System.Drawing.Size(408, 290);
            this.lstDetails.TabIndex = 3;
            this.lstDetails.WillNotifyStateChange = true;
            //
            // chkConfirm
            //
            this.chkConfirm.AutoSize = true;
            this.chkConfirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkConfirm.Location = new System.Drawing.Point(3, 298);
            this.chkConfirm.Name = "chkConfirm";
            this.chkConfirm.Size = new System.Drawing.Size(306, 18);
            this.chkConfirm.TabIndex = 4;
            this.chkConfirm.Text = "I have reviewed the information and agree that it is correct.";
            this.chkConfirm.UseVisualStyleBackColor = true;
            this.chkConfirm.CheckedChanged += new System.EventHandler(this.chkConfirm_CheckedChanged);
            //
            // CAWConfirmation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.chkConfirm);
            this.Controls.Add(this.lstDetails);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "CAWConfirmation";
            this.Size = new System.Drawing.Size(425, 328);
            this.Load += new System.EventHandler(this.CAWConfirmation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Gets the page title.
        /// </summary>
        /// <value></value>
        public override string PageTitle
        {
            get
            {
                return "Final confirmation";
            }
        }

        /// <summary>
        /// Called when [set active].
        /// </summary>
        /// <returns></returns>
        public override bool OnSetActive()
        {
            // This page's Next commits the arrangement, so it is shown as Finish. OnWizardBack
            // puts the Next label back when the user leaves.
            this.Wizard.btnNext.Text = "Finish";
            // The button state is set again on each activation from the current box state, so a
            // box ticked on an earlier visit keeps Finish enabled.
            if (this.chkConfirm.Checked)
            {
                this.Wizard.btnNext.Enabled = true;
            }
            else
            {
                this.Wizard.btnNext.Enabled = false;
            }
            // The list is rebuilt each time the page becomes active, so changes made on earlier
            // pages show up in the summary.
            this.PopulateDetails();
            return true;
        }

        private void CAWConfirmation_Load(object sender, EventArgs e)
        {
            // The page starts with Next turned off. OnSetActive and chkConfirm_CheckedChanged turn
            // it on again only when the box is ticked.
            this.Wizard.btnNext.EnableControl(false);
        }

        /// <summary>
        /// Clears and refills the list from WizardSource. It reads only the first row of
        /// CustomerArrangement, AccountBalance and PaymentArrangements, and it returns 0 on every
        /// path that completes.
        /// </summary>
        private int PopulateDetails()
        {
            decimal decAccountBalance;
            decimal decArrangementAmount;
            int intNoOfInstallments;
            string strFrequency = "";

            this.lstDetails.Items.Clear();
            this.lstDetails.Items.Add("Account No: " + Wizard.AccountNo.ToString());
            this.lstDetails.Items.Add("Location No: " + Wizard.LocationNo.ToString());
            this.lstDetails.Items.Add("");
            this.lstDetails.Items.Add("Arrangement Date: " + Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementDate"].ToString());
            this.lstDetails.Items.Add("Arrangement Start Date: " + Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["StartDate"].ToString());
            this.lstDetails.Items.Add("Description: " + Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["Description"].ToString());
            this.lstDetails.Items.Add("");
            this.lstDetails.Items.Add("Balances for arrangement");
            for (int i = 0; i < Wizard.WizardSource.Tables["AccountService"].Rows.Count; i++)
            {
                // Column 0 of AccountService holds a flag in string form that Convert.ToBoolean
                // parses. Only rows where it is true are listed, each balance rounded to two
                // places and shown in currency format.
                if (Convert.ToBoolean(Wizard.WizardSource.Tables["AccountService"].Rows[i][0].ToString()))
                {
                    this.lstDetails.Items.Add(Wizard.WizardSource.Tables["AccountService"].Rows[i]["Service"].ToString() + " - " + Math.Round(Convert.ToDecimal(Wizard.WizardSource.Tables["AccountService"].Rows[i]["Balance"].ToString()), 2).ToString("C"));
                }
            }
            this.lstDetails.Items.Add("");

            // Both amounts are rounded to two places before the subtraction, so the remaining
            // balance is the difference of the rounded values. For example, 150.456 and 100.004
            // become 150.46 and 100.00, giving 50.46.
            decAccountBalance = Math.Round(Convert.ToDecimal(Wizard.WizardSource.Tables["AccountBalance"].Rows[0][0].ToString()), 2);
            decArrangementAmount = Math.Round(Convert.ToDecimal(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementAmount"].ToString()), 2);
            this.lstDetails.Items.Add("Account Balance: " + decAccountBalance.ToString("C"));
            this.lstDetails.Items.Add("Arrangement Amount : " + decArrangementAmount.ToString("C"));
            this.lstDetails.Items.Add("Remaining Balance : " + (decAccountBalance - decArrangementAmount).ToString("C"));
            this.lstDetails.Items.Add("");
            this.lstDetails.Items.Add("Arrangement Details:");

            intNoOfInstallments = Convert.ToInt32(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["NoOfPayments"].ToString());
            this.lstDetails.Items.Add("No of Payments: " + intNoOfInstallments.ToString());
            // Arrangements paid with the regular bill show fixed text. For all others, the
            // frequency name is looked up in the Frequency table by ArrangementFrequencyID, and
            // the first matching row is used.
            if (Convert.ToBoolean(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["IsDueWithRegularBill"].ToString()))
            {
                strFrequency = "Due With Regular Bill";
            }
            else
            {
                strFrequency = Wizard.WizardSource.Tables["Frequency"].Select(@"ArrangementFrequencyID = " +
                    Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementFrequencyID"].ToString())[0]["Frequency"].ToString();
            }
            this.lstDetails.Items.Add("Frequency :" + strFrequency);
            // The payment amount is the total divided by the number of payments, rounded half away
            // from zero. For example, 0.25 over 2 payments gives 0.125, which shows as 0.13 rather
            // than the 0.12 that default banker's rounding would give.
            this.lstDetails.Items.Add("Payment Amount : " + Math.Round((decArrangementAmount / intNoOfInstallments), 2, MidpointRounding.AwayFromZero).ToString("C"));
            this.lstDetails.Items.Add("");
            // The first due date is shown as stored in the first PaymentArrangements row, with no
            // date formatting.
            this.lstDetails.Items.Add("1st Payment Due On :" + Wizard.WizardSource.Tables["PaymentArrangements"].Rows[0]["DueDate"].ToString());
            lstDetails.EnableControl(false);

            return 0;
        }

        private void CreateTables()
        {
            this.dtbPaymentArrangements = new DataTable("PaymentArrangements");
            this.dtbPaymentArrangements.Columns.Add("PaymentNo", typeof(int));
            this.dtbPaymentArrangements.Columns.Add("DueDate", typeof(string));
            this.dtbPaymentArrangements.Columns.Add("Amount", typeof(decimal));
        }

        /// <summary>
        /// Called when [wizard back].
        /// </summary>
        /// <returns></returns>
        protected internal override string OnWizardBack()
        {
            this.Wizard.btnNext.Text = "Next";
            return base.OnWizardBack();
        }

        /// <summary>
        /// Called when [wizard next].
        /// </summary>
        /// <returns></returns>
        public override string OnWizardNext()
        {
            // Only a ticked box commits the arrangement. Otherwise the method returns its own page
            // name instead of the base result, and nothing is sent.
            if (this.chkConfirm.Checked)
            {
                // The whole WizardSource data set is serialized with GetXml and sent in one remote
                // call. The string that comes back is the new arrangement number.
                string strArrangementNo = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.CreateCustomerArrangement(Wizard.WizardSource.GetXml()));
                // CAWFinish reads this column on Load to show the number. AcceptChanges then marks
                // every row in the data set as unchanged.
                Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementNo"] = strArrangementNo;
                Wizard.WizardSource.AcceptChanges();
                return base.OnWizardNext();
            }
            else
            {
                return "CAWConfirmation";
            }
        }

        /// <summary>
        /// Keeps the Finish button's enabled state equal to the box state after each change.
        /// </summary>
        private void chkConfirm_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkConfirm.Checked)
            {
                this.Wizard.btnNext.Enabled = false;
            }
            else
            {
                this.Wizard.btnNext.Enabled = true;
            }
        }
    }
}
