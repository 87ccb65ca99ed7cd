/*
 * Adds or edits a country, made up of an abbreviation and a name, and saves it through the code
 * library service. PreLoadData either builds a new DataSource or binds to the one supplied, then
 * applies the upper-case preference. Save stamps the user onto the first row of the first table
 * and calls CreateCountry or EditCountry depending on FormMode. In Add mode the id the service
 * returns is kept and exposed through CountryID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using EditMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	public class EditCountry : NordabexBaseEditForm
	{
		#region Member Variables

		private NordabexGroupBox grpCountryDetails;
		private NordabexLblStrTxtGrp ltgCountryName;
		private NordabexLblStrTxtGrp ltgCountryAbv;

		#endregion

		#region Constructor

		public EditCountry()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Remap buttons
			CancelButton = ocgOKCancel.NordabexCancelBtn;

		}
		#endregion

		/// <summary>
		/// Owns grpCountryDetails and is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Methods
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditCountry));
            grpCountryDetails = new NordabexGroupBox(components);
			ltgCountryName = new NordabexLblStrTxtGrp();
			ltgCountryAbv = new NordabexLblStrTxtGrp();
			grpCountryDetails.SuspendLayout();
			SuspendLayout();
			//
			// ocgOKCancel
			//
			ocgOKCancel.Location = new System.Drawing.Point(131, 137);
			ocgOKCancel.Name = "ocgOKCancel";
			ocgOKCancel.TabIndex = 30;
			//
			// grpCountryDetails
			//
			grpCountryDetails.Controls.Add(this.ltgCountryName);
			grpCountryDetails.Controls.Add(this.ltgCountryAbv);
			grpCountryDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpCountryDetails.Location = new System.Drawing.Point(10, 10);
			grpCountryDetails.Name = "grpCountryDetails";
			grpCountryDetails.Size = new System.Drawing.Size(276, 112);
			grpCountryDetails.TabIndex = 1;
			grpCountryDetails.TabStop = false;
			grpCountryDetails.Tag = "grpCountryDetails";
			grpCountryDetails.Text = "Country details";
			//
			// ltgCountryName
			//
			this.ltgCountryName.Expression = "";
			this.ltgCountryName.IsMandatory = true;
			this.ltgCountryName.IsRequired = true;
			this.ltgCountryName.LabelTabIndex = 0;
			this.ltgCountryName.LabelText = "Name:";
            this.ltgCountryName.LabelWidth = 36;
			this.ltgCountryName.Length = 0;
			this.ltgCountryName.Location = new System.Drawing.Point(10, 66);
			this.ltgCountryName.Name = "ltgCountryName";
			this.ltgCountryName.Size = new System.Drawing.Size(256, 36);
			this.ltgCountryName.TabIndex = 20;
			this.ltgCountryName.Tag = "lcgName";
			this.ltgCountryName.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgCountryName.TextBoxCausesValidation = true;
			this.ltgCountryName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgCountryName.TextBoxEnabled = true;
			this.ltgCountryName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgCountryName.TextBoxHeight = 20;
			this.ltgCountryName.TextBoxMaxLength = 50;
			this.ltgCountryName.TextBoxMultiline = false;
			this.ltgCountryName.TextBoxPasswordChar = '\0';
			this.ltgCountryName.TextBoxReadOnly = false;
			this.ltgCountryName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgCountryName.TextBoxTabIndex = 20;
			this.ltgCountryName.TextBoxText = "";
			this.ltgCountryName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgCountryName.TextBoxWidth = 256;
			this.ltgCountryName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Characters;
			this.ltgCountryName.ViewEnabled = false;
			//
			// ltgCountryAbv
			//
			this.ltgCountryAbv.Expression = "";
			this.ltgCountryAbv.IsMandatory = true;
			this.ltgCountryAbv.IsRequired = true;
			this.ltgCountryAbv.LabelTabIndex = 0;
			this.ltgCountryAbv.LabelText = "Abbreviation:";
			this.ltgCountryAbv.LabelWidth = 75;
			this.ltgCountryAbv.Length = 0;
			this.ltgCountryAbv.Location = new System.Drawing.Point(10, 20);
			this.ltgCountryAbv.Name = "ltgCountryAbv";
			this.ltgCountryAbv.Size = new System.Drawing.Size(86, 36);
			this.ltgCountryAbv.TabIndex = 10;
			this.ltgCountryAbv.Tag = "ltgAbv";
			this.ltgCountryAbv.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgCountryAbv.TextBoxCausesValidation = true;
			this.ltgCountryAbv.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgCountryAbv.TextBoxEnabled = true;
			this.ltgCountryAbv.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgCountryAbv.TextBoxHeight = 20;
			this.ltgCountryAbv.TextBoxMaxLength = 6;
			this.ltgCountryAbv.TextBoxMultiline = false;
			this.ltgCountryAbv.TextBoxPasswordChar = '\0';
			this.ltgCountryAbv.TextBoxReadOnly = false;
			this.ltgCountryAbv.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgCountryAbv.TextBoxTabIndex = 10;
			this.ltgCountryAbv.TextBoxText = "";
			this.ltgCountryAbv.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgCountryAbv.TextBoxWidth = 67;
			this.ltgCountryAbv.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Characters;
			this.ltgCountryAbv.ViewEnabled = false;
			//
			// EditCountry
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(296, 167);
			Controls.Add(grpCountryDetails);
			Name = "EditCountry";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Edit Country - [New Country]";
			Controls.SetChildIndex(grpCountryDetails, 0);
			Controls.SetChildIndex(ocgOKCancel, 0);
			grpCountryDetails.ResumeLayout(false);
			ResumeLayout(false);
		}

		public override bool PreLoadData()
		{
			try
			{
								
				// A null DataSource is treated as a new record, so BuildDataSource provides one
				// instead of binding.
				if (DataSource == null)
					BuildDataSource();
				else
					SetDataBindings();
				// Runs on both paths, so the casing preference applies whether the data was built
				// or bound.
				displayTextUpperCase();
				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Undefined), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		protected override bool Save()
		{
			try
			{

				// The column is added only when it is missing, since adding an existing name
				// throws; only Tables[0] and its first row are stamped.
				if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
				{
					((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("UserAltered", typeof(int)));
				}

				((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;


				GetXML();

				// Only Add mode reads a result back: the id from CreateCountry is stored in
				// intCountryID.
				if (FormMode == EditMode.Add)
					intCountryID = RemoteObjects.Invoke<ICodeLibrary, int>(objCountryBO => objCountryBO.CreateCountry(GetXML()));
				else
					RemoteObjects.Invoke<ICodeLibrary>(objCountryBO => objCountryBO.EditCountry(GetXML()));

				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Undefined), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

		}

		#endregion
        
		#region Properties

		/// <summary>
		/// Stays 0 until an Add-mode Save succeeds; Modify-mode saves never set it.
		/// </summary>
		private int intCountryID;

		protected internal int CountryID
		{
			get
			{
				return intCountryID;
			}
		}

		#endregion

		private void displayTextUpperCase()
		{
			// When the setting is off nothing changes, so the Normal casing set in
			// InitializeComponent stays.
			if (NORDABEXInit.IsTextUpperCase)
			{
				//setting upper case TRUE  means: user wants all text fields to be upper case ALL THE TIME
				ltgCountryAbv.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgCountryName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}

		}
	}
}
