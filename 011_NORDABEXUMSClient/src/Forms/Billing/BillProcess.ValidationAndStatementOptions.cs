/*
 * Validates the billing-process form and builds the option data that is sent to the remote billing
 * and statement services. IsValidData picks its checks from the selected tab. The first tab checks
 * posting dates against the company's allowed range and against rules for each action. Any other
 * tab checks the statement date range and due dates. Every statement-option change handler calls
 * GetRefreshMsg, which leaves a prompt on the totals grid until the Refresh button validates again
 * and reloads the grid with a remote statement-total call. GetBillingLimitOptions and
 * GetBillingLimits build limits either from the base limit options (first billing-type tab) or
 * from the one cycle chosen in the combo box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using System.Data;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Reports;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Client.Presentation.Forms;
using NordabexModels = NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Controls.Transactions;
using NLog;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using BillStatus = NORDABEX.UMS.Shared.Models.BillStatus;
using ReportId = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;

namespace NORDABEX.UMS.Client.Forms.Billing
{
	using Company = NORDABEX.UMS.Shared.Models.Company;
	public partial class BillProcess : BaseLimitOptions
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Returns false at once if the base validation fails. After that, each failing check marks
		/// its own control with SetError and clears success, so one pass flags every bad field. Any
		/// exception shows a message box and returns false.
		/// </summary>
		public override bool IsValidData()
		{
			try
			{
				bool success = true;

				if (this.tabBillingProcess.SelectedIndex == 0)
				{
					if (!base.IsValidData())
					{
						success = false;
						return success;
					}
					DataTable dtb = new DataTable();
					// Asks the server for the company's allowed posting date range. Only the first
					// row's DateRangeInitial and DateRangeFinal are read.
					dtb = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils =>
								objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID));
					// If no range is configured, the method returns true here. This also skips the
					// rate, read-end-date and due-date checks below.
					if (dtb.Rows.Count == 0)
					{
						success = true;
						return success;
					}
					// Both bounds are inclusive: a transaction date equal to the initial or final
					// date passes, and one day outside either bound fails.
					if (ldpTransactiondate.DatePickerValue < Convert.ToDateTime(dtb.Rows[0]["DateRangeInitial"]) || ldpTransactiondate.DatePickerValue > Convert.ToDateTime(dtb.Rows[0]["DateRangeFinal"]))
					{
						string errorMessage = Globalization.GetMessage(((int)CommonUtilsExceptions.DataRangeNotValid).ToString());
						// The picker's label, with its colons removed, is inserted into the
						// localized range message.
						errorMessage = CustomMessage.Get(errorMessage, ldpTransactiondate.LabelText.Replace(":", ""));
						SetError(ldpTransactiondate, errorMessage);
						success = false;
					}
					// Validate the transaction date based on rates in order to know if we should ignore the transaction date
					if (dtbRate.Rows.Count != 0 && ldpMinAdvanceDate.DatePickerEnabled == true && ldpMinAdvanceDate.DatePickerValue < ldpTransactiondate.DatePickerValue)
					{
						// Runs only when dtbRate has rows and the minimum advance picker is
						// enabled. An advance date earlier than the posting date is flagged.
						SetError(ldpMinAdvanceDate, Globalization.GetMessage(((int)CommonUtilsExceptions.RateDateGTPostDate).ToString()));
						success = false;
					}
					// For posting only, an enabled read end date later than the posting date is
					// rejected. The same day is allowed.
					if (lcgAction.ComboBoxSelectedValue.ToString() == ((int)BillActionEnum.PostingOnly).ToString())
					{
						if (ldpReadEndDate.DatePickerEnabled == true && ldpReadEndDate.DatePickerValue > ldpTransactiondate.DatePickerValue)
						{
							SetError(ldpReadEndDate, Globalization.GetMessage(((int)CommonUtilsExceptions.ReadEndDateDateGTPostDate).ToString()));
							success = false;
						}
					}
					// This action test compares against ComboBoxSelection.BillPostCreate, while
					// the other tests compare against BillActionEnum values.
					if (lcgAction.ComboBoxSelectedValue.ToString() == ((int)ComboBoxSelection.BillPostCreate).ToString())
					{
						// The due date (shown for post-and-create only) must fall strictly after the
						// posting date; the same day is rejected.
						if (ldpBillStatementDueDate.DatePickerValue <= ldpTransactiondate.DatePickerValue)
						{
							SetError(ldpBillStatementDueDate, Globalization.GetMessage(((int)CommonUtilsExceptions.DueDateLteTransactionDate).ToString()));
							success = false;
						}
					}
				}
				else
				{
					if (!base.IsValidData())
					{
						success = false;
						return success;
					}
					// The statement range is rejected only when the to-date is earlier than the
					// from-date. Equal dates pass.
					if (ldpStatementToDate.DatePickerValue < ldpStatementFromDate.DatePickerValue)
					{
						SetError(ldpStatementToDate, Globalization.GetMessage(((int)CommonUtilsExceptions.ToDateMustBeAfterFromDate).ToString()));
						success = false;
					}
					if (lcgStatementAction.ComboBoxSelectedValue.ToString() == ((int)BillActionEnum.PostingOnly).ToString() || lcgStatementAction.ComboBoxSelectedValue.ToString() == ((int)BillActionEnum.PostingAndPrinting).ToString())
					{
						// Only the date parts are compared, so time of day is ignored and the due
						// date must be at least one day after the statement date.
						if (ldpStatementDueDate.DatePickerValue.Date <= ldpStatementStatementDate.DatePickerValue.Date)
						{
							SetError(ldpStatementDueDate, Globalization.GetMessage(((int)CommonUtilsExceptions.StatementDateLteDueDate).ToString()));
							success = false;
						}
					}
					if (lcgStatementAction.ComboBoxSelectedValue.ToString() == ((int)BillActionEnum.PostingReconnect).ToString())
					{
						// Posting-reconnect accepts a due date on the statement date itself. Only
						// an earlier day is flagged, with the same message key as above.
						if (ldpStatementDueDate.DatePickerValue.Date < ldpStatementStatementDate.DatePickerValue.Date)
						{
							SetError(ldpStatementDueDate, Globalization.GetMessage(((int)CommonUtilsExceptions.StatementDateLteDueDate).ToString()));
							success = false;
						}
					}
				}
				return success;

			}
			catch (Exception ex)
			{

				// The form caption is used as the title. Returning false makes the caller treat
				// the data as invalid.
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Managed), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
		}

		public CASSApplicationType ApplicationType
		{
			get
			{
				return this.strApplicationType;
			}
			set
			{
				this.strApplicationType = value;
			}
		}

		public DataTable ProcessedCassRecords
		{
			get
			{
				return this.dtbProcessedRecords;
			}
			set
			{
				this.dtbProcessedRecords = value;
			}
		}

		/// <summary>
		/// Creates NordabexReportBaseForm(true) lazily on first read. If the setter assigns null,
		/// the next read creates a new instance.
		/// </summary>
		NordabexReportBaseForm ReportBase
		{
			get
			{
				if (this.objReportBase == null)
				{
					this.objReportBase = new NordabexReportBaseForm(true);
				}
				return this.objReportBase;
			}
			set { this.objReportBase = value; }
		}

		#region Events

		/// <summary>
		/// The to-date error is cleared before validating so a stale range error cannot survive a
		/// successful refresh. The grid's prompt is cleared only after the totals load and the grid
		/// is styled.
		/// </summary>
		public void btnRefresh_Click(object sender, EventArgs e)
		{
			base.ClearError(ldpStatementToDate);
			if (IsValidData())
			{
				PopulateStatementTotalsGrid();
				ApplyTotalsGridStyle();
				base.ClearError(grdTotals);
			}
		}

		/// <summary>
		/// This handler and the ones below only mark the totals as stale. The grid is not reloaded
		/// until Refresh is clicked.
		/// </summary>
		public void ldpStatementFromDate_DatePickerValueChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void ldpStatementToDate_DatePickerValueChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkIncludeAutoPayment_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkIncludeZeroBalance_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkIncludeCreditBalance_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkPrintEmail_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}
		public void chkPrintAutoPayOnly_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
			// Auto-pay-only forces include-auto-payment on and locks it. Unchecking unlocks the
			// box but leaves it checked.
			if (chkPrintAutoPayOnly.Checked)
			{
				chkIncludeAutoPayment.Checked = true;
				chkIncludeAutoPayment.Enabled = false;
			}
			else
			{
				chkIncludeAutoPayment.Enabled = true;
			}

		}
		public void chkPrintDuplicate_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}
		public void BillProcess_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkIncludeSuppressedStatements_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkStatementBillTypeFinal_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkStatementBillTypeRegular_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}

		public void chkStatementBillTypeFirst_CheckedChanged(object sender, EventArgs e)
		{
			this.GetRefreshMsg();
		}


		#endregion
		#region Methods

		/// <summary>
		/// The error provider on the grid serves as a visible prompt, not as a failure. It is
		/// cleared first so the message is set fresh each time.
		/// </summary>
		public void GetRefreshMsg()
		{
			ClearError(this.grdTotals);
			SetError(this.grdTotals, Globalization.GetMessage(((int)CommonUtilsExceptions.ClickRefreshSeeTotal).ToString()));
		}

		private void PopulateStatementTotalsGrid()
		{

			try
			{
				DataTable dtb = null;

				// Ignore the PrintEmail flag if Email was chosen for this date
				// range and bill type for billing processing.
				bool blnIsEmail = int.Parse(this.lcgStatementAction.ComboBoxSelectedValue.ToString()) == (int)BillActionEnum.Email ? true : false;
				bool isPrintEmail = blnIsEmail || chkPrintEmail.Checked;
				// At least one bill type must be checked. Otherwise a message is shown and the
				// grid is bound to null, which empties it.
				if (chkStatementBillTypeFirst.Checked || chkStatementBillTypeRegular.Checked || chkStatementBillTypeFinal.Checked)
				{
					// The where-data is the limit options plus the dtbFromToDate and dtbBillStatus
					// tables produced by the three helper calls. That is why those calls come
					// before the two tables are added. The whole DataSet is sent to the server as
					// XML.
					DataSet ds = base.GetLimitOptions(true);
					this.CreateStatementTables();
					this.GetStatementFromToDate();
					this.GetStatementBillType();
					ds.Tables.Add(dtbFromToDate);
					ds.Tables.Add(dtbBillStatus);
					base.SetDataSource(ds);
					dtb = RemoteObjects.Invoke<IProcessUtils, DataTable>(obj =>
						obj.GetStatementTotal(NORDABEXInit.CompanyID,
											 ds.GetXml(),
											 chkIncludeCreditBalance.Checked,
											 chkIncludeZeroBalance.Checked,
											 chkIncludeAutoPayment.Checked,
											 chkPrintDuplicate.Checked,
											 isPrintEmail,
											 chkIncludeSuppressedStatements.Checked,
											 NORDABEXInit.WillAllowBillSuppression,
											 chkPrintAutoPayOnly.Checked));
				}
				else
				{
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SelectAtLeastBillType), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					dtb = null;
				}
				this.grdTotals.DataSource = dtb;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Managed), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// When intPreferredDateID is -1 the due date is left as it is. Otherwise the server
		/// derives it from the chosen date.
		/// </summary>
		private void ldpStatementDate_DatePickerValueChanged(object sender, EventArgs e)
		{
			if (intPreferredDateID != -1)
			{
				ldpStatementDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany =>
									   objCompany.GetStatementPreferredDate(intPreferredDateID, ldpStatementDate.DatePickerValue));
			}
		}

		/// <summary>
		/// Same rule as the handler above, driven by the statement tab's statement-date picker.
		/// </summary>
		private void ldpStatementStatementDate_DatePickerValueChanged(object sender, EventArgs e)
		{
			if (intPreferredDateID != -1)
			{
				ldpStatementDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany =>
									   objCompany.GetStatementPreferredDate(intPreferredDateID, ldpStatementStatementDate.DatePickerValue));
			}
		}

		/// <summary>
		/// Tab 0 uses the base limit options. Any other tab builds a one-row tblCycle table from
		/// the cycle combo. Cycle holds the combo text twice, so "North" becomes "North - North".
		/// Both branches name the set "Where".
		/// </summary>
		private DataSet GetBillingLimitOptions()
		{
			DataSet ds = null;
			if (this.tabBillingType.SelectedIndex == 0)
			{
				ds = base.GetLimitOptions(true);
			}
			else
			{
				ds = new DataSet();
				DataTable dtpCycle = new DataTable();
				DataColumn dc1 = new DataColumn("CycleID", typeof(int));
				DataColumn dc2 = new DataColumn("Cycle", typeof(string));
				dtpCycle.Columns.Add(dc1);
				dtpCycle.Columns.Add(dc2);
				DataRow dr = dtpCycle.NewRow();
				dr["CycleID"] = this.lcgCycle.ComboBoxSelectedValue.ToString();
				dr["Cycle"] = this.lcgCycle.ComboBoxText.ToString() + " - " + this.lcgCycle.ComboBoxText.ToString();
				dtpCycle.Rows.Add(dr);
				dtpCycle.TableName = "tblCycle";
				ds.Tables.Add(dtpCycle);
			}
			ds.DataSetName = "Where";

			return ds;

		}

		/// <summary>
		/// Choosing No returns without loading anything. Choosing Yes loads the statement report
		/// document. Data is fetched only when that document exists and Utilities.ReportQueryID is
		/// non-zero, and it is printed only if at least one table comes back. The where-XML comes
		/// from the form's ds field.
		/// </summary>
		private void PrintFailedEmails(bool blnPreviewAdjusted)
		{
			DialogResult result = MessageBox.Show(this, "Would you like to print the statements that gave an error?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);

			if (result == DialogResult.Yes)
			{
				this.printEmailErrorDocument = Utilities.GetReportDocument((int)ReportId.StatementReportId, NORDABEXInit.CompanyID, 0);
			}
			else
			{
				return;
			}

			DataSet dspFailedEmails = new DataSet();

			int intReportQueryID = 0;

			if (this.printEmailErrorDocument != null)
				intReportQueryID = Utilities.ReportQueryID;

			if (printEmailErrorDocument != null && Utilities.ReportQueryID != 0)
			{
				dspFailedEmails = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetStatementReportData((int)ReportId.StatementReportId,
																					NORDABEXInit.CompanyID,
																					ds.GetXml(),
																					chkIncludeCreditBalance.Checked,
																					chkIncludeZeroBalance.Checked,
																					chkIncludeAutoPayment.Checked,
																					chkPrintDuplicate.Checked,
																				  blnPreviewAdjusted, ldpStatementFromDate.DatePickerValue,
																				  ldpStatementToDate.DatePickerValue, intReportQueryID, true,
																				  chkIncludeSuppressedStatements.Checked,
																				  NORDABEXInit.WillAllowBillSuppression,
																					chkPrintAutoPayOnly.Checked));
			}
			if (result == DialogResult.Yes && printEmailErrorDocument != null && dspFailedEmails != null && dspFailedEmails.Tables.Count > 0)
			{
				this.ReportBase.GenerateReport(ReportAction.Print, dspFailedEmails, this.printEmailErrorDocument, ds);
			}
		}

		/// <summary>
		/// Wraps a new ReviewTransactionsControl in a resizable 800 by 400 host without an icon.
		/// </summary>
		private NordabexBaseElementHostForm GetHost()
		{
			// The form is not sized from the control (its size is set here), and the caption is taken
			// from this form's display name.
			NordabexBaseElementHostForm host = new NordabexBaseElementHostForm(new ReviewTransactionsControl(), autoSize: false)
			{
				FormBorderStyle = FormBorderStyle.Sizable,
				Text = this.DisplayName,
				Size = new System.Drawing.Size(800, 400),
				ShowIcon = false
			};
			return host;
		}

		/// <summary>
		/// Tab 0 takes the typed base limits. Any other tab limits to the one selected cycle, and
		/// unboxing ComboBoxSelectedValue as int throws if the value is not a boxed int. The fields
		/// below are then set in both cases. BillStatuses stays empty if no bill type is checked.
		/// </summary>
		private BillProcessLimitOption GetBillingLimits()
		{
			BillProcessLimitOption limits = null;
			if (this.tabBillingType.SelectedIndex == 0)
			{
				limits = base.GetLimitOptions<BillProcessLimitOption>();
			}
			else
			{
				/// Bulk Posting to a Cycle.
				limits = new BillProcessLimitOption();
				limits.Company = new Company { CompanyID = AccessManager.CompanyID };
				limits.CurrentUser = AccessManager.User;
				limits.LimitOptionType = LimitType.Cycle;
				limits.Cycles = new NordabexModels.ModelCollection<NordabexModels.Cycle>
				{
					new NordabexModels.Cycle { CycleID = (int)this.lcgCycle.ComboBoxSelectedValue }
				};
			}

			// Convert.ToByte throws OverflowException for values outside 0 to 255 before the cast
			// to the action enum.
			limits.Action = (BillingProcessAction)(Convert.ToByte(this.lcgAction.ComboBoxSelectedValue));
			limits.CurrentUser = AccessManager.User;
			limits.BillStatuses = new ModelCollection<BillStatus>();
			if (this.chkBillTypeFirst.Checked)
			{
				limits.BillStatuses.Add(new BillStatus { BillStatusID = (byte)Enumerations.BillStatus.First });
			}
			if (this.chkBillTypeRegular.Checked)
			{
				limits.BillStatuses.Add(new BillStatus { BillStatusID = (byte)Enumerations.BillStatus.Current });
			}
			if (this.chkBillTypeFinal.Checked)
			{
				limits.BillStatuses.Add(new BillStatus { BillStatusID = (byte)Enumerations.BillStatus.Final });
			}
			limits.IsEmailBillsOnly = this.chkBillTypeEmailOnly.Checked;

			// These dates are cut to midnight with .Date. StatementDate below keeps the picker's
			// time.
			limits.TranDate = this.ldpTransactiondate.DatePickerValue.Date;
			limits.DueDate = this.ldpBillStatementDueDate.DatePickerValue.Date;
			limits.OptionalDate = this.ldpOptionalDate.DatePickerValue.Date;
			limits.ReadEndDate = this.ldpReadEndDate.DatePickerValue.Date;
			limits.AdvanceDate = this.ldpMinAdvanceDate.DatePickerValue.Date;
			limits.Comment = this.ltgBillComment.Text;
			// From and To both equal the transaction date, giving a one-day window.
			limits.FromDate = limits.ToDate = limits.TranDate;

			// Only posting-and-printing and posting-only restrict the transactions to bill,
			// interest, tax and water-fee tax types and set the statement date. Other actions
			// leave these at their defaults.
			if (limits.Action == BillingProcessAction.PostingAndPrinting
				|| limits.Action == BillingProcessAction.PostingOnly)
			{
				limits.TransactionOption = TransactionOptions.SelectedTransactions;
				limits.StatementDate = this.ldpStatementDate.DatePickerValue;
				limits.TranTypes = new int[] {
				  (int)TranTypes.Bill,
				  (int)TranTypes.Interest,
				  (int)TranTypes.Tax,
				  (int)TranTypes.WaterFeeTax
				}.Select(p => new TranType { TranTypeID = p })
									 .ToModelCollection();
			}

			return limits;
		}

		#endregion
	}
}
