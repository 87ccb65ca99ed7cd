namespace NORDABEX.UMS.Client.Forms.Billing
{
    partial class EnterContractFinalBillingInformation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdContractBillInformation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdContractBillInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(296, 264);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grdContractBillInformation
            // 
            this.grdContractBillInformation.CaptionVisible = false;
            this.grdContractBillInformation.DataMember = "";
            this.grdContractBillInformation.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdContractBillInformation.Location = new System.Drawing.Point(10, 10);
            this.grdContractBillInformation.Name = "grdContractBillInformation";
            this.grdContractBillInformation.Position = -1;
            this.grdContractBillInformation.PrimaryKey = null;
            this.grdContractBillInformation.ReadOnly = false;
            this.grdContractBillInformation.RowHeadersVisible = false;
            this.grdContractBillInformation.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdContractBillInformation.Size = new System.Drawing.Size(441, 239);
            this.grdContractBillInformation.TabIndex = 10;
            this.grdContractBillInformation.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdContractBillInformation_SelectedRowChange);
            // 
            // EnterContractFinalBillingInformation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(461, 294);
            this.Controls.Add(this.grdContractBillInformation);
            this.Name = "EnterContractFinalBillingInformation";
            this.Tag = "EnterContractFinalBillingInformation";
            this.Text = "Enter Contract Final Billing Information";
            this.Activated += new System.EventHandler(this.EnterContractFinalBillingInformation_Activated);
            this.Controls.SetChildIndex(this.grdContractBillInformation, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdContractBillInformation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdContractBillInformation;
        private string strcustomerID = "";
        private string strlocationID = "";

        public string CustomerID
        {
            get { return strcustomerID; }
            set { strcustomerID = value; }
        }

        public string LocationID
        {
            get { return strlocationID; }
            set { strlocationID = value; }
        }

        #region Private Fields

        private System.Data.DataTable dtbFinal;
        private bool blnHasUnpostedBill;
        private bool blnIsGridUpdated;

        #endregion Private Fields

        public bool HasUnpostedBill
        {
            get { return blnHasUnpostedBill; }
            set { blnHasUnpostedBill = value; }
        }

    }

}
