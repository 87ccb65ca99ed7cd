/*
 * Lets the user pick a read exception for the current company and enter a consecutive exception
 * count, then sends both to the ICompany service. PreLoadData fills the combo from the service
 * before the form is used. Save checks the count and, in the form's current FormMode, passes the
 * company ID, the selected exception ID, the count and the user ID to the service.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.ComboBox;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public class EditCompanyReadExceptionSuppression : NordabexBaseEditForm
	{
		#region Declarations

		/// <summary>
		/// Owns the two group boxes and the combo created in InitializeComponent, and is released
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NordabexGroupBox grpReadExceptions;
		private NordabexGroupBox grpConsecutiveNo;
		private NordabexCombo cboReadExceptions;
		private NordabexLblStrTxtGrp ltgConsecutiveNo;

		#endregion

		#region Constructors

		public EditCompanyReadExceptionSuppression()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Binds the combo to the ReadException table returned for the current company, with
		/// ReadExceptionID as the stored value and ReadException as the shown text. A general
		/// failure shows a message and returns false.
		/// </summary>
		public override bool PreLoadData()
		{
			bool returnValue = true;

			try
			{
				DataSet dstTransactionTypes = RemoteObjects.Invoke<ICompany, DataSet>
					(
					objCompany => objCompany.ReadExceptionPrepopulate(NORDABEXInit.CompanyID)
					);


				cboReadExceptions.DataSource = dstTransactionTypes.Tables["ReadException"];
				cboReadExceptions.ValueMember = "ReadExceptionID";
				cboReadExceptions.DisplayMember = "ReadException";
			}
			catch (FacadeException FacadeError)
			{
				// Display WCF service error message
				MessageBox.Show(this, FacadeError.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				returnValue = false;
			}

			return returnValue;
		}

		#endregion

		#region Overridable Protected Methods

		protected override bool Save()
		{
			short consecutiveNo;

			try
			{
				// Empty text and "0" are caught first, so they get the required message rather
				// than the range message.
				if (ltgConsecutiveNo.TextBoxText == "" || ltgConsecutiveNo.TextBoxText == "0")
				{
					SetError(ltgConsecutiveNo, Globalization.GetMessage(ClientExceptionName.MSG_CONSECUTIVE_NO_REQUIRED));
					return false;
				}

				// Text outside the short range also fails here. For example, "40000" and "abc"
				// both get the integer message.
				if (!short.TryParse(ltgConsecutiveNo.TextBoxText, out consecutiveNo))
				{
					SetError(ltgConsecutiveNo, Globalization.GetMessage(ClientExceptionName.MSG_CONSECUTIVE_NO_REQUIRES_INT));
					return false;
				}

				// Only 2 or more is accepted, so "1" or "-3" parse but are rejected here.
				if (consecutiveNo < 2)
				{
					SetError(ltgConsecutiveNo, Globalization.GetMessage(ClientExceptionName.MSG_CONSECUTIVE_NO_GREATER_THAN_ZERO));
					return false;
				}

				// The selected value is sent as a string. This call runs only after all three
				// checks pass, and any exception it throws shows a message and makes Save return
				// false.
				RemoteObjects.Invoke<ICompany>
					(
					objCompany => objCompany.EditCompanyReadExceptionSuppression(
						NORDABEXInit.CompanyID,
						cboReadExceptions.SelectedValue.ToString(),
						consecutiveNo,
						FormMode,
						NORDABEXInit.UserIDNo)
					);

				return true;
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

		#region Private Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			grpReadExceptions = new NordabexGroupBox(components);
			cboReadExceptions = new NordabexCombo(components);
			grpConsecutiveNo = new NordabexGroupBox(components);
			ltgConsecutiveNo = new NordabexLblStrTxtGrp();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			grpReadExceptions.SuspendLayout();
			grpConsecutiveNo.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(139, 157);
			// 
			// grpReadExceptions
			// 
			this.grpReadExceptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpReadExceptions.Controls.Add(this.cboReadExceptions);
			this.grpReadExceptions.Location = new System.Drawing.Point(10, 10);
			this.grpReadExceptions.Name = "grpReadExceptions";
			this.grpReadExceptions.Size = new System.Drawing.Size(274, 51);
			this.grpReadExceptions.TabIndex = 330;
			this.grpReadExceptions.TabStop = false;
			this.grpReadExceptions.Tag = "grpReadExceptions";
			this.grpReadExceptions.Text = "Read Exceptions";
			// 
			// cboReadExceptions
			// 
			this.cboReadExceptions.AddBlankRow = false;
			this.cboReadExceptions.DescriptionMember = "";
			this.cboReadExceptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReadExceptions.IsMandatory = false;
			this.cboReadExceptions.IsValid = true;
			this.cboReadExceptions.Location = new System.Drawing.Point(10, 20);
			this.cboReadExceptions.MessageKey = null;
			this.cboReadExceptions.Name = "cboReadExceptions";
			this.cboReadExceptions.ShowDescription = false;
			this.cboReadExceptions.Size = new System.Drawing.Size(251, 21);
			this.cboReadExceptions.TabIndex = 0;
			this.cboReadExceptions.ViewEnabled = false;
			// 
			// grpConsecutiveNo
			// 
			this.grpConsecutiveNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpConsecutiveNo.Controls.Add(this.ltgConsecutiveNo);
			this.grpConsecutiveNo.Location = new System.Drawing.Point(10, 71);
			this.grpConsecutiveNo.Name = "grpConsecutiveNo";
			this.grpConsecutiveNo.Size = new System.Drawing.Size(274, 51);
			this.grpConsecutiveNo.TabIndex = 350;
			this.grpConsecutiveNo.TabStop = false;
			this.grpConsecutiveNo.Tag = "grpConsecutiveNo";
			this.grpConsecutiveNo.Text = "Consecutive Exceptions";
			// 
			// ltgConsecutiveNo
			// 
			this.ltgConsecutiveNo.Location = new System.Drawing.Point(10, 20);
			this.ltgConsecutiveNo.Name = "ltgConsecutiveNo";
			this.ltgConsecutiveNo.Size = new System.Drawing.Size(251, 21);
			this.ltgConsecutiveNo.TabIndex = 30;
			// 
			// EditCompanyReadExceptionSuppression
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 177);
			this.Controls.Add(this.grpConsecutiveNo);
			this.Controls.Add(this.grpReadExceptions);
			this.Name = "EditCompanyReadExceptionSuppression";
			this.Tag = "EditCompanyReadExceptionSuppression";
			this.Text = "Edit Read Exception Suppression";
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.Controls.SetChildIndex(this.grpReadExceptions, 0);
			this.Controls.SetChildIndex(this.grpConsecutiveNo, 0);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpReadExceptions.ResumeLayout(false);
			this.grpConsecutiveNo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
