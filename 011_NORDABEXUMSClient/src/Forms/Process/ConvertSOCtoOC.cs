/*
 * Drives a batch conversion form: the user narrows records with the inherited limit options, picks
 * a service and sets a transaction date range. PreLoadData loads the limit data, fills the service
 * list and hooks a handler that rebuilds that list whenever the limit options change. Process
 * fetches the matching service open credits from the server and shows them in a ProcessSOC dialog.
 * If that dialog closes with OK, Process starts the server conversion using SOCXML. Progress and
 * status are then queried by process ID, and any error records from the finished run are shown as
 * a report preview.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using FacadeException = NORDABEX.UMS.ExceptionManager.FacadeException;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using System.ComponentModel;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Process
{
	public class ConvertSOCtoOC : BaseLimitOptions
	{
		/// <summary>
		/// Report form built in OnProcessComplete only when the run left error rows; each such run
		/// replaces it.
		/// </summary>
		private NordabexReportBaseForm objReportBase;
		/// <summary>
		/// Sent as is to ProcessSOCtoOC after the dialog closes with OK; nothing in this class
		/// assigns it, and the ProcessSOC dialog receives this form as FormParent.
		/// </summary>
		private string strSOCXML;

		public string SOCXML
		{
			get { return strSOCXML; }
			set { strSOCXML = value; }
		}

		public ConvertSOCtoOC()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Returns false after showing the message if loading the limit data or the service list
		/// fails.
		/// </summary>
		public override bool PreLoadData()
		{
			bool blnOk = true;
			try
			{
				PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(obj => obj.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
				LimitOptionChanged += ConvertSOCtoOC_LimitOptionChanged;
				PopulateService();

			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnOk = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnKnown), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnOk = false;
			}
			return blnOk;
		}

		/// <summary>
		/// Both dates start at today, replacing the fixed dates set in the designer code.
		/// </summary>
		public override void FormLoad()
		{
			lcgLimitOptions.Focus();
			dtpFromDate.DatePickerValue = DateTime.Today;
			dtpToDate.DatePickerValue = DateTime.Today;
		}

		/// <summary>
		/// Returns the server's result from ProcessSOCtoOC, or 0 when no credits are found, the
		/// dialog is cancelled or an error is shown.
		/// </summary>
		public override int Process()
		{
			try
			{
				Commit();

				DataSet dsLimitOptions = GetLimitOptions(true);
				int serviceID = Convert.ToInt32(lcgSelectService.ComboBoxSelectedValue);
				DateTime fromDate = Convert.ToDateTime(dtpFromDate.DatePickerValue);
				DateTime toDate = Convert.ToDateTime(dtpToDate.DatePickerValue);

				DataSet dsAvailableSoc = RemoteObjects.Invoke<IProcess, DataSet>(obj => obj.GetAvailableSOC(dsLimitOptions.GetXml(), serviceID, fromDate, toDate));
				dsAvailableSoc.Tables[0].TableName = "dtbAvailableSOC";
				// The second table holds the transactions shown with the available credits in the
				// ProcessSOC dialog.
				dsAvailableSoc.Tables[1].TableName = "dtbAvailabelSOCTrans";

				if (dsAvailableSoc.Tables.Count == 0)
				{
					if (dsAvailableSoc.Tables[0].Rows.Count == 0)
					{
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ServiceOpenCreditNotAvailable), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return 0;
					}
				}
				else if (dsAvailableSoc.Tables[0].Rows.Count == 0)
				{
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ServiceOpenCreditNotAvailable), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return 0;
				}

				// Gets fresh limit options rather than reusing dsLimitOptions; for service "Water"
				// the title becomes "Convert Service Open Credits to Open Credits - Water".
				ProcessSOC objProcessSoc = new ProcessSOC
				{
					AvailableSOC = dsAvailableSoc,
					LimitOptions = GetLimitOptions(true),
					Text = Text + ' ' + '-' + ' ' + lcgSelectService.ComboBoxText.Trim(),
					FormParent = this
				};

				var dlgResult = objProcessSoc.ShowDialog(this);
				// WillProcess is true only for OK, so cancelling leaves nothing to run.
				WillProcess = (dlgResult == DialogResult.OK);
				if (dlgResult == DialogResult.OK)
				{
					return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessSOCtoOC(SOCXML));
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnKnown), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return 0;
		}

		protected override void OnProcessComplete(int processID)
		{
			try
			{
				DataTable dtbProcessError = RemoteObjects.Invoke<IProcess, DataTable>(obj => obj.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

				if ((dtbProcessError != null) && (dtbProcessError.Rows.Count > 0))
				{
					// The error table is copied because a DataTable that already belongs to
					// another DataSet cannot be added to a second one.
					DataSet ds = new DataSet();

					// Displays the error really encountered during processing.
					objReportBase = new NordabexReportBaseForm(true);
					ds.Tables.Add(dtbProcessError.Copy());
					objReportBase.GenerateReport(ControlEnumerations.ReportAction.PREVIEW, ds,
						Utilities.GetReportDocument(139, NORDABEXInit.CompanyID, 0), GetLimitOptions(true));
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnKnown), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Both status queries pass 0 as the first argument together with the process ID.
		/// </summary>
		protected override int GetTotalRecords(int processID)
		{
			return RemoteObjects.Invoke<IProcess, int>(obj => obj.TotalRecords(0, processID));
		}

		protected override int QueryStatus(int processID)
		{
			return RemoteObjects.Invoke<IProcess, int>(obj => obj.QueryStatus(0, processID));
		}

		/// <summary>
		/// Rebuilds the service list from the current limit options and clears the selection, so
		/// the user must choose again after every change. A null result leaves the old list bound.
		/// </summary>
		private void PopulateService()
		{
			DataSet dsLimitOptions = GetLimitOptions(true);
			DataTable dtb = RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetDistinctServices(dsLimitOptions.GetXml()));
			if (dtb != null)
			{
				dtb.TableName = "dtbDistinctServices";
				lcgSelectService.Bind(dtb, "Service", "ServiceID");
				lcgSelectService.ComboBoxSelectedIndex = -1;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs on each limit option change once PreLoadData has hooked it.
		/// </summary>
		void ConvertSOCtoOC_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
		{
			PopulateService();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// Builds the date range group and the service group beside the inherited limit groups and
		/// sets btnProcess as the form's ProcessButton and AcceptButton.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			grpTransactionDateRange = new NordabexGroupBox(components);
			dtpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			dtpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			grpSelectService = new NordabexGroupBox(components);
			lcgSelectService = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			grpLimitDetails.SuspendLayout();
			grpSearchLocationCustomer.SuspendLayout();
			grpCodeFilters.SuspendLayout();
			grpSearchRoutes.SuspendLayout();
			grpSearchCycles.SuspendLayout();
			grpSearchBillGroup.SuspendLayout();
			((ISupportInitialize)(eprValidate)).BeginInit();
			grpTransactionDateRange.SuspendLayout();
			grpSelectService.SuspendLayout();
			SuspendLayout();
			// 
			// pbrProcess
			// 
			pbrProcess.Location = new System.Drawing.Point(10, 423);
			pbrProcess.Size = new System.Drawing.Size(549, 23);
			// 
			// btnClose
			// 
			btnClose.Location = new System.Drawing.Point(565, 423);
			// 
			// grpTransactionDateRange
			// 
			grpTransactionDateRange.Controls.Add(dtpFromDate);
			grpTransactionDateRange.Controls.Add(dtpToDate);
			grpTransactionDateRange.FlatStyle = FlatStyle.System;
			grpTransactionDateRange.Location = new System.Drawing.Point(368, 10);
			grpTransactionDateRange.Name = "grpTransactionDateRange";
			grpTransactionDateRange.Size = new System.Drawing.Size(272, 70);
			grpTransactionDateRange.TabIndex = 200;
			grpTransactionDateRange.TabStop = false;
			grpTransactionDateRange.Tag = "grpTransactionDates";
			grpTransactionDateRange.Text = "Transaction Dates";
			// 
			// dtpFromDate
			// 
			dtpFromDate.CompareWith = dtpToDate;
			dtpFromDate.DatePickerCausesValidation = true;
			dtpFromDate.DatePickerEnabled = true;
			dtpFromDate.DatePickerFormat = DateTimePickerFormat.Short;
			dtpFromDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			dtpFromDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			dtpFromDate.DatePickerValue = new System.DateTime(2007, 8, 14, 0, 0, 0, 0);
			dtpFromDate.DatePickerWidth = 90;
			dtpFromDate.IsMandatory = false;
			dtpFromDate.IsRequired = false;
			dtpFromDate.LabelText = "From Date:";
			dtpFromDate.LabelWidth = 59;
			dtpFromDate.Location = new System.Drawing.Point(10, 20);
			dtpFromDate.Name = "dtpFromDate";
			dtpFromDate.Operator = (UMS.FWK.UI.ValidationCompareOperator)(221);
			dtpFromDate.ShowUpDown = false;
			dtpFromDate.Size = new System.Drawing.Size(90, 36);
			dtpFromDate.TabIndex = 210;
			dtpFromDate.Tag = "ldpFromDate";
			dtpFromDate.ValueToCompare = null;
			// 
			// dtpToDate
			// 
			dtpToDate.CompareWith = null;
			dtpToDate.DatePickerCausesValidation = true;
			dtpToDate.DatePickerEnabled = true;
			dtpToDate.DatePickerFormat = DateTimePickerFormat.Short;
			dtpToDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			dtpToDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			dtpToDate.DatePickerValue = new System.DateTime(2007, 8, 14, 0, 0, 0, 0);
			dtpToDate.DatePickerWidth = 90;
			dtpToDate.IsMandatory = false;
			dtpToDate.IsRequired = false;
			dtpToDate.LabelText = "To Date:";
			dtpToDate.LabelWidth = 49;
			dtpToDate.Location = new System.Drawing.Point(110, 20);
			dtpToDate.Name = "dtpToDate";
			dtpToDate.Operator = (UMS.FWK.UI.ValidationCompareOperator)(216);
			dtpToDate.ShowUpDown = false;
			dtpToDate.Size = new System.Drawing.Size(90, 36);
			dtpToDate.TabIndex = 220;
			dtpToDate.Tag = "dtpToDate";
			dtpToDate.ValueToCompare = null;
			// 
			// grpSelectService
			// 
			grpSelectService.Controls.Add(lcgSelectService);
			grpSelectService.Controls.Add(btnProcess);
			grpSelectService.FlatStyle = FlatStyle.System;
			grpSelectService.Location = new System.Drawing.Point(368, 90);
			grpSelectService.Name = "grpSelectService";
			grpSelectService.Size = new System.Drawing.Size(272, 103);
			grpSelectService.TabIndex = 230;
			grpSelectService.TabStop = false;
			grpSelectService.Tag = "grpSelectService";
			grpSelectService.Text = "Select Service";
			// 
			// lcgSelectService
			// 
			lcgSelectService.AddBlankRow = true;
			lcgSelectService.ComboBoxCausesValidation = true;
			lcgSelectService.ComboBoxDataSource = null;
			lcgSelectService.ComboBoxDescriptionMember = "";
			lcgSelectService.ComboBoxDisplayMember = "";
			lcgSelectService.ComboBoxEnabled = true;
			lcgSelectService.ComboBoxItemHeight = 13;
			lcgSelectService.ComboBoxMaxDropDownItems = 8;
			lcgSelectService.ComboBoxMaxLength = 0;
			lcgSelectService.ComboBoxSelectedIndex = -1;
			lcgSelectService.ComboBoxSelectedItem = null;
			lcgSelectService.ComboBoxSelectedText = "";
			lcgSelectService.ComboBoxSelectedValue = null;
			lcgSelectService.ComboBoxShowDescription = false;
			lcgSelectService.ComboBoxSorted = false;
			lcgSelectService.ComboBoxTabIndex = 2;
			lcgSelectService.ComboBoxText = "";
			lcgSelectService.ComboBoxValueMember = "";
			lcgSelectService.ComboBoxWidth = 252;
			lcgSelectService.DropDownStyle = ComboBoxStyle.DropDownList;
			lcgSelectService.IsMandatory = true;
			lcgSelectService.IsRequired = true;
			lcgSelectService.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
			lcgSelectService.LabelTabIndex = 0;
			lcgSelectService.LabelText = "Service:";
			lcgSelectService.LabelWidth = 46;
			lcgSelectService.Location = new System.Drawing.Point(10, 20);
			lcgSelectService.Name = "lcgSelectService";
			lcgSelectService.Size = new System.Drawing.Size(252, 40);
			lcgSelectService.TabIndex = 240;
			lcgSelectService.Tag = "lcgSelectService";
			lcgSelectService.ViewEnabled = false;
			// 
			// btnProcess
			// 
			btnProcess.ActivityForm = UMS.FWK.UI.UMSActivity.Inquiry;
			btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
			btnProcess.Image = null;
			btnProcess.Location = new System.Drawing.Point(98, 68);
			btnProcess.Name = "btnProcess";
			btnProcess.Tag = "btnProcess";
			btnProcess.SelectNextWhenDisabled = true;
			btnProcess.Size = new System.Drawing.Size(75, 23);
			btnProcess.TabIndex = 290;
			btnProcess.Text = "P&rocess";
			// 
			// ConvertSOCtoOC
			// 
			AcceptButton = btnProcess;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(650, 458);
			Controls.Add(grpSelectService);
			Controls.Add(grpTransactionDateRange);
			Name = "ConvertSOCtoOC";
			ProcessButton = btnProcess;
			Tag = "ConvertSOCtoOC";
			Text = "Convert Service Open Credits to Open Credits";
			Controls.SetChildIndex(btnClose, 0);
			Controls.SetChildIndex(pbrProcess, 0);
			Controls.SetChildIndex(btnClear, 0);
			Controls.SetChildIndex(grpTransactionDateRange, 0);
			Controls.SetChildIndex(grpSelectService, 0);
			Controls.SetChildIndex(grpLimitDetails, 0);
			Controls.SetChildIndex(grpCodeFilters, 0);
			grpLimitDetails.ResumeLayout(false);
			grpSearchLocationCustomer.ResumeLayout(false);
			grpCodeFilters.ResumeLayout(false);
			grpSearchRoutes.ResumeLayout(false);
			grpSearchCycles.ResumeLayout(false);
			grpSearchBillGroup.ResumeLayout(false);
			((ISupportInitialize)(eprValidate)).EndInit();
			grpTransactionDateRange.ResumeLayout(false);
			grpSelectService.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion Windows Form Designer generated code

		NordabexGroupBox grpTransactionDateRange;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpToDate;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpFromDate;
		NordabexGroupBox grpSelectService;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSelectService;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
	}
}
