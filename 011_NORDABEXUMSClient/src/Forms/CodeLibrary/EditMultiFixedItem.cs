// file:	Client\Forms\CodeLibrary\EditMultiFixedItem.cs
//
// summary:	Implements the edit multi fixed item class
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.RemoteObjects;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.Client.Common.NORDABEXInit;
using static NORDABEX.UMS.Client.Common.CustomMessage;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using CRUTypes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	/// <summary>   An edit multi fixed item. </summary>
	///
	/// <seealso cref="T:NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm"/>

	public class EditMultiFixedItem : NordabexBaseEditForm
	{
		/// <summary>
		/// Group box that holds the code, description and service fields and the amount-override
		/// check box; it is created with the components container, so Dispose releases it.
		/// </summary>
		private NordabexGroupBox grpMultipleFixedItem;
		private DataTable dtbMFItem = new DataTable();
		private NordabexLblStrTxtGrp ltgMFItemCode;
		private NordabexLblComboGrp lcgServiceID;
		private NordabexLblStrTxtGrp ltgMFItem;
		private NordabexCheckBox chkIsAmountOverride;
		private System.ComponentModel.IContainer components;
		private DataTable dtbService = new DataTable("Service");

		/// <summary>   <para>Initializes a new instance of the <see
		///             cref="P:NORDABEX.UMS.Client.Forms.CodeLibrary.EditMultiFixedItem"/> class.</para> </summary>

		public EditMultiFixedItem()
		{
			//
			// REQUIRED FOR WINDOWS FORM DESIGNER SUPPORT
			//
			InitializeComponent();
		}

		/// <summary>   Clean up any resources being used. </summary>
		///
		/// <param name="disposing">    true to release both managed and unmanaged resources; false
		///                             to release only unmanaged resources. </param>

		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					// Disposes the container, which disposes the group box and check box that were
					// created with it.
					components.Dispose();
				}
			}
			// The base form is always disposed, whether or not disposing is true.
			base.Dispose(disposing);
		}

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpMultipleFixedItem = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgMFItem = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgMFItemCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.chkIsAmountOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpMultipleFixedItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(147, 171);
			this.ocgOKCancel.Name = "ocgOKCancel";
			this.ocgOKCancel.TabIndex = 40;
			// 
			// grpMultipleFixedItem
			// 
			this.grpMultipleFixedItem.Controls.Add(this.lcgServiceID);
			this.grpMultipleFixedItem.Controls.Add(this.ltgMFItem);
			this.grpMultipleFixedItem.Controls.Add(this.ltgMFItemCode);
            this.grpMultipleFixedItem.Controls.Add(this.chkIsAmountOverride);
            this.grpMultipleFixedItem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMultipleFixedItem.Location = new System.Drawing.Point(10, 10);
			this.grpMultipleFixedItem.Name = "grpMultipleFixedItem";
			this.grpMultipleFixedItem.Size = new System.Drawing.Size(339, 192);
			this.grpMultipleFixedItem.TabIndex = 0;
			this.grpMultipleFixedItem.TabStop = false;
			this.grpMultipleFixedItem.Tag = "grpMultipleFixedItem";
			this.grpMultipleFixedItem.Text = "Multiple Fixed Item";
			// 
			// lcgServiceID
			// 
			this.lcgServiceID.AddBlankRow = false;
			this.lcgServiceID.ComboBoxCausesValidation = true;
			this.lcgServiceID.ComboBoxDataSource = null;
			this.lcgServiceID.ComboBoxDisplayMember = "";
			this.lcgServiceID.ComboBoxEnabled = true;
			this.lcgServiceID.ComboBoxItemHeight = 13;
			this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
			this.lcgServiceID.ComboBoxMaxLength = 0;
			this.lcgServiceID.ComboBoxSelectedIndex = -1;
			this.lcgServiceID.ComboBoxSelectedItem = null;
			this.lcgServiceID.ComboBoxSelectedText = "";
			this.lcgServiceID.ComboBoxSelectedValue = null;
			this.lcgServiceID.ComboBoxSorted = false;
			this.lcgServiceID.ComboBoxTabIndex = 2;
			this.lcgServiceID.ComboBoxText = "";
			this.lcgServiceID.ComboBoxValueMember = "";
			this.lcgServiceID.ComboBoxWidth = 319;
			this.lcgServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgServiceID.IsMandatory = true;
			this.lcgServiceID.IsRequired = false;
			this.lcgServiceID.LabelTabIndex = 0;
			this.lcgServiceID.LabelText = "Service:";
			this.lcgServiceID.LabelWidth = 43;
			this.lcgServiceID.Location = new System.Drawing.Point(10, 112);
			this.lcgServiceID.Name = "lcgServiceID";
			this.lcgServiceID.Size = new System.Drawing.Size(319, 37);
			this.lcgServiceID.TabIndex = 30;
			this.lcgServiceID.ViewEnabled = false;
			// 
			// ltgMFItem
			// 
			this.ltgMFItem.Expression = "";
			this.ltgMFItem.IsMandatory = true;
			this.ltgMFItem.IsRequired = false;
			this.ltgMFItem.LabelTabIndex = 0;
			this.ltgMFItem.LabelText = "Description:";
			this.ltgMFItem.LabelWidth = 62;
			this.ltgMFItem.Length = 0;
			this.ltgMFItem.Location = new System.Drawing.Point(10, 66);
			this.ltgMFItem.Name = "ltgMFItem";
			this.ltgMFItem.Size = new System.Drawing.Size(319, 36);
			this.ltgMFItem.TabIndex = 20;
			this.ltgMFItem.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgMFItem.TextBoxCausesValidation = true;
			this.ltgMFItem.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgMFItem.TextBoxEnabled = true;
			this.ltgMFItem.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgMFItem.TextBoxHeight = 20;
			this.ltgMFItem.TextBoxMaxLength = 70;
			this.ltgMFItem.TextBoxMultiline = false;
			this.ltgMFItem.TextBoxPasswordChar = '\0';
			this.ltgMFItem.TextBoxReadOnly = false;
			this.ltgMFItem.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgMFItem.TextBoxTabIndex = 2;
			this.ltgMFItem.TextBoxText = "";
			this.ltgMFItem.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgMFItem.TextBoxWidth = 319;
			this.ltgMFItem.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSingleQuoteString;
			this.ltgMFItem.ViewEnabled = false;
			// 
			// ltgMFItemCode
			// 
			this.ltgMFItemCode.Expression = "";
			this.ltgMFItemCode.IsMandatory = true;
			this.ltgMFItemCode.IsRequired = false;
			this.ltgMFItemCode.LabelTabIndex = 0;
			this.ltgMFItemCode.LabelText = "Code:";
			this.ltgMFItemCode.LabelWidth = 32;
			this.ltgMFItemCode.Length = 0;
			this.ltgMFItemCode.Location = new System.Drawing.Point(10, 20);
			this.ltgMFItemCode.Name = "ltgMFItemCode";
			this.ltgMFItemCode.Size = new System.Drawing.Size(210, 36);
			this.ltgMFItemCode.TabIndex = 10;
			this.ltgMFItemCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgMFItemCode.TextBoxCausesValidation = true;
			this.ltgMFItemCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgMFItemCode.TextBoxEnabled = true;
			this.ltgMFItemCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgMFItemCode.TextBoxHeight = 20;
			this.ltgMFItemCode.TextBoxMaxLength = 30;
			this.ltgMFItemCode.TextBoxMultiline = false;
			this.ltgMFItemCode.TextBoxPasswordChar = '\0';
			this.ltgMFItemCode.TextBoxReadOnly = false;
			this.ltgMFItemCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgMFItemCode.TextBoxTabIndex = 2;
			this.ltgMFItemCode.TextBoxText = "";
			this.ltgMFItemCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgMFItemCode.TextBoxWidth = 210;
			this.ltgMFItemCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSingleQuoteString;
			this.ltgMFItemCode.ViewEnabled = false;
			//
			// chkIsAmountOverride
			//
			this.chkIsAmountOverride.Checked = false;
			this.chkIsAmountOverride.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkIsAmountOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsAmountOverride.Location = new System.Drawing.Point(10, 159);
			this.chkIsAmountOverride.Name = "chkIsAmountOverride";
			this.chkIsAmountOverride.Size = new System.Drawing.Size(319, 15);
			this.chkIsAmountOverride.TabIndex = 40;
			this.chkIsAmountOverride.Text = "Amount override";
			this.chkIsAmountOverride.Visible = true;
			// 
			// EditMultiFixedItem
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(362, 236);
			this.Controls.Add(this.grpMultipleFixedItem);
			this.Name = "EditMultiFixedItem";
			this.Text = "Edit Multiple Fixed Item";
			this.Controls.SetChildIndex(this.grpMultipleFixedItem, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.grpMultipleFixedItem.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>   Pre load data. </summary>
		///
		/// <returns>   true if it succeeds, false if it fails. </returns>

		public override bool PreLoadData()
		{
			try
			{
				// Casing is set before any data is bound, so text shown in the code box follows
				// the global upper-case setting.
				DisplayTextInUpperCase();

				// Fills the service list before FormLoad binds the row, so the bound ServiceID can
				// pick a matching entry.
				PrePopulateServiceCombo();

				Invoke<ICompanyUtils, DataSet>((objMiscFeePopulate) => objMiscFeePopulate.MiscellaneousFeePrePopulate(CompanyID));

				return true;
			}
			catch (FacadeException exp)
			{
				MessageBox.Show(Owner, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Returning false reports to the base form that loading failed.
				return false;
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.General),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>   Form load. </summary>

		public override void FormLoad()
		{
			try
			{
				// The base form load runs first, and FormMode is read after it.
				base.FormLoad();

				// In edit mode the service of an existing item is shown but cannot be changed; in
				// create mode the combo stays enabled.
				if (FormMode == CRUTypes.Edit)
				{
					lcgServiceID.ComboBoxEnabled = false;
				}

				// With no parent form, DataSource is treated as a DataSet holding the table named
				// by DataMember. With a parent, it is treated as a plain DataTable.
				if (this.FormParent == null)
				{
					if (this.DataSource == null)
					{
						// If no data was passed in, an "MFItems" table is built and used as the
						// data member.
						base.BuildDataSource("MFItems");
						this.DataMember = "MFItems";
					}

					// The column is added only when missing, so reopening the same data does not
					// add it twice.
					if (!((DataSet)this.DataSource).Tables[this.DataMember].Columns.Contains("UserAltered"))
					{
						((DataSet)this.DataSource).Tables[this.DataMember].Columns.Add("UserAltered");
					}

					((DataSet)this.DataSource).Tables[this.DataMember].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

					// A new item starts with the override flag set to false, so the check box
					// binds to a real value instead of DBNull.
					if (FormMode == CRUTypes.Create)
					{
						((DataSet)this.DataSource).Tables[this.DataMember].Rows[0]["IsAmountOverride"] = false;
					}

					((DataSet)this.DataSource).Tables[this.DataMember].AcceptChanges();
					// AcceptChanges runs just before binding, so the stamped user and default flag
					// count as unchanged original values and are not user edits.
					base.SetDataBindings();
				}
				else
				{
					// In the parent path, a null DataSource skips stamping and binding, which
					// leaves the controls unbound.
					if (this.DataSource != null)
					{
						((DataTable)this.DataSource).Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

						if (FormMode == CRUTypes.Create)
						{
							((DataTable)this.DataSource).Rows[0]["IsAmountOverride"] = false;
						}

						((DataTable)this.DataSource).AcceptChanges();
						base.SetDataBindings();
					}
				}
			}
			catch (FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.DataSource),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>   Pre populate service combo. </summary>

		private void PrePopulateServiceCombo()
		{
			// Services come from the company id held by AccessManager and are shown by name, with
			// ServiceID as the bound value.
			DataTable dtbServiceCode = Invoke<ICodeLibraryUtils, DataTable>((cl) => cl.ListServices(AccessManager.CompanyID));

			this.lcgServiceID.ComboBoxDisplayMember = "Service";
			this.lcgServiceID.ComboBoxValueMember = "ServiceID";
			this.lcgServiceID.ComboBoxDataSource = dtbServiceCode.DefaultView;
		}

		/// <summary>   Saves this EditMultiFixedItem. </summary>
		///
		/// <returns>   true if it succeeds, false if it fails. </returns>

		protected override bool Save()
		{
			try
			{
				// The whole DataSet, including the UserAltered stamp added at load, is serialised
				// to XML and sent in a single call.
				string strMultipleFixedItemxml = ((DataSet)this.DataSource).GetXml();

				// Create mode inserts a new item. Every other mode goes through the edit call.
				if (this.FormMode == CRUTypes.Create)
				{
					Invoke<ICodeLibrary>((objCodeLibrary) => objCodeLibrary.CreateMultipleFixedItem(strMultipleFixedItemxml));
				}
				else
				{
					Invoke<ICodeLibrary>((objCodeLibrary) => objCodeLibrary.EditMultipleFixedItem(strMultipleFixedItemxml));
				}

				return true;
			}
			catch (FacadeException exp)
			{
				// Server-side errors go through the form's error provider, so messages can be tied
				// to the controls.
				MessageBox.Show(this, CustomMessage.Get(exp, eprValidate, this),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.General),
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>   Display text in upper case. </summary>

		private void DisplayTextInUpperCase()
		{
			// Upper-casing applies only to the code box when the global setting is on; the
			// description keeps normal casing.
			if (NORDABEXInit.IsTextUpperCase == true)
			{
				this.ltgMFItemCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}
	}
}
