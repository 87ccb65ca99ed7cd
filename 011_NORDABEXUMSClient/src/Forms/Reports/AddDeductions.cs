/*
 * A Windows Forms dialog for entering or editing a deduction description, backed by a one-table
 * DataSet. FormLoad fills dtbDeductions through BuildDataSource, adds the UserAltered and
 * DeductionID columns if needed, and writes the mode, current user and, in edit mode, the existing
 * ID and description into row 0. Save serialises a copy of that table to XML, sends it to
 * CreateDeductions, and stores the returned number in DeductionID.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
	using NORDABEX.UMS.FWK.UI.NordabexForms;
	using NORDABEX.UMS.FWK.UI.GroupBox;
	using NORDABEX.UMS.Interfaces;
	using NORDABEX.UMS.ExceptionManager; // FacadeException
	using NORDABEX.UMS.Client.Common;
	using NORDABEX.UMS.Client.Utils;
	
	public class AddDeductions : NordabexBaseEditForm
	{
		
		private int intDeductionID;
		private string strDeductions = "";		
		private DataSet dsDeductions= new DataSet();
		private System.Data.DataTable dtbDeductions = new System.Data.DataTable("Deductions");
        private IContainer components = null;
        private NordabexGroupBox grpDeductions;
        private NordabexLblStrTxtGrp ltgDeductionType;

		public AddDeductions()
		{
			InitializeComponent();			
		}

	
		public override void FormLoad()
		{
			this.BuildDataSource(dtbDeductions);

			// Columns are added only when missing, so a source that already has them does not
			// cause a duplicate-column error.
			if(!dtbDeductions.Columns.Contains("UserAltered"))
				dtbDeductions.Columns.Add("UserAltered",System.Type.GetType("System.Int32"));

			if(!dtbDeductions.Columns.Contains("DeductionID"))
				dtbDeductions.Columns.Add("DeductionID",System.Type.GetType("System.Int32"));

			// Row 0 gets the current user and a DeductionID of 0, which the edit branch below then
			// overwrites.
			if(dtbDeductions.Rows.Count>0)
 			{
				dtbDeductions.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
				dtbDeductions.Rows[0]["DeductionID"] = 0;
			}

			if (this.FormMode == NordabexBaseForm.FormModes.New)
			{			
				dtbDeductions.Rows[0]["Mode"]= this.FormMode;
			}
			else if (this.FormMode == NordabexBaseForm.FormModes.Edit)
			{
				// Edit mode expects DeductionID and Deductions to be set before FormLoad runs,
				// because their values are copied into row 0 here.
				dtbDeductions.Rows[0]["Mode"]= this.FormMode;
				dtbDeductions.Rows[0]["DeductionID"]= this.DeductionID;
				dtbDeductions.Rows[0]["DeductionType"]= this.Deductions;
			}			
		}

		public int DeductionID
		{
			get { return intDeductionID; }
			set { intDeductionID = value; }
		}

		public string Deductions
		{
			get { return strDeductions; }
			set { strDeductions = value; }
		}

		
		protected override bool Save()
		{
			try 
			{
				// Removing the previous copy lets Save run more than once, since adding a second
				// table named Deductions would throw.
				if (dsDeductions.Tables.Contains("Deductions"))
					dsDeductions.Tables.Remove("Deductions");

                dsDeductions.Tables.Add(this.dtbDeductions.Copy());


                // After a successful save, DeductionID holds the value returned by
                // CreateDeductions.
                DeductionID = RemoteObjects.Invoke<ICReports, int>(objRep =>
                {
                    return objRep.CreateDeductions(dsDeductions.GetXml());
                });
                
                return true;
			}	
			catch(FacadeException Fax)
			{
				// Both handlers show the error and return false, so a failed save reports failure
				// instead of propagating the exception.
				MessageBox.Show(this.Owner, Common.CustomMessage.Get(Fax,this.eprValidate,this),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,Common.CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);				
				return false;		
			}
		}

		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();			
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpDeductions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDeductionType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDeductions.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(127, 87);
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grpDeductions
            // 
            this.grpDeductions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDeductions.Controls.Add(this.ltgDeductionType);
            this.grpDeductions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDeductions.Location = new System.Drawing.Point(16, 8);
            this.grpDeductions.Name = "grpDeductions";
            this.grpDeductions.Size = new System.Drawing.Size(264, 73);
            this.grpDeductions.TabIndex = 1;
            this.grpDeductions.TabStop = false;
            this.grpDeductions.Text = "Deduction";
            this.grpDeductions.ViewEnabled = false;
            // 
            // ltgDeductionType
            // 
            this.ltgDeductionType.Expression = "";
            this.ltgDeductionType.IsMandatory = true;
            this.ltgDeductionType.IsRequired = false;
            this.ltgDeductionType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Middle;
            this.ltgDeductionType.LabelTabIndex = 0;
            this.ltgDeductionType.LabelText = "Description:";
            this.ltgDeductionType.LabelWidth = 63;
            this.ltgDeductionType.Length = 0;
            this.ltgDeductionType.Location = new System.Drawing.Point(10, 20);
            this.ltgDeductionType.Name = "ltgDeductionType";
            this.ltgDeductionType.Size = new System.Drawing.Size(238, 36);
            this.ltgDeductionType.TabIndex = 10;
            this.ltgDeductionType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDeductionType.TextBoxCausesValidation = true;
            this.ltgDeductionType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDeductionType.TextBoxEnabled = true;
            this.ltgDeductionType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDeductionType.TextBoxHeight = 20;
            this.ltgDeductionType.TextBoxMaxLength = 30;
            this.ltgDeductionType.TextBoxMultiline = false;
            this.ltgDeductionType.TextBoxPasswordChar = '\0';
            this.ltgDeductionType.TextBoxReadOnly = false;
            this.ltgDeductionType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDeductionType.TextBoxTabIndex = 2;
            this.ltgDeductionType.TextBoxText = "";
            this.ltgDeductionType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDeductionType.TextBoxWidth = 237;
            this.ltgDeductionType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.ValidateCustomer;
            this.ltgDeductionType.ViewEnabled = false;
            this.ltgDeductionType.Tag = "ltgDeductionType";
            // 
            // AddDeductions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 117);
            this.Controls.Add(this.grpDeductions);
            this.Name = "AddDeductions";
            this.Text = "Cash Drawer Deductions Type";
            this.Tag = "AddDeductions";
            this.Controls.SetChildIndex(this.grpDeductions, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDeductions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}

}
