namespace NORDABEX.UMS.Client.Forms.Process
{
    partial class DepositProcess
    { 
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgTranMonth = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.rdbDeposit = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.rdbInterest = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.lcgAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this._depositTypes = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox();
            this.grpEnterCriteria = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpEnterCriteria.SuspendLayout();
            this.lcgTranMonth.SuspendLayout();
            this._depositTypes.SuspendLayout();
            this.SuspendLayout();
            this.btnClose.TabIndex = 300;
            this.grpEnterCriteria.Controls.Add(this.btnProcess);
            this.grpEnterCriteria.Controls.Add(this.lcgAction);
            this.grpEnterCriteria.Controls.Add(this.lcgTranMonth);
            this.grpEnterCriteria.Controls.Add(this._depositTypes);
            this.grpEnterCriteria.Controls.Add(this.rdbInterest);
            this.grpEnterCriteria.Controls.Add(this.rdbDeposit);
            this.grpEnterCriteria.Controls.Add(this.ldpTranDate);
            this.grpEnterCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEnterCriteria.Location = new System.Drawing.Point(368, 10);
            this.grpEnterCriteria.Name = "grpEnterCriteria";
            this.grpEnterCriteria.Size = new System.Drawing.Size(318, 403);
            this.grpEnterCriteria.TabIndex = 200;
            this.grpEnterCriteria.TabStop = false;
            this.grpEnterCriteria.Tag = "grpEnterCriteria";
            this.grpEnterCriteria.Text = "Enter criteria";
            this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnProcess.Image = null;
            this.btnProcess.Location = new System.Drawing.Point(121, 311);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 270;
            this.btnProcess.Text = "Process";
            this.lcgAction.AddBlankRow = false;
            this.lcgAction.ComboBoxCausesValidation = true;
            this.lcgAction.ComboBoxDataSource = null;
            this.lcgAction.ComboBoxDisplayMember = "";
            this.lcgAction.ComboBoxEnabled = true;
            this.lcgAction.ComboBoxItemHeight = 13;
            this.lcgAction.ComboBoxMaxDropDownItems = 8;
            this.lcgAction.ComboBoxMaxLength = 0;
            this.lcgAction.ComboBoxSelectedIndex = -1;
            this.lcgAction.ComboBoxSelectedItem = null;
            this.lcgAction.ComboBoxSelectedText = "";
            this.lcgAction.ComboBoxSelectedValue = null;
            this.lcgAction.ComboBoxSorted = false;
            this.lcgAction.ComboBoxTabIndex = 2;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 298;
            this.lcgAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAction.IsMandatory = false;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action:";
            this.lcgAction.LabelWidth = 38;
            this.lcgAction.Location = new System.Drawing.Point(10, 264);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.Size = new System.Drawing.Size(298, 37);
            this.lcgAction.TabIndex = 260;
            this.lcgAction.Tag = "lcgAction";
            this.lcgAction.ViewEnabled = false;
            this.lcgAction.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgAction_ComboBoxSelectedIndexChanged);
            this.lcgTranMonth.AddBlankRow = false;
            this.lcgTranMonth.ComboBoxCausesValidation = true;
            this.lcgTranMonth.ComboBoxDataSource = null;
            this.lcgTranMonth.ComboBoxDisplayMember = "";
            this.lcgTranMonth.ComboBoxEnabled = true;
            this.lcgTranMonth.ComboBoxItemHeight = 13;
            this.lcgTranMonth.ComboBoxMaxDropDownItems = 8;
            this.lcgTranMonth.ComboBoxMaxLength = 0;
            this.lcgTranMonth.ComboBoxSelectedIndex = -1;
            this.lcgTranMonth.ComboBoxSelectedItem = null;
            this.lcgTranMonth.ComboBoxSelectedText = "";
            this.lcgTranMonth.ComboBoxSelectedValue = null;
            this.lcgTranMonth.ComboBoxSorted = false;
            this.lcgTranMonth.ComboBoxTabIndex = 2;
            this.lcgTranMonth.ComboBoxText = "";
            this.lcgTranMonth.ComboBoxValueMember = "";
            this.lcgTranMonth.ComboBoxWidth = 298;
            this.lcgTranMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgTranMonth.IsMandatory = false;
            this.lcgTranMonth.IsRequired = false;
            this.lcgTranMonth.LabelTabIndex = 0;
            this.lcgTranMonth.LabelText = "Select month:";
            this.lcgTranMonth.LabelWidth = 71;
            this.lcgTranMonth.Location = new System.Drawing.Point(10, 217);
            this.lcgTranMonth.Name = "lcgLocationTranMonth";
            this.lcgTranMonth.Size = new System.Drawing.Size(298, 37);
            this.lcgTranMonth.TabIndex = 250;
            this.lcgTranMonth.Tag = "lcgLocationTranMonth";
            this.lcgTranMonth.ViewEnabled = false;
            this._depositTypes.Location = new System.Drawing.Point(10, 93);
            this._depositTypes.Name = "_depositTypes";
            this._depositTypes.Size = new System.Drawing.Size(298, 114);
            this._depositTypes.TabIndex = 240;
            this._depositTypes.TabStop = false;
            this.rdbInterest.Location = new System.Drawing.Point(169, 66);
            this.rdbInterest.Name = "rdbInterest";
            this.rdbInterest.TabIndex = 230;
            this.rdbInterest.Text = "Calculate Interest";
            this.rdbInterest.CheckedChanged += new System.EventHandler(this.rdbInterest_CheckChanged);
            this.rdbDeposit.Checked = true;
            this.rdbDeposit.Location = new System.Drawing.Point(10, 66);
            this.rdbDeposit.Name = "rdbDeposit";
            this.rdbDeposit.TabIndex = 220;
            this.rdbDeposit.Text = "Process Deposit";
            this.ldpTranDate.CompareWith = null;
            this.ldpTranDate.DatePickerCausesValidation = true;
            this.ldpTranDate.DatePickerEnabled = true;
            this.ldpTranDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTranDate.DatePickerWidth = 90;
            this.ldpTranDate.IsMandatory = false;
            this.ldpTranDate.IsRequired = false;
            this.ldpTranDate.LabelText = "Transaction date:";
            this.ldpTranDate.LabelWidth = 89;
            this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranDate.Name = "ldpTranDate";
            this.ldpTranDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NoOp;
            this.ldpTranDate.ShowUpDown = false;
            this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranDate.TabIndex = 210;
            this.ldpTranDate.Tag = "ldpTranDate";
            this.ldpTranDate.ValueToCompare = null;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 457);
            this.Controls.Add(this.grpEnterCriteria);
            this.Name = "DepositProcess";
            this.ProcessButton = (System.Windows.Forms.IButtonControl)(this.btnProcess);
            this.Text = "Deposit Process";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpEnterCriteria, 0);
            this.grpEnterCriteria.ResumeLayout(false);
            this.lcgTranMonth.ResumeLayout(false);
            this._depositTypes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox _depositTypes;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAction;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgTranMonth;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rdbDeposit;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rdbInterest;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpEnterCriteria;
        private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
    }
}
