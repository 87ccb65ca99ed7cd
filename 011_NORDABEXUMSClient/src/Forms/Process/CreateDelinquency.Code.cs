/*
 * Prepares and starts a delinquency notice run from the form's controls. It asks the server for
 * notice report data for the chosen delinquency type and stamps the disconnect date on each row of
 * its first table. After the user confirms the row count, it adds extra date and flag elements to
 * the serialized limit options and starts the communication process. It also builds post-charges
 * billing options and has helpers to fill the services checklist, read the chosen service IDs, and
 * turn review transactions into accounts.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.MessageTemplates;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace NORDABEX.UMS.Client.Forms.Process
{
    public partial class CreateDelinquency : BaseLimitOptions
    {
        /// <summary>
        /// Starts from the base form's limit options and overwrites them for a post-charges run.
        /// Every date except the statement due date comes from the transaction date picker.
        /// </summary>
        private Shared.Models.Common.Limits.BillProcessLimitOption GetBillingLimits()
        {
            var billingLimits = base.GetLimitOptions<BillProcessLimitOption>();

            billingLimits.Action = BillingProcessAction.PostCharges;
            billingLimits.CurrentUser = AccessManager.User;
            billingLimits.BillStatuses = new Shared.Models.ModelCollection<Shared.Models.BillStatus>()
            {
                new Shared.Models.BillStatus() { BillStatusID = 1 },
                new Shared.Models.BillStatus(){ BillStatusID = 2 },
                new Shared.Models.BillStatus(){ BillStatusID = 3 },
            };
            billingLimits.IsEmailBillsOnly = false;

            billingLimits.TranDate = ldpTranDate.DatePickerValue.Date;
            billingLimits.DueDate = ldpMiscStatementDueDate.DatePickerValue.Date;
            billingLimits.OptionalDate = ldpTranDate.DatePickerValue.Date;
            billingLimits.ReadEndDate = ldpTranDate.DatePickerValue.Date;
            billingLimits.AdvanceDate = ldpTranDate.DatePickerValue.Date;
            billingLimits.Comment = string.Empty;
            // From and to both equal the transaction date, so the DateRange option selects
            // transactions from that single day.
            billingLimits.FromDate = billingLimits.ToDate = billingLimits.TranDate;
            billingLimits.TransactionOption = TransactionOptions.DateRange;
            billingLimits.StatementDate = ldpTranDate.DatePickerValue.Date;
            billingLimits.StatementType = StatementTypeEnum.StandardPrint;
            billingLimits.MarkAsPrinted = true;

            // The selected combo value goes through its string form to an int, so a non-numeric
            // value throws FormatException here.
            int delinquencyType = Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString());

            // Set tran types based on delinquency type selected
            if (delinquencyType >= (int)Utils.Enumerations.DelinquencyType.First
                    && delinquencyType <= (int)Utils.Enumerations.DelinquencyType.Third)
            {
                // The range check takes First, Third and every integer between them, so Second
                // also gets late and misc charges.
                var tranTypes = new int[]
                {
                    (int)TranTypes.LateCharge,
                    (int)TranTypes.MiscCharge,
                }
                .Select(p => new Shared.Models.TranType { TranTypeID = p });

                billingLimits.TranTypes = tranTypes.ToModelCollection();
            }
            else if (delinquencyType == (int)Utils.Enumerations.DelinquencyType.DisconnectNotice)
            {
                // A disconnect notice posts the billing company fee instead of the late charge;
                // misc charges apply in both branches.
                var tranTypes = new int[]
                {
                    (int)TranTypes.BillingCompanyFee,
                    (int)TranTypes.MiscCharge,
                }
                .Select(p => new Shared.Models.TranType { TranTypeID = p });

                billingLimits.TranTypes = tranTypes.ToModelCollection();
            }

            // For any type outside the two branches, such as BillingCompany, TranTypes stays as
            // the base options returned it.
            return billingLimits;
        }

        /// <summary>
        /// Runs the whole notice flow: template choice, report query, empty check, confirmation,
        /// then the process start with the extended limit options XML.
        /// </summary>
        private void SendDelinquencyCommunication(int DelinquencyType)
        {
            // Show available templates - if select, check if the client "Asks Each Time" is enabled, if so show template selection.
            List<MessageTemplateTypeSelection> templates = new List<MessageTemplateTypeSelection>();
            // The template picker appears only when the server reports ask-each-time for the
            // Delinquency activity; otherwise templates stays an empty list and that empty list
            // goes to the process.
            if (RemoteObjects.Invoke((IAMSService ams) => ams.CheckAskEachTimeByActivity((int)CommunicationActivity.Delinquency,NORDABEXInit.CompanyID, null)))
            {
                var selectedTemplates = MessageTemplateSelectionController.Show(this, 0, base.CompanyID, CommunicationActivity.Delinquency);
                // A null result means the picker was cancelled, and the method returns before any
                // report query or process starts.
                templates = selectedTemplates?.ToList();
                if (templates == null)
                {
                    return;     // If templates are null, Cancel button was pressed
                }
            }
            //Will store the report to get from the server
            int intReportTypeID = -1;
            //Return from the server
            System.Data.DataSet limitOptions = null;
            System.Data.DataSet reportData = null;

            //Get existing limit options
            limitOptions = base.GetLimitOptions(true);

            //Get Account Status Filter
            GetAccountStatusFilter();
            // Copies are added because a DataTable can belong to only one DataSet at a time;
            // adding the form's own table to a new set on a later run would throw.
            limitOptions.Tables.Add(dtbAccountStatusFilter.Copy());

            GetPosted();
            limitOptions.Tables.Add(dtbIsPosted.Copy());

            GetSort();
            limitOptions.Tables.Add(dtbSortOption.Copy());

            //Decided what report to show
            switch (DelinquencyType)
            {
                // Maps the delinquency type to its notice report; a type with no case here leaves
                // the ID at -1, and the method then ends without querying or processing.
                case (int)Utils.Enumerations.DelinquencyType.BillingCompany:
                    intReportTypeID = (int)Utils.Enumerations.ReportType.BillingCompanyNotice;
                    break;
                case (int)Utils.Enumerations.DelinquencyType.First:
                    intReportTypeID = (int)Utils.Enumerations.ReportType.First;
                    break;
                case (int)Utils.Enumerations.DelinquencyType.Second:
                    intReportTypeID = (int)Utils.Enumerations.ReportType.Second;
                    break;
                case (int)Utils.Enumerations.DelinquencyType.Third:
                    intReportTypeID = (int)Utils.Enumerations.ReportType.Third;
                    break;
                case (int)Utils.Enumerations.DelinquencyType.DisconnectNotice:
                    intReportTypeID = (int)Utils.Enumerations.ReportType.Disconnect;
                    break;
            }


            if (intReportTypeID != -1)
            {
                RemoteObjects.Invoke((Interfaces.IReport objReport) =>
                {
                    bool includeWaivedFees = false;

                    // Waived fees are always included for this type; for other types they follow
                    // the checkbox only while it is visible, so a hidden checkbox means false.
                    if (DelinquencyType == (int)Utils.Enumerations.DelinquencyType.BillingCompanyDisconnectNotice)
                    {
                        includeWaivedFees = true;
                    }
                    else if (chkIncludeWaivedFee.Visible)
                    {
                        includeWaivedFees = chkIncludeWaivedFee.Checked;
                    }
                    CrystalDecisions.CrystalReports.Engine.ReportDocument crptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    base.SetDataSource(limitOptions);

                    Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, 0);

                    // The limit options travel as the DataSet's XML, including the three tables
                    // copied in above; the suppression flags come from the checkbox and the global
                    // setting.
                    reportData = objReport.GetReportDataForNotices(intReportTypeID
                                                                             , NORDABEXInit.CompanyID
                                                                             , limitOptions.GetXml()
                                                                             , ldpTranDate.DatePickerValue
                                                                             , true
                                                                             , Utilities.ReportQueryID
                                                                             , includeWaivedFees
                                                                             , chkIncludeSuppressed.Checked
                                                                             , NORDABEXInit.WillAllowBillSuppression
                                                                             , true);
                });

                int i = 0;
                // The column is added on the first pass if the server did not send it; with zero
                // rows it is never added, but the empty check below then returns.
                foreach (System.Data.DataRow dr in reportData.Tables[0].Rows)
                {
                    if (!reportData.Tables[0].Columns.Contains("DisconnectDate"))
                    {
                        reportData.Tables[0].Columns.Add(new System.Data.DataColumn("DisconnectDate", typeof(DateTime)));
                    }
                    // Every row receives the disconnect date, whether or not the column came
                    // from the server.
                    reportData.Tables[0].Rows[i]["DisconnectDate"] = ldpDisconnectDate.DatePickerValue;
                    i++;
                }


                // Counts rows across every table in the result, not only the first one.
                int intRowsCount = reportData.Tables.Cast<System.Data.DataTable>()
                    .SelectMany(dt => dt.Rows.Cast<System.Data.DataRow>()).Count();

                // With no rows the user gets a warning and nothing is processed.
                if (intRowsCount <= 0)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.eDataNotFound),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    string confirmMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PreConfirmMsgProcessStart);
                    // ~1 becomes the count and ~2 the plural suffix; for example 3 rows give "3"
                    // and "s", and 1 row gives "1" and an empty suffix.
                    confirmMessage = confirmMessage.Replace("~1", intRowsCount.ToString());
                    confirmMessage = confirmMessage.Replace("~2", intRowsCount != 1 ? "s" : "");

                    if (MessageBox.Show(this, confirmMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // WillProcess is set only after the user answers Yes.
                        base.WillProcess = true;
                        string passThruOptions = limitOptions.GetXml();

                        //Add ChargeDueBefore to the limitoptions xml
                        var doc = new XmlDocument();
                        // The limit options are serialized once and then extended as XML. The
                        // extra elements go only into the options passed to the process, not into
                        // the limitOptions used for the report query.
                        doc.LoadXml(passThruOptions);
                        // Each new element is appended as the last child of the root. The values
                        // come from DateTime.ToString, so their format follows the current
                        // culture; they hold no markup characters, so the InnerXml assignment
                        // reads them as plain text.
                        XmlNode newCharge = doc.CreateElement("ChargeDueBefore");
                        newCharge.InnerXml = ldpDueDate.DatePickerValue.ToString();
                        doc.DocumentElement.AppendChild(newCharge);

                        //Add TransactionDate to the limitoptions xml
                        newCharge = doc.CreateElement("TranMasterDate");
                        newCharge.InnerXml = ldpTranDate.DatePickerValue.ToString();
                        doc.DocumentElement.AppendChild(newCharge);

                        //Add DisconnectDate to the limitoptions xml
                        if (DelinquencyType == (int)Utils.Enumerations.DelinquencyType.BillingCompanyDisconnectNotice
                            || DelinquencyType == (int)Utils.Enumerations.DelinquencyType.DisconnectNotice)
                        {
                            // For the two disconnect notice types, the disconnect date goes into
                            // an element named DueDate; for all other types it goes into
                            // DisconnectDate.
                            newCharge = doc.CreateElement("DueDate");
                            newCharge.InnerXml = ldpDisconnectDate.DatePickerValue.ToString();
                            doc.DocumentElement.AppendChild(newCharge);
                        }
                        else
                        {
                            newCharge = doc.CreateElement("DisconnectDate");
                            newCharge.InnerXml = ldpDisconnectDate.DatePickerValue.ToString();
                            doc.DocumentElement.AppendChild(newCharge);
                        }

                        //Add IncludeUnPosted to the limitoptions xml
                        newCharge = doc.CreateElement("IncludeUnposted");
                        // Boolean.ToString writes "True" or "False".
                        newCharge.InnerXml = chkIncludeUnPostedPayments.Checked.ToString();
                        doc.DocumentElement.AppendChild(newCharge);

                        // The form is upgraded to the IProcess interface before the process is
                        // started.
                        this.UpgradeToProcessEx<Interfaces.IProcess>();
                        // The lambda captures the report rows with their stamped DisconnectDate,
                        // the chosen templates and the extended XML, and passes them to the
                        // helper.
                        this.StartProcessEx(() => ReportCommsHelper.StartDelinquencyCommunicationProcess(Utilities.ReportListID, reportData, templates, doc.OuterXml, true));
                    }
                }
            }
        }

        private void GetPosted()
        {
            // Cleared first so the table always holds exactly one row per call. This matters
            // because SendDelinquencyCommunication adds a copy of the table to a new DataSet on each run.
            dtbIsPosted.Clear();

            var newRow = dtbIsPosted.NewRow();
            // IsPosted is true only when Posted is checked and UnPosted is not; any other
            // combination stores false.
            newRow["IsPosted"] = (rbtPosted.Checked && !rbtUnPosted.Checked);

            dtbIsPosted.Rows.Add(newRow);
        }

        private void PrePopulateServices()
        {
            var dtServices = new System.Data.DataTable("Service");

            dtServices = Utils.RemoteObjects.Invoke((Interfaces.ICompany objCompany) => objCompany.ListServices(NORDABEXInit.CompanyID));

            // The list shows the Service column and uses ServiceID as its value;
            // GetSelectedServices reads ServiceID back from the bound rows.
            clbServices.DataSource = dtServices;
            clbServices.DisplayMember = "Service";
            clbServices.ValueMember = "ServiceID";
        }

        private List<int> GetSelectedServices()
        {
            List<int> selected = new List<int>();

            // With the service filter off, every listed service counts as selected; with it on,
            // only the ticked ones do, so no ticks yields an empty list.
            System.Collections.IEnumerable rowViews = chkAddServiceFilter.Checked ? (System.Collections.IEnumerable)clbServices.CheckedItems : clbServices.Items;
            foreach (System.Data.DataRowView rowView in rowViews)
            {
                System.Data.DataRow row = rowView.Row;
                // Each item is a DataRowView of the bound table, and ServiceID is unboxed straight
                // to int, so any other column type throws InvalidCastException.
                selected.Add((int)row["ServiceID"]);
            }

            return selected;
        }

        private List<TransactionRecordViewModel> GetTransactions(Shared.Models.Common.Limits.PostTransactionLimitOption limitOption)
        {
            // The server returns the review transactions sorted by account number, and each one is
            // wrapped in a view model in that order.
            return Utils.RemoteObjects.Invoke((Interfaces.ITransaction objTrans) => objTrans.ListReviewTransactions2(limitOption, TransactionsSortType.AccountNumber, false))
                .Select(g => new TransactionRecordViewModel(g))
                .ToList();
        }

        /// <summary>
        /// Makes two remote calls per transaction, one to resolve the customer location ID and one
        /// to fetch the account. Output order matches the input, and repeated customer and location
        /// pairs produce repeated accounts.
        /// </summary>
        private List<Account> ConvertListToAccount(List<TransactionRecordViewModel> TranList)
        {
            var newList = new List<Account>();
            foreach (var tran in TranList)
            {
                int CustomerLocationID = Utils.RemoteObjects.Invoke((Interfaces.ICustomerUtils obj) => obj.GetCustomerLocationID(tran.CustomerID, tran.LocationID));
                var account = Utils.RemoteObjects.Invoke((Interfaces.ICodeLibrary obj) => obj.FetchAccount(CustomerLocationID));
                newList.Add(account);
            }
            return newList;
        }
    }
}
