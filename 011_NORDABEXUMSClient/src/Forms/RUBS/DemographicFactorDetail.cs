/*
 * Edit form for one demographic factor detail record, using a DataTable that PreLoadData and Save
 * share. In New mode PreLoadData asks the remote IRUBS service for a blank detail table for the
 * factor ID set through DemographicFactorID, so that ID must be set before loading. Otherwise it
 * adopts the DataTable already assigned as DataSource. Save stamps the current user on the first
 * row, turns the table into XML, and sends it to the create or edit call that matches the form
 * mode. Any failure is shown in a message box and returns false.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using nordabexComponent = NORDABEX.UMS.FWK.UI;
using nordabexExceptionManager = NORDABEX.UMS.ExceptionManager;
using env = NORDABEX.UMS.Client;
#endregion

namespace NORDABEX.UMS.Client.Forms.RUBS
{
	/// <summary>
	/// Edit form for a demographic factor detail.
	/// </summary>
	public class DemographicFactorDetail : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFactorDetail;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgStartValue;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgEndValue;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgFactor;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpEffectiveDate;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Shared by PreLoadData and Save; Save writes to Rows[0], so the table must hold at least
		/// one row before saving.
		/// </summary>
		private DataTable dtbFactorDetail;
		/// <summary>
		/// Read only in New mode when requesting a blank detail; it stays 0 unless
		/// DemographicFactorID is set first.
		/// </summary>
		private int intDemographicFactorID;

		public DemographicFactorDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpFactorDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgStartValue = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgEndValue = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgFactor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ldpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpFactorDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(245, 146);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 60;
            // 
            // grpFactorDetail
            // 
            this.grpFactorDetail.Controls.Add(this.ldpEffectiveDate);
            this.grpFactorDetail.Controls.Add(this.ltgFactor);
            this.grpFactorDetail.Controls.Add(this.ltgEndValue);
            this.grpFactorDetail.Controls.Add(this.ltgStartValue);
            this.grpFactorDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFactorDetail.Location = new System.Drawing.Point(10, 10);
            this.grpFactorDetail.Name = "grpFactorDetail";
            this.grpFactorDetail.Size = new System.Drawing.Size(390, 126);
            this.grpFactorDetail.TabIndex = 10;
            this.grpFactorDetail.TabStop = false;
            this.grpFactorDetail.Text = "Demographic Factor Detail";
            // 
            // ltgStartValue
            // 
            this.ltgStartValue.AllowNegative = true;
            this.ltgStartValue.compareValidation = false;
            this.ltgStartValue.ControlToCompare = null;
            this.ltgStartValue.IsMandatory = true;
            this.ltgStartValue.IsRequired = false;
            this.ltgStartValue.LabelTabIndex = 0;
            this.ltgStartValue.LabelText = "Start value:";
            this.ltgStartValue.LabelWidth = 61;
            this.ltgStartValue.Location = new System.Drawing.Point(10, 20);
            this.ltgStartValue.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgStartValue.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgStartValue.Name = "ltgStartValue";
            this.ltgStartValue.Precision = ((byte)(15));
            this.ltgStartValue.Scale = ((byte)(5));
            this.ltgStartValue.Size = new System.Drawing.Size(174, 36);
            this.ltgStartValue.TabIndex = 20;
            this.ltgStartValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgStartValue.TextBoxCausesValidation = true;
            this.ltgStartValue.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgStartValue.TextBoxEnabled = true;
            this.ltgStartValue.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgStartValue.TextBoxHeight = 20;
            this.ltgStartValue.TextBoxMaxLength = 32767;
            this.ltgStartValue.TextBoxMultiline = false;
            this.ltgStartValue.TextBoxPasswordChar = '\0';
            this.ltgStartValue.TextBoxReadOnly = false;
            this.ltgStartValue.TextBoxTabIndex = 2;
            this.ltgStartValue.TextBoxText = "";
            this.ltgStartValue.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgStartValue.TextBoxWidth = 173;
            this.ltgStartValue.ValueToCompare = null;
            // 
            // ltgEndValue
            // 
            this.ltgEndValue.AllowNegative = false;
            this.ltgEndValue.compareValidation = true;
            this.ltgEndValue.ControlToCompare = this.ltgStartValue;
            this.ltgEndValue.IsMandatory = true;
            this.ltgEndValue.IsRequired = false;
            this.ltgEndValue.LabelTabIndex = 0;
            this.ltgEndValue.LabelText = "End value:";
            this.ltgEndValue.LabelWidth = 58;
            this.ltgEndValue.Location = new System.Drawing.Point(200, 20);
            this.ltgEndValue.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgEndValue.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgEndValue.Name = "ltgEndValue";
            this.ltgEndValue.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            this.ltgEndValue.Precision = ((byte)(15));
            this.ltgEndValue.Scale = ((byte)(5));
            this.ltgEndValue.Size = new System.Drawing.Size(174, 36);
            this.ltgEndValue.TabIndex = 30;
            this.ltgEndValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgEndValue.TextBoxCausesValidation = true;
            this.ltgEndValue.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgEndValue.TextBoxEnabled = true;
            this.ltgEndValue.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgEndValue.TextBoxHeight = 20;
            this.ltgEndValue.TextBoxMaxLength = 32767;
            this.ltgEndValue.TextBoxMultiline = false;
            this.ltgEndValue.TextBoxPasswordChar = '\0';
            this.ltgEndValue.TextBoxReadOnly = false;
            this.ltgEndValue.TextBoxTabIndex = 2;
            this.ltgEndValue.TextBoxText = "";
            this.ltgEndValue.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgEndValue.TextBoxWidth = 173;
            this.ltgEndValue.ValueToCompare = null;
            // 
            // ltgFactor
            // 
            this.ltgFactor.AllowNegative = true;
            this.ltgFactor.compareValidation = false;
            this.ltgFactor.ControlToCompare = null;
            this.ltgFactor.IsMandatory = true;
            this.ltgFactor.IsRequired = false;
            this.ltgFactor.LabelTabIndex = 0;
            this.ltgFactor.LabelText = "Factor:";
            this.ltgFactor.LabelWidth = 39;
            this.ltgFactor.Location = new System.Drawing.Point(10, 66);
            this.ltgFactor.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgFactor.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgFactor.Name = "ltgFactor";
            this.ltgFactor.Precision = ((byte)(15));
            this.ltgFactor.Scale = ((byte)(5));
            this.ltgFactor.Size = new System.Drawing.Size(174, 36);
            this.ltgFactor.TabIndex = 40;
            this.ltgFactor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFactor.TextBoxCausesValidation = true;
            this.ltgFactor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFactor.TextBoxEnabled = true;
            this.ltgFactor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFactor.TextBoxHeight = 20;
            this.ltgFactor.TextBoxMaxLength = 32767;
            this.ltgFactor.TextBoxMultiline = false;
            this.ltgFactor.TextBoxPasswordChar = '\0';
            this.ltgFactor.TextBoxReadOnly = false;
            this.ltgFactor.TextBoxTabIndex = 2;
            this.ltgFactor.TextBoxText = "";
            this.ltgFactor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFactor.TextBoxWidth = 173;
            this.ltgFactor.ValueToCompare = null;
            // 
            // ldpEffectiveDate
            // 
            this.ldpEffectiveDate.CompareWith = null;
            this.ldpEffectiveDate.DatePickerCausesValidation = true;
            this.ldpEffectiveDate.DatePickerEnabled = true;
            this.ldpEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpEffectiveDate.DatePickerMaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerMinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerValue = new System.DateTime(2006, 3, 22, 16, 43, 5, 124);
            this.ldpEffectiveDate.DatePickerWidth = 174;
            this.ldpEffectiveDate.IsMandatory = true;
            this.ldpEffectiveDate.IsRequired = false;
            this.ldpEffectiveDate.LabelText = "Effective date:";
            this.ldpEffectiveDate.LabelWidth = 76;
            this.ldpEffectiveDate.Location = new System.Drawing.Point(200, 66);
            this.ldpEffectiveDate.Name = "ldpEffectiveDate";
            this.ldpEffectiveDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpEffectiveDate.ShowUpDown = false;
            this.ldpEffectiveDate.Size = new System.Drawing.Size(174, 36);
            this.ldpEffectiveDate.TabIndex = 50;
            this.ldpEffectiveDate.ValueToCompare = null;
            // 
            // DemographicFactorDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(410, 176);
            this.Controls.Add(this.grpFactorDetail);
            this.Name = "DemographicFactorDetail";
            this.Text = "Demographic Factor Detail";
            this.Controls.SetChildIndex(this.grpFactorDetail, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpFactorDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		
		/// <summary>
		/// The load will start the enable/disable of all fields and load the data of the 
		/// current demographic factor detail.
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()
		{
			//Add new record
			if (this.FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.New)
			{
				// Both catch blocks return false before base.PreLoadData runs, so a failed fetch
				// leaves the form with no bindings.
				try
				{
					//Get a new detail record for the current demographic factor
					dtbFactorDetail = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRUBS, DataTable>((objRubs) => objRubs.GetNewDemographicFactorDetail(intDemographicFactorID));
				}
				catch (nordabexExceptionManager.FacadeException facadeException)
				{
					// Service-side exceptions already carry a user-facing message, so it is shown
					// as is; other exceptions go through CustomMessage.
					MessageBox.Show(this, facadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				catch (System.Exception exception)
				{
					MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				//tell Bind to work with dtbFactorDetail
				DataSource = dtbFactorDetail;
			}
			else
			{
				// Assign the existing data source to the local variable of this type
				if (DataSource is DataTable)
					dtbFactorDetail = (DataTable)DataSource;
			}
			// Runs after DataSource is assigned in either branch, so bindings attach to the table
			// that Save later serialises.
			SetDataBindings();
			DisplayTextUpperCase();
			return base.PreLoadData();
		}

		#region Properties
		/// <summary>
		/// Gets and sets current demographic factor id
		/// </summary>
		protected internal int DemographicFactorID
		{
			get
			{
				return intDemographicFactorID;
			}
			set
			{
				intDemographicFactorID = value;
			}
		}

		#endregion

		#region Lifecycle Methods
		/// <summary>
		/// Overridden save method. This method stamps the altering user on the datatable;
		/// the data is then converted to xml and sent to the business layer to create or
		/// edit the record.
		/// </summary>
		/// <returns></returns>
		protected override bool Save()
		{
			// The user ID is written before GetXML so that it is part of the XML sent to the
			// service.
			dtbFactorDetail.Rows[0]["UserAltered"] = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
			string strXML = GetXML();

			try
			{
				// The same XML goes to CreateDemographicFactorDetail for a new record and to
				// EditDemographicFactorDetail otherwise.
				if (FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.New)
				{
                    NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRUBS>((objRubs) => objRubs.CreateDemographicFactorDetail(strXML));
				}
				else
				{
					NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRUBS>((objRubs) => objRubs.EditDemographicFactorDetail(strXML));
				}

			}
			catch (nordabexExceptionManager.FacadeException facadeException)
			{
				// Unlike PreLoadData, service errors here are passed with eprValidate and the form
				// to CustomMessage.
				MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(facadeException, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (System.Exception exception)
			{
				MessageBox.Show(this,
					NORDABEX.UMS.Client.Common.CustomMessage.Get(exception,
					NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Update),
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Reached only when the remote call did not throw.
			return base.Save();
		}
		#endregion

		/// <summary>
		/// Only the factor text box switches to upper-case casing, and only when the global
		/// NORDABEXInit setting asks for it.
		/// </summary>
		private void DisplayTextUpperCase()
		{
			if( NORDABEXInit.IsTextUpperCase )
			{
				ltgFactor.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}

	} // class DemographicFactorDetail
}
