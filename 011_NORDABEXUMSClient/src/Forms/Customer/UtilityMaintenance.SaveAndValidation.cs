/*
 * Saves and validates a customer utility record on a WinForms edit form, and reacts to bill plan
 * changes. Save first saves register utilizations through the utilization controller and, for an
 * inactive utility, can clear their utilized flags. It then fills the derived columns BillDateID,
 * PrimeServiceID and UserAltered in the dsUtils data set from the selected rate and bill-date
 * options. For budget bills it can also ask which additional services to include. Finally it sends
 * the GetXML output and tax exemptions to CreateUtility2 or EditUtility2. IsValidData checks usage
 * limits, allocation and prime-service rules and combines the result with Controller.CanSave,
 * while the handlers below enable or reset the bill plan controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Utilities;
using NORDABEX.UMS.Client.Common.ViewModels.Utilities;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using RateType = NORDABEX.UMS.Client.Utils.Enumerations.RateType;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NordabexMessageBox = NORDABEX.UMS.Client.Common.Views.Common.CustomizableMessageBox;

namespace NORDABEX.UMS.Client.Forms.Customer
{
	public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
	{
		#region Implementation of Protected Methods

		/// <summary>
		/// Implements save operation
		/// </summary>
		protected override bool Save()
		{
			// Any exception thrown from here on is shown to the user by the catch blocks below,
			// and Save then returns false.
			try
			{
				// When there is no utilization controller, the utilization step is skipped. When
				// it reports invalid data, Save returns false before any utility data is written.
				if (manageUtilizationsController != null)
				{
					if (manageUtilizationsController.IsValid)
					{
						var utilizations = manageUtilizationsController.RegisterUtilizations.SourceCollection.OfType<RegisterUtilizationViewModel>();
						// The user is asked only when at least one register is utilized and the
						// Active box is unchecked.
						if (utilizations.Any(u => u.IsUtilized) && !chkIsActive.Checked)
						{
							var title = ResourceHolder.GetString("TitleRemoveUtilizations");
							var message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ERR4017);

							var removeUtilizationsAnswer = new NordabexMessageBox.Answer(ResourceHolder.GetString("_Remove"));
							var keepUtilizationsAnswer = new NordabexMessageBox.Answer(ResourceHolder.GetString("_Keep"));

							// Choosing Remove clears IsUtilized on every utilized item before the
							// controller saves. Any other answer leaves the flags unchanged.
							if (NordabexMessageBox.GetAnswerFromUser(this, title, message, removeUtilizationsAnswer, keepUtilizationsAnswer)
								== removeUtilizationsAnswer)
							{
								utilizations.Where(u => u.IsUtilized).Do(u => u.IsUtilized = false);
							}
						}

						// This utilization save runs before the utility save below, so it has
						// already happened even if the utility branch later returns false.
						manageUtilizationsController.Save();
					}
					else
					{
						return false;
					}
				}

				// A customer must be chosen. Otherwise message 233 is shown, focus moves to the
				// account number, and nothing is saved.
				if (intCustomerID > 0)
				{
					// The columns are added on demand so the writes to Rows[0] further down always
					// find them.
					if (!dsUtils.Tables["Utility"].Columns.Contains("BillDateID"))
					{
						dsUtils.Tables["Utility"].Columns.Add("BillDateID", typeof(Int32));
					}
					if (!dsUtils.Tables["Utility"].Columns.Contains("PrimeServiceID"))
					{
						dsUtils.Tables["Utility"].Columns.Add("PrimeServiceID", typeof(Int32));
					}

					// If no rate is selected, rateID stays 0.
					int rateID = 0;
					if (lcgRateID.ComboBoxSelectedValue != null)
					{
						rateID = (int)lcgRateID.ComboBoxSelectedValue;
					}
					var intIndex = 0;
					// The loop keeps the last matching row, and falls back to row 0 when none
					// matches. For example, RateIDs 5, 7, 5 with rateID 5 give intIndex 2.
					for (var i = 0; i < dsUtils.Tables["RateDetails"].Rows.Count; i++)
					{
						if ((int)dsUtils.Tables["RateDetails"].Rows[i]["RateID"] == rateID)
						{
							intIndex = i;
						}
					}

					if (lcgBillDateID.ComboBoxSelectedValue != null)
					{
						dsUtils.Tables["Utility"].Rows[0]["BillDateID"] = (int)lcgBillDateID.ComboBoxSelectedValue;
					}

					// Without the override, the rate's own BillDateID replaces the combo value
					// written just above.
					if (!chkOverrideBillDates.Checked)
					{
						dsUtils.Tables["Utility"].Rows[0]["BillDateID"] = dsUtils.Tables["RateDetails"].Rows[intIndex]["BillDateID"];
					}

					// For the primary-service bill date, PrimeServiceID is chosen in this order. A
					// single metered service uses the selected service. With the override, the
					// chosen prime service is used, or the service if none is chosen. Otherwise
					// the rate's value is used.
					if ((lcgBillDateID.ComboBoxSelectedValue != null) && (Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate))
					{
						if (dsUtils.Tables["MeteredService"].Rows.Count == 1)
						{
							dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)lcgServiceID.ComboBoxSelectedValue;
						}
						else if (chkOverrideBillDates.Checked)
						{
							if (lcgPrimeServiceID.ComboBoxSelectedValue != null)
							{
								dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)lcgPrimeServiceID.ComboBoxSelectedValue;
							}
							else
							{
								dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)lcgServiceID.ComboBoxSelectedValue;
							}
						}
						else
						{
							dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = dsUtils.Tables["RateDetails"].Rows[intIndex]["PrimeServiceID"];
						}
					}
					else
					{
						// For other bill dates, the current row of the rate currency manager wins
						// when it has a valid position. Otherwise the same override or rate
						// fallback applies.
						if ((cmgrRate != null) && (cmgrRate.Position != -1) && (cmgrRate.Current != null))
						{
							dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)((DataRowView)cmgrRate.Current).Row["PrimeServiceID"];
						}
						else
						{
							if (chkOverrideBillDates.Checked)
							{
								dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)lcgServiceID.ComboBoxSelectedValue;
							}
							else
							{
								dsUtils.Tables["Utility"].Rows[0]["PrimeServiceID"] = dsUtils.Tables["RateDetails"].Rows[intIndex]["PrimeServiceID"];
							}
						}
					}

					// Every table gets a UserAltered column, and each row still Modified or Added
					// is stamped with the current user number.
					foreach (DataTable dtTemp in dsUtils.Tables)
					{
						if (!dtTemp.Columns.Contains("UserAltered"))
						{
							dtTemp.Columns.Add("UserAltered", typeof(Int32));
						}
						foreach (var dr in dtTemp.Rows.OfType<DataRow>())
						{
							// In ServiceLocation, only the row of the selected service receives
							// the rate. Pending edits on the other rows are rolled back, so they
							// are not stamped below.
							if (dtTemp.TableName == "ServiceLocation")
							{
								if (Convert.ToInt32(dr["ServiceID"]) == Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue))
								{
									dr["RateID"] = rateID;
								}
								else
								{
									dr.RejectChanges();
								}
							}
							if ((dr.RowState == DataRowState.Modified) || (dr.RowState == DataRowState.Added))
							{
								dr["UserAltered"] = NORDABEXInit.UserIDNo;
							}
						}
					}
					// Any AdditionalServices table from an earlier pass is dropped. It is added
					// again only when the user confirms choices in the dialog below.
					if (dsUtils.Tables.Contains("AdditionalServices"))
					{
						dsUtils.Tables.Remove("AdditionalServices");
					}
					SaveBillPlanDetails();
					// The additional-services dialog appears only when four things hold: the
					// budget bill is checked, bill plan details have modified rows, the rate is a
					// consumption type, and the user has changed the bill plan combo
					// (blnIsChanged).
					if (chkIsBudgetBill.Checked && dsUtils.Tables.Contains("BillPlanDetails")
						&& dsUtils.Tables["BillPlanDetails"].GetChanges(DataRowState.Modified) != null
						&& IsConsumpationRate() && blnIsChanged)
					{
						var dtAdditionalServices = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListAdditionalServices(Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), intLocationID, intCustomerID));

						if (dtAdditionalServices.Rows.Count > 0)
						{
							dtAdditionalServices.TableName = "AdditionalServices";
							// Adding the column with a default fills the existing rows with false.
							// AcceptChanges then leaves every row Unchanged before the dialog
							// edits them.
							var col = new DataColumn("IsActive", typeof(Boolean));
							col.DefaultValue = false;
							dtAdditionalServices.Columns.Add(col);
							dtAdditionalServices.AcceptChanges();
							var dvAdditionalServices = dtAdditionalServices.DefaultView;
							// The view blocks new rows, so the dialog can only tick the listed
							// services.
							dvAdditionalServices.AllowNew = false;

							using (var frmAdditionalServicesOnBillPlan = new AdditionalServicesOnBillPlan())
							{
								frmAdditionalServicesOnBillPlan.Service = lcgServiceID.ComboBoxText.Trim();
								frmAdditionalServicesOnBillPlan.Services = dvAdditionalServices;
								frmAdditionalServicesOnBillPlan.BillPlan = lcgBillPlanID.ComboBoxText;

								if (OpenDialog(frmAdditionalServicesOnBillPlan) == DialogResult.OK)
								{
									//remove those services that will not be included on the bill plan

									var dtChosenServices = dtAdditionalServices.Clone();
									// Only ticked rows are copied into a clone with the same
									// schema. If none are ticked, no AdditionalServices table is
									// added.
									var rows = dtAdditionalServices.Select(" IsActive = 1 ");
									if (rows.Length > 0)
									{
										foreach (var dr in rows)
										{
											dtChosenServices.ImportRow(dr);
										}
										dsUtils.Tables.Add(dtChosenServices);
									}
								}
							}
						}
					}

					// A null XML means there is nothing to send. In Add mode that fails the save
					// and blocks foreign registers. In other modes it counts as success and allows
					// them.
					var strXML = GetXML();

					if (strXML == null && FormMode == (int)FWK.UI.FormMode.Add)
					{
						if (manageUtilizationsController != null)
						{
							manageUtilizationsController.CanUseForeignRegister = false;
						}
						return false;
					}
					else if (strXML == null)
					{
						if (manageUtilizationsController != null)
						{
							manageUtilizationsController.CanUseForeignRegister = true;
						}
						return true;
					}
					else
					{
						// Plan eligibility is checked only for an enabled, checked budget bill. An
						// ineligible plan shows message 366 and stops before any create or edit
						// call.
						if (chkIsBudgetBill.Enabled)
						{
							if (chkIsBudgetBill.Checked)
							{
								int planId = GetBillPlanID();
								if (!WcfFactoryController.Invoke((ICustomerUtils c) => c.IsEligibleZendeRiaPlan(intCustomerID, intLocationID, planId)))
								{
									MessageBox.Show(Globalization.GetMessage("366"),
										this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
									return false;
								}
							}
						}

						// Tax exemptions from the controller's view model are sent together with
						// the XML.
						var taxExemptions = Controller.ViewModel.TaxExemptions
							.Select(p => p.Model)
							.ToModelCollection();

						if (FormMode == (int)FWK.UI.FormMode.Add)
						{
							// CreateUtility2 returns the new utility id, which PopulateUtility
							// uses below.
							intUtilityID = WcfFactoryController.Invoke((ICustomer c) => c.CreateUtility2(strXML, taxExemptions));
						}
						else if (FormMode == (int)FWK.UI.FormMode.Edit)
						{
							WcfFactoryController.Invoke((ICustomer c) => c.EditUtility2(strXML, taxExemptions));
						}
						// After an explicit Save click, the utility is reloaded and the controller
						// refreshed, so the form shows the stored state.
						if (IsSaveClicked)
						{
							this.PopulateUtility(intUtilityID);
							Controller.Refresh();															
						}

						// After a successful save, foreign registers are allowed again and
						// utilizations reload asynchronously.
						if (manageUtilizationsController != null)
						{
							manageUtilizationsController.CanUseForeignRegister = true;
							manageUtilizationsController.LoadAsync();
						}
						return true;
					}
				}
				else
				{
					MessageBox.Show(Globalization.GetMessage("233"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					ltgAccountNo.Focus();
					return false;
				}
			}
			catch (FacadeException facadeException)
			{
				// Facade errors are formatted with the validation provider, and other errors as
				// normal errors. Both fall through to return false.
				MessageBox.Show(this, CustomMessage.Get(facadeException, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.Normal), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return false;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// This method will do the required validation before saving the data.
		/// </summary>
		/// <returns>Returns true if Control is valid.</returns>
		public override bool IsValidData()
		{
			// blIsOK collects every failed check, so all field errors are shown together. Only a
			// missing rate source returns early.
			var blIsOK = true;
			var dblMinUsagePenalty = 0m;
			CompareValidation objCompareValidation = new CompareValidation();

			// The usage override is compared with the penalty when it is enabled and not blank,
			// and max usage only otherwise. Both parse with the invariant culture, and non-numeric
			// text throws from Convert.ToDecimal.
			if (ltgUsageOverride.TextBoxEnabled && ltgUsageOverride.TextBoxText.Trim().Length > 0)
			{
				var dblMaxUsage = 0m;
				dblMaxUsage = Convert.ToDecimal(ltgUsageOverride.TextBoxText,
					CultureInfo.InvariantCulture);
				if (ltgMinUsagePenalty.TextBoxText.Trim().Length > 0)
				{
					dblMinUsagePenalty = Convert.ToDecimal(ltgMinUsagePenalty.TextBoxText,
						CultureInfo.InvariantCulture);
				}
				// A limit of 0 turns the check off. With max 100 and penalty 150 an error is set;
				// with max 0 and penalty 150 the error is cleared.
				if ((dblMaxUsage > 0) && (dblMinUsagePenalty > dblMaxUsage))
				{
					// Message 220 is filled through its two placeholders with the penalty label
					// and the limit label.
					var strMessage = ResourceHolder.GetMessage("220");
					strMessage =
						objCompareValidation.GetValidMessage(strMessage, ctrlPlaceHolder1,
						ltgMinUsagePenalty.LabelText);
					strMessage = objCompareValidation.GetValidMessage(strMessage, ctrlPlaceHolder2,
						ltgUsageOverride.LabelText);
					SetError(ltgMinUsagePenalty, strMessage);
					blIsOK = false;
				}
				else
				{
					ClearError(ltgMinUsagePenalty);
				}
			}
			else
			{
				if (ltgMaxUsage.TextBoxEnabled && ltgMaxUsage.TextBoxText.Trim().Length > 0)
				{
					var dblMaxUsage = 0m;
					dblMaxUsage = Convert.ToDecimal(ltgMaxUsage.TextBoxText,
						CultureInfo.InvariantCulture);
					if (ltgMinUsagePenalty.TextBoxText.Trim().Length > 0)
					{
						dblMinUsagePenalty = Convert.ToDecimal(ltgMinUsagePenalty.TextBoxText,
							CultureInfo.InvariantCulture);
					}
					if ((dblMaxUsage > 0) && (dblMinUsagePenalty > dblMaxUsage))
					{
						var strMessage = ResourceHolder.GetMessage("220");
						strMessage =
							objCompareValidation.GetValidMessage(strMessage, ctrlPlaceHolder1,
							ltgMinUsagePenalty.LabelText);
						strMessage = objCompareValidation.GetValidMessage(strMessage, ctrlPlaceHolder2,
							ltgMaxUsage.LabelText);
						SetError(ltgMinUsagePenalty, strMessage);
						blIsOK = false;
					}
					else
					{
						ClearError(ltgMinUsagePenalty);
					}
				}
			}

			// An active utility must have the allocate box checked whenever that box is visible.
			if (chkIsActive.Checked && chkIsAllocate.Visible && !chkIsAllocate.Checked)
			{
				var strMessage = ResourceHolder.GetMessage("494");
				SetError(chkIsAllocate, strMessage);
				blIsOK = false;
			}
			else
			{
				ClearError(chkIsAllocate);
			}
			// Without a rate data source, validation fails without enabling controller validation.
			if (lcgRateID.ComboBoxDataSource == null)
			{
				blIsOK = false;
				return blIsOK;
			}
			// This local currency manager is separate from the cmgrRate field used in Save.
			var cmgrRate = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];

			// The prime-service rules apply only when bill dates are overridden and a rate row is
			// current.
			if (cmgrRate != null && cmgrRate.Current != null && chkOverrideBillDates.Checked)
			{
				var rateTypeID = (int)(((DataRowView)cmgrRate.Current).Row["RateTypeID"]);
				var primeServiceID = (int)(((DataRowView)cmgrRate.Current).Row["ServiceID"]);
				var ratePrimeServiceID = (int)(((DataRowView)cmgrRate.Current).Row["PrimeServiceID"]);

				// For rate types other than the six regular and medical ones, a primary-service
				// bill date needs a prime service different from the rate's ServiceID. The next
				// branch applies the same rule when the rate's ServiceID and PrimeServiceID
				// differ.
				if (rateTypeID != (int)RateType.RegularElectricity &&
					rateTypeID != (int)RateType.RegularGas &&
					rateTypeID != (int)RateType.RegularWater &&
					rateTypeID != (int)RateType.MedicalElectricity &&
					rateTypeID != (int)RateType.MedicalGas &&
					rateTypeID != (int)RateType.MedicalWater &&
					Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate)
				{
					// A null value or -1 both count as no selection.
					if (lcgPrimeServiceID.ComboBoxSelectedValue == null || Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue) == -1)
					{
						SetError(lcgPrimeServiceID, "Please enter a value for Metered Service");
						blIsOK = false;
					}
					else if (Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue) == primeServiceID)
					{
						SetError(lcgPrimeServiceID, "Selected prime service is not a metered service");
						blIsOK = false;
					}
					else
					{
						ClearError(lcgPrimeServiceID);
					}
				}
				else if (primeServiceID != ratePrimeServiceID && Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate)
				{
					if (lcgPrimeServiceID.ComboBoxSelectedValue == null || Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue) == -1)
					{
						SetError(lcgPrimeServiceID, "Please enter a value for Metered Service");
						blIsOK = false;
					}
					else if (primeServiceID == Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue))
					{
						SetError(lcgPrimeServiceID, "Selected prime service is not a metered service");
						blIsOK = false;
					}
					else
					{
						ClearError(lcgPrimeServiceID);
					}
				}
				else
				{
					ClearError(lcgPrimeServiceID);
				}
			}

			// Validation is enabled before CanSave is read, and both results must be true.
			Controller.ValidationEnabled = true;
			return blIsOK && Controller.CanSave;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Returns true only for the six regular and medical rate types. While intRateTypeID is 0,
		/// it tries to fill that value and strRateType from the selected rate row; a failure is
		/// swallowed and leaves it 0. Once the value is non-zero, it is not reread here.
		/// </summary>
		private bool IsConsumpationRate()
		{
			DataRowView currentRow;

			if (intRateTypeID == 0)
			{
				if (lcgRateID.ComboBoxSelectedValue != null)
				{
					try
					{
						currentRow = (DataRowView)lcgRateID.ComboBoxSelectedItem;
						intRateTypeID = Convert.ToInt32(currentRow["RateTypeID"]);
						strRateType = currentRow["RateType"].ToString();

					}
					catch (Exception) { }
				}
			}

			// Enum.ToObject accepts any integer, so an unknown id simply matches none of the
			// listed types.
			RateType rateType = (RateType)Enum.ToObject(typeof(RateType), intRateTypeID);

			if (rateType == RateType.RegularElectricity ||
				rateType == RateType.RegularGas ||
				rateType == RateType.RegularWater ||
				rateType == RateType.MedicalElectricity ||
				rateType == RateType.MedicalGas ||
				rateType == RateType.MedicalWater)
				return true;
			else
				return false;
		}

		#endregion

		#region Event Procedures

		/// <summary>
		/// Updates the bill plan controls when the selected bill plan changes.
		/// </summary>
		private void lcgBillPlanID_ComboBoxSelectedIndexChanged()
		{
			try
			{
				// Only a change on the created, focused combo marks the plan as changed, which is
				// what triggers the additional-services dialog in Save.
				if (lcgBillPlanID.NordabexCombo.Created && lcgBillPlanID.NordabexCombo.Focused)
				{
					blnIsChanged = true;
				}
				// The SelectedValue data binding is removed on each change, so from then on the
				// combo no longer writes its value through that binding.
				var bindingSelectedValue = lcgBillPlanID.NordabexCombo.DataBindings["SelectedValue"];
				if (bindingSelectedValue != null)
				{
					lcgBillPlanID.NordabexCombo.DataBindings.Remove(bindingSelectedValue);
				}

				// A selected plan shows its type read-only and recalculates the settlement month.
				// No selection resets both dates to now and disables them.
				if (lcgBillPlanID.ComboBoxSelectedValue != null)
				{
					if (lcgBillPlanID.ComboBoxText.Trim().Length > 0)
					{
						ltgBillPlanType.TextBoxText = GetBillPlanType();
						ltgBillPlanType.TextBoxEnabled = false;
					}
					this.CalculateSettlementMonth();
				}
				else
				{
					ldpBillPlanEndDate.DatePickerValue = DateTime.Now;
					ldpBillPlanStartDate.DatePickerValue = DateTime.Now;
					ldpBillPlanEndDate.DatePickerEnabled = false;
					ldpBillPlanStartDate.DatePickerEnabled = false;
				}

				if (!chkIsBudgetBill.Checked)
				{
					grpBillPlanDetails.EnableControl(false);
				}

				// The manual fixed plan forces manual input. Bindings are cleared before
				// ManualUsage is rebound to BillPlanDetails, so it is never bound twice, and the
				// starting text is zero formatted as currency in the current culture.
				if ((lcgBillPlanID.ComboBoxSelectedValue != null) && ((int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.ManualFixedPlan))
				{
					ltgManualUsageInput.Visible = false;
					chkManualInput.Checked = true;
					chkManualInput.Enabled = false;
					ltgManualUsage.Visible = true;
					ltgManualUsage.EnableControl(true);
					ltgManualUsage.IsMandatory = true;
					ltgManualUsageInput.IsMandatory = false;
					ltgManualUsage.TextBoxText = decimal.Parse("0.00").ToString("c");
					ltgManualUsage.NordabexTextBox.DataBindings.Clear();

					if (DataSource.GetType() == typeof(DataSet) && ((DataSet)DataSource).Tables["BillPlanDetails"] != null)
					{
						ltgManualUsage.NordabexTextBox.DataBindings.Add("Text", ((DataSet)DataSource).Tables["BillPlanDetails"], "ManualUsage");
					}
				}
				else if ((lcgBillPlanID.ComboBoxSelectedValue != null) && ((int)lcgBillPlanID.ComboBoxSelectedValue != (int)BillPlanType.ManualFixedPlan))
				{
					ltgManualUsageInput.Visible = true;
					ltgManualUsage.Visible = false;
					ltgManualUsage.IsMandatory = false;
					ltgManualUsageInput.EnableControl(chkManualInput.Checked);
				}
				// The levelized plan runs after the branch above and turns manual input off and
				// disables it.
				if (lcgBillPlanID.ComboBoxSelectedValue != null && ((int)lcgBillPlanID.ComboBoxSelectedValue) == (int)BillPlanType.LevelizedPlan)
				{
					chkManualInput.Checked = false;
					chkManualInput.Enabled = false;
					ltgManualUsageInput.EnableControl(false);
				}
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, CustomMessage.Get(exception), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns the BillPlanType of the first BillPlan row whose BillPlanTypeID equals the
		/// selected combo value, or an empty string when nothing is selected or matched. DataSource
		/// must be a DataSet.
		/// </summary>
		private string GetBillPlanType()
		{
			string billPlanType = "";

			var dtBillPlan = ((DataSet)DataSource).Tables["BillPlan"];
			if (lcgBillPlanID.ComboBoxSelectedValue != null)
			{
				var rows = dtBillPlan.Select("BillPlanTypeID = " + lcgBillPlanID.ComboBoxSelectedValue);
				if (rows.Length > 0)
				{
					billPlanType = rows[0]["BillPlanType"].ToString();
				}
			}
			return billPlanType;
		}

		/// <summary>
		/// Serves as a tab-change handler and is also called directly with EventArgs.Empty. The
		/// bill plan refresh runs for tab index 4 or for a direct call.
		/// </summary>
		private void IsBillPlan_change(object sender, EventArgs e)
		{
			try
			{
				var selectedTabIndex = 0;

				// A non-empty e assumes the sender is a TabControl.
				if (!e.Equals(EventArgs.Empty))
				{
					var tabControl = (TabControl)sender;
					selectedTabIndex = tabControl.SelectedIndex;
				}

				if (selectedTabIndex == 4 || e.Equals(EventArgs.Empty))
				{
					if (lcgRateID.ComboBoxDataSource == null)
						return;

					// View-only permission disables the whole bill plan group and the End Plan
					// button.
					if (PermissionID == (int)AccessPermission.View)
					{
						grpBillPlanDetails.EnableControl(false);
						btnEndPlan.Enabled = false;
					}
					else
					{
						if (!chkIsBudgetBill.Checked)
						{
							ldpBillPlanEndDate.DatePickerEnabled = false;
							ldpBillPlanStartDate.DatePickerEnabled = false;
						}

						var currMgr = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
						// A current rate whose type allows bill plans recalculates the settlement
						// month and checks for an open plan. Otherwise budget billing is disabled
						// and the plan details are cleared.
						if ((currMgr != null) && (currMgr.Count > 0))
						{
							var validBillPlanRateType = BillPlanRateType((((DataRowView)currMgr.Current).Row["RateTypeID"]));

							if (validBillPlanRateType)
							{
								CalculateSettlementMonth();
								IsBillPlanOpen();
							}
							else
							{
								if (!validBillPlanRateType)
								{
									chkIsBudgetBill.Enabled = false;
									ClearBillPanDetails();
									grpBillPlanDetails.EnableControl(false);
								}
							}
						}
						else
						{
							chkIsBudgetBill.Enabled = false;
							ClearBillPanDetails();
							grpBillPlanDetails.EnableControl(false);
						}
						// In Edit mode with budget billing unchecked, the checkbox handler is
						// re-run so the unchecked state is applied to the controls.
						if (FormMode == (int)FWK.UI.FormMode.Edit && Convert.ToInt32(chkIsBudgetBill.CheckState) == (int)CheckState.Unchecked)
						{
							chkIsBudgetBill_CheckedChanged(chkIsBudgetBill, EventArgs.Empty);
						}
					}
				}
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, CustomMessage.Get(exception), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
