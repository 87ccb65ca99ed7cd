namespace NORDABEX.UMS.Client.Forms.Customer
{
    partial class SetupQuickCustomerUtilities
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtpServiceOnDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSelectCustomerService = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdUtilityServices = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnDeselectAll = new FWK.UI.Button.NordabexButtonBase();
            this.btnSelectAll = new FWK.UI.Button.NordabexButtonBase();
            this.grpSelectCustomerService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUtilityServices)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(459, 369);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 60;
            this.ocgOKCancel.OKBtnText = "Complete Move-In";
            this.ocgOKCancel.OKBtnTag = "ocgCompleteMoveIn";
            this.ocgOKCancel.NordabexOKBtn.Size = new System.Drawing.Size(150, 23);
            this.ocgOKCancel.NordabexOKBtn.Width = 150;
            this.ocgOKCancel.NordabexOKBtn.Enabled = false;
            this.ocgOKCancel.NordabexCancelBtn.Location = new System.Drawing.Point(155, 0);
            this.ocgOKCancel.Width = 230;
            // 
            // dtpServiceOnDate
            // 
            this.dtpServiceOnDate.CompareWith = null;
            this.dtpServiceOnDate.DatePickerCausesValidation = true;
            this.dtpServiceOnDate.DatePickerEnabled = true;
            this.dtpServiceOnDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpServiceOnDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpServiceOnDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpServiceOnDate.DatePickerValue = System.DateTime.Today;
            this.dtpServiceOnDate.DatePickerWidth = 90;
            this.dtpServiceOnDate.IsMandatory = false;
            this.dtpServiceOnDate.IsRequired = false;
            this.dtpServiceOnDate.LabelText = "Service On Date";
            this.dtpServiceOnDate.LabelWidth = 87;
            this.dtpServiceOnDate.Location = new System.Drawing.Point(10, 10);
            this.dtpServiceOnDate.Name = "dtpServiceOnDate";
            this.dtpServiceOnDate.Operator = FWK.UI.ValidationCompareOperator.None;
            this.dtpServiceOnDate.ShowUpDown = false;
            this.dtpServiceOnDate.Size = new System.Drawing.Size(90, 36);
            this.dtpServiceOnDate.TabIndex = 10;
            this.dtpServiceOnDate.ValueToCompare = null;
            this.dtpServiceOnDate.DatePickerValueChanged += new System.EventHandler(this.dtpServiceOnDate_DatePickerValueChanged);
            // 
            // grpSelectCustomerService
            // 
            this.grpSelectCustomerService.Controls.Add(this.grdUtilityServices);
            this.grpSelectCustomerService.Controls.Add(this.btnDeselectAll);
            this.grpSelectCustomerService.Controls.Add(this.btnSelectAll);
            this.grpSelectCustomerService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSelectCustomerService.Location = new System.Drawing.Point(8, 56);
            this.grpSelectCustomerService.Name = "grpSelectCustomerService";
            this.grpSelectCustomerService.Size = new System.Drawing.Size(680, 304);
            this.grpSelectCustomerService.TabIndex = 20;
            this.grpSelectCustomerService.TabStop = false;
            this.grpSelectCustomerService.Text = "Select customer service";
            // 
            // grdUtilityServices
            // 
            this.grdUtilityServices.CaptionVisible = false;
            this.grdUtilityServices.DataMember = "";
            this.grdUtilityServices.EnableMultipleSelection = true;
            this.grdUtilityServices.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdUtilityServices.IsColumnResized = false;
            this.grdUtilityServices.Location = new System.Drawing.Point(10, 50);
            this.grdUtilityServices.Name = "grdUtilityServices";
            this.grdUtilityServices.Position = -1;
            this.grdUtilityServices.PrimaryKey = null;
            this.grdUtilityServices.ReadOnly = true;
            this.grdUtilityServices.RowHeadersVisible = false;
            this.grdUtilityServices.SelectionMode = FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdUtilityServices.Size = new System.Drawing.Size(654, 239);
            this.grdUtilityServices.TabIndex = 50;
            this.grdUtilityServices.WillNotifyStateChange = false;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeselectAll.Image = null;
            this.btnDeselectAll.Location = new System.Drawing.Point(95, 20);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.SelectNextWhenDisabled = true;
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 40;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectAll.Image = null;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.SelectNextWhenDisabled = true;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 30;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // SetupQuickCustomerUtilities
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(699, 399);
            this.Controls.Add(this.grpSelectCustomerService);
            this.Controls.Add(this.dtpServiceOnDate);
            this.Name = "SetupQuickCustomerUtilities";
            this.Text = "Customer Service Selection";
            this.Controls.SetChildIndex(this.dtpServiceOnDate, 0);
            this.Controls.SetChildIndex(this.grpSelectCustomerService, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpSelectCustomerService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUtilityServices)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private FWK.UI.GroupBox.NordabexGroupBox grpSelectCustomerService;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpServiceOnDate;
        private FWK.UI.Button.NordabexButtonBase btnSelectAll;
        private FWK.UI.Button.NordabexButtonBase btnDeselectAll;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdUtilityServices;
    }
}
