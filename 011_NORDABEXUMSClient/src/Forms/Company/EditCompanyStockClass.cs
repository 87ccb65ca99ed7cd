/*
 * Edits a company stock class code and description and sends them to the ICompany service. A
 * caller passes an existing StockClassModel, or none to get an empty one. When FormMode is 2,
 * PreLoadData copies the model's code and description into the text boxes. Save checks both
 * fields, reports every error before stopping, then sends the model's StockClassID with the
 * entered text, the FormMode and the user ID.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public class EditCompanyStockClass : NordabexBaseEditForm
	{
		#region Declarations
		/// <summary>
		/// Its StockClassID is the ID Save sends to the service. With the parameterless
		/// constructor, that is a new model's default ID.
		/// </summary>
		public StockClassModel StockClass;

		private System.ComponentModel.IContainer components;
		private NordabexGroupBox grpStockClassCode;
		private NordabexGroupBox grpStockClassDesc;
		private NordabexLblStrTxtGrp ltgStockClassCode;
		private NordabexLblStrTxtGrp ltgStockClassDesc;
		#endregion

		#region Constructors
		public EditCompanyStockClass(StockClassModel model)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			StockClass = new StockClassModel();
			StockClass = model;
		} 
		public EditCompanyStockClass()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			StockClass = new StockClassModel();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Only FormMode 2 prefills the boxes, and in any other mode they stay empty. The base
		/// result is returned unchanged.
		/// </summary>
		public override bool PreLoadData()
		{
			if (FormMode == 2)
			{
				ltgStockClassCode.TextBoxText = StockClass.StockClassCode.ToString();
				ltgStockClassDesc.TextBoxText = StockClass.StockClassDesc.ToString();
			}

			return base.PreLoadData();
		}
		#endregion

		#region Overridable Protected Methods

		protected override bool Save()
		{
			try
			{
				// True means the input is valid so far. Each failed check sets it to false, but
				// checking continues, so both fields can show errors at once.
				bool inValidData = true;

				if (ltgStockClassCode.TextBoxText == "")
				{
					SetError(ltgStockClassCode, Globalization.GetMessage(ClientExceptionName.MSG_STOCK_CLASS_CODE_REQUIRED));
					inValidData = false;
				}
				else
				{
					// The code may be at most 6 characters and the description at most 50,
					// matching the TextBoxMaxLength values set in InitializeComponent. For
					// example, a 7-character code is rejected here.
					if (ltgStockClassCode.Length > 6)
					{
						SetError(ltgStockClassCode, Globalization.GetMessage(ClientExceptionName.MSG_STOCK_CLASS_CODE_LENGTH_EXCEEDED));
						inValidData = false;
					}
				}

				if (ltgStockClassDesc.TextBoxText == "")
				{
					SetError(ltgStockClassDesc, Globalization.GetMessage(ClientExceptionName.MSG_STOCK_CLASS_DESC_REQUIRED));
					inValidData = false;
				}
				else
				{
					if (ltgStockClassDesc.Length > 50)
					{
						SetError(ltgStockClassDesc, Globalization.GetMessage(ClientExceptionName.MSG_STOCK_CLASS_DESC_LENGTH_EXCEEDED));
						inValidData = false;
					}
				}

				if (!inValidData)
				{
					return false;
				}

				// This is reached only when both fields pass, and Save returns true only if this
				// call returns without throwing.
				RemoteObjects.Invoke<ICompany>
					(
					objCompany => objCompany.EditCompanyStockClass(
							NORDABEXInit.CompanyID,
							StockClass.StockClassID,
							ltgStockClassCode.TextBoxText.ToString(),
							ltgStockClassDesc.TextBoxText.ToString(),
							FormMode,
							NORDABEXInit.UserIDNo)
					);
			}
			catch (FacadeException FacadeError)
			{
				// Display WCF service error message
				MessageBox.Show(this, FacadeError.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		#endregion

		#region Protected Methods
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpStockClassCode = new NordabexGroupBox(this.components);
			this.grpStockClassDesc = new NordabexGroupBox(this.components);
			this.ltgStockClassCode = new NordabexLblStrTxtGrp();
			this.ltgStockClassDesc = new NordabexLblStrTxtGrp();
			this.grpStockClassCode.SuspendLayout();
			this.grpStockClassDesc.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpStockClassCode
			// 
			this.grpStockClassCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpStockClassCode.Controls.Add(this.ltgStockClassCode);
			this.grpStockClassCode.Location = new System.Drawing.Point(10, 10);
			this.grpStockClassCode.Name = "grpStockClassCode";
			this.grpStockClassCode.Size = new System.Drawing.Size(274, 51);
			this.grpStockClassCode.TabIndex = 330;
			this.grpStockClassCode.TabStop = false;
			this.grpStockClassCode.Tag = "grpStockClassCode";
			this.grpStockClassCode.Text = "Code";
			// 
			// grpStockClassDesc
			// 
			this.grpStockClassDesc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpStockClassDesc.Controls.Add(this.ltgStockClassDesc);
			this.grpStockClassDesc.Location = new System.Drawing.Point(10, 71);
			this.grpStockClassDesc.Name = "grpStockClassDesc";
			this.grpStockClassDesc.Size = new System.Drawing.Size(274, 51);
			this.grpStockClassDesc.TabIndex = 350;
			this.grpStockClassDesc.TabStop = false;
			this.grpStockClassDesc.Tag = "grpStockClassDesc";
			this.grpStockClassDesc.Text = "Classification";
			// 
			// ltgStockClassCode
			// 
			this.ltgStockClassCode.Location = new System.Drawing.Point(10, 20);
			this.ltgStockClassCode.Name = "ltgStockClassCode";
			this.ltgStockClassCode.Size = new System.Drawing.Size(251, 21);
			this.ltgStockClassCode.TabIndex = 0;
			this.ltgStockClassCode.TextBoxMaxLength = 6;
			// 
			// ltgStockClassDesc
			// 
			this.ltgStockClassDesc.Location = new System.Drawing.Point(10, 20);
			this.ltgStockClassDesc.Name = "ltgConsecutiveNo";
			this.ltgStockClassDesc.Size = new System.Drawing.Size(251, 21);
			this.ltgStockClassDesc.TabIndex = 0;
			this.ltgStockClassDesc.TextBoxMaxLength = 50;
			// 
			// EditCompanyStockClass
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 177);
			this.Controls.Add(this.grpStockClassCode);
			this.Controls.Add(this.grpStockClassDesc);
			this.Name = "EditCompanyStockClass";
			this.Tag = "EditCompanyStockClass";
			this.Text = "Edit Company Stock Class";
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.Controls.SetChildIndex(this.grpStockClassCode, 0);
			this.Controls.SetChildIndex(this.grpStockClassDesc, 0);
			this.grpStockClassCode.ResumeLayout(false);
			this.grpStockClassDesc.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
