using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    partial class ChangeCertificateNo
    {
        #region Declaration

        private System.ComponentModel.IContainer components;
        private NordabexLblStrTxtGrp ltgOldCertificateNo;
        private NordabexLblStrTxtGrp ltgNewCertificateNo;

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
            this.ltgOldCertificateNo = new NordabexLblStrTxtGrp();
            this.ltgNewCertificateNo = new NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(22, 105);
            //
            // ltgOldCertificateNo
            //
            this.ltgOldCertificateNo.LabelText = "Old Certificate No:";
            this.ltgOldCertificateNo.Location = new System.Drawing.Point(10, 10);
            this.ltgOldCertificateNo.Name = "ltgOldCertificateNo";
            this.ltgOldCertificateNo.Size = new System.Drawing.Size(154, 35);
            this.ltgOldCertificateNo.TabIndex = 10;
            this.ltgOldCertificateNo.TextBoxReadOnly = true;
            //
            // ltgNewCertificateNo
            //
            this.ltgNewCertificateNo.LabelText = "New Certificate No:";
            this.ltgNewCertificateNo.Location = new System.Drawing.Point(10, 50);
            this.ltgNewCertificateNo.Name = "ltgNewCertificateNo";
            this.ltgNewCertificateNo.Size = new System.Drawing.Size(154, 35);
            this.ltgNewCertificateNo.TabIndex = 20;
            this.ltgNewCertificateNo.TextBoxMaxLength = 25;
            //
            // ChangeCertificateNo
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(177, 125);
            this.Controls.Add(this.ltgNewCertificateNo);
            this.Controls.Add(this.ltgOldCertificateNo);
            this.Name = "ChangeCertificateNo";
            this.Tag = "ChangeCertificateNo";
            this.Text = "Change Certificate No";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.ltgOldCertificateNo, 0);
            this.Controls.SetChildIndex(this.ltgNewCertificateNo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
