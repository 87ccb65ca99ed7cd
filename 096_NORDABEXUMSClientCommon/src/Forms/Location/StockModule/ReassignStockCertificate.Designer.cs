using NORDABEX.UMS.FWK.UI.Button;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Presentation.Properties;

namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    partial class ReassignStockCertificate
    {
        #region Declaration

        private System.ComponentModel.IContainer components;
        private NordabexLblStrTxtGrp ltgCertificateNo;
        private NordabexLblStrTxtGrp ltgCurrentLocation;
        private NordabexLblStrTxtGrp ltgReassignLocation;
        private ImageButton btnLocationLookup;

        #endregion

        #region Method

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
            this.ltgCertificateNo = new NordabexLblStrTxtGrp();
            this.ltgCurrentLocation = new NordabexLblStrTxtGrp();
            this.ltgReassignLocation = new NordabexLblStrTxtGrp();
            this.btnLocationLookup = new ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(45, 150);
            //
            // ltgCertificateNo
            //
            this.ltgCertificateNo.LabelText = "Certificate no:";
            this.ltgCertificateNo.Location = new System.Drawing.Point(10, 12);
            this.ltgCertificateNo.Name = "ltgCertificateNo";
            this.ltgCertificateNo.Size = new System.Drawing.Size(154, 33);
            this.ltgCertificateNo.TabIndex = 10;
            this.ltgCertificateNo.TextBoxReadOnly = true;
            //
            // ltgCurrentLocation
            //
            this.ltgCurrentLocation.LabelText = "Current location no:";
            this.ltgCurrentLocation.Location = new System.Drawing.Point(10, 51);
            this.ltgCurrentLocation.Name = "ltgCurrentLocation";
            this.ltgCurrentLocation.Size = new System.Drawing.Size(154, 35);
            this.ltgCurrentLocation.TabIndex = 30;
            this.ltgCurrentLocation.TextBoxReadOnly = true;
            //
            // ltgReassignLocation
            //
            this.ltgReassignLocation.LabelText = "Reassign to location no:";
            this.ltgReassignLocation.Location = new System.Drawing.Point(10, 92);
            this.ltgReassignLocation.Name = "ltgReassignLocation";
            this.ltgReassignLocation.Size = new System.Drawing.Size(154, 36);
            this.ltgReassignLocation.TabIndex = 31;
            this.ltgReassignLocation.TextBoxLeave += new TextBoxLeaveHandler(this.ltgReassignLocation_TextBoxLeave);
            this.ltgReassignLocation.TextBoxTextChanged += new TextBoxTextChangedHandler(this.ltgReassignLocation_TextBoxTextChanged);
            //
            // btnLocationLookup
            //
            this.btnLocationLookup.BackColor = System.Drawing.Color.Transparent;
            this.btnLocationLookup.FlatAppearance.BorderSize = 0;
            this.btnLocationLookup.Image = Resources.binoculars_24;
            this.btnLocationLookup.Location = new System.Drawing.Point(162, 97);
            this.btnLocationLookup.Name = "btnLocationLookup";
            this.btnLocationLookup.ParentElement = null;
            this.btnLocationLookup.Size = new System.Drawing.Size(30, 36);
            this.btnLocationLookup.TabIndex = 32;
            this.btnLocationLookup.UseVisualStyleBackColor = false;
            this.btnLocationLookup.Click += new System.EventHandler(this.btnLocationLookup_Click);
            //
            // ReassignStockCertificate
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(200, 170);
            this.Controls.Add(this.btnLocationLookup);
            this.Controls.Add(this.ltgReassignLocation);
            this.Controls.Add(this.ltgCurrentLocation);
            this.Controls.Add(this.ltgCertificateNo);
            this.Name = "ReassignStockCertificate";
            this.Tag = "ReassignStockCertificate";
            this.Text = "Reassign Stock Certificate";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.ltgCertificateNo, 0);
            this.Controls.SetChildIndex(this.ltgCurrentLocation, 0);
            this.Controls.SetChildIndex(this.ltgReassignLocation, 0);
            this.Controls.SetChildIndex(this.btnLocationLookup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);
        }
   
        #endregion
    }
}
