/*
 * Hosts an AdjustBillView inside the standard edit form with its OK/Cancel group, and points that
 * view at the record whose id the constructor receives. The view is created with MasterID 0 in
 * InitializeComponent, and the constructor then replaces that id.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Views;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public class AdjustBill : NordabexBaseEditForm
    {
        #region Designer

        private NORDABEX.UMS.Client.Views.AdjustBillView uclAdjustBillView;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.uclAdjustBillView = new NORDABEX.UMS.Client.Views.AdjustBillView();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(528, 428);
            this.ocgOKCancel.TabIndex = 1000;
            // 
            // uclAdjustBillView
            // 
            this.uclAdjustBillView.ErrorContext = null;
            this.uclAdjustBillView.Location = new System.Drawing.Point(10, 20);
            this.uclAdjustBillView.MasterID = ((long)(0));
            this.uclAdjustBillView.Name = "uclAdjustBillView";
            this.uclAdjustBillView.Presenter = null;
            this.uclAdjustBillView.Size = new System.Drawing.Size(668, 386);
            this.uclAdjustBillView.TabIndex = 10;
            // 
            // AdjustBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 448);
            this.Controls.Add(this.uclAdjustBillView);
            this.Name = "AdjustBill";
            this.Text = "AdjustBill";
            this.Controls.SetChildIndex(this.uclAdjustBillView, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Designer

        public AdjustBill(long id)
            : base()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because the view object only exists from
            // that call on. The id is set before the view is assigned to View.
            uclAdjustBillView.MasterID = id;
            this.View = uclAdjustBillView;
        }
    }
}
