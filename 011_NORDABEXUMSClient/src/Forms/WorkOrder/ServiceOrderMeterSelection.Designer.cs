namespace NORDABEX.UMS.Client.Forms.WorkOrder
{
    partial class ServiceOrderMeterSelection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpMeterServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdServices = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpMeters = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdMeters = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpMeterServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).BeginInit();
            this.grpMeters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeters)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnText = "&Cancel";
            this.ocgOKCancel.Location = new System.Drawing.Point(429, 393);
            this.ocgOKCancel.OKBtnCausesValidation = false;
            this.ocgOKCancel.OKBtnEnabled = true;
            this.ocgOKCancel.Load += new System.EventHandler(this.ocgOKCancel_Load);
            this.ocgOKCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgOKCancel_CancelClicked);
            // 
            // grpMeterServices
            // 
            this.grpMeterServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMeterServices.Controls.Add(this.grdServices);
            this.grpMeterServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMeterServices.Location = new System.Drawing.Point(10, 10);
            this.grpMeterServices.Name = "grpMeterServices";
            this.grpMeterServices.Size = new System.Drawing.Size(572, 187);
            this.grpMeterServices.TabIndex = 1;
            this.grpMeterServices.TabStop = false;
            this.grpMeterServices.Tag = "grpMeterServices";
            this.grpMeterServices.ViewEnabled = false;
            // 
            // grdServices
            // 
            this.grdServices.CaptionVisible = false;
            this.grdServices.DataMember = "";
            this.grdServices.EnableMultipleSelection = false;
            this.grdServices.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdServices.HeaderKey = null;
            this.grdServices.IsColumnResized = false;
            this.grdServices.Location = new System.Drawing.Point(10, 19);
            this.grdServices.Name = "grdServices";
            this.grdServices.Position = -1;
            this.grdServices.PrimaryKey = null;
            this.grdServices.ReadOnly = true;
            this.grdServices.RowHeadersVisible = false;
            this.grdServices.Size = new System.Drawing.Size(550, 155);
            this.grdServices.TabIndex = 371;
            this.grdServices.TabStop = false;
            this.grdServices.WillNotifyStateChange = false;
            this.grdServices.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdServices_SelectedRowChange);
            // 
            // grpMeters
            // 
            this.grpMeters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMeters.Controls.Add(this.grdMeters);
            this.grpMeters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMeters.Location = new System.Drawing.Point(10, 200);
            this.grpMeters.Name = "grpMeters";
            this.grpMeters.Size = new System.Drawing.Size(572, 187);
            this.grpMeters.TabIndex = 40;
            this.grpMeters.TabStop = false;
            this.grpMeters.Tag = "grpMeters";
            this.grpMeters.ViewEnabled = false;
            // 
            // grdMeters
            // 
            this.grdMeters.CaptionVisible = false;
            this.grdMeters.DataMember = "";
            this.grdMeters.EnableMultipleSelection = false;
            this.grdMeters.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdMeters.HeaderKey = null;
            this.grdMeters.IsColumnResized = false;
            this.grdMeters.Location = new System.Drawing.Point(10, 19);
            this.grdMeters.Name = "grdMeters";
            this.grdMeters.Position = -1;
            this.grdMeters.PrimaryKey = null;
            this.grdMeters.ReadOnly = true;
            this.grdMeters.RowHeadersVisible = false;
            this.grdMeters.Size = new System.Drawing.Size(550, 155);
            this.grdMeters.TabIndex = 372;
            this.grdMeters.TabStop = false;
            this.grdMeters.WillNotifyStateChange = false;
            // 
            // ServiceOrderMeterSelection
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(594, 423);
            this.Controls.Add(this.grpMeterServices);
            this.Controls.Add(this.grpMeters);
            this.Name = "ServiceOrderMeterSelection";
            this.Tag = "SetupWorkOrder";
            this.Text = "Task\'s Meter Selection";
            this.Controls.SetChildIndex(this.grpMeters, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpMeterServices, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpMeterServices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).EndInit();
            this.grpMeters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeters)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMeterServices;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMeters;
        private System.Data.DataSet dsWorkOrder;
        private System.Data.DataTable dtbWorkOrderCodeMeters;
        private int intLocationID;
        public System.Data.DataTable dtbServiceOrderSelectedMeters;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdServices;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdMeters;
        public System.Windows.Forms.DialogResult result;
    }
}
