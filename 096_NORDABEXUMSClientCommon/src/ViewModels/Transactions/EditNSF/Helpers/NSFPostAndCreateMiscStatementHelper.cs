/*
 * Runs a post-and-create statement server process for a single NSF transaction master and reacts
 * to its results. PostAndCreateMiscStatementProcess builds the billing limits from the reversal
 * account and location of ActiveNsfFee and the statement dates, then starts a
 * ServerProcessWrangler whose completion callback is HandleProcessCompleted. A posting result can
 * show an error report and offer a posting totals preview. It can also start a second process that
 * sends statement communications, and that process reports back to the same callback. IsProcessing
 * stays true while work runs and is set to false on each path that ends the flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;
using System.Windows.Forms;
using BillStatus = NORDABEX.UMS.Shared.Models.BillStatus;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF.Helpers
{
    public class NSFPostAndCreateMiscStatementHelper : NORDABEX.UMS.Client.ViewModels.ViewModelBase
    {
        bool _IsProcessing;
        /// <summary>
        /// Caption used by every message box this helper shows.
        /// </summary>
        readonly string formCaption = "Post Transactions";

        #region Properties

        public bool IsMiscStatementPostAndCreate { get; set; }
        public DateTime MiscStatementDueDate { get; set; }
        public DateTime MiscStatementDate { get; set; }

        public bool IsProcessing
        {
            get { return _IsProcessing; }
            set
            {
                if (_IsProcessing != value)
                {
                    _IsProcessing = value;
                    // Raises only the changed notification, unlike the other view models, which
                    // also raise changing.
                    OnPropertyChanged(() => IsProcessing);
                }
            }
        }

        public NsfFeeViewModel ActiveNsfFee { get; set; }
        public long NsfMasterID { get; set; }
        public ReportList StatementReportListSelection { get; set; }
        public IWin32Window OwnerForm { get; set; }
        #endregion

        public NSFPostAndCreateMiscStatementHelper(bool isMiscStatementPostAndCreate, DateTime miscStatementDueDate, DateTime miscStatementDate, NsfFeeViewModel activeNsfFee, long nsfMasterID, ReportList statementReportListSelection, IWin32Window ownerForm)
        {
            IsMiscStatementPostAndCreate = isMiscStatementPostAndCreate;
            MiscStatementDueDate = miscStatementDueDate;
            MiscStatementDate = miscStatementDate;
            ActiveNsfFee = activeNsfFee;
            NsfMasterID = nsfMasterID;
            StatementReportListSelection = statementReportListSelection;
            OwnerForm = ownerForm;
            // The helper is marked busy from construction, before any process has started.
            IsProcessing = true;
        }

        /// <summary>
        /// Failures while starting the process are published, shown to the user and clear the busy
        /// flag. Once the process has started, results arrive only through HandleProcessCompleted.
        /// </summary>
        public void PostAndCreateMiscStatementProcess()
        {
            IsProcessing = true;

            try
            {
                // GetBillingLimits runs inside the lambda given to Invoke, so an exception raised
                // while building the limits, such as a null ActiveNsfFee, is caught by the
                // handlers below.
                ServerProcessWrangler pw = new ServerProcessWrangler(RemoteObjects.Invoke<IProcess, Guid>(process => process.PostAndCreateStatements(GetBillingLimits())), null, HandleProcessCompleted);
            }
            catch (FacadeException fe)
            {
                Publisher.Publish(fe);
                MessageBox.Show(CustomMessage.Get(fe), formCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IsProcessing = false;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                MessageBox.Show(CustomMessage.Get(ex), formCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Sets every date option to MiscStatementDate except DueDate, limits the run to certain
        /// transactions of the single master NsfMasterID, and uses the fixed bill status and
        /// transaction type ID lists as written.
        /// </summary>
        BillProcessLimitOption GetBillingLimits()
        {
            var limitOption = new BillProcessLimitOption
            {
                Company = new NORDABEX.UMS.Shared.Models.Company { CompanyID = CompanyOptions.Instance.CompanyID },
                CustomerLocation = new Account
                {
                    Customer = new NORDABEX.UMS.Shared.Models.Customer { AccountNo = ActiveNsfFee.ReversalAccountNo, CustomerID = ActiveNsfFee.ReversalCustomerID },
                    Location = new NORDABEX.UMS.Shared.Models.Location
                    {
                        LocationNo = ActiveNsfFee.ReversalLocationNo, LocationID = ActiveNsfFee.ReversalLocationID
                    }
                },
                Action = BillingProcessAction.PostAndCreate,
                CurrentUser = AccessManager.User,
                BillStatuses = new ModelCollection<BillStatus>
                {
                    new BillStatus { BillStatusID = 1 },
                    new BillStatus { BillStatusID = 2 },
                    new BillStatus { BillStatusID = 3 },
                },
                IsEmailBillsOnly = false,
                TranDate = MiscStatementDate,
                DueDate = MiscStatementDueDate,
                OptionalDate = MiscStatementDate,
                ReadEndDate = MiscStatementDate,
                AdvanceDate = MiscStatementDate,
                Comment = string.Empty,
                FromDate = MiscStatementDate,
                ToDate = MiscStatementDate,
                TransactionOption = TransactionOptions.CertainTransactions,
                StatementDate = MiscStatementDate,
                StatementType = StatementTypeEnum.InvoiceStatement,
                MarkAsPrinted = true,
                TranTypes = new List<int> { 10, 3 }.Select(p => new TranType { TranTypeID = p }).ToModelCollection(),
                TranMasters = new ModelCollection<TranMaster>
                {
                    new TranMaster { TranMasterID = NsfMasterID }
                }
            };

            return limitOption;
        }

        /// <summary>
        /// Chooses the branch by the type of status.Result. A result of any other type leaves
        /// IsProcessing unchanged. HandleErrors reports any exception from either branch.
        /// </summary>
        void HandleProcessCompleted(ProcessStatus status)
        {
            HandleErrors(() =>
            {
                if (status.Result is PostTransactionResult)
                {
                    HandlePostAndCreateResult(status);
                    return;
                }

                if (status.Result is CommunicationBatchResult)
                {
                    Invoke(() =>
                    {
                        // This branch ends the communication process started from
                        // HandlePostAndCreateResult, so the busy flag is cleared after the batch
                        // result is handled.
                        BatchCommunicationHelper.HandleCommunicationBatchResult(OwnerForm, status.Result as CommunicationBatchResult);
                    });

                    IsProcessing = false;
                }
            });
        }

        void HandlePostAndCreateResult(ProcessStatus status)
        {
            var ptr = status.Result as PostTransactionResult;
            // A result that is not a posting result ends processing with no message.
            if (ptr == null)
            {
                IsProcessing = false;
                return;
            }

            long sessionID = ptr.SessionID;

            if (ptr.HasError)
            {
                List<FourStrings> errorReportData = new List<FourStrings>();

                foreach (System.Data.DataRow row in ptr.ErrorRecords.Rows)
                {
                    // Each error row becomes four strings: account number, location number, first
                    // and last name joined by a space, and the error message. DBNull fields turn
                    // into empty strings.
                    errorReportData.Add(new FourStrings(row["AccountNo"].ToString(), row["LocationNo"].ToString(), row["PersonFName"].ToString() + " " + row["PersonLName"].ToString(), row["ErrorMsg"].ToString()));
                }

                Invoke(() =>
                {
                    ReportingUtils.ShowGenericFourColumnReport(
                        ResourceHolder.GetReportColumns("lblErrorReport"),
                        ResourceHolder.GetReportColumns("lblAccountNo"),
                        ResourceHolder.GetReportColumns("lblLocationNo"),
                        ResourceHolder.GetReportColumns("lblCustomerName"),
                        ResourceHolder.GetReportColumns("lblErrorMsg"),
                        errorReportData,
                        OwnerForm
                    );
                });
            }


            // The preview is offered when at least one record posted. That means either no error
            // and a positive total, or an error-row count that differs from the total. For
            // example, 2 error rows out of 5 records offers it, and 5 out of 5 does not.
            if ((!ptr.HasError && status.TotalRecordsCount > 0) ||
                (ptr.ErrorRecords != null && ptr.ErrorRecords.Rows.Count != status.TotalRecordsCount))
            {
                if (MessageBox.Show(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.PostTranRepotPrintConfirmation), formCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Invoke(() =>
                    {
                        ReportingUtils.ShowPostingTotalsPreview((int)sessionID);
                    });
                }
            }

            // This check runs after the error report and the preview prompt, so a session ID below
            // 1 still ends with the warning.
            if (sessionID < 1)
            {
                MessageBox.Show(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.NoDataFoundBasedOnSelectedLimitOptions), formCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IsProcessing = false;
                return;
            }

            else
            {
                // Asks the AMS service whether automatic communication activity is on for the
                // current company.
                bool amsCollectCommunicationInvoices = RemoteObjects.Invoke<IAMSService, bool>(ams => ams.GetAutomaticCommActivity(CompanyOptions.Instance.CompanyID, 1));
                // The statement communication goes out only when misc statement mode is on, the
                // AMS setting is on and a report list was selected. Otherwise processing ends
                // here.
                if (IsMiscStatementPostAndCreate & amsCollectCommunicationInvoices && StatementReportListSelection != null)
                {
                    var communicationSeedStatements = RemoteObjects.Invoke<ITransaction, List<CommunicationSeedStatement>>(t => t.GetCommunicationSeedsForSessionId((int)sessionID));

                    // The second process reports to HandleProcessCompleted, whose
                    // CommunicationBatchResult branch clears IsProcessing, so the helper stays
                    // busy until then.
                    ServerProcessWrangler pw = new ServerProcessWrangler(BatchCommunicationHelper.SendStatementCommunication(StatementReportListSelection, communicationSeedStatements, true, null, null, true), null, HandleProcessCompleted);
                }
                else
                {
                    IsProcessing = false;
                }
            }
        }

        /// <summary>
        /// Facade exceptions show their own Message, and others show CustomMessage text. Both are
        /// displayed through ThreadingHelper.SyncInvoke and then clear the busy flag. Unlike the
        /// start path, these exceptions are not passed to Publisher.
        /// </summary>
        void HandleErrors(Action action)
        {
            try
            {
                action();
            }
            catch (FacadeException fe)
            {
                ThreadingHelper.SyncInvoke(() =>
                {
                    MessageBox.Show(fe.Message, formCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                IsProcessing = false;
            }
            catch (Exception ex)
            {
                string message = CustomMessage.Get(ex);
                ThreadingHelper.SyncInvoke(() =>
                {
                    MessageBox.Show(message, formCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                IsProcessing = false;
            }
        }
    }
}
