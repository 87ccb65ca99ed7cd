/*
 * Drives the amounts step of the new-contract wizard. It validates the contract's cost,
 * installment and start-date fields before moving on, and offers a payment-plan preview report.
 * The preview command runs the same validation and builds a DataSet of company, customer and
 * location tables. It then looks up the query ID and report document for report 78, fetches
 * schedule data from the remote IReport service and hands both to a report form. The form calls
 * back into SetParams through its SetParameters event, which reads the objReportBase field set by
 * the latest preview. Any exception during the preview shows a generic error.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
	public class NewContractWizardAmountsPageViewModel : WizardPageViewModel
	{
		/// <summary>
		/// Created in the constructor and bound to DoShowPaymentPlan; exposed read-only as
		/// PreviewPaymentPlanCommand.
		/// </summary>
		private DelegateCommand _ShowPaymentPlan;

		/// <summary>
		/// Shows payment plan
		/// </summary>
		public ICommand PreviewPaymentPlanCommand
		{
			get { return _ShowPaymentPlan; }
		}

		public NewContractWizardAmountsPageViewModel()
		{
			this.Name = ResourceHolder.GetString("EnterAmounts");
			this._ShowPaymentPlan = new DelegateCommand(this.DoShowPaymentPlan);
		}

		public NewContractWizardFormViewModel FormViewModel
		{
			// The `as` cast yields null when the wizard's form model is of another type, so every
			// member below that dereferences it assumes a NewContractWizardFormViewModel.
			get { return this.FormModel as NewContractWizardFormViewModel; }
		}

		public IEnumerable<ContractStatus> ContractStatuses
		{
			// Yields every ContractStatus value except Deleted, re-enumerated on each get.
			get { return ((IEnumerable<ContractStatus>)Enum.GetValues(typeof(ContractStatus))).Where(o => o != ContractStatus.Deleted); }
		}

		protected override bool GetCanMoveNextCore()
		{
			return true;
		}

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		/// <summary>
		/// Next, Back and Cancel are always enabled on this page; Finish never is.
		/// </summary>
		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection Direction)
		{

		}

		protected override void OnDeactivated(MoveDirection Direction)
		{
			//Do Nothing.
		}

		/// <summary>
		/// Turns on data-annotation validation and raises change notification for every contract
		/// property so bound fields re-evaluate, then checks the six amount and date properties.
		/// Only when none has an error does it return true and switch validation off again; on
		/// failure validation stays on. The preview command calls this too, so invalid amounts also
		/// block the preview.
		/// </summary>
		protected override bool ValidateMoveNextCore()
		{
			this.FormViewModel.Contract.IsDataAnnotationValidationEnabled = true;
			this.FormViewModel.Contract.NotifyAllPropertiesChanged();
			var result = false;

			if (!this.FormViewModel.Contract.HasPropertyError(() => this.FormViewModel.Contract.InitialCost) &&
				!this.FormViewModel.Contract.HasPropertyError(() => this.FormViewModel.Contract.InstallmentCount) &&
				!this.FormViewModel.Contract.HasPropertyError(() => this.FormViewModel.Contract.DownPaymentCost) &&
				!this.FormViewModel.Contract.HasPropertyError(() => this.FormViewModel.Contract.StartDate) &&
				!this.FormViewModel.Contract.HasPropertyError(() => this.FormViewModel.Contract.InstallmentCost) &&
				!this.FormViewModel.Contract.HasPropertyError(() => this.FormViewModel.Contract.ContractCost))
			{
				result = true;
				this.FormViewModel.Contract.IsDataAnnotationValidationEnabled = false;
			}
			return result;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		#region Reporting Code
		//Reporting Code (Shows the Payment Plan)
		NordabexReportBaseForm objReportBase;
		/// <summary>
		/// Reused by SetParams: replaced with a fresh value for each parameter it fills.
		/// </summary>
		ParameterDiscreteValue objDiscerete;

		private void DoShowPaymentPlan()
		{
			DataSet dtsTemp;
			int intReportQueryID;
			try
			{
				if (this.ValidateMoveNextCore())
				{
					objReportBase = new NordabexReportBaseForm(true);
					// Subscribed before GenerateReport so the report's parameter fields are filled
					// from the contract.
					objReportBase.SetParameters += new NordabexReportBaseForm.SetObjectParams(this.SetParams);
					dtsTemp = new DataSet();
					System.Data.DataTable tblCustomer = new System.Data.DataTable(("tblCustomer"));
					tblCustomer.Columns.Add("CustomerID", typeof(int));
					System.Data.DataTable tblLocation = new System.Data.DataTable(("tblLocation"));
					tblLocation.Columns.Add("LocationNO", typeof(string));

					//save local data
					System.Data.DataTable tblCompany = new System.Data.DataTable("tblCompany");
					tblCompany.Columns.Add("CompanyID", typeof(int));
					DataRow Row = tblCompany.NewRow();
					Row[0] = AccessManager.CompanyID;
					tblCompany.Rows.Add(Row);
					dtsTemp.Tables.Add(tblCompany);

					objReportBase.Text = "";

					// With zero installments nothing further happens and no report is shown.
					if (this.FormViewModel.Contract.InstallmentCount != 0)
					{
						// The first row's ReportQueryID is used; with no rows the query ID stays 0
						// and is still passed on.
						var objData = RemoteObjects.Invoke<IReport, DataTable>(r => r.GetReportListDetail(78));
						intReportQueryID = 0;

						if (objData.Rows.Count != 0)
							intReportQueryID = (int)objData.Rows[0]["ReportQueryID"];
						Row = tblCustomer.NewRow();

						Row[0] = FormViewModel.Contract.CustomerID;

						tblCustomer.Rows.Add(Row);
						Row = null;
						Row = tblLocation.NewRow();
						// Reads through Model.ServiceLocation.Location, so a missing location
						// throws and ends in ShowError.
						Row[0] = this.FormViewModel.Contract.Model.ServiceLocation.Location.LocationNo;
						tblLocation.Rows.Add(Row);
						dtsTemp.Tables.Add(tblLocation);
						dtsTemp.Tables.Add(tblCustomer);

						#region Report Call

						// The document name is built from report 78, the company, 0 and the user
						// ID; a null document skips generation silently.
						var objReport = AccessManager.ReportManager.GetReportDocument(Client.Common.Utils.ReportingUtils.GetReportDocumentNameDataTable(78, AccessManager.CompanyID, 0, AccessManager.UserIDNo));

						if (objReport != null)
						{
							// The principal sent is InitialCost minus DownPaymentCost, e.g. 1200 −
							// 200 = 1000, converted to double along with interest and installment
							// cost. The start date is passed with its time part dropped, and
							// dtsTemp goes both to the service as XML and to the form.
							objReportBase.GenerateReport(ControlEnumerations.ReportAction.Display, RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportDataForContractPaymentSchedule(78,
								AccessManager.CompanyID, dtsTemp.GetXml(), Convert.ToDouble(this.FormViewModel.Contract.InitialCost - this.FormViewModel.Contract.DownPaymentCost),
								Convert.ToDouble(FormViewModel.Contract.ContractRate.Interest), FormViewModel.Contract.ContractRate.Rate.RateID, Convert.ToDouble(FormViewModel.Contract.InstallmentCost),
								FormViewModel.Contract.InstallmentCount, intReportQueryID, FormViewModel.Contract.StartDate.Date)),
								objReport, dtsTemp);
						}
						#endregion

					}
				}
			}
			catch
			{
				// Any failure above, remote or local, ends here with the fixed UnableToPost
				// message; the exception details are not shown.
				this.ShowError();
			}
		}

		/// <summary>
		/// Each block looks up one named report parameter, skips it when the report has none by
		/// that name, clears its current values and adds a single discrete value. Positive amounts
		/// are written with ToString, so current-culture formatting applies, and others become the
		/// string "0.00".
		/// </summary>
		private void SetParams()
		{
			//set rate Interest
			ParameterField objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmAnnualInterestRate", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				// E.g. interest 5.25 gives "5.25"; zero or negative interest gives "0.00".
				if (this.FormViewModel.Contract.ContractRate.Interest > 0) { objDiscerete.Value = this.FormViewModel.Contract.ContractRate.Interest.ToString(); }
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}
			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmPrincipleAmount", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				// The value written is InitialCost, chosen when ContractCost is positive.
				if (this.FormViewModel.Contract.ContractCost > 0)
				{ objDiscerete.Value = this.FormViewModel.Contract.InitialCost.ToString(); }
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}
			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmInstallmentAmount", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (this.FormViewModel.Contract.InstallmentCost > 0)
				{ objDiscerete.Value = this.FormViewModel.Contract.InstallmentCost.ToString(); }
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}

			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmNumberOfInstallments", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (this.FormViewModel.Contract.InstallmentCount > 0)
				{ objDiscerete.Value = this.FormViewModel.Contract.InstallmentCount.ToString(); }
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}

			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmDownPayment", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (this.FormViewModel.Contract.DownPaymentCost > 0)
				{ objDiscerete.Value = this.FormViewModel.Contract.DownPaymentCost.ToString(); }
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}

			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmInitialAmount", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (this.FormViewModel.Contract.InitialCost > 0)
				{ objDiscerete.Value = this.FormViewModel.Contract.InitialCost.ToString(); }
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}

			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmDeferredAmount", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				// The value written is ContractCost, chosen when InitialCost is positive.
				if (this.FormViewModel.Contract.InitialCost > 0)
				{
					objDiscerete.Value = this.FormViewModel.Contract.ContractCost.ToString();
				}
				else { objDiscerete.Value = "0.00"; }
				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}

			objPRMSelectionCriteria = null;

			objPRMSelectionCriteria = objReportBase.Report.ParameterFields.Find("prmNoOfDays", null);
			if (objPRMSelectionCriteria != null)
			{
				objPRMSelectionCriteria.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				// Requires ContractRate.Rate.BillPeriod to be set. A positive MedianDays is passed
				// as its own value rather than a string, and anything else as the string "0".
				if (this.FormViewModel.Contract.ContractRate.Rate.BillPeriod.MedianDays > 0)
				{
					objDiscerete.Value = this.FormViewModel.Contract.ContractRate.Rate.BillPeriod.MedianDays;
				}
				else { objDiscerete.Value = "0"; }

				objPRMSelectionCriteria.CurrentValues.Add(objDiscerete);
			}
		}

		private void ShowError()
		{
			// The text comes from the UnableToPost resource and the caption from the form's text.
			this.Invoke(() => System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UnableToPost),
				this.FormViewModel.FormText, MessageBoxButton.OK, MessageBoxImage.Error));
		}
		#endregion
	}
}
