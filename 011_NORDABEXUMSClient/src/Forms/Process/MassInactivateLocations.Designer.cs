using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;

namespace NORDABEX.UMS.Client.Forms.Process
{
	partial class MassInactivateLocations
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private NordabexGroupBox grpWarning;
        private NordabexButtonBase btnProcess;
        private NordabexLabel lblWarningText;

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

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		    this.grpWarning = new NordabexGroupBox(this.components);
		    this.lblWarningText = new NordabexLabel(this.components);
		    this.btnProcess = new NordabexButtonBase();
		    this.grpLimitDetails.SuspendLayout();
		    this.grpSearchLocationCustomer.SuspendLayout();
		    this.grpCodeFilters.SuspendLayout();
		    this.grpSearchRoutes.SuspendLayout();
		    this.grpSearchCycles.SuspendLayout();
		    this.grpSearchBillGroup.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize) (this.eprValidate)).BeginInit();
		    this.grpWarning.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // pbrProcess
		    // 
		    this.pbrProcess.Location = new System.Drawing.Point(10, 427);
		    this.pbrProcess.Size = new System.Drawing.Size(506, 23);
		    // 
		    // btnClose
		    // 
		    this.btnClose.TabIndex = 200;
		    // 
		    // grpWarning
		    // 
		    this.grpWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		    this.grpWarning.Controls.Add(this.lblWarningText);
		    this.grpWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
		    this.grpWarning.Location = new System.Drawing.Point(368, 10);
		    this.grpWarning.Name = "grpWarning";
		    this.grpWarning.Size = new System.Drawing.Size(318, 235);
		    this.grpWarning.TabIndex = 172;
		    this.grpWarning.TabStop = false;
		    this.grpWarning.Tag = "grpWarning";
		    this.grpWarning.Text = RP.Get("oid_Heading_Warning_Text");
		    this.grpWarning.ViewEnabled = false;
		    // 
		    // lblWarningText
		    // 
		    this.lblWarningText.AutoSize = false;
		    this.lblWarningText.FlatStyle = System.Windows.Forms.FlatStyle.System;
		    this.lblWarningText.IsValueFromResource = true;
		    this.lblWarningText.Location = new System.Drawing.Point(10, 20);
		    this.lblWarningText.Name = "lblWarningText";
		    this.lblWarningText.Size = new System.Drawing.Size(298, 205);
		    this.lblWarningText.TabIndex = 0;
		    this.lblWarningText.Tag = "lblWarningText";
		    this.lblWarningText.Text = RP.Get("id_MassInactivateLocations_Str1");
		    // 
		    // btnProcess
		    // 
		    this.btnProcess.Location = new System.Drawing.Point(526, 427);
		    this.btnProcess.Name = "btnProcess";
		    this.btnProcess.Size = new System.Drawing.Size(75, 23);
		    this.btnProcess.TabIndex = 190;
		    this.btnProcess.Tag = "btnProcess";
		    this.btnProcess.Text = RP.Get("oid_Button_Process_Text");
		    this.btnProcess.UseVisualStyleBackColor = true;
		    // 
		    // MassInactivateLocations
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(696, 457);
		    this.Controls.Add(this.btnProcess);
		    this.Controls.Add(this.grpWarning);
		    this.Name = "MassInactivateLocations";
		    this.Text = "MassInactivateLocations";
		    this.Controls.SetChildIndex(this.grpWarning, 0);
		    this.Controls.SetChildIndex(this.btnProcess, 0);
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
		    this.grpSearchBillGroup.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize) (this.eprValidate)).EndInit();
		    this.grpWarning.ResumeLayout(false);
		    this.ResumeLayout(false);
		}

		#endregion
	}
}
