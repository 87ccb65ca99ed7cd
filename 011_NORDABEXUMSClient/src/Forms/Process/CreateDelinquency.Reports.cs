/*
 * Builds and shows delinquency reports from the form's combo boxes, date pickers and check boxes.
 * PrepareReport reads the selected delinquency type and action and maps the pair to a report type
 * ID. It builds a limit-options DataSet, registers SetParams as the shared objReportBase form's
 * parameter callback, and, inside a remote IReport call, picks the data method and hands the data
 * with a Crystal ReportDocument to that form. For the Adhoc action it starts a thread instead,
 * which gathers account models through GetCalculatedAccounts, or through ConvertToModels and
 * GroupByAccountID. objReportBase, objDiscerete and the dtb* tables are state shared with the rest
 * of the class.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Security.Cryptography;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.Process
{
    using DelinquencyType = NORDABEX.UMS.Shared.Models.DelinquencyType;
    using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
    public partial class CreateDelinquency : BaseLimitOptions
    {
        #region Private Calling Methods

        /// <summary>
        /// Callback that PrepareReport wraps in a SetObjectParams delegate and subscribes to
        /// objReportBase.SetParameters, so the report form can have the Crystal parameters filled
        /// from the current control values. Each block looks up one named parameter. Find returns
        /// null when the loaded report does not define it, and then the block is skipped, so one
        /// method serves every report type. A single local is reused for every lookup, and
        /// objDiscerete gets a new ParameterDiscreteValue for each parameter, so no value object is
        /// shared between two parameters.
        /// </summary>
        private void SetParams()
        {
            #region prmChargesDueBefore

            ParameterField prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmChargesDueBefore", null);
            if (prmDueFromDate != null)
            {
                // Clearing before adding leaves the parameter with exactly one current value,
                // whatever it held before.
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDueDate.DatePickerValue;
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }

            #endregion

            #region prmSortCriteria

            prmDueFromDate = null;
            prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmSortCriteria", null);
            if (prmDueFromDate != null)
            {
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = lcgSorting.ComboBoxText;
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }

            #endregion

            #region prmPosted

            prmDueFromDate = null;
            prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmPosted", null);
            if (prmDueFromDate != null)
            {
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // prmPosted is false only for action 7 (Detailed Report) and 13 (Posted Notices);
                // for example, action 8 gives true and action 13 gives false. The selected value
                // must be numeric text, or Convert.ToInt32 throws.
                var action = Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString());
                objDiscerete.Value = !(action == 7 || action == 13);
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }

            #endregion

            #region prmFromDate

            prmDueFromDate = null;
            prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmFromDate", null);
            if (prmDueFromDate != null)
            {
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // prmFromDate and prmToDate both take ldpTranDate, so the report receives a range
                // that starts and ends on the same transaction date.
                objDiscerete.Value = ldpTranDate.DatePickerValue;
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }
            #endregion

            #region prmToDate

            prmDueFromDate = null;
            prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmToDate", null);
            if (prmDueFromDate != null)
            {
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTranDate.DatePickerValue;
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }
            #endregion

            #region prmDisconnectDate

            prmDueFromDate = null;
            prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmDisconnectDate", null);
            if (prmDueFromDate != null)
            {
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDisconnectDate.DatePickerValue;
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }
            #endregion

            #region prmWriteOff

            prmDueFromDate = null;
            prmDueFromDate = objReportBase.Report.ParameterFields.Find("prmWriteOff", null);
            if (prmDueFromDate != null)
            {
                prmDueFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // prmWriteOff is true only when the selected delinquency value converts to 7; any
                // other type, such as 5, gives false.
                var delinquency = Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue);
                objDiscerete.Value = (delinquency == 7);
                prmDueFromDate.CurrentValues.Add(objDiscerete);
            }
            #endregion

        }

        /// <summary>
        /// Generates the report for the current selections. reportView is cast to int and passed to
        /// Utilities.GetReportDocument to choose the Crystal layout. The method works in this
        /// order: read both combos, build limitOptions, make sure objReportBase exists and has the
        /// SetParams callback, pick the report type ID, then do all data work inside one
        /// RemoteObjects.Invoke call.
        /// </summary>
        private void PrepareReport(ReportView reportView)
        {
            int DelinquencyType = Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString());
            int intAction = Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString());
            WillProcess = false;

            // -1 means no report matched. Any action and type pair without a case keeps -1, and
            // the whole remote section is skipped without a message. For example, action 8 with
            // type 4 or type 7 produces nothing.
            int intReportTypeID = -1;


            DataSet limitOptions = null;
            // The base limit options get the account status filter table here. Later branches add
            // sort, collection-date or posted tables. limitOptions.GetXml() is called after those
            // additions, so each added table is part of the XML sent to the server.
            limitOptions = GetLimitOptions(true);
            GetAccountStatusFilter();
            limitOptions.Tables.Add(dtbAccountStatusFilter);
            // The report form is created on first use and reused on later calls; its caption
            // follows the selected delinquency text.
            if (objReportBase == null)
            {
                objReportBase = new NordabexReportBaseForm(true);
            }
            objReportBase.Text = lcgDelinquency.ComboBoxSelectedText;

            // This local delegate wraps the instance method SetParams above, so the report form
            // can call back into this class to set its Crystal parameters.
            NordabexReportBaseForm.SetObjectParams SetParams = new NordabexReportBaseForm.SetObjectParams(this.SetParams);
            objReportBase.SetParameters += SetParams;

            // Detailed reports (7) map types 1–6 to 105–110. Notices (8) and posted notices (13)
            // use the same IDs and differ only in the data call further down. Compare (9) always
            // uses 120. Actions 10, 11, 12 and 14 use 87 for type 5 and 121 for any other type.
            // Every other action falls to the default table, which also covers type 7. For
            // example, action 13 with type 3 gives 56, and action 11 with type 2 gives 121.
            switch (intAction)
            {
                case 7:
                    // ActionID 7 is for Detailed Report
                    switch (DelinquencyType)
                    {
                        case 1:
                            intReportTypeID = 105;
                            break;
                        case 2:
                            intReportTypeID = 106;
                            break;
                        case 3:
                            intReportTypeID = 107;
                            break;
                        case 4:
                            intReportTypeID = 108;
                            break;
                        case 5:
                            intReportTypeID = 109;
                            break;
                        case 6:
                            intReportTypeID = 110;
                            break;
                    }
                    break;

                case 8: // ActionID 8 is for Notices
                    switch (DelinquencyType)
                    {
                        case 1:
                            intReportTypeID = 49;
                            break;
                        case 2:
                            intReportTypeID = 51;
                            break;
                        case 3:
                            intReportTypeID = 56;
                            break;

                        case 5:
                            intReportTypeID = 57;
                            break;

                        case 6:
                            intReportTypeID = 53;
                            break;
                    }
                    break;
                case 13: // ActionID 13 is for Posted Notices
                    switch (DelinquencyType)
                    {
                        case 1:
                            intReportTypeID = 49;
                            break;
                        case 2:
                            intReportTypeID = 51;
                            break;
                        case 3:
                            intReportTypeID = 56;
                            break;

                        case 5:
                            intReportTypeID = 57;
                            break;

                        case 6:
                            intReportTypeID = 53;
                            break;
                    }
                    break;
                case 9: // ActionID 9 is for Compare Report
                    intReportTypeID = 120;
                    break;
                case 10: // ActionID 10 is for Security Account Register
                case 11: // ActionID 11 is for Final Account Has Been Created
                case 12: // ActionID 12 is for Not Disconnected Last Payment 
                case 14: // ActionID 14 is for Adhoc
                    if (DelinquencyType == 5)
                    {
                        intReportTypeID = 87;
                    }
                    else
                    {
                        intReportTypeID = 121;
                    }
                    break;
                default:
                    switch (DelinquencyType)
                    {
                        case 1:
                            intReportTypeID = 48;
                            break;
                        case 2:
                            intReportTypeID = 50;
                            break;
                        case 3:
                            intReportTypeID = 55;
                            break;
                        case 4:
                            intReportTypeID = 77;
                            break;
                        case 5:
                            intReportTypeID = 87;
                            break;
                        case 6:
                            intReportTypeID = 76;
                            break;
                        case 7:
                            intReportTypeID = 54;
                            break;
                    }
                    break;
            }
            if (intReportTypeID != -1)
            {
                // objReport is the remote IReport proxy for the whole data phase. Every preview
                // branch loads the ReportDocument for this report type, company and view, and
                // calls GenerateReport only when that document is not null.
                RemoteObjects.Invoke<IReport>(delegate (IReport objReport)
                {
                    DataTable dtbReportDetail = objReport.GetReportListDetail(intReportTypeID);
                    int ReportQueryID;
                    if (dtbReportDetail.Rows.Count != 0)
                    {
                        ReportQueryID = (int)dtbReportDetail.Rows[0]["ReportQueryID"];
                    }

                    if (objReport != null)
                    {
                        // Notices split by type. Type 5 adds the sort and collection-date tables
                        // and uses the generic GetReportData. Every other type adds only the sort
                        // table and calls GetReportDataForNotices with the transaction date, the
                        // waived-fee and suppressed check boxes, and the company's
                        // bill-suppression setting.
                        if (intAction == 8)// ACTION ID 8: NOTICE
                        {
                            if (DelinquencyType == 5)
                            {
                                //Get Sort
                                GetSort();
                                limitOptions.Tables.Add(dtbSortOption); //Add Sort Table in the Dataset

                                //TranDateForCollection
                                GetTranDateForCollection();
                                limitOptions.Tables.Add(dtbTranDateForCollection); //Add Tran Date For Collection Table in the Dataset

                                CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                                objRptDocument = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)reportView);
                                if (objRptDocument != null)
                                {
                                    objReportBase.GenerateReport(ReportAction.Preview
                                        , objReport.GetReportData(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), Utilities.ReportQueryID), objRptDocument, limitOptions);
                                }
                            }
                            else
                            {
                                //Get Sort
                                GetSort();
                                limitOptions.Tables.Add(dtbSortOption); //Add Sort Table in the Dataset

                                CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                                objRptDocument = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)reportView);
                                if (objRptDocument != null)
                                {
                                    objReportBase.GenerateReport(ReportAction.Preview
                                        , objReport.GetReportDataForNotices(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpTranDate.DatePickerValue, false, Utilities.ReportQueryID, chkIncludeWaivedFee.Checked,chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression), objRptDocument, limitOptions);
                                        
                                }
                            }
                        }
                        else if (intAction == 13)// ACTION ID 13: POSTED NOTICE
                        {
                            // Get Is Posted
                            GetIsPosted();
                            // The posted table is added before the sort table, so both are in the
                            // XML passed below.
                            limitOptions.Tables.Add(dtbIsPosted); //Add Is Posted Date Table in the Dataset

                            GetSort();
                            limitOptions.Tables.Add(dtbSortOption); //Add Sort Table in the Dataset

                            CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            objRptDocument = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)reportView);
                            // The waived-fee flag sent for posted notices follows the check box
                            // only while it is visible. A hidden box leaves the flag false even if
                            // it is checked, unless the type is 7.
                            bool isWriteOff = false;
                            if (DelinquencyType == 7)
                            {
                                isWriteOff = true;
                            }
                            else if (chkIncludeWaivedFee.Visible)
                            {
                                isWriteOff = chkIncludeWaivedFee.Checked;
                            }
                            if (objRptDocument != null)
                            {
                                objReportBase.GenerateReport(ReportAction.Preview
                                    , objReport.GetReportDataForNotices(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpTranDate.DatePickerValue, false, Utilities.ReportQueryID, isWriteOff, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression), objRptDocument, limitOptions);
                            }
                        }
                        else if (intAction == 9)// ACTION ID 9: COMPARE
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            objRptDocument = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)reportView);
                            if (objRptDocument != null)
                            {
                                // The compare call receives the delinquency type as an int, with
                                // the transaction date passed both as the transaction date and as
                                // the final argument.
                                objReportBase.GenerateReport(ReportAction.Preview
                                    , objReport.GetReportDataForDelinquencyCompare(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpDueDate.DatePickerValue, ldpTranDate.DatePickerValue, DelinquencyType, Utilities.ReportQueryID, ldpTranDate.DatePickerValue), objRptDocument, limitOptions);
                            }
                        }
                        else if (intAction == 10 || intAction == 11 || intAction == 12)
                        {
                            //Get Sort
                            GetSort();
                            limitOptions.Tables.Add(dtbSortOption); //Add Sort Table in the Dataset

                            CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            objRptDocument = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)reportView);
                            if (objRptDocument != null)
                            {
                                objReportBase.GenerateReport(ReportAction.Preview
                                    , objReport.getUnCalculatedShutOffRegisterdetails(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpDueDate.DatePickerValue, ldpTranDate.DatePickerValue, chkIncludeUnPostedPayments.Checked, Utilities.ReportQueryID), objRptDocument, limitOptions);
                            }
                        }
                        else if (intAction == 14)
                        {
                            if (chkPreCalculated.Checked)
                            {
                                ShowMassChangeAccountStatusWindow(limitOptions, intReportTypeID, (DelinquencyType)DelinquencyType);
                            }
                            else
                            {
                                var Model = GetPostDataModel();
                                var TransactionFees = GetTransactions(Model);
                                var Accounts = ConvertListToAccount(TransactionFees);
                                ShowMassChangeAccountStatusWindow(limitOptions, intReportTypeID, (DelinquencyType)DelinquencyType, Accounts);
                            }
                        }

                        else
                        {
                            //Get Sort
                            GetSort();
                            limitOptions.Tables.Add(dtbSortOption); //Add Sort Table in the Dataset

                            CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            objRptDocument = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)reportView);
                            if (objRptDocument != null)
                            {
                                // Types 4 and 5 fetch the data first and then fill SecureNoString
                                // in the first table before the preview. Rows whose SecureNo is
                                // DBNull are left untouched.
                                if (DelinquencyType == 4 || DelinquencyType == 5) //COLLECTION AGENCY
                                {
                                    TripleDesCryptography objTripleDesCryptography = new TripleDesCryptography();
                                    DataSet dtsReport = new DataSet();
                                    dtsReport = objReport.GetReportDataForDelinquency(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpDueDate.DatePickerValue, ldpTranDate.DatePickerValue, Utilities.ReportQueryID, Shared.Models.DelinquencyType.ActiveAccount, ldpTranDate.DatePickerValue);
                                    var isSecureNo = AccessManager.GetPermission((int)Utilities.ItemEnum.SecureNo);

                                    if (dtsReport.Tables.Count > 0)
                                    {
                                        for (int i = 0; i < dtsReport.Tables[0].Rows.Count; i++)
                                        {
                                            if (dtsReport.Tables[0].Rows[i]["SecureNo"] != DBNull.Value)
                                            {
                                                if (isSecureNo != 0)
                                                {
                                                    // With the SecureNo permission (any non-zero
                                                    // result), a non-empty byte array is decrypted with
                                                    // TripleDesCryptography and an empty one becomes an
                                                    // empty string. Without the permission, the fixed
                                                    // masked text is stored instead.
                                                    dtsReport.Tables[0].Rows[i]["SecureNoString"] = ((byte[])dtsReport.Tables[0].Rows[i]["SecureNo"]).Length > 0 ? objTripleDesCryptography.Decrypt((byte[])dtsReport.Tables[0].Rows[i]["SecureNo"]) : string.Empty;
                                                }
                                                else
                                                {
                                                    dtsReport.Tables[0].Rows[i]["SecureNoString"] = "***-***-****";
                                                }
                                            }
                                        }
                                    }

                                    objReportBase.GenerateReport(ReportAction.Preview, dtsReport, objRptDocument, limitOptions);
                                }
                                else if (DelinquencyType == (int)NORDABEX.UMS.Client.Utils.Enumerations.DelinquencyType.TrueDelinquency) // TRUE DELINQUENCY
                                {
                                    // showMonth is false only when the action is 7, so a detailed
                                    // true-delinquency report is requested without months and any
                                    // other action with it. The constant 3 is passed through as
                                    // is.
                                    bool showMonth = true;
                                    if (Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString()) == 7)
                                    {
                                        showMonth = false;
                                    }
                                    DataSet dtsReport = objReport.GetReportDataForDelinquencyRegister(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpTranDate.DatePickerValue, Utilities.ReportQueryID, 3, showMonth, ldpTranDate.DatePickerValue);
                                    objReportBase.GenerateReport(ReportAction.Preview, dtsReport, objRptDocument, limitOptions);
                                }
                                else
                                {
                                    objReportBase.GenerateReport(ReportAction.Preview
                                    , objReport.GetReportDataForDelinquency(intReportTypeID, NORDABEXInit.CompanyID, limitOptions.GetXml(), ldpDueDate.DatePickerValue, ldpTranDate.DatePickerValue, Utilities.ReportQueryID, Shared.Models.DelinquencyType.ActiveAccount, ldpTranDate.DatePickerValue), objRptDocument, limitOptions);
                                }

                            }
                        }
                    }
                });
            }
        }



        /// <summary>
        /// Starts ShowMassChangeAccountStatusWindowCore on a new named thread and returns at once,
        /// so the remote calls in it run off the UI thread. A Thread created this way is a
        /// foreground thread, so it keeps the process alive until it finishes.
        /// </summary>
        private void ShowMassChangeAccountStatusWindow(DataSet DataSet, int ReportTypeID, DelinquencyType DelinquencyType, List<Shared.Models.Account> AccountList = null) => new System.Threading.Thread(() => ShowMassChangeAccountStatusWindowCore(DataSet, ReportTypeID, DelinquencyType, AccountList)) { Name = nameof(CreateDelinquency) + "." + nameof(ShowMassChangeAccountStatusWindow) }.Start();


        /// <summary>
        /// Runs on the worker thread started above, so any UI work goes through this.Invoke. The
        /// catch and finally blocks test IsDisposed first, because Invoke on a disposed form
        /// throws. Accounts come from one of three sources, checked in order: the supplied list,
        /// calculated accounts for ActiveAccount, or report rows merged by account.
        /// </summary>
        private void ShowMassChangeAccountStatusWindowCore(DataSet DataSet, int ReportTypeID, DelinquencyType DelinquencyType, List<Shared.Models.Account> AccountList)
        {
            try
            {
                if (DataSet.Tables.Count != 0)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                    }));
                }
                IList<Shared.Models.Account> Accounts;
                // A non-null AccountList means the caller supplied the accounts directly, as the
                // non-precalculated Adhoc path does. In that case AccountList is used as is, and
                // no report query runs.
                if (AccountList != null)
                {
                    Accounts = new Shared.Models.ModelCollection<Shared.Models.Account>(AccountList);
                }
                else if (DelinquencyType == DelinquencyType.ActiveAccount)
                {
                    // ActiveAccount resolves each account through the process review list rather
                    // than through a report query.
                    Accounts = new Shared.Models.ModelCollection<Shared.Models.Account>(GetCalculatedAccounts(DataSet.GetXml()));
                }
                else
                {
                    // This line is reached only when the type is not ActiveAccount, so the
                    // expression yields 121 here.
                    int ReportQueryID = DelinquencyType == DelinquencyType.ActiveAccount ? 87 : 121;

                    DataSet ReportData = RemoteObjects.Invoke((IReport Report) => Report.GetReportData(ReportTypeID, NORDABEXInit.CompanyID, DataSet.GetXml(), ReportQueryID));
                    // ReportData must have at least one table. Its rows become one model each, and
                    // rows that share an AccountID are then merged into one model with summed
                    // amounts.
                    List<Shared.Models.Account> DetailedAccounts = ConvertToModels(ReportData.Tables[0]);
                    List<Shared.Models.Account> Models = GroupByAccountID(DetailedAccounts);

                    Accounts = new Shared.Models.ModelCollection<Shared.Models.Account>(Models);
                }
                this.Invoke(new EventHandler(delegate
                {
                }));
            }
            catch (Exception ex)
            {
                if (!IsDisposed)
                {
                    Invoke(
                      new EventHandler(
                          delegate (object sender, EventArgs e)
                          {
                          }
                          )
                  );
                }
            }
            finally
            {
                if (!IsDisposed)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                    }));
                }
            }
        }
        /// <summary>
        /// Calls IProcess.ListReview with the limit-options XML, -1 and true. It then names the
        /// first two tables, so the result must have at least two, or the rename throws. For each
        /// row of the first table, it makes two more remote calls: one resolves CustomerID and
        /// LocationID to a customer-location ID, and the other fetches that account. N rows cost 2N
        /// extra round trips, and no rows give an empty list.
        /// </summary>
        private List<Shared.Models.Account> GetCalculatedAccounts(string LimitOptionXML)
        {
            List<Shared.Models.Account> Models = new List<Shared.Models.Account>();
             DataSet dtbTemp = RemoteObjects.Invoke((IProcess obj) => obj.ListReview(LimitOptionXML, -1, true));
            dtbTemp.Tables[0].TableName = "TranMaster";
            dtbTemp.Tables[1].TableName = "Transactions";
            if (dtbTemp.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dtbTemp.Tables[0].Rows)
                {
                    int CustomerID = (int)dr["CustomerID"];
                    int LocationID = (int)dr["LocationID"];
                    int CustomerLocationID = RemoteObjects.Invoke((ICustomerUtils obj) => obj.GetCustomerLocationID(CustomerID, LocationID));
                    Shared.Models.Account objAccount = RemoteObjects.Invoke((ICodeLibrary obj) => obj.FetchAccount(CustomerLocationID));
                    Models.Add(objAccount);
                }
            }

            return Models;
        }
        /// <summary>
        /// Keeps the first model seen for each AccountID, in input order, and adds the PastDue and
        /// TotalDue of later duplicates into that model. The first input object itself is changed
        /// and returned. Each item scans the result list, so the cost grows with the square of the
        /// count. For example, A(10,30), B(5,5), A(2,4) give A(12,34), B(5,5).
        /// </summary>
        private List<Shared.Models.Account> GroupByAccountID(IEnumerable<Shared.Models.Account> DetailedAccounts)
        {
            List<Shared.Models.Account> Accounts = new List<Shared.Models.Account>();

            foreach (var Account in DetailedAccounts)
            {
                if (Accounts.Where(o => o.AccountID == Account.AccountID).Count() == 0)
                {
                    Accounts.Add(Account);
                }
                else
                {
                    var Model = Accounts.Where(o => o.AccountID == Account.AccountID).First();

                    Model.AccountSummary.PastDue += Account.AccountSummary.PastDue;
                    Model.AccountSummary.TotalDue += Account.AccountSummary.TotalDue;
                }
            }
            return Accounts;
        }
        private Shared.Models.DelinquencyType ToDelinquencyType(int ID)
        {
            // Only IDs 1–3 have their own mapping; any other ID, such as 5 or 0, returns
            // ActiveAccount.
            switch (ID)
            {
                case 1:
                    return Shared.Models.DelinquencyType.AccountToBeDisContinued;
                case 2:
                    return Shared.Models.DelinquencyType.Discontinued;
                case 3:
                    return Shared.Models.DelinquencyType.FinalNoticeToBeCreated;

                default:
                    return Shared.Models.DelinquencyType.ActiveAccount;
            }
        }
        /// <summary>
        /// Turns each report row into one Account, without merging; GroupByAccountID does the
        /// merging. AccountID is set from CustomerLocationID, and RowVersion comes from
        /// CustomerLocationVersion_No.
        /// </summary>
        private List<Shared.Models.Account> ConvertToModels(DataTable Table)
        {
            List<Shared.Models.Account> Accounts = new List<Shared.Models.Account>();

            foreach (DataRow Row in Table.Rows)
            {
                int CustomerLocationID = (int)Row["CustomerLocationID"];

                // Columns read with a bare cast (status, account number, names, IDs, LocationNo,
                // version) throw if the value is DBNull. Address columns become null instead, and
                // PastDue or TotalCharges become 0. TotalDue is filled from the TotalCharges
                // column, so a row with null PastDue and TotalCharges 50 gives PastDue 0 and
                // TotalDue 50.
                Accounts.Add(new Shared.Models.Account
                {
                    AccountStatus = new Shared.Models.AccountStatus
                    {
                        AccountStatusDescription = (string)Row["AccountStatus"],
                        AccountStatusID = (int)Row["AccountStatusID"]
                    },
                    Customer = new Shared.Models.Customer
                    {
                        AccountNo = (string)Row["AccountNo"],
                        CustomerID = (int)Row["CustomerID"],
                        PersonFName = (string)Row["PersonFName"],
                        PersonLName = (string)Row["PersonLName"],
                        PrimaryAddress = new Shared.Models.Address
                        {
                            Address1 = Row["CustomerAdrs1"] != DBNull.Value ? (string)Row["CustomerAdrs1"] : null,
                            Address2 = Row["CustomerAdrs2"] != DBNull.Value ? (string)Row["CustomerAdrs2"] : null,
                            Address3 = Row["CustomerAdrs3"] != DBNull.Value ? (string)Row["CustomerAdrs3"] : null,
                            City = Row["CustomerCity"] != DBNull.Value ? (string)Row["CustomerCity"] : null,
                            ZIPCode = Row["CustZIPCode"] != DBNull.Value ? (string)Row["CustZIPCode"] : null,
                            State = new Shared.Models.State
                            {
                                StateAbv = Row["CustomerStateAbv"] != DBNull.Value ? (string)Row["CustomerStateAbv"] : null
                            }
                        }
                    },
                    Location = new Shared.Models.Location
                    {
                        LocationID = (int)Row["LocationID"],
                        LocationNo = (string)Row["LocationNo"],
                        Address = new Shared.Models.LocationAddress
                        {
                            StreetNo = Row["StreetNo"] != DBNull.Value ? (string)Row["StreetNo"] : null,
                            StreetName = Row["StreetName"] != DBNull.Value ? (string)Row["StreetName"] : null,
                            StreetSuffix = Row["StreetSuffix"] != DBNull.Value ? (string)Row["StreetSuffix"] : null,
                            BuildingNo = Row["BuildingNo"] != DBNull.Value ? (string)Row["BuildingNo"] : null,
                            UnitNo = Row["UnitNo"] != DBNull.Value ? (string)Row["UnitNo"] : null,
                            Address2 = Row["LocationAdrs2"] != DBNull.Value ? (string)Row["LocationAdrs2"] : null,
                            Address3 = Row["LocationAdrs3"] != DBNull.Value ? (string)Row["LocationAdrs3"] : null,
                            City = Row["City"] != DBNull.Value ? (string)Row["City"] : null,
                            State = new Shared.Models.State
                            {
                                StateAbv = Row["LocationStateAbv"] != DBNull.Value ? (string)Row["LocationStateAbv"] : null
                            },
                            ZIPCode = Row["ZIPCode"] != DBNull.Value ? (string)Row["ZIPCode"] : null,
                            Country = new Shared.Models.Country
                            {
                                CountryName = Row["CountryName"] != DBNull.Value ? (string)Row["CountryName"] : null
                            }
                        }
                    },
                    AccountSummary = new Shared.Models.AccountSummary
                    {
                        PastDue = Row["PastDue"] != DBNull.Value ? Convert.ToDecimal(Row["PastDue"]) : 0,
                        TotalDue = Row["TotalCharges"] != DBNull.Value ? Convert.ToDecimal(Row["TotalCharges"]) : 0
                    },
                    AccountID = CustomerLocationID,
                    RowVersion = (byte[])Row["CustomerLocationVersion_No"]
                });
            }

            return Accounts;
        }
        #endregion

    }
}
