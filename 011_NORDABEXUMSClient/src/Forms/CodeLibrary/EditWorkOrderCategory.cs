/*
 * A Windows Forms dialog that edits one work order category, with a required description of up to
 * 25 characters and an active check box that starts checked. FormLoad stamps the current user ID
 * into the UserAltered field of the bound data's first row. Save sends the DataSet as XML to the
 * remote code library, creating or editing by form mode, and reports any exception in a message
 * box.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class EditWorkOrderCategory : NordabexBaseEditForm
    {
        #region "Private Declarations"
        private NordabexGroupBox grpWorkOrderCategory;
        private NordabexLblStrTxtGrp ltgWorkOrderType;
        private NordabexCheckBox chkIsActive;
        private System.ComponentModel.IContainer components;
        #endregion

        #region "Constructor(s)"
        public EditWorkOrderCategory() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generated code"       
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpWorkOrderCategory = new NordabexGroupBox(this.components);
            this.chkIsActive = new NordabexCheckBox(this.components);
            this.ltgWorkOrderType = new NordabexLblStrTxtGrp(); 
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpWorkOrderCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            ocgOKCancel.Location = new System.Drawing.Point(133, 104);
            ocgOKCancel.TabIndex = 20;
            // 
            // grpWorkOrderCategory
            // 
            grpWorkOrderCategory.BackgroundImageLayout = ImageLayout.None;
            grpWorkOrderCategory.Controls.Add(this.chkIsActive);
            grpWorkOrderCategory.Controls.Add(this.ltgWorkOrderType);
            grpWorkOrderCategory.Location = new System.Drawing.Point(10, 10);
            grpWorkOrderCategory.Name = "grpWorkOrderCategory";
            grpWorkOrderCategory.Size = new System.Drawing.Size(276, 88);
            grpWorkOrderCategory.TabIndex = 0;
            grpWorkOrderCategory.TabStop = false;           
            grpWorkOrderCategory.Tag = "grpWorkOrderCategory";
            grpWorkOrderCategory.Text = "Work Order Category";
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(10, 62);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 21;
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;           
            // 
            // ltgWorkOrderType
            //        
            this.ltgWorkOrderType.IsMandatory = true;
            this.ltgWorkOrderType.LabelText = "Description";
            this.ltgWorkOrderType.Location = new System.Drawing.Point(10, 20);
            this.ltgWorkOrderType.Name = "ltgWorkOrderType";
            this.ltgWorkOrderType.Size = new System.Drawing.Size(245, 36);
            this.ltgWorkOrderType.TabIndex = 10;
            this.ltgWorkOrderType.Tag = "ltgDescription";           
            this.ltgWorkOrderType.TextBoxMaxLength = 25;
            // 
            // EditWorkOrderCategory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(298, 134);
            this.Controls.Add(this.grpWorkOrderCategory);
            this.Name = "EditWorkOrderCategory";
            this.Text = "Edit Work Order Category";
            this.Controls.SetChildIndex(this.grpWorkOrderCategory, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpWorkOrderCategory.ResumeLayout(false);
            this.grpWorkOrderCategory.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
      
        #region "Overridden Methods"

        public override void FormLoad()
        {
            base.FormLoad();

            // An existing table gets the user stamped and then AcceptChanges, so the stamp does
            // not leave the row marked as modified before binding.
            if (DataSource != null)
            {
                ((System.Data.DataTable)DataSource).Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                ((System.Data.DataTable)DataSource).AcceptChanges();
                SetDataBindings();
            }
            else
            {
                // In the new-record branch, UserAltered is added as a column before being set on
                // row 0, so the built source must already hold at least one row.
                BuildDataSource();
                ((System.Data.DataSet)DataSource).Tables[0].Columns.Add("UserAltered");
                ((System.Data.DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            }
        }

        protected override bool Save()
        {

            try
            {
                string strWorkOrderTypexml = ((System.Data.DataSet)DataSource).GetXml();

                // Any form mode other than Add, not only an explicit edit mode, goes to
                // EditWorkOrderType.
                if (FormMode == FormModes.Add)
                {
                    RemoteObjects.Invoke<ICodeLibrary>((objCodeLibrary) => objCodeLibrary.CreateWorkOrderType(strWorkOrderTypexml));
                }
                else
                {
                    RemoteObjects.Invoke<ICodeLibrary>((objCodeLibrary) => objCodeLibrary.EditWorkOrderType(strWorkOrderTypexml));
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors also pass the error provider and this form to CustomMessage.Get.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            // Reached only after an exception was caught and shown, telling the caller the save
            // failed.
            return false;
        }
        #endregion
    }
}
