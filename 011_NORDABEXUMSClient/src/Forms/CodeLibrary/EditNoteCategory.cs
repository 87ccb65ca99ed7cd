// file:	Client\Forms\CodeLibrary\EditNoteCategory.cs
//
// summary:	Implements the edit note category class
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.Common.CustomMessage;
using static NORDABEX.UMS.Client.Utils.RemoteObjects;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.Client.Common.NORDABEXInit;
using CRUTypes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	/// <summary>   An edit note category. </summary>
	///
	/// <seealso cref="T:NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm"/>

	public class EditNoteCategory : NordabexBaseEditForm
	{
        //Definitions 
        private NordabexGroupBox grpCompanyNoteCategory;
        /// <summary>
        /// Single text field bound to the category description, limited to 25 characters.
        /// </summary>
        private NordabexLblStrTxtGrp ltgNoteCategory;
		/// <summary>
		/// Holds the id returned by the server after a create. It can also be set through
		/// NoteCategoryID.
		/// </summary>
		private int intNoteCategoryID;

		/// <summary>   Required designer variable. </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>   <para>Initializes a new instance of the <see
		///             cref="P:NORDABEX.UMS.Client.Forms.CodeLibrary.EditNoteCategory"/> class.</para> </summary>

		public EditNoteCategory()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>   Clean up any resources being used. </summary>
		///
		/// <param name="disposing">    true to release both managed and unmanaged resources; false
		///                             to release only unmanaged resources. </param>

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpCompanyNoteCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgNoteCategory = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.grpCompanyNoteCategory.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(129, 89);
			this.ocgOKCancel.Name = "ocgOKCancel";
			this.ocgOKCancel.TabIndex = 30;
			// 
			// grpCompanyNoteCategory
			// 
			this.grpCompanyNoteCategory.Controls.Add(this.ltgNoteCategory);
			this.grpCompanyNoteCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCompanyNoteCategory.Location = new System.Drawing.Point(10, 10);
			this.grpCompanyNoteCategory.Name = "grpCompanyNoteCategory";
			this.grpCompanyNoteCategory.Size = new System.Drawing.Size(276, 66);
			this.grpCompanyNoteCategory.TabIndex = 10;
			this.grpCompanyNoteCategory.TabStop = false;
			this.grpCompanyNoteCategory.Tag = "tpgCompanyNoteCategory";
			this.grpCompanyNoteCategory.Text = "Note Category";
			// 
			// ltgNoteCategory
			// 
			this.ltgNoteCategory.Expression = "";
			this.ltgNoteCategory.IsMandatory = true;
			this.ltgNoteCategory.IsRequired = false;
			this.ltgNoteCategory.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
			this.ltgNoteCategory.LabelTabIndex = 0;
			this.ltgNoteCategory.LabelText = "Description:";
			this.ltgNoteCategory.LabelWidth = 62;
			this.ltgNoteCategory.Length = 0;
			this.ltgNoteCategory.Location = new System.Drawing.Point(10, 20);
			this.ltgNoteCategory.Name = "ltgNoteCategory";
			this.ltgNoteCategory.Size = new System.Drawing.Size(256, 36);
			this.ltgNoteCategory.TabIndex = 10;
			this.ltgNoteCategory.Tag = "ltgDescription";
			this.ltgNoteCategory.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgNoteCategory.TextBoxCausesValidation = true;
			this.ltgNoteCategory.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgNoteCategory.TextBoxEnabled = true;
			this.ltgNoteCategory.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgNoteCategory.TextBoxHeight = 20;
			this.ltgNoteCategory.TextBoxMaxLength = 25;
			this.ltgNoteCategory.TextBoxMultiline = false;
			this.ltgNoteCategory.TextBoxPasswordChar = '\0';
			this.ltgNoteCategory.TextBoxReadOnly = false;
			this.ltgNoteCategory.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgNoteCategory.TextBoxTabIndex = 2;
			this.ltgNoteCategory.TextBoxText = "";
			this.ltgNoteCategory.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgNoteCategory.TextBoxWidth = 256;
			this.ltgNoteCategory.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSingleQuoteString;
			this.ltgNoteCategory.ViewEnabled = false;
			// 
			// EditNoteCategory
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 119);
			this.Controls.Add(this.grpCompanyNoteCategory);
			this.Name = "EditNoteCategory";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Note Category";
			this.Controls.SetChildIndex(this.grpCompanyNoteCategory, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.grpCompanyNoteCategory.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>   Gets or sets the identifier of the note category. </summary>
		///
		/// <value> The identifier of the note category. </value>

		protected internal Int32 NoteCategoryID
		{
			get { return intNoteCategoryID; }
			set { intNoteCategoryID = value; }
		}

		/// <summary>   Saves this EditNoteCategory. </summary>
		///
		/// <returns>   true if it succeeds, false if it fails. </returns>

		protected override bool Save()
		{
			try
			{
				// Both audit columns are added as Int32 only when missing, so repeated saves on
				// the same data do not fail on duplicate columns.
				if (!((DataSet)this.DataSource).Tables["CompanyNoteCategory"].Columns.Contains("UserAltered"))
				{
					((DataSet)this.DataSource).Tables["CompanyNoteCategory"].Columns.Add(new DataColumn("UserAltered", System.Type.GetType("System.Int32")));
				}

				if (!((DataSet)this.DataSource).Tables["CompanyNoteCategory"].Columns.Contains("CompanyID"))
				{
					((DataSet)this.DataSource).Tables["CompanyNoteCategory"].Columns.Add(new DataColumn("CompanyID", System.Type.GetType("System.Int32")));
				}
			
				((DataSet)this.DataSource).Tables["CompanyNoteCategory"].Rows[0]["CompanyID"] = CompanyID;
				((DataSet)this.DataSource).Tables["CompanyNoteCategory"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

				// The XML is taken after stamping, so it carries CompanyID and UserAltered.
				string strXML = ((DataSet)this.DataSource).GetXml();

				// Only create mode returns a value. Any other mode sends the edit and leaves the
				// stored id unchanged.
				if (this.FormMode == CRUTypes.Create)
				{
					// The new id is stored in the field, so the caller can read it through
					// NoteCategoryID after the dialog closes.
					intNoteCategoryID = Invoke<ICompany, int>((objCompany) => objCompany.CreateCompanyNoteCategory(strXML));
				}
				else
				{
					Invoke<ICompany>((objCompany) => objCompany.EditCompanyNoteCategory(strXML));
				}
				return true;
			}
			catch (FacadeException exp)
			{
				// Facade errors are shown with a Stop icon through the error provider. Other
				// errors use the general message with an Error icon.
				MessageBox.Show(this, CustomMessage.Get(exp, this.eprValidate, this),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// Returning false tells the base form the save did not succeed.
				return false;
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.General),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>   Pre load data. </summary>
		///
		/// <returns>   true if it succeeds, false if it fails. </returns>

		public override bool PreLoadData()
		{
			try
			{	
				// An empty "CompanyNoteCategory" table is built only when no data was passed in.
				// Save relies on that table name in a DataSet.
				if (this.DataSource == null)
				{
					base.BuildDataSource("CompanyNoteCategory");
				}

				// Bindings are set every time, for passed-in data as well as newly built data.
				base.SetDataBindings();
				return true;
			}
			catch (FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.General),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
	}
}
