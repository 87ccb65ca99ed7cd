using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;

namespace NORDABEX.UMS.Client.Forms.Process
{
	partial class MassChangeOfServiceStatus
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
        private NordabexGroupBox grpSelectService;
        private NordabexLblComboGrp lcgService;
        private NordabexButtonBase btnProcess;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    this.grpSelectService = new NordabexGroupBox(this.components);
		    this.lcgService = new NordabexLblComboGrp();
		    this.btnProcess = new NordabexButtonBase();
		    this.grpLimitDetails.SuspendLayout();
		    this.grpSearchLocationCustomer.SuspendLayout();
		    this.grpCodeFilters.SuspendLayout();
		    this.grpSearchRoutes.SuspendLayout();
		    this.grpSearchCycles.SuspendLayout();
		    this.grpSearchBillGroup.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize) (this.eprValidate)).BeginInit();
		    this.grpSelectService.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // grpLimitDetails
		    // 
		    this.grpLimitDetails.TabIndex = 0;
		    // 
		    // grpSelectService
		    // 
		    this.grpSelectService.Controls.Add(this.btnProcess);
		    this.grpSelectService.Controls.Add(this.lcgService);
		    this.grpSelectService.FlatStyle = System.Windows.Forms.FlatStyle.System;
		    this.grpSelectService.Location = new System.Drawing.Point(368, 10);
		    this.grpSelectService.Name = "grpSelectService";
		    this.grpSelectService.Size = new System.Drawing.Size(318, 124);
		    this.grpSelectService.TabIndex = 200;
		    this.grpSelectService.TabStop = false;
		    this.grpSelectService.Tag = "grpSelectService";
		    this.grpSelectService.Text = RP.Get("id_MassChangeOfServiceStatus_Str2");
		    // 
		    // lcgService
		    // 
		    this.lcgService.AddBlankRow = false;
		    this.lcgService.ComboBoxCausesValidation = true;
		    this.lcgService.ComboBoxDataSource = null;
		    this.lcgService.ComboBoxDescriptionMember = "";
		    this.lcgService.ComboBoxDisplayMember = "";
		    this.lcgService.ComboBoxEnabled = true;
		    this.lcgService.ComboBoxItemHeight = 13;
		    this.lcgService.ComboBoxMaxDropDownItems = 8;
		    this.lcgService.ComboBoxMaxLength = 0;
		    this.lcgService.ComboBoxSelectedIndex = -1;
		    this.lcgService.ComboBoxSelectedItem = null;
		    this.lcgService.ComboBoxSelectedText = "";
		    this.lcgService.ComboBoxSelectedValue = null;
		    this.lcgService.ComboBoxShowDescription = false;
		    this.lcgService.ComboBoxSorted = false;
		    this.lcgService.ComboBoxTabIndex = 220;
		    this.lcgService.ComboBoxText = "";
		    this.lcgService.ComboBoxValueMember = "";
		    this.lcgService.ComboBoxWidth = 292;
		    this.lcgService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.lcgService.IsMandatory = true;
		    this.lcgService.IsRequired = false;
		    this.lcgService.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
		    this.lcgService.LabelTabIndex = 0;
		    this.lcgService.LabelText = RP.Get("id_MassChangeOfServiceStatus_Str4");
		    this.lcgService.LabelWidth = 46;
		    this.lcgService.Location = new System.Drawing.Point(10, 20);
		    this.lcgService.Name = "lcgService";
		    this.lcgService.Size = new System.Drawing.Size(292, 37);
		    this.lcgService.TabIndex = 210;
		    this.lcgService.Tag = "lblService";
		    this.lcgService.ViewEnabled = false;
		    // 
		    // btnProcess
		    // 
		    this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
		    this.btnProcess.Image = null;
		    this.btnProcess.Location = new System.Drawing.Point(121, 67);
		    this.btnProcess.Name = "btnProcess";
		    this.btnProcess.SelectNextWhenDisabled = true;
		    this.btnProcess.Size = new System.Drawing.Size(75, 23);
		    this.btnProcess.TabIndex = 230;
		    this.btnProcess.Tag = "btnProcess";
		    this.btnProcess.Text = RP.Get("oid_Button_Process_Text");
		    // 
		    // btnClose
		    // 
		    this.btnClose.Name = "btnClose";
		    this.btnClose.TabIndex = 500;
		    // 
		    // MassChangeOfServiceStatus
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(696, 458);
		    this.Controls.Add(this.grpSelectService);
		    this.Name = "MassChangeOfServiceStatus";
		    this.Text = "Mass Change of Service Status";
		    this.ProcessButton = this.btnProcess;
		    this.Controls.SetChildIndex(this.grpSelectService, 0);
		    this.Controls.SetChildIndex(this.btnClose, 0);
		    this.Controls.SetChildIndex(this.grpLimitDetails, 0);
		    this.Controls.SetChildIndex(this.grpCodeFilters, 0);
		    this.Controls.SetChildIndex(this.pbrProcess, 0);
		    this.grpLimitDetails.ResumeLayout(false);
		    this.grpSearchLocationCustomer.ResumeLayout(false);
		    this.grpCodeFilters.ResumeLayout(false);
		    this.grpSearchRoutes.ResumeLayout(false);
		    this.grpSearchCycles.ResumeLayout(false);
		    this.grpSearchBillGroup.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize) (this.eprValidate)).EndInit();
		    this.grpSelectService.ResumeLayout(false);
		    this.ResumeLayout(false);
		}

		#endregion
	}
}
