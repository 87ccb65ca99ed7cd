namespace NORDABEX.UMS.Client.Forms.Company
{
	partial class ApplyDelinquencyOrder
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ApplyDelinquencyOrder));
			this.grpServiceOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.btnServicesDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.btnServicesUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.lstServiceID = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(components);
			this.grpServiceOrder.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(208, 235);
			this.ocgOKCancel.Name = "ocgOKCancel";
			// 
			// grpServiceOrder
			// 
			this.grpServiceOrder.Controls.Add(this.btnServicesDown);
			this.grpServiceOrder.Controls.Add(this.btnServicesUp);
			this.grpServiceOrder.Controls.Add(this.lstServiceID);
			this.grpServiceOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpServiceOrder.Location = new System.Drawing.Point(10, 10);
			this.grpServiceOrder.Name = "grpServiceOrder";
			this.grpServiceOrder.Size = new System.Drawing.Size(353, 204);
			this.grpServiceOrder.TabIndex = 1;
			this.grpServiceOrder.TabStop = false;
			this.grpServiceOrder.Tag = "grpServiceOrder";
			this.grpServiceOrder.Text = "Apply to service order";
			// 
			// btnServicesDown
			// 
			this.btnServicesDown.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnServicesDown.Image = global::NORDABEX.UMS.Client.Properties.Resources.down_32;
			this.btnServicesDown.Location = new System.Drawing.Point(314, 111);
			this.btnServicesDown.Name = "btnServicesDown";
			this.btnServicesDown.Size = new System.Drawing.Size(29, 32);
			this.btnServicesDown.TabIndex = 52;
			this.btnServicesDown.Tag = "btnServicesPODDown";
			this.btnServicesDown.Text = "nordabexButton2";
			this.btnServicesDown.Click += new System.EventHandler(this.btnServicesDown_Click);
			// 
			// btnServicesUp
			// 
			this.btnServicesUp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnServicesUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.up_32;
			this.btnServicesUp.Location = new System.Drawing.Point(314, 70);
			this.btnServicesUp.Name = "btnServicesUp";
			this.btnServicesUp.Size = new System.Drawing.Size(29, 32);
			this.btnServicesUp.TabIndex = 42;
			this.btnServicesUp.Tag = "btnServicesPODUp";
			this.btnServicesUp.Click += new System.EventHandler(this.btnServicesUp_Click);
			// 
			// lstServiceID
			// 
			this.lstServiceID.Location = new System.Drawing.Point(10, 20);
			this.lstServiceID.Name = "lstServiceID";
			this.lstServiceID.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstServiceID.Size = new System.Drawing.Size(294, 173);
			this.lstServiceID.TabIndex = 0;
			this.lstServiceID.Tag = "lstServiceID";
			this.lstServiceID.SelectedIndexChanged += new System.EventHandler(this.lstServiceID_SelectedIndexChanged);
			// 
			// ApplyDelinquencyOrder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(373, 265);
			this.Controls.Add(this.grpServiceOrder);
			this.Name = "ApplyDelinquencyOrder";
			this.Tag = "";
			this.Text = "ApplyDelinquencyOrder";
			this.Controls.SetChildIndex(this.grpServiceOrder, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.grpServiceOrder.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
