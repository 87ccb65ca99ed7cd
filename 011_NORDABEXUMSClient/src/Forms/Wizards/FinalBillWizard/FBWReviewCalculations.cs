/*
 * Runs the review step of the final bill wizard. On activation it saves what earlier pages
 * collected (billing address, deposits and contracts, completed work orders), persists the final
 * bill flags, starts a server-side calculation, waits for it, and lists the resulting transactions
 * in the grid with the balance and totals. The shared WizardSource data set carries state between
 * pages. dsFinalBill, the per-step parameter tables and primaryTranMasterID carry state between
 * this page's calculation, review and post steps. Next validates the page and posts the bill, then
 * prints either the error report or the statement. Back, Cancel and reload first delete the
 * calculated transactions and save the final bill flags through the cancel path, so the next visit
 * calculates from scratch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Client.Forms.Wizards;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    using ReportList = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
    using ReportModeType = NORDABEX.UMS.Shared.Models.Reports.ReportView;
    using UMSActionKey = NORDABEX.UMS.FWK.UI.AccessPermission;

    /// <summary>
    /// The page indexes WizardSource tables and rows directly: ServiceData row 0, WizardCheckList
    /// rows 3 to 5, NextCustomer row 0, MiscFeeDetails and CalculationData. A missing table or row
    /// surfaces as an exception, which the surrounding catch blocks turn into a message box or a
    /// zero result.
    /// </summary>
    public class FBWReviewCalculations : WizardPage
    {
        /// <summary>
        /// The bill status, transaction types and deposit types the final bill's limits name; the
        /// numbers are the ones GetTransactionLimits and the final bill form pass for the same lists.
        /// </summary>
        private enum BillStatus
        {
            PostBill = 3
        }

        private enum TranType
        {
            Payment = 4,
            Charge1 = 3,
            Charges = 28,
            Charge = 29,
            Adjustment = 2,
            Charges2 = 33,
            WriteOffAdj = 7,
            FinalBill = 6
        }

        private enum DepositTranMasterType
        {
            OtherDeposit = 6,
            UtilityDeposit = 2
        }

        private NordabexGroupBox grpCalculations;
        private NordabexLblDatePickerControl ldpDueDate;
        private NordabexLblCurTxtGrp ltgBalanceBeforeBill;
        private NordabexDataGridBaseEx grdCalculation;
        private NordabexButtonBase btnEdit;
        private NordabexButtonBase btnReCalculate;
        private NordabexCheckBox chkConfirmFBAmt;
        private NordabexLblCurTxtGrp ltgFinalBillAmt;
        private NordabexLblCurTxtGrp ltgFinalBillTotal;
        private NordabexLabel lblClickNextPost;
        private IContainer components;

        private DataTable dtbRate = new DataTable();
        private DataTable dtbFinalBillUtilities = new DataTable();
        /// <summary>
        /// Holds the utilities as they were before this page changed them. GetFinalBillInfo stores
        /// it in WizardSource as FinalBillUtilities the first time a calculation runs. The cancel
        /// path later sends those rows back with their original IsFinalBill values.
        /// </summary>
        private DataTable dtbFinalBillRevert = new DataTable();
        private DataTable dtbFromToDate = new DataTable("tblStatement");
        /// <summary>
        /// Holds the parameter tables for one calculation step. GetFinalBillInfo adds
        /// FinalBillUtilities to it, and ProcessFinalBill removes every table before rebuilding the
        /// set. ProcessCalculation clears its rows in a finally block after each step, whether the
        /// step succeeded or not.
        /// </summary>
        private DataSet dsFinalBill = new DataSet();
        private DataTable dtbBillType;
        private DataTable dtbBillProcessAction;
        /// <summary>
        /// Most of these tables are recreated by CreateTables or CreateTablesForReview on every
        /// step, so each Get… helper adds exactly one row. dtbTranMaster and dtbTrans are
        /// different: they keep the last review result from ListCalculationsOnGrid and tell
        /// DeleteCalculateTransaction which transactions to remove. dtbBillStatus is set by
        /// PopulateFinalBillData.
        /// </summary>
        private DataTable dtbTransactionDate, dtbStatementDueDate, dtbGeneral, dtbTranType, dtbGLentry, dtbAccountNo, dtbLocationNo, dtbCustomer, dtbLocation, dtbSession, dtbAltered, dtbCompany, dtbBillStatus, dtbTrans, dtbTranMaster;
        private DataTable dtbContract = new DataTable();

        private NordabexReportBaseForm objReportBase;

        // Variable declaration
        private int intSession = 0;
        private DateTime dtMoveOutDate;
        private int intTranMasterID = 0;
        /// <summary>
        /// Selects the branch in GetFinalBillInfo. False flags the fetched utilities as
        /// final-billed. True sends back the saved FinalBillUtilities snapshot with IsFinalBill
        /// from before the calculation. OnSetActive resets it to false; Back, Cancel and
        /// PreLoadData set it to true before calling Save.
        /// </summary>
        private bool blnFinalBillCancel = false;
        /// <summary>
        /// Set when the page becomes active and cleared after posting or undoing. PreLoadData uses
        /// it so the undo (delete transactions, save the cancel flags) runs at most once per
        /// activation.
        /// </summary>
        private bool blnIsInReviewCalculation = false;
        /// <summary>
        /// Set on the first Back click and never reset here. From then on CheckUpdates keeps the
        /// finalBill table in WizardSource instead of removing it.
        /// </summary>
        private bool blnIsBackClicked = false;
        private NordabexLblDatePickerControl ldpStatementOptionalDate;
        private DataTable dtbStatementOptionalDate;
        private NordabexCheckBox chkDeleteRecurringPaymentDetails;
        private NordabexLabel lblHasMultipleCurrentOrWaitingLocations;
        /// <summary>
        /// Reused holder for the value that SetParams writes into each report parameter. A new
        /// instance is created for every parameter it fills.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        /// <summary>
        /// Stays -1 while neither the property nor the company has a preferred statement date
        /// setting. BindControls then falls back to today for the due date.
        /// </summary>
        private int intPreferredDateID = -1;
        /// <summary>
        /// ID returned by the first work order completion or misc fee transaction saved during a
        /// calculation. It is written as PrimaryTranMasterID into later work orders, misc fees and
        /// the TranDate table of ProcessFinalBill. DeleteCalculateTransaction resets it, so each
        /// recalculation starts a new chain.
        /// </summary>
        private long? primaryTranMasterID = null;

        public FBWReviewCalculations()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container, and with it the components that were created with
        /// this.components as their owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Edit, Re-Calculate and the confirm checkbox start disabled, and only
        /// calculation results in ListCalculationsOnGrid enable them. The recurring payment
        /// checkbox and the AutoPay label share one location, and CheckRecurringPaymentDetails
        /// shows only one of them. The designer's fixed picker values are overwritten in
        /// OnSetActive and BindControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCalculations = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkDeleteRecurringPaymentDetails = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpStatementOptionalDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grdCalculation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnEdit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnReCalculate = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkConfirmFBAmt = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgFinalBillAmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgFinalBillTotal = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgBalanceBeforeBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.lblHasMultipleCurrentOrWaitingLocations = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblClickNextPost = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpCalculations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCalculation)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCalculations
            // 
            this.grpCalculations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCalculations.Controls.Add(this.chkDeleteRecurringPaymentDetails);
            this.grpCalculations.Controls.Add(this.ldpStatementOptionalDate);
            this.grpCalculations.Controls.Add(this.ldpDueDate);
            this.grpCalculations.Controls.Add(this.grdCalculation);
            this.grpCalculations.Controls.Add(this.btnEdit);
            this.grpCalculations.Controls.Add(this.btnReCalculate);
            this.grpCalculations.Controls.Add(this.chkConfirmFBAmt);
            this.grpCalculations.Controls.Add(this.ltgFinalBillAmt);
            this.grpCalculations.Controls.Add(this.ltgFinalBillTotal);
            this.grpCalculations.Controls.Add(this.ltgBalanceBeforeBill);
            this.grpCalculations.Controls.Add(this.lblHasMultipleCurrentOrWaitingLocations);
            this.grpCalculations.Location = new System.Drawing.Point(10, 2);
            this.grpCalculations.Name = "grpCalculations";
            this.grpCalculations.Size = new System.Drawing.Size(430, 296);
            this.grpCalculations.TabIndex = 0;
            this.grpCalculations.TabStop = false;
            this.grpCalculations.Tag = "grpCalculations";
            this.grpCalculations.Text = "Calculations";
            // 
            // chkDeleteRecurringPaymentDetails
            // 
            this.chkDeleteRecurringPaymentDetails.AutoSize = true;
            this.chkDeleteRecurringPaymentDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDeleteRecurringPaymentDetails.Location = new System.Drawing.Point(10, 249);
            this.chkDeleteRecurringPaymentDetails.Name = "chkDeleteRecurringPaymentDetails";
            this.chkDeleteRecurringPaymentDetails.Size = new System.Drawing.Size(192, 18);
            this.chkDeleteRecurringPaymentDetails.TabIndex = 7;
            this.chkDeleteRecurringPaymentDetails.Text = "Remove recurring payment details";
            this.chkDeleteRecurringPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // ldpStatementOptionalDate
            // 
            this.ldpStatementOptionalDate.DatePickerValue = new System.DateTime(2007, 6, 7, 14, 27, 35, 571);
            this.ldpStatementOptionalDate.LabelText = "Optional Date";
            this.ldpStatementOptionalDate.Location = new System.Drawing.Point(118, 20);
            this.ldpStatementOptionalDate.Name = "ldpStatementOptionalDate";
            this.ldpStatementOptionalDate.Operator = ((NORDABEX.UMS.FWK.UI.ValidationCompareOperator)(218));
            this.ldpStatementOptionalDate.Size = new System.Drawing.Size(85, 36);
            this.ldpStatementOptionalDate.TabIndex = 1;
            this.ldpStatementOptionalDate.Tag = "ldpStatementOptionalDate";
            // 
            // ldpDueDate
            // 
            this.ldpDueDate.DatePickerValue = new System.DateTime(2007, 6, 7, 14, 27, 35, 571);
            this.ldpDueDate.LabelText = "Due Date";
            this.ldpDueDate.Location = new System.Drawing.Point(10, 20);
            this.ldpDueDate.Name = "ldpDueDate";
            this.ldpDueDate.Operator = ((NORDABEX.UMS.FWK.UI.ValidationCompareOperator)(218));
            this.ldpDueDate.Size = new System.Drawing.Size(85, 36);
            this.ldpDueDate.TabIndex = 0;
            this.ldpDueDate.Tag = "ldpStatementDueDate";
            // 
            // grdCalculation
            // 
            this.grdCalculation.DataMember = "";
            this.grdCalculation.HeaderKey = "FBWReviewCalculations.grdCalculation";
            this.grdCalculation.Location = new System.Drawing.Point(10, 66);
            this.grdCalculation.Name = "grdCalculation";
            this.grdCalculation.ParentElement = null;
            this.grdCalculation.Size = new System.Drawing.Size(425, 135);
            this.grdCalculation.TabIndex = 3;
            this.grdCalculation.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdCalculation_EnterKeyPress);
            this.grdCalculation.GridDoubleClick += new System.EventHandler(this.grdCalculation_GridDoubleClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(10, 220);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ParentElement = null;
            this.btnEdit.SelectNextWhenDisabled = true;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Tag = "mnuEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnReCalculate
            // 
            this.btnReCalculate.Enabled = false;
            this.btnReCalculate.Location = new System.Drawing.Point(95, 220);
            this.btnReCalculate.Name = "btnReCalculate";
            this.btnReCalculate.ParentElement = null;
            this.btnReCalculate.SelectNextWhenDisabled = true;
            this.btnReCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnReCalculate.TabIndex = 5;
            this.btnReCalculate.Tag = "btnReCalculate";
            this.btnReCalculate.Text = "&Re-Calculate";
            this.btnReCalculate.Click += new System.EventHandler(this.btnReCalculate_Click);
            // 
            // chkConfirmFBAmt
            // 
            this.chkConfirmFBAmt.AutoSize = true;
            this.chkConfirmFBAmt.Enabled = false;
            this.chkConfirmFBAmt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkConfirmFBAmt.Location = new System.Drawing.Point(10, 273);
            this.chkConfirmFBAmt.Name = "chkConfirmFBAmt";
            this.chkConfirmFBAmt.Size = new System.Drawing.Size(245, 18);
            this.chkConfirmFBAmt.TabIndex = 8;
            this.chkConfirmFBAmt.Tag = "lblFinalBillConfirm";
            this.chkConfirmFBAmt.Text = "Confirm the final bill amount before continuing";
            this.chkConfirmFBAmt.UseVisualStyleBackColor = false;
            this.chkConfirmFBAmt.Click += new System.EventHandler(this.chkConfirmFBAmt_Click);
            // 
            // ltgFinalBillAmt
            // 
            this.ltgFinalBillAmt.LabelText = "Final charges";
            this.ltgFinalBillAmt.Location = new System.Drawing.Point(289, 207);
            this.ltgFinalBillAmt.Name = "ltgFinalBillAmt";
            this.ltgFinalBillAmt.Precision = ((byte)(15));
            this.ltgFinalBillAmt.Scale = ((byte)(2));
            this.ltgFinalBillAmt.Size = new System.Drawing.Size(125, 36);
            this.ltgFinalBillAmt.TabIndex = 6;
            this.ltgFinalBillAmt.Tag = "ltgFinalBillAmount";
            this.ltgFinalBillAmt.TextBoxReadOnly = true;
            // 
            // ltgFinalBillTotal
            // 
            this.ltgFinalBillTotal.LabelText = "Final bill total";
            this.ltgFinalBillTotal.Location = new System.Drawing.Point(289, 252);
            this.ltgFinalBillTotal.Name = "ltgFinalBillTotal";
            this.ltgFinalBillTotal.Precision = ((byte)(15));
            this.ltgFinalBillTotal.Scale = ((byte)(2));
            this.ltgFinalBillTotal.Size = new System.Drawing.Size(125, 36);
            this.ltgFinalBillTotal.TabIndex = 7;
            this.ltgFinalBillTotal.Tag = "ltgFinalBillTtl";
            this.ltgFinalBillTotal.TextBoxReadOnly = true;
            // 
            // ltgBalanceBeforeBill
            // 
            this.ltgBalanceBeforeBill.LabelText = "Balance Before Bill";
            this.ltgBalanceBeforeBill.Location = new System.Drawing.Point(289, 20);
            this.ltgBalanceBeforeBill.Name = "ltgBalanceBeforeBill";
            this.ltgBalanceBeforeBill.Precision = ((byte)(15));
            this.ltgBalanceBeforeBill.Scale = ((byte)(2));
            this.ltgBalanceBeforeBill.Size = new System.Drawing.Size(125, 36);
            this.ltgBalanceBeforeBill.TabIndex = 2;
            this.ltgBalanceBeforeBill.Tag = "ltgBalanceBeforeBill";
            this.ltgBalanceBeforeBill.TextBoxReadOnly = true;
            // 
            // lblHasMultipleCurrentOrWaitingLocations
            // 
            this.lblHasMultipleCurrentOrWaitingLocations.IsLabelFromResource = true;
            this.lblHasMultipleCurrentOrWaitingLocations.Location = new System.Drawing.Point(10, 249);
            this.lblHasMultipleCurrentOrWaitingLocations.Name = "lblHasMultipleCurrentOrWaitingLocations";
            this.lblHasMultipleCurrentOrWaitingLocations.Size = new System.Drawing.Size(245, 13);
            this.lblHasMultipleCurrentOrWaitingLocations.TabIndex = 7;
            this.lblHasMultipleCurrentOrWaitingLocations.Tag = "lblHasMultipleCurrentOrWaitingLocations";
            this.lblHasMultipleCurrentOrWaitingLocations.Text = "This customer has other active AutoPay accounts.";
            this.lblHasMultipleCurrentOrWaitingLocations.Visible = false;
            // 
            // lblClickNextPost
            // 
            this.lblClickNextPost.IsLabelFromResource = true;
            this.lblClickNextPost.Location = new System.Drawing.Point(10, 305);
            this.lblClickNextPost.Name = "lblClickNextPost";
            this.lblClickNextPost.Size = new System.Drawing.Size(334, 13);
            this.lblClickNextPost.TabIndex = 1;
            this.lblClickNextPost.Tag = "lblClickNextPost";
            this.lblClickNextPost.Text = "Clicking Next will post the charges and display the final bill for printing.";
            // 
            // FBWReviewCalculations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grpCalculations);
            this.Controls.Add(this.lblClickNextPost);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "FBWReviewCalculations";
            this.Size = new System.Drawing.Size(425, 328);
            this.Load += new System.EventHandler(this.FBWReviewCalculations_Load);
            this.grpCalculations.ResumeLayout(false);
            this.grpCalculations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCalculation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override string PageTitle => "Review Calculations";

        /// <summary>
        /// The getter drops the time part, so comparisons and the bill date use whole days even
        /// when a time was stored.
        /// </summary>
        private DateTime MoveOutDate {
            get { return dtMoveOutDate.Date; }
            set { dtMoveOutDate = value; }
        }

        /// <summary>
        /// Read fresh on every access from ServiceData row 0 and cut to the date. It throws if the
        /// table or row is missing.
        /// </summary>
        private DateTime TransactionDate => Convert.ToDateTime(Wizard.WizardSource.Tables["ServiceData"].Rows[0]["TransactionDate"]).Date;

        /// <summary>
        /// Set to the first TranMaster row of the last review listing.
        /// </summary>
        private int TranMasterID {
            get { return this.intTranMasterID; }
            set { this.intTranMasterID = value; }
        }

        /// <summary>
        /// Created on first use and then reused for every report this page prints: the calculation
        /// error report, the posting error report and the statement.
        /// </summary>
        protected NordabexReportBaseForm ReportBase
        {
            get
            {
                if (objReportBase == null)
                {
                    objReportBase = new NordabexReportBaseForm(true);
                }
                return objReportBase;
            }
            set { objReportBase = value; }
        }

        // Save Changes to Database
        private int SavePreviousFormDetails()
        {
            // Runs in a fixed order: address, deposits and contracts, then work orders. Only a
            // result of 90002 stops the sequence. Any other nonzero code from a step, such as 1
            // after an unexpected exception whose message was already shown, is ignored and the
            // next step still runs.
            if (this.SaveCustomerBillingAddress() == 90002)
            {
                return 90002;
            }

            if (this.SaveDepositsAndContracts() == 90002)
            {
                return 90002;
            }
            // WizardCheckList row 4 gates work order saving. SaveWorkOrders checks the same flag
            // again before fetching the grids.
            if (Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"]))
            {

                if (this.SaveWorkOrders() == 90002)
                {
                    return 90002;
                }
            }

            return 0;
        }

        /// <summary>
        /// Save Billing Address
        /// </summary>
        private int SaveCustomerBillingAddress()
        {
            // The table is copied into a fresh DataSet because a DataTable can belong to only one
            // DataSet, and the original stays in WizardSource until the edit succeeds.
            DataSet dsAddress = new DataSet();
            try
            {
                if (Wizard.WizardSource.Tables.Contains("CustomerAddress"))
                {
                    DataTable dtb = Wizard.WizardSource.Tables["CustomerAddress"].Copy();
                    dsAddress.Tables.Add(dtb);
                    var strXml = dsAddress.GetXml();
                    RemoteObjects.Invoke<ICustomer>(objCustomer => objCustomer.CustomerAddressEdit(strXml));
                    // Removed only after the remote edit returns. A later activation therefore
                    // does not resend the same address, while a failed edit leaves the table in
                    // place for the next attempt.
                    Wizard.WizardSource.Tables.Remove("CustomerAddress");
                }
                return 0;

            }
            catch (FacadeException fe)
            {
                // Returns the facade's own error code. This is the only route by which 90002
                // reaches SavePreviousFormDetails and aborts the calculation.
                System.Windows.Forms.MessageBox.Show(Wizard, fe.Message, Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return fe.ErrorCode;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return 1;
            }
        }

        /// <summary>
        /// Save Payment
        /// </summary>
        private int SaveDepositsAndContracts()
        {
            // Sends a copy of the finalBill table from the deposits page as XML to
            // ContractFinalMethod. Unlike the address, the table stays in WizardSource, so every
            // activation sends it again. Without a finalBill table nothing is sent and 0 is
            // returned.
            DataSet dsDeposit = new DataSet();

            try
            {
                if (Wizard.WizardSource.Tables.Contains("finalBill"))
                {
                    if (dsDeposit.Tables.Contains(Wizard.WizardSource.Tables["finalBill"].TableName))
                    {
                        dsDeposit.Tables.Remove(Wizard.WizardSource.Tables["finalBill"].TableName);
                    }
                    dsDeposit.Tables.Add(Wizard.WizardSource.Tables["finalBill"].Copy());
                    var xml = dsDeposit.GetXml();
                    if (xml != string.Empty)
                    {
                        RemoteObjects.Invoke<IBilling>(objBilling => objBilling.ContractFinalMethod(xml));
                    }
                }
                return 0;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return fe.ErrorCode;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return 1;
            }
        }

        /// <summary>
        /// Get the search xml for work order
        /// </summary>
        /// <returns></returns>
        private string GetSearchXMLforWorkOrder()
        {
            // Builds the work order search request: FilterBy 2 with the location number,
            // AdditionalFilterBy 1 with the account number, and the company ID, all as child
            // elements of SearchWorkOrder.
            var xDoc = new System.Xml.XmlDocument();
            xDoc.LoadXml("<SearchWorkOrder></SearchWorkOrder>");
            var xRoot = xDoc.DocumentElement;

            var xElem1 = (XmlElement)xDoc.CreateNode(XmlNodeType.Element, "FilterBy", null);
            xElem1.InnerText = "2";
            xRoot.AppendChild(xElem1);

            string strFilterText = string.Empty;
            strFilterText = Wizard.LocationNo;
            // Single quotes are doubled before the text is placed in the XML, so a location number
            // containing O'Neil is sent as O''Neil.
            strFilterText = strFilterText.Replace("'", "''");

            xElem1 = (XmlElement)xDoc.CreateNode(XmlNodeType.Element, "FilterText", null);
            xElem1.InnerText = strFilterText;
            xRoot.AppendChild(xElem1);

            xElem1 = (XmlElement)xDoc.CreateNode(XmlNodeType.Element, "AdditionalFilterBy", null);
            xElem1.InnerText = "1";
            xRoot.AppendChild(xElem1);

            strFilterText = Wizard.AccountNo;
            strFilterText = strFilterText.Replace("'", "''");

            xElem1 = (XmlElement)xDoc.CreateNode(XmlNodeType.Element, "AdditionalFilterText", null);
            xElem1.InnerText = strFilterText;
            xRoot.AppendChild(xElem1);

            xElem1 = (XmlElement)xDoc.CreateNode(XmlNodeType.Element, "CompanyID", null);
            xElem1.InnerText = Wizard.CompanyID.ToString();

            xRoot.AppendChild(xElem1);

            return xDoc.OuterXml;
        }

        /// <summary>
        /// Save Work Orders Maintenance
        /// </summary>
        private int SaveWorkOrders()
        {
            if (Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"]))
            {
                // Fetches the open work orders and their details only when neither grid table is
                // already in WizardSource. Tables left by the work orders page are used as they
                // are.
                if (!Wizard.WizardSource.Tables.Contains("OpenWorkOrderGrd") && !Wizard.WizardSource.Tables.Contains("WorkOrderDtlsGrd"))
                {
                    string strSearch = this.GetSearchXMLforWorkOrder();
                    var dtOpenWorkOrders = RemoteObjects.Invoke<IWorkOrder, DataTable>(objWorkOrder => objWorkOrder.ListWorkOrders(strSearch));
                    var dtWorkOrdersDtls = RemoteObjects.Invoke<IWorkOrder, DataTable>(objWorkOrder => objWorkOrder.FetchAllWorkOrderList(Wizard.CompanyID, Wizard.CustomerID));
                    dtOpenWorkOrders.TableName = "OpenWorkOrderGrd";
                    dtWorkOrdersDtls.TableName = "WorkOrderDtlsGrd";
                    Wizard.WizardSource.Tables.Add(dtOpenWorkOrders);
                    Wizard.WizardSource.Tables.Add(dtWorkOrdersDtls);
                }
            }

            // Completion needs the two grid tables and the WorkOrderData entered by the user. If
            // any is missing, the method returns 0 without sending anything.
            if (Wizard.WizardSource.Tables.Contains("OpenWorkOrderGrd") && Wizard.WizardSource.Tables.Contains("WorkOrderDtlsGrd") && Wizard.WizardSource.Tables.Contains("WorkOrderData"))
            {
                MoveOutDate = Convert.ToDateTime(Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"]).Date;

                var dtOpen = new DataTable();
                var dtDtls = Wizard.WizardSource.Tables["WorkOrderDtlsGrd"].Clone();
                DataSet ds = new DataSet();

                try
                {
                    // Each open work order is completed by its own remote call. The loop reuses
                    // dtOpen, dtDtls and ds, so names and contents from the previous iteration
                    // must be cleared or replaced before the next send.
                    for (int intRec = 0; intRec < Wizard.WizardSource.Tables["OpenWorkOrderGrd"].Rows.Count; intRec++)
                    {
                        dtOpen.Rows.Clear();
                        dtDtls.Rows.Clear();

                        var intWorkOrderID = Convert.ToInt32(Wizard.WizardSource.Tables["OpenWorkOrderGrd"].Rows[intRec]["WorkOrderID"]);
                        dtOpen = RemoteObjects.Invoke<IWorkOrder, DataTable>(objWorkOrder => objWorkOrder.FetchWorkOrder(intWorkOrderID));

                        // Keeps only the first row the fetch returned. Rows are removed from the
                        // end downward so the remaining indexes stay valid; with 3 rows, indexes 2
                        // and then 1 are removed.
                        if (dtOpen.Rows.Count > 1)
                        {
                            for (int intDtl = dtOpen.Rows.Count - 1; intDtl >= 1; intDtl--)
                            {
                                dtOpen.Rows.RemoveAt(intDtl);
                            }
                            dtOpen.AcceptChanges();
                        }

                        // Collects this work order's task rows from the details grid. dtDtls was
                        // cloned from that grid, so ImportRow copies every column.
                        var dtrMaint = Wizard.WizardSource.Tables["WorkOrderDtlsGrd"].Select("WorkOrderID = " + intWorkOrderID.ToString());
                        for (int intMaint = 0; intMaint < dtrMaint.Length; intMaint++)
                        {
                            var row = dtrMaint[intMaint];
                            dtDtls.ImportRow(row);
                        }

                        if (!dtDtls.Columns.Contains("Mode"))
                        {
                            dtDtls.Columns.Add("Mode", typeof(System.Int32));
                        }

                        // Drops repeated detail IDs while keeping the first occurrence. Task rows
                        // 5, 5 and 7 become 5 and 7, so no task is sent twice.
                        var dtbtemp = dtDtls.Clone();
                        foreach (DataRow dtr in dtDtls.Rows)
                        {
                            if (dtbtemp.Select("WorkOrderDetailID = " + dtr["WorkOrderDetailID"].ToString()).Length == 0)
                            {
                                dtbtemp.ImportRow(dtr);
                            }
                        }

                        dtDtls.Rows.Clear();
                        dtDtls = dtbtemp.Copy();

                        int intMaintRow = dtDtls.Rows.Count;
                        // Every task is sent closed (IsOpen false) with Mode 2.
                        for (int intRow = 0; intRow < intMaintRow; intRow++)
                        {
                            dtDtls.Rows[intRow]["IsOpen"] = false;
                            dtDtls.Rows[intRow]["Mode"] = 2;
                        }

                        if (dtOpen.Rows.Count > 0)
                        {
                            // Sets CustomerID to 0 when the work order has no account number. A
                            // nonzero wizard customer then overrides that, so the wizard's
                            // customer wins whenever it is set.
                            if (dtOpen.Rows[0]["AccountNo"].Equals(string.Empty))
                            {
                                dtOpen.Rows[0]["CustomerID"] = 0;
                            }
                            if (Wizard.CustomerID != 0)
                            {
                                dtOpen.Rows[0]["CustomerID"] = Wizard.CustomerID;
                            }
                            // The completion date and time come from separate fields. A
                            // CompleteDate of day D at midnight plus a CompleteTime of 14:30 gives
                            // day D at 14:30.
                            DateTime objDate = Convert.ToDateTime(Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompleteDate"]).Date;
                            DateTime objTime = Convert.ToDateTime(Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompleteTime"]);
                            objDate = objDate.Add(objTime.TimeOfDay);

                            if (!dtOpen.Columns.Contains("TranDate"))
                            {
                                dtOpen.Columns.Add("TranDate", typeof(System.DateTime));
                            }

                            dtOpen.Rows[0]["DateComplete"] = objDate;
                            // The transaction date is whichever is earlier, the move-out date or
                            // the completion day. With a move-out on the 5th and completion on the
                            // 8th, the work order is dated the 5th.
                            dtOpen.Rows[0]["TranDate"] = (this.MoveOutDate < objDate.Date) ? this.MoveOutDate : objDate.Date;
                            dtOpen.Rows[0]["ServiceOrderStatusID"] = 2;
                            dtOpen.Rows[0]["closeComment"] = Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompletionNote"].ToString();

                            // SessionID, Mode and PrimaryTranMasterID are added only when the
                            // fetched table lacks them, so assigning the row values cannot fail on
                            // a missing column.
                            if (!dtOpen.Columns.Contains("SessionID"))
                            {
                                dtOpen.Columns.Add("SessionID", typeof(System.Int32));
                            }
                            dtOpen.Rows[0]["SessionID"] = NORDABEXInit.SessionID;

                            if (!dtOpen.Columns.Contains("Mode"))
                            {
                                dtOpen.Columns.Add("Mode", typeof(System.Int32));
                            }
                            dtOpen.Rows[0]["Mode"] = 2;

                            // For the Post Calculation
                            if (!dtOpen.Columns.Contains("PrimaryTranMasterID"))
                            {
                                dtOpen.Columns.Add("PrimaryTranMasterID", typeof(long));
                            }
                            if (primaryTranMasterID.HasValue)
                            {
                                dtOpen.Rows[0]["PrimaryTranMasterID"] = primaryTranMasterID.Value;
                            }



                            dtOpen.TableName = "WorkOrders";
                            dtDtls.TableName = "WorkOrderTasks";
                            // Removes the tables the previous iteration added. Adding a second
                            // table with the same name would throw.
                            if (ds.Tables.Contains("WorkOrders"))
                            {
                                ds.Tables.Remove("WorkOrders");
                            }
                            if (ds.Tables.Contains("WorkOrderTasks"))
                            {
                                ds.Tables.Remove("WorkOrderTasks");
                            }
                            ds.Tables.Add(dtDtls);
                            ds.Tables.Add(dtOpen);
                            var strWorkOrderXml = ds.GetXml();
                            // The first positive ID returned here becomes primaryTranMasterID.
                            // Later work orders in the same loop and the misc fee transaction are
                            // then linked to it.
                            var result = RemoteObjects.Invoke<IWorkOrder, long>(objWorkOrder => objWorkOrder.CompleteWorkOrder(strWorkOrderXml));

                            // For the Post Calculation
                            if ((result > 0) && (!primaryTranMasterID.HasValue))
                                primaryTranMasterID = result;


                        }
                    }
                    // The grid tables are removed once all work orders are sent. The next
                    // activation refetches them only if checklist row 4 is still set.
                    if (Wizard.WizardSource.Tables.Contains("OpenWorkOrderGrd"))
                    {
                        Wizard.WizardSource.Tables.Remove("OpenWorkOrderGrd");
                    }

                    if (Wizard.WizardSource.Tables.Contains("WorkOrderDtlsGrd"))
                    {
                        Wizard.WizardSource.Tables.Remove("WorkOrderDtlsGrd");
                    }
                    return 0;
                }
                catch (FacadeException fe)
                {
                    // On a failure, the work orders completed before it stay completed and the
                    // grid tables stay in WizardSource.
                    MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return fe.ErrorCode;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return 1;
                }

            }

            return 0;



        }

        // Bind Controls
        private void BindControls()
        {
            // Bind the Controls' Data


            if (!Wizard.WizardSource.Tables.Contains("CalculationData"))
            {
                // CalculationData is created once per wizard run with zero amounts and no due
                // date. DataBindingManager then links its columns to the controls in
                // grpCalculations. Binding happens only here, so later activations reuse the same
                // row and bindings.
                var dt = new DataTable("CalculationData");
                dt.Columns.Add("DueDate", typeof(System.DateTime));
                dt.Columns.Add("BalanceBeforeBill", typeof(System.Decimal));
                dt.Columns.Add("FinalBillAmt", typeof(System.Decimal));
                dt.Columns.Add("FinalBillTotal", typeof(System.Decimal));
                DataRow row = dt.NewRow();
                row["BalanceBeforeBill"] = 0.00M;
                row["FinalBillAmt"] = 0.00M;
                row["FinalBillTotal"] = 0.00M;
                dt.Rows.Add(row);
                Wizard.WizardSource.Tables.Add(dt);
                DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CalculationData"], grpCalculations);
            }

            intPreferredDateID = -1;
            // Today is the default due date before any preferred date setting is looked up.
            ldpDueDate.DatePickerValue = DateTime.Today;

            // Get the preferred date
            if (Wizard.PropertyID > 0)
            {
                // With a property set, its community preferred date setting is tried first. A
                // value other than -1 is turned into a concrete due date relative to the
                // transaction date.
                intPreferredDateID = RemoteObjects.Invoke<IProperty, int>(objProperty => objProperty.GetCommunityPreferredDate(Wizard.PropertyID, 1));
                if (intPreferredDateID != -1)
                {
                    ldpDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, TransactionDate));
                }
            }

            if (intPreferredDateID == -1)
            {
                // Falls back to the company's preferred date setting when the property has none or
                // no property is set.
                intPreferredDateID = RemoteObjects.Invoke<ICompany, int>(objCompany => objCompany.GetCompanyPreferredDate(NORDABEXInit.CompanyID, 1));
                if (intPreferredDateID != -1)
                {
                    ldpDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, TransactionDate));
                }
            }

            // With no setting found the due date becomes today, which IsValidData rejects unless
            // the transaction date is earlier than today. Otherwise the computed picker date is
            // stored.
            if (intPreferredDateID == -1)
            {
                Wizard.WizardSource.Tables["CalculationData"].Rows[0]["DueDate"] = DateTime.Today.Date;
            }
            else
            {
                Wizard.WizardSource.Tables["CalculationData"].Rows[0]["DueDate"] = ldpDueDate.DatePickerValue.Date;
            }

        }
        /// <summary>
        /// Set active of the review calculation screen
        /// </summary>
        /// <returns></returns>
        public override bool OnSetActive()
        {
            // Clear Errors
            Wizard.ClearError(this.grpCalculations);
            Wizard.ClearError(this.chkConfirmFBAmt);
            Wizard.ClearError(this.ldpDueDate);
            // Every activation starts unconfirmed and outside the cancel path. Leaving the page,
            // by any path, undoes this activation's calculation.
            this.chkConfirmFBAmt.Checked = false;
            this.blnFinalBillCancel = false;
            this.blnIsInReviewCalculation = true;
            // set statement optional date beside the due date
            this.ldpStatementOptionalDate.DatePickerValue = DateTime.Today;
            // Result 0 means the page is shown, with the buttons chosen next. Result 90002 comes
            // from a failed save of an earlier page: the wizard data is reloaded and the page
            // refuses activation. Any other result leaves the page active with the buttons
            // unchanged.
            int result = PopulateDetails(); // Populate Details in the Form
            if (result == 0)
            {
                // The confirm box was just cleared and nothing in PopulateDetails checks it, so
                // this normally sets the Back button.
                if (this.chkConfirmFBAmt.Checked)
                {
                    Wizard.SetWizardButtons(WizardButton.Cancel);
                }
                else
                {
                    Wizard.SetWizardButtons(WizardButton.Back);
                }
            }
            else if (result == 90002)
            {
                Wizard.PreLoadData();
                return false;
            }
            return true;
        }

        private void FBWReviewCalculations_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters here. BindControls must create CalculationData before CalculateBill,
        /// because ListCalculationsOnGrid and ShowEmptyGrid write FinalBillAmt into that row.
        /// </summary>
        private int PopulateDetails()
        {
            this.CheckRecurringPaymentDetails();
            // Populate the Statement Balance Information
            this.BindControls();
            var result = CalculateBill();
            // A 90002 stops here, so the balance and total are not refreshed.
            if (result == 90002)
            {
                return 90002;
            }
            // Get Customer Balance Information
            Wizard.WizardSource.Tables["CalculationData"].Rows[0]["BalanceBeforeBill"] = GetCustomerBalance(Wizard.CustomerID, Wizard.LocationID);

            // Total is the balance before the bill plus the final charges. A balance of 120.50 and
            // final charges of 45.25 give 165.75. A failed balance lookup counts as 0.00.
            Wizard.WizardSource.Tables["CalculationData"].Rows[0]["FinalBillTotal"] =
                Convert.ToDecimal(Wizard.WizardSource.Tables["CalculationData"].Rows[0]["BalanceBeforeBill"]) +
                Convert.ToDecimal(Wizard.WizardSource.Tables["CalculationData"].Rows[0]["FinalBillAmt"]);

            return 0;
        }

        private void CheckRecurringPaymentDetails()
        {
            bool isHasRecurringPayment = false;
            bool isCustomerHasMultipleAccounts = false;

            // The checkbox is shown and the AutoPay label hidden by default. This covers the case
            // where the lookups fail.
            lblHasMultipleCurrentOrWaitingLocations.Visible = false;
            chkDeleteRecurringPaymentDetails.Visible = true;

            // Check the recurring payment details of other utilities
            try
            {
                // The multiple-locations query runs only when a recurring payment exists. On any
                // error both flags count as false, after the exception is published.
                isHasRecurringPayment = RemoteObjects.Invoke((IPayment2 PaymentObject) => PaymentObject.HasRecurringPayment(Wizard.CustomerID));

                if (isHasRecurringPayment)
                    isCustomerHasMultipleAccounts = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.HasMultipleCurrentOrWaitingLocations(Wizard.CustomerID));
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                isHasRecurringPayment = false;
                isCustomerHasMultipleAccounts = false;
            }

            // A recurring payment plus other current or waiting locations hides the checkbox and
            // forces it off. The label is shown instead, so the payment is never removed here.
            if (isCustomerHasMultipleAccounts && isHasRecurringPayment)
            {
                chkDeleteRecurringPaymentDetails.Checked = false;
                chkDeleteRecurringPaymentDetails.Visible = false;
                lblHasMultipleCurrentOrWaitingLocations.Visible = true;
            }
            else
            {
                // Otherwise the checkbox is enabled only when a recurring payment exists. When
                // enabled, its initial state comes from the global
                // RemoveRecurringPaymentDetailsOnFinalBill setting.
                chkDeleteRecurringPaymentDetails.EnableControl(isHasRecurringPayment);
                if (chkDeleteRecurringPaymentDetails.Enabled)
                    chkDeleteRecurringPaymentDetails.Checked = NORDABEXInit.RemoveRecurringPaymentDetailsOnFinalBill;
                else
                    chkDeleteRecurringPaymentDetails.Checked = false;
            }
        }
        
        // Get the remaining balance
        private decimal GetCustomerBalance(int intCustID, int intLocId)
        {
            try
            {
                // The balance comes from the first row's Balance column. No table or no rows gives
                // 0.00. Errors show a message and also give 0.00, so the page still opens.
                var dtbBalance = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerBalance(intLocId, intCustID));
                if ((dtbBalance != null) && (dtbBalance.Rows.Count > 0))
                {
                    return (decimal)dtbBalance.Rows[0]["Balance"];
                }
            }
            catch (FacadeException fe)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, fe.Message, Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return 0.00M;
        }
        
        /// <summary>
        /// Fetch the records for grid
        /// </summary>
        private void PopulateFinalBillData()
        {
            // fechting the contracts
            this.dtbContract = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchFinalBillContract(Wizard.CustomerID, Wizard.LocationID));

            // Populate Grid
            dtbFinalBillUtilities = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchUtilitiesForFinalBill(Wizard.CustomerID, Wizard.LocationID));

            // The utilities fetched here feed GetFinalBillInfo and decide whether
            // ProcessCalculation does anything at all. MoveOutDate is refreshed from ServiceData
            // because it becomes the bill date of the first processing step.
            MoveOutDate = Convert.ToDateTime(Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"]).Date;

            // Get the status of the record
            if (dtbFinalBillUtilities.Rows.Count > 0)
            {
                dtbBillStatus = new DataTable();
                // The bill status is fetched for the first utility only. GetFinalBillInfo reads it
                // when building the revert snapshot. It is set only when there are rows, and the
                // snapshot loop also runs only then.
                var utilityID = Convert.ToInt32(dtbFinalBillUtilities.Rows[0]["UtilityID"]);
                dtbBillStatus = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchBillStatus(utilityID));
                Wizard.FormMode = 2;
            }
        }

        /// <summary>
        /// Gets the FinalBillInfo from the UI
        /// </summary>
        /// <returns></returns>
        private FinalBillInfo GetFinalBillInfo()
        {
            // Builds the request for PersistFinalBillInfo from the wizard context and the deposit
            // applications on the deposit controller. Its branch depends on blnFinalBillCancel:
            // false marks the fetched utilities as final-billed for the next customer, true
            // returns the saved snapshot with IsFinalBill false. Either branch also places a
            // FinalBillUtilities table into dsFinalBill.
            var info = new FinalBillInfo
            {
                Account = new Account
                {
                    CustomerID = Wizard.CustomerID,
                    LocationID = Wizard.LocationID
                },
                CurrentUser = AccessManager.User,
                DepositApplications = FinalBillWizard.DepositApplicationController.ViewModel.FinalDepositApplications
                .Select(p => p.Model)
                .ToModelCollection(),
                MoveOutDate = MoveOutDate,
                FinalBillDate = TransactionDate,
                MakeUtilitiesInactive = Wizard.FBWMakeFinalBillInactive
            };

            // Adds the working columns the later loops write to, because the fetched table need
            // not contain them.
            if (!dtbFinalBillUtilities.Columns.Contains("IsFinalBill"))
            {
                dtbFinalBillUtilities.Columns.Add("IsFinalBill", typeof(bool));
            }
            if (!dtbFinalBillUtilities.Columns.Contains("OwnerIs"))
            {
                dtbFinalBillUtilities.Columns.Add("OwnerIs", typeof(int));
            }
            if (!dtbFinalBillUtilities.Columns.Contains("Mode"))
            {
                dtbFinalBillUtilities.Columns.Add("Mode", typeof(System.Int32));
            }
            if (!dtbFinalBillUtilities.Columns.Contains("DateAltered"))
            {
                dtbFinalBillUtilities.Columns.Add("DateAltered", typeof(System.DateTime));
            }
            if (!dtbFinalBillUtilities.Columns.Contains("UserAltered"))
            {
                dtbFinalBillUtilities.Columns.Add("UserAltered", typeof(System.Int32));
            }
            if (!dtbFinalBillUtilities.Columns.Contains("FinalBillDate"))
            {
                dtbFinalBillUtilities.Columns.Add("FinalBillDate", typeof(System.DateTime));
            }

            DataTable transferDetails;

            // On the first calculation of a run, a snapshot of the utilities is saved in
            // WizardSource as FinalBillUtilities. Later calculations keep the first snapshot, so
            // the cancel path always restores the state from before the first calculation.
            if (!blnFinalBillCancel)
            {
                dtbFinalBillUtilities.AcceptChanges();
                if (!Wizard.WizardSource.Tables.Contains("FinalBillUtilities"))
                {
                    dtbFinalBillRevert = dtbFinalBillUtilities.Copy();
                    for (var i = 0; i < dtbFinalBillRevert.Rows.Count; i++)
                    {
                        // A snapshot row gets IsFinalBill true when the first utility's bill
                        // status is 3 (the PostBill value of the BillStatus enum). Otherwise it
                        // gets false, and every row receives the same value.
                        if (Convert.ToInt32(dtbBillStatus.Rows[0]["BillStatusID"]) == 3)
                        {
                            dtbFinalBillRevert.Rows[i]["IsFinalBill"] = true;
                        }
                        else
                        {
                            dtbFinalBillRevert.Rows[i]["IsFinalBill"] = false;
                        }
                    }
                    dtbFinalBillRevert.TableName = "FinalBillUtilities";
                    dtbFinalBillRevert.AcceptChanges();
                    Wizard.WizardSource.Tables.Add(dtbFinalBillRevert);
                    Wizard.WizardSource.AcceptChanges();
                }
            }


            // Cancel path. Each snapshot row is marked Mode 1 and stamped with the current user
            // and time. An empty OwnerIs becomes -1. A copy goes into dsFinalBill, and the
            // returned info says IsFinalBill false.
            if (blnFinalBillCancel)
            {
                if (Wizard.WizardSource.Tables.Contains("FinalBillUtilities"))
                {
                    if (!Wizard.WizardSource.Tables["FinalBillUtilities"].Columns.Contains("OwnerIs"))
                    {
                        Wizard.WizardSource.Tables["FinalBillUtilities"].Columns.Add("OwnerIs", typeof(int));
                    }
                    for (var i = 0; i < Wizard.WizardSource.Tables["FinalBillUtilities"].Rows.Count; i++)
                    {
                        Wizard.WizardSource.Tables["FinalBillUtilities"].Rows[i]["Mode"] = 1;
                        Wizard.WizardSource.Tables["FinalBillUtilities"].Rows[i]["UserAltered"] = NORDABEXInit.UserIDNo;
                        Wizard.WizardSource.Tables["FinalBillUtilities"].Rows[i]["DateAltered"] = DateTime.Now;
                        if (Wizard.WizardSource.Tables["FinalBillUtilities"].Rows[i]["OwnerIs"] == DBNull.Value)
                        {
                            Wizard.WizardSource.Tables["FinalBillUtilities"].Rows[i]["OwnerIs"] = -1;
                        }
                    }
                    if (dsFinalBill.Tables.Contains("FinalBillUtilities"))
                    {
                        dsFinalBill.Tables.Remove("FinalBillUtilities");
                    }
                    dsFinalBill.Tables.Add(Wizard.WizardSource.Tables["FinalBillUtilities"].Copy());
                }
                info.IsFinalBill = false;
                return info;
            }

            // Every utility takes the next customer's ID, WillMoveInOwner and OwnerIs from
            // NextCustomer row 0, plus the move-out date, zero-bill flag, final bill date and
            // inactive flag. Each row is then accepted one at a time.
            for (var i = 0; i < dtbFinalBillUtilities.Rows.Count; i++)
            {
                dtbFinalBillUtilities.Rows[i]["CustomerID"] = Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"];
                dtbFinalBillUtilities.Rows[i]["WillMoveInOwner"] = Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["WillMoveInOwner"];
                dtbFinalBillUtilities.Rows[i]["OwnerIs"] = Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["OwnerIs"];
                dtbFinalBillUtilities.Rows[i]["MoveOutDate"] = MoveOutDate;
                dtbFinalBillUtilities.Rows[i]["IsZeroBill"] = Wizard.WizardSource.Tables["ServiceData"].Rows[0]["IsZeroBill"];
                dtbFinalBillUtilities.Rows[i]["FinalBillDate"] = TransactionDate;
                dtbFinalBillUtilities.Rows[i]["MakeUtilityInactive"] = Wizard.FBWMakeFinalBillInactive;
                dtbFinalBillUtilities.Rows[i]["Mode"] = 1;
                dtbFinalBillUtilities.Rows[i]["UserAltered"] = NORDABEXInit.UserIDNo;
                dtbFinalBillUtilities.Rows[i]["DateAltered"] = DateTime.Now;
                dtbFinalBillUtilities.Rows[i]["IsFinalBill"] = true;
                dtbFinalBillUtilities.AcceptChanges();
            }
            dtbFinalBillUtilities.TableName = "FinalBillUtilities";
            if (dsFinalBill.Tables.Contains(dtbFinalBillUtilities.TableName))
            {
                dsFinalBill.Tables.Remove(dtbFinalBillUtilities.TableName);
            }
            // The table object itself, not a copy, is placed in dsFinalBill. ProcessFinalBill
            // removes it again before building its own parameter set.
            dsFinalBill.Tables.Add(dtbFinalBillUtilities);
            info.IsFinalBill = true;

            transferDetails = Wizard.WizardSource.Tables["NextCustomer"];

            // The transfer details fill the typed fields of the request. MoveInCustomerID is left
            // unset when the next customer has no ID.
            if (transferDetails != null && transferDetails.Rows.Count > 0)
            {
                var row = transferDetails.Rows[0];
                info.WillMoveInOwner = row.Field<bool>("WillMoveInOwner");
                info.OwnerIs = row.Field<int>("OwnerIs");
                if (!row.IsNull("CustomerID"))
                {
                    info.MoveInCustomerID = row.Field<int>("CustomerID");
                }
            }

            var serviceData = Wizard.WizardSource.Tables["ServiceData"];

            if (serviceData != null && serviceData.Rows.Count > 0)
            {
                info.IsZeroBill = serviceData.Rows[0].Field<bool>("IsZeroBill");
            }

            return info;
        }

        /// <summary>
        /// Calculate the Bill
        /// </summary>
        private int CalculateBill()
        {
            // Save Data to Database
            if (this.SavePreviousFormDetails() == 90002)
            {
                // A 90002 from an earlier page's save ends the calculation before anything is
                // processed. PopulateDetails passes it on to OnSetActive.
                return 90002;
            }

            this.PopulateFinalBillData();

            // Process Calculation
            int intProcessID = ProcessCalculation(1, true, false);
            // A process ID of 0 means no utilities, a failed save, a failed call or a zero result
            // from the server. In that case the grid is emptied instead of listed.
            if (intProcessID != 0)
            {
                // Polls every 100 ms until the processed count reaches the total. For a total of
                // 3, the loop ends once QueryStatus returns 3 or more.
                int intTotalRecords = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, intProcessID));
                while (RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, intProcessID)) < intTotalRecords)
                {
                    System.Threading.Thread.Sleep(100);
                }

                // Populate the grid with the result of the calculation success or not
                var dtbProcessError = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(0, intProcessID));
                // Records that failed calculation are printed as the bill post messages report.
                // Listing still continues afterwards.
                if (dtbProcessError != null)
                {
                    if (dtbProcessError.Rows.Count > 0)
                    {
                        DataSet dsError = new DataSet();

                        dsError.Tables.Add(dtbProcessError.Copy());
                        ReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Print,
                                                   dsError,
                                                   Utilities.GetReportDocument((int)ReportList.BillPostMessages, NORDABEXInit.CompanyID, 0), dsError);
                    }
                }
                // Action 2 only lists the calculated transactions. ListCalculationsOnGrid sets the
                // grid, the amounts and the button states, and the 0 it returns is not checked.
                intProcessID = ProcessCalculation(2, true, false);
            }
            else
            {
                ShowEmptyGrid();
            }

            // Returns 0 whether or not the calculation produced anything. Only a 90002 from the
            // saves is passed on.
            return 0;
        }

        /// <summary>
        /// Delete Transaction in Calculation
        /// </summary>
        private void DeleteCalculateTransaction()
        {
            try
            {
                // Runs only when a review listing produced TranMaster rows. Before the first
                // listing, or after an empty one, nothing is deleted.
                if (dtbTranMaster != null && dtbTranMaster.Rows.Count > 0)
                {
                    int i;
                    int tranMasterID = 0;
                    var dsTranToDelete = new DataSet("Delete");
                    dsTranToDelete.Tables.Add(dtbTranMaster.Copy());
                    // The TranMaster rows behind transactions of the listed types are moved to the
                    // top of the copied table before it is sent. Each one is rebuilt as a new row
                    // inserted at index 0. When several match, the last one handled ends up first.
                    DataRow[] arrRow = dtbTrans.Select("TranTypeID in (12, 13, 17, 24, 18, 37, 38)");
                    if (arrRow.Length != 0)
                    {
                        for (i = 0; i < arrRow.Length; i++)
                        {
                            tranMasterID = Convert.ToInt32(arrRow[i]["TranMasterID"]);
                            DataRow[] rowTemp = dsTranToDelete.Tables[0].Select("TranMasterID = " + tranMasterID);
                            DataRow newRow = dsTranToDelete.Tables[0].NewRow();

                            foreach (DataColumn col in dsTranToDelete.Tables[0].Columns)
                            {
                                newRow[col.ColumnName] = rowTemp[0][col.ColumnName];
                            }

                            dsTranToDelete.Tables[0].Rows.Remove(rowTemp[0]);
                            dsTranToDelete.Tables[0].Rows.InsertAt(newRow, 0);
                        }
                        dsTranToDelete.AcceptChanges();
                    }
                    var strDeleteXml = dsTranToDelete.GetXml();
                    // The delete request carries every calculated TranMaster row. Afterwards
                    // primaryTranMasterID is cleared, so the next calculation starts a new link
                    // chain.
                    RemoteObjects.Invoke<IProcess>(objProcess => objProcess.DeleteTransactions(strDeleteXml));

                    // Ticket# 1257143
                    // Remove the PrimaryTranMasterID
                    this.primaryTranMasterID = null;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.Delete), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }


        // Save Changes to Database
        private bool Save()
        {
            // Persists the final bill flags built by GetFinalBillInfo. It returns false after
            // showing the error, and ProcessCalculation then skips processing.
            try
            {
                RemoteObjects.Invoke<IBilling>(objBilling => objBilling.PersistFinalBillInfo(GetFinalBillInfo()));
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
        }
        /// <summary>
        /// Processes the calculations
        /// </summary>
        private int ProcessCalculation(int intProcessAction, bool blFinalBill, bool isReCalculate)
        {
            int intCalculate = 0;
            try
            {
                // With no utilities to bill, every action returns 0 without calling the server.
                if (this.dtbFinalBillUtilities.Rows.Count != 0)
                {
                    // Action 1 saves the final bill flags first. It processes only when that save
                    // succeeds, so a failed save also returns 0.
                    if (intProcessAction == 1)
                    {
                        // Process Step first
                        if (Save())
                        {
                            intCalculate = ProcessFinalBill(intProcessAction, blFinalBill, isReCalculate);
                            return intCalculate;
                        }
                        return 0;
                    }
                    else if (intProcessAction == 3)
                    {
                        // Get the variance of the read and unread meters
                        intCalculate = ProcessFinalBill(intProcessAction, blFinalBill, isReCalculate);
                        return intCalculate;
                    }
                    else if (intProcessAction == 4)
                    {
                        // Post the final bill
                        var msg = Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.PostBillMessage);
                        // Posting needs a Yes on the confirmation prompt. A No returns 0, which
                        // keeps the wizard on this page.
                        if (MessageBox.Show(Wizard, msg, Wizard.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            // Waiting service locations are set inactive before the bill is
                            // posted.
                            if (Wizard.WizardSource.Tables.Contains("WaitingServices"))
                            {
                                if (Wizard.WizardSource.Tables["WaitingServices"].Rows.Count > 0)
                                {
                                    var removeServices = Wizard.WizardSource.Tables["WaitingServices"]
                                        .AsEnumerable().Select(x => x.Field<int>("ServiceLocationID")).ToList();

                                    RemoteObjects.Invoke<ILocation>(objProcess => objProcess.SetServiceLocationsAndUtilitiesInActive(removeServices, NORDABEXInit.UserIDNo));
                                }
                            }

                            intCalculate = ProcessFinalBill(intProcessAction, blFinalBill, isReCalculate);

                            // Ticket# 1260433 - If the Final Bill has posted then post the
                            // misc fees
                            if (intCalculate != 0)
                            {
                                // Misc fees are posted only after the final bill post returned a
                                // nonzero ID.
                                PostForMiscFees();
                            }
                        }
                        return intCalculate;
                    }
                    // Recalculation
                    else
                    {
                        // Any other action, including a recalculation, goes straight to
                        // ProcessFinalBill.
                        intCalculate = ProcessFinalBill(intProcessAction, blFinalBill, isReCalculate);
                        return intCalculate;
                    }
                }
                return 0;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return 0;
            }
            finally
            {
                // Clears the rows of every table still in dsFinalBill, whatever the outcome, so no
                // rows carry over to the next step.
                dsFinalBill.Clear();
            }
        }

        private void PostForMiscFees()
        {
            DataRow account = null;
            int customerID = 0;

            // The customer is looked up again by account number. Its ID is preferred for the
            // posting tables, while the wizard's customer ID also counts toward the check below.
            if (Wizard.AccountNo != null)
            {
                account = RemoteObjects.Invoke<ICustomer, DataTable>
                    (m => m.FetchCustomer(Wizard.AccountNo, NORDABEXInit.CompanyID)).Rows[0];
            }

            if (account != null)
            {
                customerID = account.GetValue<int>("CustomerID");
            }

            var XMLForPosting = CreateTablesForPosting();

            // Make sure the account fetched is a valid one, or that the existing account has a valid ID
            if (customerID > 0 || Wizard.CustomerID > 0)
            {
                // Sends the next customer XML and the posting tables only when a positive customer
                // ID is known from the lookup or from the wizard.
                RemoteObjects.Invoke<ICustomer, string>
                    (m => m.EditAccountWizardInfo(GetNextCustomerXML(), XMLForPosting, NORDABEXInit.IsAdmin, Wizard.IsPublic));
            }
        }

        private int ProcessFinalBill(int intProcessAction, bool blFinalBill, bool isReCalculate)
        {
            try
            {
                // Iterates over a copy because removing tables from the collection being
                // enumerated would throw. This drops FinalBillUtilities and the previous step's
                // tables, so the XML holds only the tables built below.
                if (dsFinalBill != null && dsFinalBill.Tables.Count > 0)
                {
                    foreach (DataTable dt in dsFinalBill.Copy().Tables)
                    {
                        dsFinalBill.Tables.Remove(dt.TableName);
                    }
                    dsFinalBill.AcceptChanges();
                }

                // The review step uses the table layout ListReview expects. Every other action
                // uses CreateTables, which also has the PrimaryTranMasterID column written further
                // down.
                if (intProcessAction == 2)
                {
                    CreateTablesForReview();
                }
                else
                {
                    CreateTables();
                }
                // Posting sends a date range table instead of the single bill date. So no TranDate
                // row is built for action 4.
                if (intProcessAction != 4)
                {
                    GetTransactionDate(intProcessAction);
                }

                // Each Get… call adds one row to a freshly created table. Calling them twice
                // without recreating the tables would send two rows.
                GetBillProcessAction(intProcessAction);
                GetStatementDueDate();
                GetStatementOptionalDate();
                GetCustomer();
                GetLocation();
                GetSession();
                GetAltered();
                GetCompany();
                GetGLEntry();

                dsFinalBill.Tables.Add(GetFinalBillWizardTable());

                if (intProcessAction == 4)
                {
                    dsFinalBill.Tables.Add(GetDateRangeForPost());
                    // Recurring payment details deletion
                    DataTable dtb_RemoveRecurringPayment = new DataTable("RemoveRecurringPayment");
                    dtb_RemoveRecurringPayment.Columns.Add("CustomerID");
                    // The RemoveRecurringPayment row carries the customer ID when the box is
                    // checked and 0 otherwise.
                    dtb_RemoveRecurringPayment.Rows.Add(chkDeleteRecurringPaymentDetails.Checked ? Wizard.CustomerID : 0);
                    dsFinalBill.Tables.Add(dtb_RemoveRecurringPayment);
                }
                else
                {
                    dsFinalBill.Tables.Add(dtbTransactionDate);
                }

                dsFinalBill.Tables.Add(dtbBillProcessAction);
                dsFinalBill.Tables.Add(dtbStatementDueDate);
                dsFinalBill.Tables.Add(dtbStatementOptionalDate);
                dsFinalBill.Tables.Add(dtbCustomer);
                dsFinalBill.Tables.Add(dtbLocation);
                dsFinalBill.Tables.Add(dtbSession);
                dsFinalBill.Tables.Add(dtbAltered);
                dsFinalBill.Tables.Add(dtbCompany);
                dsFinalBill.Tables.Add(dtbGLentry);

                // Execute Process
                if (intProcessAction == 2)
                {
                    // Action 2 does not send this data set. The listing request is built from
                    // GetTransactionLimits instead.
                    ListCalculationsOnGrid();
                    return 0;
                }
                else if (intProcessAction == 4)
                {
                    // The post call takes its parameters from GetBillingLimits, not from
                    // dsFinalBill, and returns the posting process ID.
                    return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.PostBillsAndCreateStatementsLegacyWrapper(GetBillingLimits(intProcessAction), null));
                }
                else
                {
                    // Misc fees are added only while the amount is unconfirmed. Since OnSetActive
                    // clears the box, this holds for the calculation started on activation.
                    if (!chkConfirmFBAmt.Checked)
                    {
                        DataRow account = null;
                        int customerID = 0;

                        if (Wizard.AccountNo != null)
                        {
                            account = RemoteObjects.Invoke<ICustomer, DataTable>
                                (objCustomer => objCustomer.FetchCustomer(Wizard.AccountNo, NORDABEXInit.CompanyID)).Rows[0];
                        }

                        if (account != null)
                        {
                            customerID = account.GetValue<int>("CustomerID");
                        }
                        DoAddEditMiscFeeTransaction(isReCalculate, customerID);
                    }


                    // The PrimaryTranMasterID column exists here because this branch always
                    // follows CreateTables, never CreateTablesForReview.
                    if (primaryTranMasterID.HasValue)
                    {
                        dsFinalBill.Tables[dtbTransactionDate.TableName].Rows[0]["PrimaryTranMasterID"] = primaryTranMasterID;
                    }

                    string strXML = dsFinalBill.GetXml();

                    // The server returns the process ID that CalculateBill polls. Zero means
                    // nothing to wait for.
                    return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessFinalBill(strXML));
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return 0;
            }
        }

        private void DoAddEditMiscFeeTransaction(bool isReCalculate, int customerID)
        {
            // The misc fee transaction is written through WizardSource's TranMaster row 0. Because
            // the whole WizardSource is sent as XML, that table must exist with a row whenever
            // MiscFeeDetails has rows.
            if (ShouldCreateMiscFees(isReCalculate))
            {
                Wizard.WizardSource.Tables["TranMaster"].Rows[0]["AccountNo"] = Wizard.AccountNo;

                // The wizard's customer ID takes precedence. The ID looked up by account number is
                // used only when the wizard has none.
                if (Wizard.CustomerID == 0)
                {
                    Wizard.WizardSource.Tables["TranMaster"].Rows[0]["CustomerID"] = customerID;
                }
                else
                {
                    Wizard.WizardSource.Tables["TranMaster"].Rows[0]["CustomerID"] = Wizard.CustomerID;
                }

                Wizard.WizardSource.Tables["TranMaster"].Rows[0]["LocationID"] = Wizard.LocationID;
                Wizard.WizardSource.Tables["TranMaster"].Rows[0]["TranDate"] = Wizard.TranDate;
                Wizard.WizardSource.Tables["TranMaster"].Rows[0]["SessionID"] = NORDABEXInit.SessionID;
                Wizard.WizardSource.Tables["TranMaster"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                Wizard.WizardSource.Tables["TranMaster"].Rows[0]["DateAltered"] = DateTime.Now;

                if (!Wizard.WizardSource.Tables["TranMaster"].Columns.Contains("PrimaryTranMasterID"))
                {
                    Wizard.WizardSource.Tables["TranMaster"].Columns.Add("PrimaryTranMasterID", typeof(long));
                }

                if (primaryTranMasterID.HasValue)
                {
                    Wizard.WizardSource.Tables["TranMaster"].Rows[0]["PrimaryTranMasterID"] = primaryTranMasterID.Value;
                }

                // The first ID returned becomes primaryTranMasterID when no work order supplied
                // one, so the final bill is linked to it.
                var primaryID = RemoteObjects.Invoke<ITransaction, long>(objTransactions => objTransactions.AddEditMiscFeeTransaction(Wizard.WizardSource.GetXml()));

                if (!primaryTranMasterID.HasValue)
                {
                    primaryTranMasterID = primaryID;
                }
            }
        }

        private bool ShouldCreateMiscFees(bool isReCalculate)
        {
            // True only when there are misc fee rows and this is not a recalculation. Two fee rows
            // with isReCalculate false give true.
            return (Wizard.WizardSource.Tables["MiscFeeDetails"].Rows.Count > 0 && !isReCalculate);
        }

        /// <summary>
        /// Creates the parameter tables for calculation and post steps. Their names (Action,
        /// TranDate, Customer, Location, Company and others) become the element names of the XML
        /// sent to ProcessFinalBill. New instances are made on every call because the previous ones
        /// still belong to dsFinalBill.
        /// </summary>
        private void CreateTables()
        {
            // Create Action Table
            this.dtbBillProcessAction = new DataTable("Action");
            this.dtbBillProcessAction.Columns.Add("ActionID", typeof(string));

            // Create Transaction Date Table
            this.dtbTransactionDate = new DataTable("TranDate");
            this.dtbTransactionDate.Columns.Add("BillDate", typeof(DateTime));
            // Filled only when a primary transaction exists. Otherwise the row sends this column
            // empty.
            this.dtbTransactionDate.Columns.Add("PrimaryTranMasterID", typeof(long));

            //Statement due date Table
            this.dtbStatementDueDate = new DataTable("StatementDueDate");
            this.dtbStatementDueDate.Columns.Add("StatementDueDate", typeof(DateTime));

            // statement optional date
            this.dtbStatementOptionalDate = new DataTable("StatementOptionalDate");
            this.dtbStatementOptionalDate.Columns.Add("StmtDate2", typeof(DateTime));

            // Create Customer Table
            this.dtbCustomer = new DataTable("Customer");
            this.dtbCustomer.Columns.Add("CustomerID", typeof(int));

            // Create Location Table
            this.dtbLocation = new DataTable("Location");
            this.dtbLocation.Columns.Add("LocationID", typeof(int));

            // Create Session Table
            this.dtbSession = new DataTable("Session");
            this.dtbSession.Columns.Add("SessionID", typeof(int));

            // Create Altered Table
            this.dtbAltered = new DataTable("Altered");
            this.dtbAltered.Columns.Add("UserAltered");

            // Create Company Table
            this.dtbCompany = new DataTable("Company");
            this.dtbCompany.Columns.Add("CompanyID");

            // Create Post GL Entries 
            this.dtbGLentry = new DataTable("CreateGlEntry");
            this.dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));
        }

        /// <summary>
        /// Builds the XML for posting misc fees through EditAccountWizardInfo. It holds one row
        /// each for customer, location, session, user, date range, action, GL flag, bill group,
        /// TransType and company, plus three Tran rows.
        /// </summary>
        private string CreateTablesForPosting()
        {
            DataSet ds = new DataSet();

            var dtbTranMaster = new DataTable("tblTranMaster");

            // Create Action Table
            var dtbProcessAction = new DataTable("Action");

            // Create Customer Table
            var dtbCustomer = new DataTable("CustomerID");
            dtbCustomer.Columns.Add("CustomerID", typeof(int));

            // Create Location Table
            var dtbLocation = new DataTable("LocationID");
            dtbLocation.Columns.Add("LocationID", typeof(int));

            // Create Session Table
            var dtbSession = new DataTable("SessionID");
            dtbSession.Columns.Add("SessionID", typeof(int));

            // Create Altered Table
            var dtbAltered = new DataTable("Altered");
            dtbAltered.Columns.Add("UserAltered");

            // Create Tran Table
            var dtbTran = new DataTable("Tran");
            dtbTran.Columns.Add("TranTypeID", typeof(string));

            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            var dtbAdditionalInfo = new DataTable("AditionalInfo");
            dtbAdditionalInfo.Columns.Add("UserAltered", typeof(int));
            dtbAdditionalInfo.Columns.Add("CreateGlEntry", typeof(int));

            var dtbBillGroup = new DataTable("BillGroup");
            dtbBillGroup.Columns.Add("IsBillGroup", typeof(byte));

            var dtbTransType = new DataTable("TransType");
            dtbTransType.Columns.Add("TransType", typeof(int));

            var dtbCompany = new DataTable("Company");
            dtbCompany.Columns.Add("CompanyID", typeof(int));
            var drComp = dtbCompany.NewRow();
            drComp["CompanyID"] = NORDABEXInit.CompanyID;
            dtbCompany.Rows.Add(drComp);

            DataRow account = null;
            int customerID = 0;

            if (Wizard.AccountNo != null)
            {
                account = RemoteObjects.Invoke<ICustomer, DataTable>
                    (objCustomer => objCustomer.FetchCustomer(Wizard.AccountNo, NORDABEXInit.CompanyID)).Rows[0];
            }

            if (account != null)
            {
                customerID = account.GetValue<int>("CustomerID");
            }

            DataRow drCustomerRow = dtbCustomer.NewRow();

            // The customer ID from the account lookup is used when it is nonzero, otherwise the
            // wizard's customer ID.
            if (customerID != 0)
            {
                drCustomerRow["CustomerID"] = customerID;
            }
            else
            {
                drCustomerRow["CustomerID"] = Wizard.CustomerID;
            }
            dtbCustomer.Rows.Add(drCustomerRow);

            DataRow drLocationRow = dtbLocation.NewRow();
            drLocationRow["LocationID"] = Wizard.LocationID;
            dtbLocation.Rows.Add(drLocationRow);

            DataRow drSessionRow = dtbSession.NewRow();

            drSessionRow["SessionID"] = 1;
            dtbSession.Rows.Add(drSessionRow);

            DataRow drAlteredRow = dtbAltered.NewRow();
            drAlteredRow["UserAltered"] = NORDABEXInit.UserIDNo;
            dtbAltered.Rows.Add(drAlteredRow);

            DataRow tranRow = dtbTran.NewRow();
            tranRow["TranTypeID"] = 3.ToString();
            dtbTran.Rows.Add(tranRow);

            tranRow = dtbTran.NewRow();
            tranRow["TranTypeID"] = 6.ToString();
            dtbTran.Rows.Add(tranRow);

            tranRow = dtbTran.NewRow();
            tranRow["TranTypeID"] = 9.ToString();
            dtbTran.Rows.Add(tranRow);

            dtbTran.AcceptChanges();

            var toDate1 = DateTime.Today;
            var toDate2 = DateTime.Today;

            var minTransDate = (toDate1 < toDate2) ? toDate1 : toDate2;
            if (minTransDate > DateTime.Today) minTransDate = DateTime.Today;

            DateTime prevDate;
            DateTime nextDate;

            int prevPeriod = 1;
            DateTime verDate = DateTime.Today;
            prevDate = DateTime.Today;
            nextDate = DateTime.Today;

            if (prevPeriod > 1)
            {
                prevDate = nextDate.AddMonths(prevPeriod);
            }
            else if (prevDate < nextDate)
            {
                prevDate = nextDate;
            }
            if (verDate > prevDate) prevDate = verDate;

            DataRow tranMasterRow = dtbTranMaster.NewRow();
            tranMasterRow["TranDateFrom"] = minTransDate;
            tranMasterRow["TranDateThrough"] = prevDate;

            dtbTranMaster.Rows.Add(tranMasterRow);

            dtbProcessAction.Columns.Add("ActionID", typeof(int));
            var actRow = dtbProcessAction.NewRow();
            // The action row carries the Final value of the client BillProcessAction enumeration.
            actRow[0] = (int)Client.Utils.Enumerations.BillProcessAction.Final;
            dtbProcessAction.Rows.Add(actRow);

            // Persist the additional information of the bill
            var rowAdditionalInfo = dtbAdditionalInfo.NewRow();
            rowAdditionalInfo["UserAltered"] = NORDABEXInit.UserIDNo;
            // The GL flag is 1 only when the accounting interface is licensed and not expired. An
            // expired licence gives 0.
            rowAdditionalInfo["CreateGlEntry"] =
                (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired) ? 1 : 0;
            dtbAdditionalInfo.Rows.Add(rowAdditionalInfo);

            // Persist the bill group selection
            var rowBillGroup = dtbBillGroup.NewRow();
            rowBillGroup["IsBillGroup"] = Wizard.IsBillGroup;
            dtbBillGroup.Rows.Add(rowBillGroup);

            var rowTransType = dtbTransType.NewRow();
            rowTransType["TransType"] = -1;
            dtbTransType.Rows.Add(rowTransType);

            ds.Tables.Add(dtbCustomer);
            ds.Tables.Add(dtbLocation);
            ds.Tables.Add(dtbSession);
            ds.Tables.Add(dtbAltered);
            ds.Tables.Add(dtbTran);
            ds.Tables.Add(dtbTranMaster);
            ds.Tables.Add(dtbProcessAction);
            ds.Tables.Add(dtbAdditionalInfo);
            ds.Tables.Add(dtbBillGroup);
            ds.Tables.Add(dtbTransType);
            ds.Tables.Add(dtbCompany);
            return ds.GetXml();
        }

        /// <summary>
        /// Review variant of CreateTables. It names customer, location and company tblCustomer,
        /// tblLocation and tblCompany, adds a tblTran table, and leaves out PrimaryTranMasterID
        /// from TranDate.
        /// </summary>
        private void CreateTablesForReview()
        {
            // Create Action Table
            this.dtbBillProcessAction = new DataTable("Action");
            this.dtbBillProcessAction.Columns.Add("ActionID", typeof(string));

            // Create Transaction Date Table
            this.dtbTransactionDate = new DataTable("TranDate");
            this.dtbTransactionDate.Columns.Add("BillDate", typeof(DateTime));

            //Statement due date Table
            this.dtbStatementDueDate = new DataTable("StatementDueDate");
            this.dtbStatementDueDate.Columns.Add("StatementDueDate", typeof(DateTime));

            // statement optional date
            this.dtbStatementOptionalDate = new DataTable("StatementOptionalDate");
            this.dtbStatementOptionalDate.Columns.Add("StmtDate2", typeof(DateTime));

            // Create Customer Table
            this.dtbCustomer = new DataTable("tblCustomer");
            this.dtbCustomer.Columns.Add("CustomerID", typeof(int));

            // Create Location Table
            this.dtbLocation = new DataTable("tblLocation");
            this.dtbLocation.Columns.Add("LocationID", typeof(int));

            // Create Session Table
            this.dtbSession = new DataTable("Session");
            this.dtbSession.Columns.Add("SessionID", typeof(int));

            // Create Altered Table
            this.dtbAltered = new DataTable("Altered");
            this.dtbAltered.Columns.Add("UserAltered");

            // Create Company Table
            this.dtbCompany = new DataTable("tblCompany");
            this.dtbCompany.Columns.Add("CompanyID");

            // Create Tran Table
            this.dtbTranType = new DataTable("tblTran");
            this.dtbTranType.Columns.Add("TranTypeID", typeof(string));

            // Create Post GL Entries 
            this.dtbGLentry = new DataTable("CreateGlEntry");
            this.dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));
        }

        /// <summary>
        /// Builds another table set with tblBillStatus, an Action table keyed by Mode, a Date table
        /// and a General table of company, user and session. GetBillType, GetBillPostProcessAction
        /// and GetGeneral fill the tables it creates.
        /// </summary>
        private void CreateTablesZendeRiaPost()
        {
            // Create Bill Status Table
            this.dtbBillType = new DataTable("tblBillStatus");
            this.dtbBillType.Columns.Add("BillStatusID", typeof(string));

            // Create Action Table
            this.dtbBillProcessAction = new DataTable("Action");
            this.dtbBillProcessAction.Columns.Add("Mode", typeof(string));

            // Create Transaction Date Table
            this.dtbTransactionDate = new DataTable("Date");
            this.dtbTransactionDate.Columns.Add("BillDate", typeof(DateTime));

            // Create Customer Table
            this.dtbCustomer = new DataTable("Customer");
            this.dtbCustomer.Columns.Add("CustomerID", typeof(int));

            // Create Location Table
            this.dtbLocation = new DataTable("Location");
            this.dtbLocation.Columns.Add("LocationID", typeof(int));

            //Statement due date Table
            this.dtbStatementDueDate = new DataTable("StatementDueDate");
            this.dtbStatementDueDate.Columns.Add("StatementDueDate", typeof(DateTime));

            // Create General Table
            this.dtbGeneral = new DataTable("General");
            this.dtbGeneral.Columns.Add("CompanyID", typeof(string));
            this.dtbGeneral.Columns.Add("UserAltered", typeof(string));
            this.dtbGeneral.Columns.Add("SessionID", typeof(string));
            // Create Tran Table
            this.dtbTranType = new DataTable("tblTran");
            this.dtbTranType.Columns.Add("TranTypeID", typeof(string));

            // Create Post GL Entries 
            this.dtbGLentry = new DataTable("CreateGlEntry");
            this.dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));
        }

        /// <summary>
        /// Get Company
        /// </summary>
        private void GetCompany()
        {
            // Add Table
            DataRow drCompany = dtbCompany.NewRow();
            // Appends one company row to whichever dtbCompany instance is current. The table
            // should come straight from a Create… method, or it will carry a second row.
            drCompany["CompanyID"] = Wizard.CompanyID;
            dtbCompany.Rows.Add(drCompany);
        }

        /// <summary>
        /// Creates single-row account number and location number tables named tblCustomer and
        /// tblLocation from the wizard's values.
        /// </summary>
        private void GetAccNoLocNo()
        {
            // Create Table

            dtbAccountNo = new DataTable("tblCustomer");
            dtbAccountNo.Columns.Add("AccountNo", typeof(string));

            // Add Table
            DataRow drAccountNo = dtbAccountNo.NewRow();
            drAccountNo["AccountNo"] = Wizard.AccountNo;
            dtbAccountNo.Rows.Add(drAccountNo);

            dtbLocationNo = new DataTable("tblLocation");
            dtbLocationNo.Columns.Add("LocationNo", typeof(string));

            DataRow drLocationNo = dtbLocationNo.NewRow();
            drLocationNo["LocationNo"] = Wizard.LocationNo;
            dtbLocationNo.Rows.Add(drLocationNo);
        }

        /// <summary>
        /// Get Altered
        /// </summary>
        private void GetAltered()
        {
            // Add Table
            DataRow drAltered = dtbAltered.NewRow();
            drAltered["UserAltered"] = NORDABEXInit.UserIDNo;
            dtbAltered.Rows.Add(drAltered);
        }

        /// <summary>
        /// Get Session
        /// </summary>
        private void GetSession()
        {
            // Add Table
            DataRow drSeasion = dtbSession.NewRow();
            // The session row takes the current application session ID. CreateTablesForPosting
            // uses a fixed 1 instead.
            drSeasion["SessionID"] = NORDABEXInit.SessionID;
            dtbSession.Rows.Add(drSeasion);

        }

        /// <summary>
        /// Get Customer
        /// </summary>
        private void GetCustomer()
        {
            // Add Table
            DataRow drCustomer = dtbCustomer.NewRow();
            drCustomer["CustomerID"] = Wizard.CustomerID;
            dtbCustomer.Rows.Add(drCustomer);

        }

        /// <summary>
        /// Get Location
        /// </summary>
        private void GetLocation()
        {

            // Add Table
            DataRow drLocation = dtbLocation.NewRow();
            drLocation["LocationID"] = Wizard.LocationID;
            dtbLocation.Rows.Add(drLocation);

        }

        // Get transaction date
        private void GetTransactionDate(int intProcessAction)
        {
            // Add Table
            DataRow drTransactionDate = dtbTransactionDate.NewRow();
            // The calculation step bills as of the move-out date. Every other step that calls
            // this, including the review step, uses the transaction date.
            if (intProcessAction == 1)
            {
                drTransactionDate["BillDate"] = this.MoveOutDate; // Review
            }
            else
            {
                drTransactionDate["BillDate"] = this.TransactionDate; // Review
            }
            dtbTransactionDate.Rows.Add(drTransactionDate);

        }

        // Get Bill Type
        private void GetBillType(bool blFinalBill)
        {
            // Without the final bill flag, the bill status rows are "1" and "2". With it there is
            // a single row of 3, the same value as BillStatus.PostBill.
            int i;

            // Add Table
            DataRow blBillStatus;
            if (!blFinalBill)
            {
                for (i = 1; i <= 2; i++)
                {
                    blBillStatus = dtbBillType.NewRow();
                    blBillStatus["BillStatusID"] = i.ToString();
                    dtbBillType.Rows.Add(blBillStatus);
                }
            }
            else
            {
                blBillStatus = dtbBillType.NewRow();
                blBillStatus["BillStatusID"] = 3;
                dtbBillType.Rows.Add(blBillStatus);
            }
        }

        // Get Action
        private void GetBillProcessAction(int intProcessAction)
        {
            // Add Table
            DataRow drBillProcessAction = this.dtbBillProcessAction.NewRow();
            // The action number lands in a string column, so action 4 is sent as "4".
            drBillProcessAction["ActionID"] = intProcessAction;
            this.dtbBillProcessAction.Rows.Add(drBillProcessAction);
        }

        // Get Action
        private void GetBillPostProcessAction(int intProcessAction)
        {
            // Add Table
            DataRow drBillProcessAction = this.dtbBillProcessAction.NewRow();
            // Writes the Mode column, which only the Action table from CreateTablesZendeRiaPost
            // has. The ActionID-based Action table would reject it.
            drBillProcessAction["Mode"] = intProcessAction;
            this.dtbBillProcessAction.Rows.Add(drBillProcessAction);

        }

        private void GetGeneral()
        {
            // Add Table
            DataRow drGeneral = dtbGeneral.NewRow();
            drGeneral["CompanyID"] = Wizard.CompanyID.ToString();
            drGeneral["SessionID"] = NORDABEXInit.SessionID;
            drGeneral["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
            dtbGeneral.Rows.Add(drGeneral);

        }

        // Get Statement Due Date
        private void GetStatementDueDate()
        {

            // Add Table
            DataRow drStatementDueDate = dtbStatementDueDate.NewRow();
            // Only the date part of the picker is sent, as with the optional date below.
            drStatementDueDate["StatementDueDate"] = this.ldpDueDate.DatePickerValue.Date;
            dtbStatementDueDate.Rows.Add(drStatementDueDate);
        }

        /// <summary>
        /// Get Statement Optional Date
        /// </summary>
        private void GetStatementOptionalDate()
        {

            // Add Table
            DataRow drStatementOptionalDate = dtbStatementOptionalDate.NewRow();
            drStatementOptionalDate["StmtDate2"] = this.ldpStatementOptionalDate.DatePickerValue.Date;
            dtbStatementOptionalDate.Rows.Add(drStatementOptionalDate);
        }

        //get Tran MAster
        private DataTable GetTranMasterDate()
        {
            // Returns a tblTranMaster row whose from and through dates are both the move-out date.
            var dtbTranMaster = new DataTable("tblTranMaster")
            { Columns = { { "TranDateFrom", typeof(DateTime) }, { "TranDateThrough", typeof(DateTime) } }
            };

            // Add Table

            DataRow dr = dtbTranMaster.NewRow();
            dr["TranDateFrom"] = MoveOutDate;
            dr["TranDateThrough"] = MoveOutDate;
            dtbTranMaster.Rows.Add(dr);

            return dtbTranMaster;
        }

        // Get Tran Type
        private void GetTranType()
        {
            // Add Table
            DataRow drTranType = dtbTranType.NewRow();
            // Appends thirteen transaction type rows in a fixed order. It needs a dtbTranType
            // created by CreateTablesForReview or CreateTablesZendeRiaPost.
            drTranType["TranTypeID"] = 2.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 3.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 4.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 28.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 29.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 33.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 37.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 38.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 7.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 17.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 18.ToString();
            dtbTranType.Rows.Add(drTranType);
            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 24.ToString();
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = 6.ToString();
            dtbTranType.Rows.Add(drTranType);

            dtbTranType.AcceptChanges();
        }

        // Get GL Enrty to insert in GL
        private void GetGLEntry()
        {
            // Add Table
            DataRow drGLEntry = dtbGLentry.NewRow();
            // Same GL rule as in CreateTablesForPosting: 1 when licensed and not expired, else 0.
            drGLEntry["CreateGlEntry"] = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired) ? 1 : 0;
            dtbGLentry.Rows.Add(drGLEntry);
        }

        private void GetStatementDate()
        {
            // Clear keeps the columns, and CreateStatementTable adds them only when missing. So
            // repeated calls always leave one row, with both statement dates equal to the
            // transaction date.
            dtbFromToDate.Clear();
            CreateStatementTable();
            // Add Table
            DataRow drStatementDate = dtbFromToDate.NewRow();
            drStatementDate["StmtDateFrom"] = this.TransactionDate;
            drStatementDate["StmtDateThrough"] = this.TransactionDate;
            dtbFromToDate.Rows.Add(drStatementDate);

        }

        private void CreateStatementTable()
        {
            if (!this.dtbFromToDate.Columns.Contains("StmtDateFrom"))
            {
                this.dtbFromToDate.Columns.Add("StmtDateFrom", typeof(DateTime));
            }
            if (!this.dtbFromToDate.Columns.Contains("StmtDateThrough"))
            {
                this.dtbFromToDate.Columns.Add("StmtDateThrough", typeof(DateTime));
            }

        }

        /// <summary>
        /// Set Parameter for Statement Bill
        /// </summary>
        private void SetParams()
        {
            ParameterField objField;

            // Sets both report date parameters to the transaction date. A report without either
            // parameter skips it.
            objField = ReportBase.Report.ParameterFields.Find("prmFromDate", null);
            if (objField != null)
            {
                objField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.TransactionDate;
                objField.CurrentValues.Add(objDiscerete);
            }

            objField = null;
            objField = ReportBase.Report.ParameterFields.Find("prmToDate", null);
            if (objField != null)
            {
                objField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.TransactionDate;
                objField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Gets the NextCustomerXML to send via ICustomer.EditAccountWizardInfo()
        /// </summary>
        private string GetNextCustomerXML()
        {
            // Builds XML only when NextCustomer has a row whose CustomerID is a positive boxed
            // int. Any other stored type or value fails the as int? test and gives the none
            // placeholder.
            if (Wizard.WizardSource?.Tables["NextCustomer"]?.Rows?.Count > 0 && 
                Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] as int? > 0)
            {
                var oldRow = Wizard.WizardSource.Tables["NextCustomer"].Rows[0];
                var nextCustomerTable = Wizard.WizardSource.Tables["NextCustomer"].Clone();
                var ds = new DataSet("NextCustomer");


                if (!nextCustomerTable.Columns.Contains("CompanyID"))
                {
                    nextCustomerTable.Columns.Add("CompanyID", typeof(int));
                }
                // The row is copied column by column into the clone so the added CompanyID column
                // can be filled with the current company.
                DataRow newRow = nextCustomerTable.NewRow();
                foreach (System.Data.DataColumn col in Wizard.WizardSource.Tables["NextCustomer"].Columns)
                {
                    newRow[col.ColumnName] = oldRow[col.ColumnName];
                }
                newRow["CompanyID"] = NORDABEXInit.CompanyID;
                nextCustomerTable.Rows.Add(newRow);
                ds.Tables.Add(nextCustomerTable);
                return ds.GetXml();
            }
            else
            {
                return "<none></none>";
            }
        }

        // Executes when the Process is Completed
        private void OnProcessComplete(int intProcessAction, int processID)
        {
            try
            {
                // Ask the User
                if (AccessManager.GetPermission(UMSActivity.DeallocateBillGroupServices) >= (int)UMSActionKey.Show)
                {
                    // With the permission, a bill group owner name and a Yes answer, the
                    // location's bill group owner link is deleted. This runs before the results
                    // are reported.
                    if (!string.IsNullOrEmpty(Wizard.BillGroupOwner.CustomerName) &&
                        MessageBox.Show(Properties.Resources.BillGroupOwnerIssAssociatedWith + Wizard.BillGroupOwner.CustomerName + Properties.Resources.RemoveAssociationQuestion,
                                            Properties.Resources.BillGroupMembership,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        RemoteObjects.Invoke((ILocation LocationObject) => LocationObject.DeleteBillGroupCustomerInfo(new LocationOwner()
                                                                                                    {
                                                                                                        LocationOwnerID         = Wizard.LocationOwnerID,
                                                                                                        Owner                   = new NORDABEX.UMS.Shared.Models.Customer
                                                                                                                                    {
                                                                                                                                        CustomerID = Wizard.BillGroupOwner.CustomerID
                                                                                                                                    }
                                                                                                    }));
                    }
                }

                // Only the statement-producing actions 3 and 4 need the session ID of the process.
                // It identifies the posted transactions for the statement report.
                if (intProcessAction == 3 || intProcessAction == 4)
                {
                    intSession = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.GetSessionID(processID)); // Final Bill Session ID
                }

                // Populate the grid with the result of the calculation success or not
                var dtbProcessError = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                // Error records take priority: when any exist, the error report is printed and no
                // statement is produced.
                if (dtbProcessError != null && dtbProcessError.Rows.Count > 0)
                {
                    DataSet dsError = new DataSet();

                    dsError.Tables.Add(dtbProcessError.Copy());
                    ReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Print,
                                               dsError,
                                               Utilities.GetReportDocument((int)ReportList.BillPostMessages, Wizard.CompanyID, 0), dsError);
                }
                else if (intProcessAction == 4)
                {
                    // Print the bill statement
                    DataSet dsPostTranOptions = new DataSet();
                    // The report limit is a tblTranMaster table with a single SessionID row
                    // holding the posting session.
                    DataTable dtbTranMaster = new DataTable("tblTranMaster");

                    if (dtbTranMaster.Columns.Count == 0)
                    {
                        if (!dtbTranMaster.Columns.Contains("SessionID"))
                        {
                            dtbTranMaster.Columns.Add("SessionID", typeof(Int64));
                        }
                    }
                    //SessionID
                    if (dtbTranMaster.Rows.Count == 0)
                    {
                        DataRow ddr = dtbTranMaster.NewRow();
                        ddr["SessionID"] = intSession;
                        dtbTranMaster.Rows.Add(ddr);
                    }
                    else
                    {
                        dtbTranMaster.Rows[0]["SessionID"] = intSession;
                    }

                    dsPostTranOptions.Tables.Add(dtbTranMaster);

                    // Create Parameter table
                    DataSet dsReport = new DataSet();

                    // Populate Report
                    this.CreateTables();
                    // CreateTables is rerun so GetCompany adds its single row to a fresh company
                    // table.
                    this.GetCompany();
                    dsReport.Tables.Add(dtbCompany);

                    DataTable dtbAccNoLocNo = new DataTable("CustLoc");
                    dtbAccNoLocNo.Columns.Add("AccountNo", typeof(string));
                    dtbAccNoLocNo.Columns.Add("LocationNo", typeof(string));

                    DataRow drCustLoc = dtbAccNoLocNo.NewRow();
                    drCustLoc[0] = Wizard.AccountNo;
                    drCustLoc[1] = Wizard.LocationNo;
                    dtbAccNoLocNo.Rows.Add(drCustLoc);

                    dsReport.Tables.Add(dtbAccNoLocNo);
                    int intReportTypeID = (int)ReportList.BillStatementPlain;

                    var dtbReportType = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID));
                    if (dtbReportType.Rows.Count != 0)
                    {
                        var queryID = (int)dtbReportType.Rows[0]["ReportQueryID"];
                    }

                    // Created this instance of the delegate outside of the event.  If instantiated  inside the event or inline in the 
                    // subscription, it would add a new anonymous delegate instance and the unsubscript would not work.
                    NordabexReportBaseForm.SetObjectParams objParam = new NordabexReportBaseForm.SetObjectParams(SetParams);
                    // The stored delegate lets SetParams fill the report's date parameters when
                    // the report base asks for them.
                    ReportBase.SetParameters += objParam;

                    ((Form)ReportBase).Text = string.Empty;
                    ReportDocument cryBillStatement = new ReportDocument();
                    // Posting prints the plain bill statement in Final mode. Report data comes
                    // from the session table serialized as XML.
                    cryBillStatement = Utilities.GetReportDocument(intReportTypeID, Wizard.CompanyID, (int)ReportModeType.Final);

                    if (cryBillStatement != null)
                    {
                        var dsReportData = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportTypeID, Wizard.CompanyID, dsPostTranOptions.GetXml(), Utilities.ReportQueryID));
                        if (dsReportData != null)
                        {
                            // Generate Report
                            ReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Print, dsReportData, cryBillStatement, dsPostTranOptions);
                        }
                    }
                }

                else if (intProcessAction == 3)
                {
                    // Prompt users if they want to display a Statement
                    var msg = Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.DisplayStatement);
                    // Action 3 asks first and prints the plain statement in Preview mode when the
                    // user agrees.
                    if (MessageBox.Show(Wizard, msg, Wizard.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // Create Parameter table
                        DataSet ds = new DataSet();

                        // Populate Report
                        this.CreateTables();
                        this.GetCompany();
                        ds.Tables.Add(dtbCompany);

                        DataTable dtbAccNoLocNo = new DataTable("CustLoc");
                        dtbAccNoLocNo.Columns.Add("AccountNo", typeof(string));
                        dtbAccNoLocNo.Columns.Add("LocationNo", typeof(string));

                        DataRow drCustLoc = dtbAccNoLocNo.NewRow();
                        drCustLoc[0] = Wizard.AccountNo;
                        drCustLoc[1] = Wizard.LocationNo;
                        dtbAccNoLocNo.Rows.Add(drCustLoc);

                        ds.Tables.Add(dtbAccNoLocNo);
                        DataTable dtbSes = new DataTable("tblTranMaster");

                        if (dtbSes.Columns.Count == 0)
                        {
                            if (!dtbSes.Columns.Contains("SessionID"))
                            {
                                dtbSes.Columns.Add("SessionID", typeof(Int32));
                            }
                        }

                        if (dtbSes.Rows.Count == 0)
                        {
                            var drSession = dtbSes.NewRow();
                            drSession["SessionID"] = intSession;
                            dtbSes.Rows.Add(drSession);
                        }
                        else
                        {
                            dtbSes.Rows[0]["SessionID"] = intSession;
                        }

                        ds.Tables.Add(dtbSes);

                        // Report ID -- Statement Plain
                        int intReportTypeID = (int)ReportList.BillStatementPlain;

                        // Created this instance of the delegate outside of the event.  If instantiated  inside the event or inline in the 
                        // subscription, it would add a new anonymous delegate instance and the unsubscript would not work.
                        NordabexReportBaseForm.SetObjectParams objParam = new NordabexReportBaseForm.SetObjectParams(SetParams);
                        ReportBase.SetParameters += objParam;
                        ((Form)ReportBase).Text = string.Empty;
                        ReportDocument cryBillStatement = new ReportDocument();
                        cryBillStatement = Utilities.GetReportDocument(intReportTypeID, Wizard.CompanyID, (int)ReportModeType.Preview);

                        if (cryBillStatement != null)
                        {
                            ReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Print,
                            RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportTypeID, Wizard.CompanyID, ds.GetXml(), Utilities.ReportQueryID))
                            , cryBillStatement, ds);
                        }
                    }
                }
            }

            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        private DataSet AddMiscFeesToPostingTotals(DataSet ds)
        {
            // Copies the address, account, session and invoice fields of the first row of the
            // first table into every misc fee row, adding any missing columns. Each fee is
            // labelled as a Charge with its MiscCode as the type code and then imported into that
            // first table. The same data set is returned.
            DataTable transferDetails = (DataTable)ds.Tables[0];



            int locationNo = transferDetails.Rows[0].GetValue<int>("LocationNo");
            int streetNo = transferDetails.Rows[0].GetValue<int>("StreetNo");
            string streetName = transferDetails.Rows[0].GetValue<string>("StreetName");
            string city = transferDetails.Rows[0].GetValue<string>("City");
            string zipCode = transferDetails.Rows[0].GetValue<string>("ZIPCode");
            string accountNo = transferDetails.Rows[0].GetValue<string>("AccountNo");
            string personFName = transferDetails.Rows[0].GetValue<string>("PersonFName");
            string personLName = transferDetails.Rows[0].GetValue<string>("PersonLName");
            string stateAbv = transferDetails.Rows[0].GetValue<string>("StateAbv");
            string countryName = transferDetails.Rows[0].GetValue<string>("CountryName");
            int tranDate = transferDetails.Rows[0].GetValue<int>("StrTranDate");
            int strSessionID = transferDetails.Rows[0].GetValue<int>("StrSessionID");
            int sessionID = transferDetails.Rows[0].GetValue<int>("SessionID");
            int invoiceNo = transferDetails.Rows[0].GetValue<int>("InvoiceNo");
            var sessionDate = transferDetails.Rows[0].GetValue<DateTime>("SessionDate");
            DataTable miscFee = (DataTable)Wizard.WizardSource.Tables["MiscFeeDetails"];

            for (int i = 0; i < miscFee.Rows.Count; i++)
            {
                var importRow = miscFee.Rows[i];

                if (!miscFee.Columns.Contains("LocationNo")) miscFee.Columns.Add("LocationNo");
                importRow["LocationNo"] = locationNo;

                if (!miscFee.Columns.Contains("StreetNo")) miscFee.Columns.Add("StreetNo");
                importRow["StreetNo"] = streetNo;

                if (!miscFee.Columns.Contains("StreetName")) miscFee.Columns.Add("StreetName");
                importRow["StreetName"] = streetName;

                if (!miscFee.Columns.Contains("City")) miscFee.Columns.Add("City");
                importRow["City"] = city;

                if (!miscFee.Columns.Contains("ZIPCode")) miscFee.Columns.Add("ZIPCode");
                importRow["ZIPCode"] = zipCode;

                if (!miscFee.Columns.Contains("AccountNo")) miscFee.Columns.Add("AccountNo");
                importRow["AccountNo"] = accountNo;

                if (!miscFee.Columns.Contains("PersonFName")) miscFee.Columns.Add("PersonFName");
                importRow["PersonFName"] = personFName;

                if (!miscFee.Columns.Contains("PersonLName")) miscFee.Columns.Add("PersonLName");
                importRow["PersonLName"] = personLName;

                if (!miscFee.Columns.Contains("StateAbv")) miscFee.Columns.Add("StateAbv");
                importRow["StateAbv"] = stateAbv;

                if (!miscFee.Columns.Contains("CountryName")) miscFee.Columns.Add("CountryName");

                importRow["CountryName"] = countryName;

                if (!miscFee.Columns.Contains("StrTranDate")) miscFee.Columns.Add("StrTranDate");

                importRow["StrTranDate"] = tranDate;

                if (!miscFee.Columns.Contains("StrSessionID")) miscFee.Columns.Add("StrSessionID");

                importRow["StrSessionID"] = strSessionID;

                if (!miscFee.Columns.Contains("SessionID")) miscFee.Columns.Add("SessionID");

                importRow["SessionID"] = sessionID;

                if (!miscFee.Columns.Contains("InvoiceNo")) miscFee.Columns.Add("InvoiceNo");

                importRow["InvoiceNo"] = invoiceNo;

                if (!miscFee.Columns.Contains("SessionDate")) miscFee.Columns.Add("SessionDate");
                importRow["SessionDate"] = sessionDate;

                if (!miscFee.Columns.Contains("TranType")) miscFee.Columns.Add("TranType");
                importRow["TranType"] = "Charge";

                if (!miscFee.Columns.Contains("TranTypeCode")) miscFee.Columns.Add("TranTypeCode");
                importRow["TranTypeCode"] = importRow["MiscCode"];

                if (!miscFee.Columns.Contains("Description")) miscFee.Columns.Add("Description");
                importRow["Description"] = "Charge";

                if (!miscFee.Columns.Contains("TranTypeGroupCode")) miscFee.Columns.Add("TranTypeGroupCode");
                importRow["TranTypeGroupCode"] = "Charge";

                transferDetails.ImportRow(miscFee.Rows[i]);
            }

            return ds;
        }

        // List Calculated Posting
        /// <summary>
        /// ListCalculationsOnGrid
        /// </summary>
        private void ListCalculationsOnGrid()
        {

            try
            {

                // Grid Style
                ApplyGridStyle();

                // Lists the calculated transactions for this customer and location, sorted by
                // transaction, within the limits from GetTransactionLimits. The first returned
                // table is the TranMaster list and the second the transaction lines.
                var riResult = RemoteObjects.Invoke<IProcess, DataSet>(objProcess => objProcess.ListReview3(TransactionsSortType.Trans, GetTransactionLimits(), true));

                // Table Names
                riResult.Tables[0].TableName = "TranMaster";
                riResult.Tables[1].TableName = "Transactions";

                // Kept in fields because DeleteCalculateTransaction later deletes exactly these
                // masters.
                dtbTranMaster = riResult.Tables["TranMaster"];
                dtbTrans = riResult.Tables["Transactions"];

                // Bind Transaction to Grid
                grdCalculation.DataSource = dtbTrans.DefaultView;

                if (dtbTrans.Rows.Count > 0)
                {
                    // Final charges are the sum of Amount over non-deposit lines. Charges of 30.00
                    // and 15.25 plus a 100.00 deposit give 45.25. Edit and the confirm box become
                    // available, and Re-Calculate stays off until a utility is edited.
                    TranMasterID = Convert.ToInt32(riResult.Tables[0].Rows[0]["TranMasterID"]);

                    // Calculate the total amount of the non-deposit transactions
                    Wizard.WizardSource.Tables["CalculationData"].Rows[0]["FinalBillAmt"] = dtbTrans.Rows.Cast<DataRow>()
                        .Where(p => !p.Field<bool>("IsDeposit"))
                        .Sum(p => p.Field<decimal>("Amount"));

                    // Set Button Action
                    btnEdit.Enabled = true;
                    btnReCalculate.Enabled = false;
                    chkConfirmFBAmt.Enabled = true;

                    // When no line has TranTypeID 2, the confirm box is cleared and disabled. This
                    // blocks Next, because IsValidData requires it.
                    var arrTran = dtbTrans.Select("TranTypeID in (2)");
                    if (arrTran == null || arrTran.Length == 0)
                    {
                        this.chkConfirmFBAmt.Checked = false;
                        this.chkConfirmFBAmt.Enabled = false;
                    }
                }
                else
                {
                    btnEdit.Enabled = false;
                    chkConfirmFBAmt.Enabled = false;
                    // An empty listing sets the final charges to zero and leaves nothing to edit
                    // or confirm.
                    Wizard.WizardSource.Tables["CalculationData"].Rows[0]["FinalBillAmt"] = 0.00M; ;
                }

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(Wizard, fe.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Define Grid Column
        /// </summary>
        private void ApplyGridStyle()
        {

            // The style is added once. Its mapping name matches the Transactions table name set on
            // the listing, which is what makes the grid use these columns.
            if (!grdCalculation.TableStyles.Contains("Transactions"))
            {
                DataGridTableStyle dgTransactions = new DataGridTableStyle();

                // Table Name
                dgTransactions.MappingName = "Transactions";
                dgTransactions.RowHeadersVisible = false;

                FWK.UI.DataGridColumnStyles.DataGridStringColumn dgsService = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgsService.MappingName = "Service";
                dgsService.HeaderText = "Service";
                dgsService.NullText = "";
                dgsService.Width = 95;
                dgTransactions.GridColumnStyles.Add(dgsService);

                FWK.UI.DataGridColumnStyles.DataGridStringColumn dgsTranType = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgsTranType.MappingName = "TranType";
                dgsTranType.NullText = "";
                dgsTranType.HeaderText = "Tran Type";
                dgsTranType.Width = 120;
                dgTransactions.GridColumnStyles.Add(dgsTranType);

                FWK.UI.DataGridColumnStyles.DataGridStringColumn dgsBillUsages = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgsBillUsages.MappingName = "BilledUsage";
                dgsBillUsages.NullText = "";
                dgsBillUsages.HeaderText = "Billed Usage";
                dgsBillUsages.Width = 83;
                dgTransactions.GridColumnStyles.Add(dgsBillUsages);

                FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn dgsAmount = new FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
                dgsAmount.MappingName = "Amount";
                dgsAmount.HeaderText = "Amount";
                dgsAmount.Width = 100;
                dgTransactions.GridColumnStyles.Add(dgsAmount);
                grdCalculation.TableStyles.Add(dgTransactions);
            }
        }

        private bool IsValidData()
        {
            // All three checks run even after a failure, so every error is shown at once. The due
            // date must fall after the transaction date: with a transaction date of the 10th, a
            // due date of the 10th fails and the 11th passes.
            bool isValid = true;

            // Validate Statement Due Date
            if (this.ldpDueDate.DatePickerValue.Date <= this.TransactionDate) // Compare With Transaction Date
            {
                Wizard.SetError(this.ldpDueDate, "Statement due date cannot be less than or equal to Transaction date.");
                isValid = false;
            }
            else
            {
                Wizard.ClearError(this.ldpDueDate);
            }

            // Validate Confirmation
            if (!this.chkConfirmFBAmt.Checked)
            {
                Wizard.SetError(this.chkConfirmFBAmt, "Confirm Final Bill Amount.");
                isValid = false;
            }
            else
            {
                Wizard.ClearError(this.chkConfirmFBAmt);
            }

            // The bill must still exist unposted on the server. Zero rows locks the page by
            // disabling Next, Edit, Re-Calculate and confirmation. A null result is not treated as
            // an error.
            var dtbFinalBill = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchUnpostedFinalBill(Wizard.CustomerID, Wizard.LocationID));
            if (dtbFinalBill != null && dtbFinalBill.Rows.Count == 0)
            {
                var msg = Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.UnexpectedFinalBillError);
                Wizard.SetError(this.grpCalculations, msg);
                this.chkConfirmFBAmt.Checked = false;
                this.chkConfirmFBAmt.Enabled = false;
                Wizard.btnNext.Enabled = false;
                this.btnEdit.Enabled = false;
                this.btnReCalculate.Enabled = false;
                isValid = false;
            }
            else
            {
                Wizard.ClearError(this.grpCalculations);
            }


            return isValid;
        }

        public override bool OnWizardClosing()
        {
            // Delete Calculated Transaction
            DeleteCalculateTransaction();
            // Cancelling the wizard first deletes the calculated transactions and then saves the
            // utilities through the cancel path. Returning true lets the wizard close.
            blnFinalBillCancel = true;
            this.Save();

            // Warns afterwards when the wizard reports unposted charge transactions.
            if (Wizard.IsUnpostedChargeTranExists)
            {
                var msg = Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.ProceedingFinalBillWillDeleteAllUnpostedCharges);
                System.Windows.Forms.MessageBox.Show(Wizard, msg, Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return true;
        }

        public override bool PreLoadData()
        {
            // Undoes the calculation only while a review is active, and clears the flag so a
            // repeated reload does nothing.
            if (blnIsInReviewCalculation)
            {
                // Delete Calculated Transaction
                DeleteCalculateTransaction();
                blnFinalBillCancel = true;
                this.Save();
                this.blnIsInReviewCalculation = false;
            }
            return true;
        }

        /// <summary>
        /// Checks if there are updates made in the final bill wizard
        /// </summary>
        private bool CheckUpdates()
        {
            try
            {
                // Check for the contract's balance
                var dt = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchFinalBillContract(Wizard.CustomerID, Wizard.LocationID));
                // When the account still has contracts, checklist row 3 is set so Back can route
                // to the deposits page. The finalBill table is dropped only before any Back click.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (Wizard.WizardSource.Tables.Contains("finalBill") && !blnIsBackClicked)
                    {
                        Wizard.WizardSource.Tables.Remove("finalBill");
                    }
                    Wizard.WizardSource.Tables["WizardCheckList"].Rows[3]["IsAvailable"] = true;
                }

                // Check if the location has meter readings
                var meterReadingsDataSet = RemoteObjects.Invoke((IBilling objBilling) => objBilling.ListMeterReadings(Wizard.CompanyID, LimitOptionsForMeterReadings(), false));
                // Checklist row 5 follows whether the location has meter readings. It is left
                // unchanged when the call returns no tables. Errors return false, and OnWizardBack
                // ignores the result.
                if (meterReadingsDataSet != null && meterReadingsDataSet.Tables.Count > 0)
                {
                    var meterReadingsTable = meterReadingsDataSet.Tables["MeterReadings"];
                    if (meterReadingsTable != null && meterReadingsTable.Rows.Count > 0)
                    {
                        Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"] = true;
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"] = false;
                    }
                }

                return true;
            }
            catch (FacadeException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the limit option for meter readings
        /// </summary>
        private string LimitOptionsForMeterReadings()
        {
            // Company 
            DataSet dsMeterReadingsLimitOptions = new DataSet();

            // The meter reading limits are one-row tblCompany, CustLoc and BillGroup tables
            // serialized together.
            DataTable dtbCompany = new DataTable("tblCompany");
            dtbCompany.Columns.Add("CompanyID");
            DataRow drCompany = dtbCompany.NewRow();
            drCompany["CompanyID"] = Wizard.CompanyID;
            dtbCompany.Rows.Add(drCompany);
            dtbCompany.AcceptChanges();
            dsMeterReadingsLimitOptions.Tables.Add(dtbCompany);

            // CustLoc 
            DataTable dtbAccNoLocNo = new DataTable("CustLoc");
            dtbAccNoLocNo.Columns.Add("AccountNo");
            dtbAccNoLocNo.Columns.Add("LocationNo");
            DataRow drCustLoc = dtbAccNoLocNo.NewRow();
            drCustLoc["AccountNo"] = Wizard.AccountNo;
            drCustLoc["LocationNo"] = Wizard.LocationNo;
            dtbAccNoLocNo.Rows.Add(drCustLoc);
            dtbAccNoLocNo.AcceptChanges();
            dsMeterReadingsLimitOptions.Tables.Add(dtbAccNoLocNo);

            // BillGroup 
            DataTable dtbBillGroup = new DataTable("BillGroup");
            dtbBillGroup.Columns.Add("IsBillGroup", typeof(byte));
            DataRow drBillGroup = dtbBillGroup.NewRow();
            drBillGroup["IsBillGroup"] = Wizard.IsBillGroup;
            dtbBillGroup.Rows.Add(drBillGroup);
            dtbBillGroup.AcceptChanges();
            dsMeterReadingsLimitOptions.Tables.Add(dtbBillGroup);

            dsMeterReadingsLimitOptions.AcceptChanges();
            return dsMeterReadingsLimitOptions.GetXml();
        }

        /// <summary>
        /// Deletes the previous calculation before calculating again, so the server never holds two
        /// sets of calculated transactions for the bill.
        /// </summary>
        private void btnReCalculate_Click(object sender, EventArgs e)
        {
            // Re Process
            DeleteCalculateTransaction();
            CalculateBill();
        }

        protected internal override string OnWizardBack()
        {
            // Back refreshes the checklist, accepts pending changes and undoes the calculation
            // before choosing the previous page.
            blnIsBackClicked = true;

            // Check Updates
            CheckUpdates();

            // Commit Changes
            CommitChanges();

            // Delete Calculated Transaction
            DeleteCalculateTransaction();
            blnFinalBillCancel = true;
            this.Save();
            this.blnIsInReviewCalculation = false;
            // The first available checklist row decides the target. Row 5 uses the default
            // previous page, row 4 FBWOpenWorkOrders, row 3 FBWDeposits, and none of them
            // FBWServices.
            if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"]))
            {
                if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"]))
                {
                    if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[3]["IsAvailable"]))
                    {
                        return "FBWServices";
                    }
                    return "FBWDeposits";
                }
                return "FBWOpenWorkOrders";
            }

            return base.OnWizardBack();
        }

        public override string OnWizardNext()
        {
            // Commit Changes
            CommitChanges();
            // Next posts only after validation passes. A zero post result, including a No on the
            // confirmation prompt, keeps the wizard on this page.
            if (IsValidData())
            {
                // Process Calculation
                int intProcessID = ProcessCalculation(4, true, false);
                // The recurring payment is removed after a successful post and before waiting for
                // the posting process.
                if (intProcessID != 0)
                {
                    // Recurring payment details deletion
                    if (chkDeleteRecurringPaymentDetails.Checked)
                        DeleteRecurringPayment(Wizard.CustomerID);
               
                    // Polls every 2 seconds until the processed count reaches the total. Only then
                    // does OnProcessComplete print errors or the statement.
                    int intTotalRecords = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, intProcessID));
                    while (RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, intProcessID)) < intTotalRecords)
                    {
                        System.Threading.Thread.Sleep(2000);
                    }

                    OnProcessComplete(4, intProcessID);
                    blnIsInReviewCalculation = false;
                    return base.OnWizardNext();
                }
                return "FBWReviewCalculation";
            }
            else
            {
                // Invalid data shows the general validation message. The field errors were already
                // set by IsValidData.
                System.Windows.Forms.MessageBox.Show(Wizard, ResourceHolder.GetMessage("123"), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return "FBWReviewCalculation";
        }

        /// <summary>
        /// Recurring payment details deletion.
        /// Get all the recurring payment token within the EPS and delete it
        /// </summary>
        private bool DeleteRecurringPayment(int customerID)
        {
            // A customer without a recurring payment counts as success, and nothing is
            // deactivated.
            RecurringPayment RecurringPayment = RemoteObjects.Invoke<IPayment2, RecurringPayment>(PaymentObject => PaymentObject.FetchRecurringPayment(new NORDABEX.UMS.Shared.Models.Customer { CustomerID = customerID }));

            if (RecurringPayment == null)
                return true;

            try
            {
                // For card payments the stored token is deleted at the customer's card gateway
                // first. With no gateway assigned, the method stops before deactivating anything.
                if (RecurringPayment.PaymentMethod.CorePayMethod == CorePayMethod.CreditCard)
                {
                    var gateway = RecurringPaymentHelper.FetchCustomerCreditCardGateway(customerID);

                    if (gateway == null)
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.NoCreditCardsAssignedToCustomer), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    var vendorConfig = CardPaymentController.CreateVendorConfig(gateway, GatewaySettingsType.WS, false);

                    //Delete the token within EPS
                    DeleteRecurringPaymentToken(RecurringPayment, vendorConfig);
                }

                if (RecurringPayment.PaymentMethod == null)
                    RecurringPayment.PaymentMethod = new PaymentMethod();

                // The payment method is replaced with an empty one when missing before
                // deactivation is sent.
                RemoteObjects.Invoke<IPayment2>(PaymentObject => PaymentObject.DeactivateRecurringPayment(RecurringPayment));

                //Reset the form
                chkDeleteRecurringPaymentDetails.Checked = false;
                // The checkbox is cleared and disabled so the removal cannot be requested again.
                chkDeleteRecurringPaymentDetails.Enabled = false;

                return true;
            }
            catch (FacadeException fe)
            {
                Publisher.Publish(fe);
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
        }


        /// <summary>
        /// Delete token details to external payment processor
        /// </summary>
        private void DeleteRecurringPaymentToken(RecurringPayment recurringPayment, VendorConfig vendorConfig)
        {
            // Only credit card recurring payments with a payment method have a token to delete.
            if (recurringPayment == null || recurringPayment.PaymentMethod == null || recurringPayment.PaymentMethod.CorePayMethod != CorePayMethod.CreditCard)
                return;

            RecurringPaymentToken PaymentToken = RemoteObjects.Invoke<IPayment2, RecurringPaymentToken>(PaymentObject => PaymentObject.FetchPaymentToken(recurringPayment.PayIdentifier));

            if (PaymentToken == null)
                return;

            // The token is removed at the processor first and then from the stored records. With
            // no stored token for the pay identifier, nothing is deleted.
            new RecurringPaymentTokensController().DeleteCustomerToken(vendorConfig, PaymentToken.CustomerToken);
            RemoteObjects.Invoke<IPayment2>(PaymentObject => PaymentObject.DeletePaymentToken(PaymentToken));            
        }

        /// <summary>
        /// Opens the utility behind the selected transaction for editing.
        /// </summary>
        private void EditSelectedUtility()
        {
            int intUtilityID = 0;
            int intBillPeriodID = 0;
            String strTranID = string.Empty;
            int intTranMasterID = 0;

            var dtrTemp = new DataTable();
            try
            {
                // Set the confirm amount checkbox value to false
                this.chkConfirmFBAmt.Checked = false;
                // Editing a utility withdraws the confirmation and Next, because the listed
                // amounts may no longer apply.
                this.chkConfirmFBAmt.Enabled = false;
                Wizard.btnNext.Enabled = false;
                if (grdCalculation.DataSource != null)
                {
                    // Without a selected row the lookup below still runs, with TranMasterID 0 and
                    // an empty transaction ID.
                    dtrTemp = grdCalculation.EditRow();

                    if (dtrTemp != null)
                    {
                        strTranID = dtrTemp.Rows[0]["TranID"].ToString();
                        intTranMasterID = Convert.ToInt32(dtrTemp.Rows[0]["TranMasterID"]);
                    }
                }
                dtrTemp.Clear();
                // Get the UtilityID associated with the TranID
                dtrTemp = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchUtilityFromTran(Wizard.CompanyID, Wizard.CustomerID, intTranMasterID, strTranID));

                // The utility and its bill period come from the first matching row. The editor
                // opens modally in edit mode, and its Closing event enables Re-Calculate.
                if (dtrTemp != null && dtrTemp.Rows.Count > 0)
                {
                    intUtilityID = Convert.ToInt32(dtrTemp.Rows[0]["UtilityID"]);
                    intBillPeriodID = Convert.ToInt32(dtrTemp.Rows[0]["BillPeriodID"]);

                    using (UtilityMaintenance objMaintenance = new UtilityMaintenance())
                    {
                        objMaintenance.FormID = (int)Client.Utils.UMSFormList.Utility;
                        objMaintenance.AccountNo = Wizard.AccountNo;
                        objMaintenance.CustomerID = Wizard.CustomerID;
                        objMaintenance.LocationNo = Wizard.LocationNo;
                        objMaintenance.LocationID = Wizard.LocationID;
                        objMaintenance.LocationBillPeriod = intBillPeriodID;
                        objMaintenance.PropertyID = Wizard.PropertyID;
                        objMaintenance.UtilityID = intUtilityID;
                        objMaintenance.FormMode = 2;
                        objMaintenance.Closing += new CancelEventHandler(objUtility_Closing);
                        objMaintenance.ShowDialog(this);
                    }
                }
                else
                {
                    // When no utility matches, the wizard data is reloaded after the message,
                    // which also undoes the current calculation through PreLoadData.
                    MessageBox.Show(Wizard, ResourceHolder.GetMessage("408"), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Wizard.PreLoadData();
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ShowEmptyGrid();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Wizard, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.ProcessingError), Wizard.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                ShowEmptyGrid();
            }
        }

        private void ShowEmptyGrid()
        {
            // The empty table is built from the grid style so the grid keeps its column headers.
            // Final charges are zeroed and every action that needs results is disabled.
            this.ApplyGridStyle();
            DataTable dtbTrans1 = grdCalculation.BuildDataSourceFromGridStyle(grdCalculation.TableStyles[0]);
            dtbTrans1.DefaultView.AllowNew = false;
            grdCalculation.DataSource = dtbTrans1.DefaultView;
            Wizard.WizardSource.Tables["CalculationData"].Rows[0]["FinalBillAmt"] = 0.00M;
            this.btnReCalculate.Enabled = false;
            this.btnEdit.Enabled = false;
            this.chkConfirmFBAmt.Checked = false;
            this.chkConfirmFBAmt.Enabled = false;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Tran #1035165
            EditSelectedUtility();
        }

        /// <summary>
        /// Re-Calculate becomes available once the utility editor closes, since only a new
        /// calculation picks up changes made there.
        /// </summary>
        void objUtility_Closing(object sender, CancelEventArgs e)
        {
            btnReCalculate.Enabled = true;
        }

        private void chkConfirmFBAmt_Click(object sender, EventArgs e)
        {
            // Next follows the checkbox: enabled when checked, disabled when cleared.
            if (!this.chkConfirmFBAmt.Checked)
            {
                Wizard.btnNext.Enabled = false;
                return;
            }
            Wizard.btnNext.Enabled = true;
        }

        private void CommitChanges()
        {
            // Accepts the pending changes on the calculation and checklist tables, then on the
            // whole WizardSource, leaving every row unchanged.
            if (Wizard.WizardSource.Tables.Contains("CalculationData"))
            {
                Wizard.WizardSource.Tables["CalculationData"].AcceptChanges();
            }
            if (Wizard.WizardSource.Tables.Contains("WizardCheckList"))
            {
                Wizard.WizardSource.Tables["WizardCheckList"].AcceptChanges();
            }
            Wizard.WizardSource.AcceptChanges();
        }

        private void grdCalculation_EnterKeyPress()
        {
            EditSelectedUtility();
        }

        private void grdCalculation_GridDoubleClick(object sender, EventArgs e)
        {
            EditSelectedUtility();
        }

        private DataTable GetFinalBillWizardTable()
        {
            // A one-row flag table with IsWizard true, sent with every calculation and post step.
            var table = new DataTable("FinalBillWizard"){ Columns = { { "IsWizard", typeof(bool) } } };

            var row = table.NewRow();
            row["IsWizard"] = true;
            table.Rows.Add(row);

            return table;
        }

        private DataTable GetDateRangeForPost() 
        {
            // The range runs from the transaction date to the work order completion date, swapped
            // when the completion comes first. A transaction on the 10th with completion on the
            // 7th gives the 7th to the 10th. BillDate is always the transaction date.
            var fromDate = TransactionDate;
            var throughDate = TransactionDate;

            if (Wizard.WizardSource.Tables.Contains("WorkOrderData"))
            {
                throughDate = (DateTime)Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompleteDate"];
            }

            if (throughDate < fromDate)
            {
                var tmp = throughDate;
                throughDate = fromDate;
                fromDate = tmp;
            }

            var table = new DataTable("TranDate")
            { 
                Columns = 
                { 
                    { "FromDate",    typeof(DateTime) },
                    { "ThroughDate", typeof(DateTime) },
                    { "BillDate",    typeof(DateTime) }
                }
            };

            var row = table.NewRow();
            row["FromDate"] = fromDate;
            row["ThroughDate"] = throughDate;
            row["BillDate"] = TransactionDate;

            table.Rows.Add(row);

            return table;
        }

        /// <summary>
        /// Returns null when the host wizard is not an FBWPage.
        /// </summary>
        private FBWPage FinalBillWizard => Wizard as FBWPage;

        private BillProcessLimitOption GetBillingLimits(int actionID) 
        {
            // Builds the posting limits for the customer and location: the action number as a
            // byte, PostBill as the only bill status, and the dates from the page.
            var lops = new BillProcessLimitOption
            {
                Company = new Company { CompanyID = AccessManager.CompanyID },
                CurrentUser = AccessManager.User,
                LimitOptionType = LimitType.BillGroup,
                CustomerLocation = new Account { CustomerID = FinalBillWizard.CustomerID, LocationID = FinalBillWizard.LocationID },
                Action = (BillingProcessAction)Convert.ToByte(actionID),
                BillStatuses = new NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.BillStatus> { new NORDABEX.UMS.Shared.Models.BillStatus { BillStatusID = (int)BillStatus.PostBill } },
                TranDate = TransactionDate,
                DueDate = ldpDueDate.DatePickerValue.Date,
                OptionalDate = ldpStatementOptionalDate.DatePickerValue.Date
            };

            // Bill and Bill2 actions also limit by the transaction types and deposit types of the
            // enums above, and set the statement date to the transaction date.
            if (lops.Action == BillingProcessAction.Bill || lops.Action == BillingProcessAction.Bill2)
            {
                lops.TransactionOption = TransactionOptions.Tran;

                lops.TranTypes = 
                    new [] 
                    { 
                        (int)TranType.Payment,
                        (int)TranType.Charge1,
                        (int)TranType.Charges,
                        (int)TranType.Charge,
                        (int)TranType.Adjustment,
                        (int)TranType.Charges2,
                        (int)TranType.WriteOffAdj,
                        (int)TranType.FinalBill 
                    }
                    .Select(p => new NORDABEX.UMS.Shared.Models.TranType { TranTypeID = p })
                    .ToModelCollection();

                lops.TransactionOption |= TransactionOptions.Deposit;
                    
                lops.DepositTypes = 
                    new [] 
                    { 
                        (int)DepositTranMasterType.OtherDeposit, 
                        (int)DepositTranMasterType.UtilityDeposit 
                    }
                    .Select(p => new NORDABEX.UMS.Shared.Models.Deposits.DepositTranMasterType { DepositTranMasterTypeID = p })
                    .ToModelCollection();

                lops.StatementDate = TransactionDate;
            }

            // The date range spans the transaction date, the wizard's transaction date when misc
            // fees exist, and the work order completion date when present. A transaction on the
            // 10th, fees on the 8th and completion on the 12th give the 8th to the 12th.
            var datesToConsider = new List<DateTime> { TransactionDate };
            if (Wizard.WizardSource.Tables["MiscFeeDetails"].Rows.Count > 0)
            {
                datesToConsider.Add(Wizard.TranDate);
            }
            if (Wizard.WizardSource.Tables.Contains("WorkOrderData"))
            {
                datesToConsider.Add((DateTime)Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompleteDate"]);
            }
            lops.FromDate = datesToConsider.Min();
            lops.ToDate = datesToConsider.Max();

            return lops;
        }

        private PostTransactionLimitOption GetTransactionLimits()
        {
            // Builds the review listing limits for the customer and location, with TransType -1
            // and the same transaction and deposit type numbers as GetBillingLimits.
            var lops = new PostTransactionLimitOption
            {
                Company = new Company { CompanyID = AccessManager.CompanyID },
                CurrentUser = AccessManager.User,
                LimitOptionType = LimitType.BillGroup,
                CustomerLocation = new Account { CustomerID = FinalBillWizard.CustomerID, LocationID = FinalBillWizard.LocationID },
                TransactionOption = TransactionOptions.Tran,
                TransType = -1,
                TranTypes = 
                    new [] { 4, 3, 28, 29, 2, 33, 7, 6 }
                    .Select(p => new NORDABEX.UMS.Shared.Models.TranType { TranTypeID = p })
                    .ToModelCollection()
            };

            lops.TransactionOption |= TransactionOptions.Deposit;

            lops.DepositTypes = 
                new [] { 6, 2 }
                .Select(p => new NORDABEX.UMS.Shared.Models.Deposits.DepositTranMasterType { DepositTranMasterTypeID = p })
                .ToModelCollection();

            // Each list always holds three dates, using the transaction date in place of any
            // absent fee or work order date. The range therefore matches GetBillingLimits: with
            // only a transaction date, both ends equal it.
            lops.FromDate = 
                new List<DateTime>
                {
                    TransactionDate,
                    Wizard.WizardSource.Tables["MiscFeeDetails"].Rows.Count > 0 ? Wizard.TranDate : TransactionDate,
                    Wizard.WizardSource.Tables.Contains("WorkOrderData") ?
                        (DateTime)Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompleteDate"]
                        : TransactionDate
                }.Min();
            lops.ToDate = 
                new List<DateTime> 
                {
                    TransactionDate,
                    Wizard.WizardSource.Tables["MiscFeeDetails"].Rows.Count > 0 ? Wizard.TranDate : TransactionDate,
                    Wizard.WizardSource.Tables.Contains("WorkOrderData") ?
                        (DateTime)Wizard.WizardSource.Tables["WorkOrderData"].Rows[0]["CompleteDate"]
                        : TransactionDate
                }
                .Max();

            return lops;
        }
    }
}
