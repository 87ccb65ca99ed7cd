/*
 * Shows and edits the company's posting date range with two date pickers. PreLoadData first
 * applies the user's permission for the posting date range activity. It then loads the range from
 * ICompanyUtils and keeps its date parts both in the pickers and in the private properties. Save
 * writes the picker values back and refreshes CompanyOptions so the new range takes effect at
 * once; on failure it restores the pickers to the last kept range.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Companies;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public class PostingDateRange : NordabexBaseEditForm
	{
		#region Properties

		/// <summary>
		/// These hold the last range loaded or saved, and Save's error paths put them back into the
		/// pickers.
		/// </summary>
		private DateTime DateRangeFrom { get; set; }
		private DateTime DateRangeTo { get; set; }

		#endregion

		#region Declarations

		private NordabexLblDatePickerControl ldpTo;
		private NordabexLblDatePickerControl ldpFrom;
		private AccessPermission PermissionLevel;

		#endregion

		#region Constructors

		public PostingDateRange()
		{
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// ldpFrom is set to compare against ldpTo with LessThanEqual and ldpTo uses
		/// GreaterThanEqual, so the pickers are configured to expect From on or before To.
		/// </summary>
		private void InitializeComponent()
		{
			this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Name = "ocgOKCancel";
			// 
			// ldpTo
			// 
			this.ldpTo.CompareWith = null;
			this.ldpTo.DatePickerCausesValidation = true;
			this.ldpTo.DatePickerEnabled = true;
			this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerWidth = 90;
			this.ldpTo.IsMandatory = false;
			this.ldpTo.IsRequired = false;
			this.ldpTo.LabelText = "To:";
			this.ldpTo.LabelWidth = 20;
			this.ldpTo.Location = new System.Drawing.Point(110, 20);
			this.ldpTo.Name = "ldpTo";
			this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
			this.ldpTo.ShowUpDown = false;
			this.ldpTo.Size = new System.Drawing.Size(90, 36);
			this.ldpTo.TabIndex = 220;
			this.ldpTo.Tag = "ldpDateRangeTo";
			this.ldpTo.ValueToCompare = null;
			// 
			// ldpFrom
			// 
			this.ldpFrom.CompareWith = this.ldpTo;
			this.ldpFrom.DatePickerCausesValidation = true;
			this.ldpFrom.DatePickerEnabled = true;
			this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerWidth = 90;
			this.ldpFrom.IsMandatory = false;
			this.ldpFrom.IsRequired = false;
			this.ldpFrom.LabelText = "From:";
			this.ldpFrom.LabelWidth = 33;
			this.ldpFrom.Location = new System.Drawing.Point(10, 20);
			this.ldpFrom.Name = "ldpFrom";
			this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
			this.ldpFrom.ShowUpDown = false;
			this.ldpFrom.Size = new System.Drawing.Size(90, 36);
			this.ldpFrom.TabIndex = 210;
			this.ldpFrom.Tag = "ldpDateRangeInitial";
			this.ldpFrom.ValueToCompare = null;
			// 
			// PostingDateRange
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(210, 106);
			this.Controls.Add(this.ldpTo);
			this.Controls.Add(this.ldpFrom);
			this.Name = "PostingDateRange";
			this.Tag = "PostingDateRange";
			this.Text = "Posting Date Range";
			this.Controls.SetChildIndex(this.ldpTo, 0);
			this.Controls.SetChildIndex(this.ldpFrom, 0);
			this.ResumeLayout(false);

		}

		#region Public Methods

		public override bool PreLoadData()
		{
			bool returnValue = true;

			try
			{
				// Read-only users see both pickers disabled, and full, read-write and write-only
				// users can edit. Any other level closes the form.
				PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.ucPostDateRange);
				switch (PermissionLevel)
				{
					case AccessPermission.ReadOnly:
						ldpFrom.EnableControl(false);
						ldpTo.EnableControl(false);
						break;

					case AccessPermission.FullControl:
					case AccessPermission.ReadWrite:
					case AccessPermission.WriteOnly:
						break;

					default:
						Close();
						break;
				}

				// .Date drops the time of day, so a value of 14:30 on some day is kept and shown
				// as midnight of that day.
				var dateRange = WcfFactoryController.Invoke<ICompanyUtils, PostDateRange>(
					companyUtils => companyUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID));
				DateRangeFrom = dateRange.Initial.Date;
				DateRangeTo = dateRange.Final.Date;

				ldpFrom.DatePickerValue = dateRange.Initial.Date;
				ldpTo.DatePickerValue = dateRange.Final.Date;
			}
			catch (FacadeException FacadeError)
			{
				// Display WCF service error message
				MessageBox.Show(this, FacadeError.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				returnValue = false;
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
			try
			{
				WcfFactoryController.Invoke<ICompanyUtils>(companyUtils => companyUtils.SetCompanyPostDateRange(NORDABEXInit.CompanyID, ldpFrom.DatePickerValue,
					ldpTo.DatePickerValue, NORDABEXInit.UserIDNo));

				// These are updated only after the service accepts the values, so a later failure
				// restores what was last saved, not the rejected input.
				DateRangeFrom = ldpFrom.DatePickerValue;
				DateRangeTo = ldpTo.DatePickerValue;

				// Refresh the information right away if the user changes their posting date range
				CompanyOptions.Instance.Refresh();

				return true;
			}
			catch (FacadeException FacadeError)
			{
				// Display WCF service error message
				MessageBox.Show(this, FacadeError.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ldpFrom.DatePickerValue = DateRangeFrom;
				ldpTo.DatePickerValue = DateRangeTo;
				return false;
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ldpFrom.DatePickerValue = DateRangeFrom;
				ldpTo.DatePickerValue = DateRangeTo;
				return false;
			}
		}

		#endregion
	}
}
