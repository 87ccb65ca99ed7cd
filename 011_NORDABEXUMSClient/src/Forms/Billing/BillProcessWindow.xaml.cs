/*
 * Copies screen values into the loaded Crystal report's parameters, builds the statement totals
 * grid style, and switches which inputs are enabled or visible as the user changes the bill
 * action, statement action, limit option or billing cycle. SetParams and SetStatementParams look
 * up ReportBase.Report parameters by name, each with its own checkbox or date source, and both
 * reuse the shared objDiscerete field. The action handlers first reset a fixed set of controls to
 * a baseline and then enable or reveal controls for the selected case. A cycle change loads cycle
 * periods through a remote ICodeLibrary call and rebinds the period combo. While IsProcessing is
 * true, the two EnabledChanged handlers keep both process buttons disabled.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Billing
{
	public partial class BillProcess : BaseLimitOptions
	{
		/// <summary>
		/// Fills the bill report's parameters from the bill tab. prmFromDate and prmToDate both
		/// take the transaction date picker, so the report range is that single day. The four
		/// bill-type flags come from the bill tab's checkboxes.
		/// </summary>
		private void SetParams()
		{

			// Find returns null when the loaded report does not define the named parameter. That
			// block is then skipped, so this method can serve reports with different parameter
			// sets.
			ParameterField objParam = ReportBase.Report.ParameterFields.Find("prmFromDate", null);

			if (objParam != null)
			{
				// Clearing first leaves the parameter with only the value added below, not values
				// left over from an earlier run.
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				objDiscerete.Value = ldpTransactiondate.DatePickerValue;
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = null;
			objParam = ReportBase.Report.ParameterFields.Find("prmToDate", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				objDiscerete.Value = ldpTransactiondate.DatePickerValue;
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmFinalBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				// Convert.ToInt32 on a bool gives 1 for checked and 0 for unchecked, so the report
				// receives integer flags rather than booleans.
				objDiscerete.Value = Convert.ToInt32(chkBillTypeFinal.Checked);
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmRegularBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				objDiscerete.Value = Convert.ToInt32(chkBillTypeRegular.Checked);
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmFirstBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				objDiscerete.Value = Convert.ToInt32(chkBillTypeFirst.Checked);
				objParam.CurrentValues.Add(objDiscerete);
			}
			// Here prmEmailBills comes from chkBillTypeEmailOnly. The statement version below
			// feeds it from chkPrintEmail instead.
			objParam = ReportBase.Report.ParameterFields.Find("prmEmailBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				objDiscerete.Value = Convert.ToInt32(chkBillTypeEmailOnly.Checked);
				objParam.CurrentValues.Add(objDiscerete);
			}
		}
		/// <summary>
		/// Fills the statement report's parameters from the statement tab. Unlike SetParams, the
		/// from and to dates come from two separate pickers, and it adds the credit-balance,
		/// auto-payment and zero-balance flags.
		/// </summary>
		private void SetStatementParams()
		{
			ParameterField objParam = ReportBase.Report.ParameterFields.Find("prmFromDate", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				// A new discrete value is created for every parameter, because the previous object
				// has already been added to another parameter's value collection.
				objDiscerete = new ParameterDiscreteValue { Value = ldpStatementFromDate.DatePickerValue };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmToDate", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = ldpStatementToDate.DatePickerValue };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmFirstBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkStatementBillTypeFirst.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmRegularBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkStatementBillTypeRegular.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmFinalBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkStatementBillTypeFinal.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmEmailBills", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkPrintEmail.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
			// The next three flags exist only in the statement path. Each is 1 when its include
			// checkbox is ticked, and a report without the parameter skips it.
			objParam = ReportBase.Report.ParameterFields.Find("prmCreditBalance", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkIncludeCreditBalance.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmAutoPayment", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkIncludeAutoPayment.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
			objParam = ReportBase.Report.ParameterFields.Find("prmZeroBalance", null);
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = new ParameterDiscreteValue { Value = Convert.ToInt32(chkIncludeZeroBalance.Checked) };
				objParam.CurrentValues.Add(objDiscerete);
			}
		}

		/// <summary>
		/// Returns the totals grid's table style and builds it only on the first call.
		/// </summary>
		private DataGridTableStyle ApplyTotalsGridStyle()
		{
			// Later calls reuse the first style instead of adding a second one with duplicate
			// columns.
			if (grdTotals.TableStyles.Count > 0)
			{
				return grdTotals.TableStyles[0];
			}
			// A WinForms DataGrid applies a table style only when its MappingName matches the
			// bound table's name, so the totals table must be named StatementTotals.
			DataGridTableStyle tableStyle = new DataGridTableStyle
			{
				RowHeadersVisible = false,
				MappingName = "StatementTotals"
			};
			
			// All headers are blank. The widths are in pixels: 60, 60, 73, 60, and 0 for Mode.
			DataGridColumnStyle tempColumn = new DataGridStringColumn
			{
				MappingName = "BillType",
				HeaderText = "",
				Width = 60
			};
			tableStyle.GridColumnStyles.Add(tempColumn);
			
			tempColumn = new DataGridIntegerColumn
			{
				MappingName = "Printed",
				HeaderText = "",
				Width = 60
			};
			tableStyle.GridColumnStyles.Add(tempColumn);
			tempColumn = new DataGridIntegerColumn
			{
				MappingName = "NotPrinted",
				HeaderText = "",
				Width = 73
			};
			tableStyle.GridColumnStyles.Add(tempColumn);
			tempColumn = new DataGridIntegerColumn
			{
				MappingName = "Total",
				HeaderText = "",
				Width = 60
			};
			tableStyle.GridColumnStyles.Add(tempColumn);
			// Width 0 keeps Mode in the style, and so in the data built from it, while hiding it
			// from view.
			tempColumn = new DataGridStringColumn
			{
				MappingName = "Mode",
				HeaderText = "",
				Width = 0
			};
			tableStyle.GridColumnStyles.Add(tempColumn);
			// The style is added to the grid before the data source is built from it.
			grdTotals.TableStyles.Add(tableStyle);
			grdTotals.BuildDataSourceFromGridStyle(tableStyle);

			return tableStyle;
		}

		/// <summary>
		/// The event arguments are not read, hence the suppression.
		/// </summary>
		[SuppressMessage("ReSharper", "UnusedParameter.Local")]
		private void StatementProcess_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
		{
			// For a List selection, the statement action refresh runs first. The include and print
			// checkboxes are then cleared and their groups disabled, which overrides anything the
			// refresh enabled.
			if (LimitOptionsSelectedValue == (int)Nordabex_SelectionType.List)
			{
				lcgStatementAction_ComboBoxSelectedIndexChanged();
				chkIncludeCreditBalance.Checked = false;
				chkIncludeZeroBalance.Checked = false;
				chkIncludeAutoPayment.Checked = false;
				chkPrintEmail.Checked = false;
				chkPrintAddress.Checked = false;
				grpInclude.EnableControl(false);
				grpPrint.EnableControl(false);

			}
			else
			{
				// Otherwise the groups are enabled first and the refresh runs last, so the
				// selected statement action can still disable them.
				grpInclude.EnableControl(true);
				grpPrint.EnableControl(true);
				lcgStatementAction_ComboBoxSelectedIndexChanged();
			}
		}

		/// <summary>
		/// Runs when the bill action changes. The print-only date pickers and the bill comment are
		/// hidden, and the sort order combo is hidden. The switch then re-enables or reveals
		/// controls for the chosen action.
		/// </summary>
		private void lcgAction_ComboBoxSelectedIndexChanged()
		{
			ldpBillStatementDueDate.Enabled = false;
			ldpBillStatementDueDate.EnableControl(false);
			ldpBillStatementDueDate.Visible = false;
			ldpStatementDate.EnableControl(false);
			ldpStatementDate.Visible = false;
			ldpOptionalDate.Enabled = false;
			ldpOptionalDate.Visible = false;
			grpBillComment.Visible = false;
			ltgBillComment.Visible = false;
			// The statement due date is editable only when intPreferredDateID is -1.
			if (intPreferredDateID == -1)
			{
				ldpStatementDueDate.EnableControl(true);
			}
			else
			{
				ldpStatementDueDate.EnableControl(false);
			}
			lcgSortOrder.Visible = false;
			
			// The selected value must be present and must parse as an integer. A null value makes
			// ToString throw, and non-numeric text makes int.Parse throw. Values with no matching
			// case keep the baseline state.
			switch (int.Parse(lcgAction.ComboBoxSelectedValue.ToString()))
			{
				case (int)Nordabex_BillProcess_Action.CALCULATE:
					// The minimum advance date can be edited only when dtbRate holds at least one
					// row.
					if (dtbRate.Rows.Count == 0)
					{
						ldpMinAdvanceDate.EnableControl(false);
					}
					else
					{
						ldpMinAdvanceDate.EnableControl(true);
					}
					ldpReadEndDate.EnableControl(true);
					break;
				case (int)Nordabex_BillProcess_Action.PURGE:
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					break;
				case (int)Nordabex_BillProcess_Action.POST:
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					break;
				// Only this action shows the due date, statement date, optional date and comment
				// controls. Their minimums are today, and the due date has a fixed upper bound.
				// The statement date is shown but left disabled.
				case (int)Nordabex_BillProcess_Action.PRINT_EMAIL:
					ldpBillStatementDueDate.Enabled = true;
					ldpBillStatementDueDate.EnableControl(true);
					ldpBillStatementDueDate.Visible = true;
					ldpBillStatementDueDate.DatePickerMaxDate = new DateTime(2079, 1, 1);
					ldpBillStatementDueDate.DatePickerMinDate = DateTime.Today;
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					ldpStatementDate.Visible = true;
					ldpStatementDate.Enabled = true;
					ldpStatementDate.EnableControl(false);
					ldpStatementDate.DatePickerMinDate = DateTime.Today;
					ldpOptionalDate.Visible = true;
					ldpOptionalDate.Enabled = true;
					ldpOptionalDate.EnableControl(true);
					ldpOptionalDate.DatePickerMinDate = DateTime.Today;
					grpBillComment.Visible = true;
					ltgBillComment.Visible = true;
					// On the second billing tab, the statement date is pinned to the transaction
					// date. The due date may start one day before the transaction date, and it is
					// prefilled from lblDueDateValue when that label has text. Convert.ToDateTime
					// parses that text with the current culture.
					if (tabBillingType.SelectedIndex == 1)
					{
						ldpStatementDate.DatePickerMinDate = ldpTransactiondate.DatePickerValue;
						ldpStatementDate.DatePickerValue = ldpTransactiondate.DatePickerValue;
						ldpBillStatementDueDate.DatePickerMinDate = ldpTransactiondate.DatePickerValue.AddDays(-1);
						if (lblDueDateValue.Text != "")
						{
							ldpBillStatementDueDate.DatePickerValue = Convert.ToDateTime(lblDueDateValue.Text);
						}
					}
					break;
				// Only READ_BILLING, PREV_CHARGE and EARLY_TERM show the sort order combo.
				case (int)Nordabex_BillProcess_Action.READ_BILLING:
					lcgSortOrder.Visible = true;
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					break;
				case (int)Nordabex_BillProcess_Action.PREV_CHARGE:
					lcgSortOrder.Visible = true;
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					break;
				case (int)Nordabex_BillProcess_Action.EARLY_TERM:
					lcgSortOrder.Visible = true;
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					break;
				case (int)Nordabex_BillProcess_Action.RETAIN_EDIT:
					ldpMinAdvanceDate.EnableControl(false);
					ldpReadEndDate.EnableControl(false);
					break;

			}
		}

		private void lcgStatementAction_ComboBoxSelectedIndexChanged()
		{
			SetStatementControls();
		}

		/// <summary>
		/// Sets up the statement controls for the selected statement action. The baseline enables
		/// the process button unless processing is under way, enables the bill-type group and
		/// statement date, and hides the export checkbox. Each case then adjusts from there.
		/// </summary>
		private void cmgrAction_PositionChanged(object sender, EventArgs e)
		{
			btnStatementProcess.Enabled = !IsProcessing;
			grpStatementBillType.EnableControl(true);
			ldpStatementStatementDate.EnableControl(true);
			chkExportToOSG.Visible = false;
			switch (int.Parse(lcgStatementAction.ComboBoxSelectedValue.ToString()))
			{
				// SET_AS_BILLED disables the sort, print, include and date range controls and
				// clears every include and print checkbox. Only the comment, and the due date when
				// intPreferredDateID is -1, stay editable.
				case (int)Nordabex_Figaro_Statement_Details.SET_AS_BILLED:
					lcgStatementSort.EnableControl(false);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(false);
					ldpStatementFromDate.EnableControl(false);
					ldpStatementToDate.EnableControl(false);
					ltgStatementComment.EnableControl(true);
					chkIncludeAutoPayment.Checked = false;
					chkIncludeCreditBalance.Checked = false;
					chkIncludeZeroBalance.Checked = false;
					chkPrintAddress.Checked = false;
					chkPrintDuplicate.Checked = false;
					chkPrintEmail.Checked = false;
					if (intPreferredDateID == -1)
					{
						ldpStatementDueDate.EnableControl(true);
					}
					else
					{
						ldpStatementDueDate.EnableControl(false);
					}

					break;
				case (int)Nordabex_Figaro_Statement_Details.PRINT_BILL:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(true);
					grpInclude.EnableControl(true);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ldpStatementStatementDate.EnableControl(false);
					ltgStatementComment.EnableControl(false);
					chkPrintAutoPayOnly.EnableControl(true);
					break;
				case (int)Nordabex_Figaro_Statement_Details.PRINT_PERIOD:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(true);
					grpInclude.EnableControl(true);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(true);
					chkPrintAutoPayOnly.EnableControl(true);
					if (intPreferredDateID == -1)
					{
						ldpStatementDueDate.EnableControl(true);
					}
					else
					{
						ldpStatementDueDate.EnableControl(false);
					}
					break;
				case (int)Nordabex_Figaro_Statement_Details.PRINT_WRITE_OFF:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(true);
					grpInclude.EnableControl(true);
					ldpStatementStatementDate.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(false);
					break;
				// UNDO_PRINT leaves the from and to dates editable but disables the process
				// button. The baseline enable at the top is reversed for this action.
				case (int)Nordabex_Figaro_Statement_Details.UNDO_PRINT:
					btnStatementProcess.Enabled = false;
					lcgStatementSort.EnableControl(false);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					grpStatementBillType.EnableControl(false);
					ldpStatementStatementDate.EnableControl(false);
					ltgStatementComment.EnableControl(false);
					chkIncludeAutoPayment.Checked = false;
					chkIncludeCreditBalance.Checked = false;
					chkIncludeZeroBalance.Checked = false;
					chkPrintAddress.Checked = false;
					chkPrintDuplicate.Checked = false;
					chkPrintEmail.Checked = false;
					chkPrintAutoPayOnly.Checked = false;
					chkPrintAutoPayOnly.EnableControl(true);
					break;
				// UNDO_PRINT_ALL also disables the date range, so no statement input stays
				// editable. Unlike UNDO_PRINT, it does not touch chkPrintAutoPayOnly.
				case (int)Nordabex_Figaro_Statement_Details.UNDO_PRINT_ALL:
					btnStatementProcess.Enabled = false;
					lcgStatementSort.EnableControl(false);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(false);
					ldpStatementToDate.EnableControl(false);
					grpStatementBillType.EnableControl(false);
					ldpStatementStatementDate.EnableControl(false);
					ltgStatementComment.EnableControl(false);
					chkIncludeAutoPayment.Checked = false;
					chkIncludeCreditBalance.Checked = false;
					chkIncludeZeroBalance.Checked = false;
					chkPrintAddress.Checked = false;
					chkPrintDuplicate.Checked = false;
					chkPrintEmail.Checked = false;
					break;
				case (int)Nordabex_Figaro_Statement_Details.PRINT_CUSTOMER_BILL_INFORMATION:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(true);
					ldpStatementStatementDate.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(false);
					break;
				// The export checkbox is shown only for this action, and only when
				// _canDoExportToOSG is true. For every other action it stays hidden from the
				// baseline.
				case (int)Nordabex_Figaro_Statement_Details.PRINT_CUSTOMER_BILL_SECOND_USE:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(true);
					ldpStatementStatementDate.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(false);
					chkExportToOSG.Visible = _canDoExportToOSG;
					break;
				case (int)Nordabex_Figaro_Statement_Details.PRINT_CUSTOMER_BILL_FULL:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(true);
					ldpStatementStatementDate.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(false);
					break;
				case (int)Nordabex_Figaro_Statement_Details.PRINT_CUSTOMER_BILL_SUMMARY:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(true);
					ldpStatementStatementDate.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(false);
					break;
				// REVIEW_READING enables the include group but disables the address and duplicate
				// checkboxes one by one. It also unticks and disables auto-pay-only.
				case (int)Nordabex_Figaro_Statement_Details.REVIEW_READING:
					lcgStatementSort.EnableControl(true);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(true);
					chkPrintAddress.EnableControl(false);
					chkPrintDuplicate.EnableControl(false);
					chkPrintAutoPayOnly.Checked = false;
					chkPrintAutoPayOnly.EnableControl(false);
					ldpStatementStatementDate.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(true);
					ldpStatementToDate.EnableControl(true);
					ltgStatementComment.EnableControl(false);
					break;
				// An unmatched action disables the process button and nearly every statement
				// input. The comment box and checkbox states are left as they were.
				default:
					btnStatementProcess.Enabled = false;
					lcgStatementSort.EnableControl(false);
					grpPrint.EnableControl(false);
					grpInclude.EnableControl(false);
					ldpStatementDueDate.EnableControl(false);
					ldpStatementFromDate.EnableControl(false);
					ldpStatementToDate.EnableControl(false);
					grpStatementBillType.EnableControl(false);
					ldpStatementStatementDate.EnableControl(false);
					break;
			}
		}

		/// <summary>
		/// While processing, any change that re-enables either button is undone and both are
		/// disabled together. Setting Enabled to false raises EnabledChanged again only if the
		/// value actually changes, so the second pass finds nothing to change and the handlers stop
		/// there.
		/// </summary>
		private void btnStatementProcess_EnabledChanged(object sender, EventArgs e)
		{
			if (IsProcessing)
			{
				btnStatementProcess.Enabled = false;
				btnProcess.Enabled = false;
			}
		}

		private void btnProcess_EnabledChanged(object sender, EventArgs e)
		{
			if (IsProcessing)
			{
				btnProcess.Enabled = false;
				btnStatementProcess.Enabled = false;
			}
		}

		/// <summary>
		/// Skipped while combos are being filled, so programmatic binding does not trigger remote
		/// calls.
		/// </summary>
		private void lcgCycle_ComboBoxSelectedIndexChanged()
		{
			if (IsPopulatingComboBoxes)
			{
				return;
			}
			// Only the first process tab loads the unbilled period. It then shows the cycle dates
			// when a row came back and clears them when the table is empty.
			if (tabBillingProcess.SelectedIndex == 0)
			{
				// The selected value is converted only after the null check, so a null selection
				// is skipped.
				if (lcgCycle.ComboBoxSelectedValue != null)
				{
					// The remote call runs the lambda against ICodeLibrary, passing the selected
					// value converted to text and then to an int.
					dtbCyclePeriod = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListUnBilledCyclePeriod(Convert.ToInt32(lcgCycle.ComboBoxSelectedValue.ToString())));
					if (dtbCyclePeriod.Rows.Count > 0)
					{
						DisplayCycleDates();
					}
					else
					{
						ClearCycleDates();
					}
				}
			}

			// With no cycle selected, the billed period list is left untouched.
			if (lcgCycle.ComboBoxSelectedValue == null)
			{
				return;
			}
			dtbBilledCyclePeriod = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListBilledCyclePeriod(Convert.ToInt32(lcgCycle.ComboBoxSelectedValue.ToString())));
			// The period combo is rebound with a blank entry, and CyclePeriodID is used as the
			// value.
			lcgCyclePeriod.AddBlankRow = true;
			lcgCyclePeriod.Bind(dtbBilledCyclePeriod, "Code", "CyclePeriodID", "CyclePeriod");
			// Combo index 1 is selected only when the table has a second row whose CyclePeriod
			// text is non-empty. With one row or an empty period, the selection is left to the
			// binding.
			if (dtbBilledCyclePeriod.Rows.Count > 1 && !dtbBilledCyclePeriod.Rows[1]["CyclePeriod"].ToString().Equals(""))
			{
				lcgCyclePeriod.ComboBoxSelectedIndex = 1;
			}
			SetCycleDates();
		}
	}
}
