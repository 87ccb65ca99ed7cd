/*
 * Edits a fiscal period with a code of up to 10 characters, a description of up to 50, and start
 * and end dates; the start date control is compared against the end date with a less-than rule.
 * FormLoad either binds the existing data set for editing or swaps in a fresh "FiscalPeriod" table
 * for adding. Both paths record the current user in UserAltered.
 */
namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;

    public class EditFiscalPeriod : NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpStartDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpEndDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtDescription;
    
        public EditFiscalPeriod()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Only the base class is disposed, because this form creates no component container of its
        /// own.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpStartDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.dtpEndDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.txtCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(100, 189);
            this.ocgOKCancel.TabIndex = 4;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CompareWith = this.dtpEndDate;
            this.dtpStartDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.dtpStartDate.IsMandatory = true;
            this.dtpStartDate.IsRequired = true;
            this.dtpStartDate.LabelText = "Start Date";
            this.dtpStartDate.Location = new System.Drawing.Point(12, 117);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
            this.dtpStartDate.Size = new System.Drawing.Size(115, 36);
            this.dtpStartDate.TabIndex = 2;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.dtpEndDate.IsMandatory = true;
            this.dtpEndDate.IsRequired = true;
            this.dtpEndDate.LabelText = "End Date";
            this.dtpEndDate.Location = new System.Drawing.Point(133, 117);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(115, 36);
            this.dtpEndDate.TabIndex = 3;
            // 
            // txtCode
            // 
            this.txtCode.IsMandatory = true;
            this.txtCode.LabelText = "Code";
            this.txtCode.Location = new System.Drawing.Point(12, 12);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(118, 36);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextBoxMaxLength = 10;
            this.txtCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.generic;
            // 
            // txtDescription
            // 
            this.txtDescription.LabelText = "Description";
            this.txtDescription.Location = new System.Drawing.Point(12, 65);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(233, 36);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextBoxMaxLength = 50;
            this.txtDescription.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericQuote;
            // 
            // EditFiscalPeriod
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(255, 209);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.dtpStartDate);
            this.Name = "EditFiscalPeriod";
            this.Tag = "Edit Fiscal Period";
            this.Text = "Edit Fiscal Period";
            this.Controls.SetChildIndex(this.dtpStartDate, 0);
            this.Controls.SetChildIndex(this.dtpEndDate, 0);
            this.Controls.SetChildIndex(this.txtDescription, 0);
            this.Controls.SetChildIndex(this.txtCode, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        // <summary>
        // Pass datarow / dataset  Normal Form Load of all Edit Forms
        // </summary>
        public override void FormLoad()
        {
            base.FormLoad();

            // In edit mode UserAltered is written into the bound row, and AcceptChanges then marks
            // the row unchanged, so the stamp does not count as a pending change.
            if (FormMode == (int)Globals.eFormMode.EditRow)
            {
                this.SetDataBindings();
				((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
				((DataSet)DataSource).Tables[0].AcceptChanges();
            }
            else
            {
                // Every other mode starts from a new table named FiscalPeriod, and an existing
                // DataSet is cleared first so its old rows do not remain.
                DataTable dtb = new DataTable();
                dtb.TableName = "FiscalPeriod";
                if (DataSource is DataSet)
                {
                    ((DataSet)DataSource).Clear();
                }
                this.BuildDataSource(dtb);
               
				// The user ID is given as a string default for an int column, which DataColumn
				// converts. For example, with user 42, rows that leave UserAltered unset get 42.
				AddColumnsToDataTable(dtb, new string[] { "UserAltered" }, typeof(int),NORDABEXInit.UserIDNo.ToString() );
                
                dtb.AcceptChanges();
            }
        }

        /// <summary>
        /// Adds each named column the table lacks, all with the same type and default value.
        /// Columns that already exist are left unchanged, and an empty name list adds nothing.
        /// </summary>
        private void AddColumnsToDataTable(DataTable dtb, string[] columnName, Type type, string defaultValue)
        {
            foreach (string column in columnName)
            {
                if (!dtb.Columns.Contains(column))
                {
                    DataColumn dc = new DataColumn(column, type);
                    dc.DefaultValue = defaultValue;
                    dtb.Columns.Add(dc);
                }
            }
        }
    }
}
