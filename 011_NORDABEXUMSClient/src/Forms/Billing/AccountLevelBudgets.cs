/*
 * Lets the user pick a budget billing action and run it against the limit options chosen in the
 * base form. FormLoad fetches company-scoped limit data for the base class and binds the action
 * combo from the billing service. Changing the action resets the minimum amount and enables it
 * only for action value "1". Process serializes the base form's limit options to XML and either
 * creates budget bills with the minimum amount, or checks that budget bills exist and then opens a
 * review dialog or updates them. Every failure is reported in a message box instead of being
 * thrown to the caller.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel; 
using System.Data;
using System.Globalization;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI; 
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public class AccountLevelBudgets : BaseLimitOptions
    { 
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChooseAction;
        private NordabexLblComboGrp lcgAction;
        /// <summary>
        /// Starts empty and is replaced by the service result in FormLoad before the combo is bound
        /// to it.
        /// </summary>
        private DataTable dtbAction = new DataTable();
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMinAmount;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        
        public AccountLevelBudgets()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public override void FormLoad()
        {
            try
            {
                // The base form's filter data is scoped to the logged-in company through
                // AccessManager.CompanyID.
                DataSet oDataSet = RemoteObjects.Invoke((ICommonUtils obj) => obj.PrePopulateLimitOptions(AccessManager.CompanyID));
                
                // Load 
                this.PreloadBaseLimitData(oDataSet);

                this.dtbAction = RemoteObjects.Invoke((IBilling obj) => obj.PopulateAction());
                // Binds with BudgetBillCalcTypeID as the value member; the handlers compare that
                // value as the strings "1", "2" and "3".
                lcgAction.Bind(this.dtbAction, "BudgetBillCalcType", "BudgetBillCalcTypeID");
               
            }
            catch (FacadeException fexAO)
            {
                // Facade errors show their own message, while any other exception goes through
                // CustomMessage with the global error type.
                MessageBox.Show(this, fexAO.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exAO)
            {
                MessageBox.Show(this,
                            CustomMessage.Get(exAO, ErrorType.Global),
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
        }

        private void lcgAction_ComboBoxSelectedIndexChanged()
        {
            try
            {

                // Each change of action clears the amount to zero in current-culture currency
                // form, for example "$0.00" under en-US.
                this.ltgMinAmount.TextBoxText = decimal.Parse("0.00").ToString("c"); 

                // Only action "1" takes a minimum amount, so the field stays disabled for every
                // other action.
                if (this.lcgAction.ComboBoxSelectedValue.ToString() == "1")
                {
                    this.ltgMinAmount.EnableControl(true);
                }
                else
                {
                    this.ltgMinAmount.EnableControl(false);
                }

                
            }
            catch (FacadeException fexAO)
            {
                MessageBox.Show(this, fexAO.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exAO)
            {
                MessageBox.Show(this,
                            CustomMessage.Get(exAO, ErrorType.Global),
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reformats whatever the user typed when focus leaves the amount box.
        /// </summary>
        private void ltgMinAmount_TextBoxLeave()
        {
            ((NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox)this.ltgMinAmount.NordabexTextBox).Format();
        }
        /// <summary>
        /// This function processes the selected budget billing action.
        /// </summary>
        /// <returns>Always 1</returns>
        public override int Process()
        {
            try
            {
                // If the combo has no rows bound, no action runs and the method still returns 1.
                if ((DataTable)lcgAction.ComboBoxDataSource != null && ((DataTable)lcgAction.ComboBoxDataSource).Rows.Count > 0)
                {
                    DataSet dsLimitOptions = new DataSet();
                    // Passing true to the base class yields the current limit selections as a
                    // DataSet, which is sent to the service as XML.
                    dsLimitOptions = this.GetLimitOptions(true);
                    if (lcgAction.ComboBoxSelectedValue.ToString() == "1")
                    {
                        // A blank amount box means a minimum of zero.
                        decimal dcMinAmt = decimal.Parse("0.00");
                        NumberFormatInfo nfiMinAmount = CultureInfo.CurrentCulture.NumberFormat;
                        if(this.ltgMinAmount.TextBoxText.Trim() != string.Empty)
                        {
                            // Currency style accepts symbols and group separators, so "$1,234.50"
                            // parses to 1234.50 under en-US; text that is not a number throws and
                            // reaches the general handler below.
                            dcMinAmt = decimal.Parse(this.ltgMinAmount.TextBoxText, NumberStyles.Currency, nfiMinAmount);
                        }
                        RemoteObjects.Invoke((IBilling objBudgetBill) =>
                        {
                            // Creation sends the limit options, the minimum amount and the current
                            // user's ID.
                            objBudgetBill.CreateBudgetBill(dsLimitOptions.GetXml(), dcMinAmt, AccessManager.UserIDNo);
                        });
                   }
                   else
                   {
                        
                        // For actions other than "1", existing budget bills are listed first; the
                        // result is used only to check that at least one row exists.
                        DataSet dsBudgetBill = RemoteObjects.Invoke((IBilling objBudgetBill) =>
                        {
                            return objBudgetBill.ListBudgetBill(dsLimitOptions.GetXml());
                        });

                        if (dsBudgetBill.Tables.Count > 0 && dsBudgetBill.Tables[0].Rows.Count > 0)
                        {
                            if (this.lcgAction.ComboBoxSelectedValue.ToString() == "2")
                            {
                                // The review dialog is modal and gets the same limit options, so
                                // it sees the same selection that was just checked.
                                ReviewAccountLevelBudgets frmReviewAccountLevelBudgets = new ReviewAccountLevelBudgets();
                                frmReviewAccountLevelBudgets.LimitOptions = dsLimitOptions;
                                frmReviewAccountLevelBudgets.ShowDialog();
                            }
                            else if (this.lcgAction.ComboBoxSelectedValue.ToString() == "3")
                            {
                                RemoteObjects.Invoke((IBilling objBudgetBill) =>
                                {
                                    // An update records the current user's ID alongside the limit
                                    // options.
                                    objBudgetBill.UpdateBudgetBill(dsLimitOptions.GetXml(), AccessManager.UserIDNo);
                                });
                            }
                        }
                        else
                        {
                            // With no matching budget bills, only an informational message is
                            // shown and no remote change is made.
                            MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.NoBudgetBillAvailable), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

            }

            catch (FacadeException fexAO)
            {
                MessageBox.Show(this, fexAO.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exAO)
            {
                MessageBox.Show(this,
                            CustomMessage.Get(exAO, ErrorType.Global),
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
            // The result is 1 whether the action succeeded, failed or was skipped.
            return 1;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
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
            this.grpChooseAction = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgMinAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.lcgAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpChooseAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.TabIndex = 10;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.TabIndex = 20;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            this.btnClear.Location = new System.Drawing.Point(6, 7);
            this.btnClear.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(20, 419);
            this.pbrProcess.Size = new System.Drawing.Size(577, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(603, 418);
            this.btnClose.TabIndex = 70;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // grpChooseAction
            // 
            this.grpChooseAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChooseAction.Controls.Add(this.btnProcess);
            this.grpChooseAction.Controls.Add(this.ltgMinAmount);
            this.grpChooseAction.Controls.Add(this.lcgAction);
            this.grpChooseAction.Location = new System.Drawing.Point(373, 10);
            this.grpChooseAction.Name = "grpChooseAction";
            this.grpChooseAction.Size = new System.Drawing.Size(305, 401);
            this.grpChooseAction.TabIndex = 30;
            this.grpChooseAction.TabStop = false;
            this.grpChooseAction.Tag = "grpChooseAction";
            this.grpChooseAction.Text = "Choose action";
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnProcess.ForeColor = System.Drawing.Color.Yellow;
            this.btnProcess.Location = new System.Drawing.Point(105, 368);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.ParentElement = null;
            this.btnProcess.SelectNextWhenDisabled = true; 
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 60;
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = false;
            // 
            // ltgMinAmount
            // 
            this.ltgMinAmount.IsMandatory = true;
            this.ltgMinAmount.LabelText = "Minimum amount:";
            this.ltgMinAmount.Location = new System.Drawing.Point(10, 67);
            this.ltgMinAmount.Name = "ltgMinAmount";
            this.ltgMinAmount.Precision = ((byte)(12));
            this.ltgMinAmount.Scale = ((byte)(2));
            this.ltgMinAmount.Size = new System.Drawing.Size(100, 36);
            this.ltgMinAmount.TabIndex = 50;
            this.ltgMinAmount.Tag = "ltgMinAmount";
            this.ltgMinAmount.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgMinAmount_TextBoxLeave);
            // 
            // lcgAction
            // 
            this.lcgAction.AddBlankRow = false;
            this.lcgAction.ComboBoxCausesValidation = true;
            this.lcgAction.ComboBoxDataSource = null;
            this.lcgAction.ComboBoxDescriptionMember = "";
            this.lcgAction.ComboBoxDisplayMember = "";
            this.lcgAction.ComboBoxEnabled = true;
            this.lcgAction.ComboBoxItemHeight = 13;
            this.lcgAction.ComboBoxMaxDropDownItems = 8;
            this.lcgAction.ComboBoxMaxLength = 0;
            this.lcgAction.ComboBoxSelectedIndex = -1;
            this.lcgAction.ComboBoxSelectedItem = null;
            this.lcgAction.ComboBoxSelectedText = "";
            this.lcgAction.ComboBoxSelectedValue = null;
            this.lcgAction.ComboBoxShowDescription = false;
            this.lcgAction.ComboBoxSorted = false;
            this.lcgAction.ComboBoxTabIndex = 2;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 260;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action";
            this.lcgAction.LabelWidth = 37;
            this.lcgAction.Location = new System.Drawing.Point(10, 20);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.SelectedValue = null;
            this.lcgAction.Size = new System.Drawing.Size(261, 37);
            this.lcgAction.TabIndex = 40;
            this.lcgAction.Tag = "lcgAction";
            this.lcgAction.ViewEnabled = false;
            this.lcgAction.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgAction_ComboBoxSelectedIndexChanged);
            // 
            // AccountLevelBudgets
            // 
            this.AcceptButton = this.btnProcess;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 446);
            this.Controls.Add(this.grpChooseAction);
            this.Name = "BudgetBillingUpdate";
            this.ProcessButton = this.btnProcess;
            this.Text = "BudgetBillingUpdate";
            this.Controls.SetChildIndex(this.grpChooseAction, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpChooseAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
