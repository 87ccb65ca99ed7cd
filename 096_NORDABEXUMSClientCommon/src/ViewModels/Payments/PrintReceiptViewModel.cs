/*
 * Handles receipt output for a payment in a Windows Forms client. It prints and emails a Crystal
 * Reports receipt, and it sends endorsement text for a check or a payment stub to a validation
 * printer. Each operation has a synchronous entry point and an async one that runs the same core
 * method on a background thread. Each core method checks an Interlocked-backed busy flag, raises a
 * Started event, does its work inside try/finally, and raises a Finished event from finally with
 * any caught exception. InitClientSettings, which the constructor calls, reads printer names, the
 * validation provider type and the cash drawer settings for the current user. The validation path
 * builds its printer provider from those values on every call.
 */
using NORDABEX.Shared.Payments.PaymentProcessing;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Controllers.Common;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using ReportCategoryID = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    using Customer = NORDABEX.UMS.Shared.Models.Customer;

    public class PrintReceiptViewModel : ViewModelBase
    {
        /// <summary>
        /// Busy flags are stored as ints so the boolean properties below can set them with
        /// Interlocked.Exchange. Any value above zero reads as busy.
        /// </summary>
        private int _IsPrinting;
        private int _IsEmailing;
        private int _IsValidatingCheck;
        private int _IsPrintingPaymentStubEndorsement;

        /// <summary>
        /// Per-user settings loaded by InitClientSettings. The validation printer name, its
        /// override and the provider type name feed ExecuteValidation and the configured checks.
        /// </summary>
        private string receiptValPrinterName;
        private string receiptValPrinterNameOverride;
        private string validationPrinterProvider;
        private Boolean printReceiptValidation;

        /// <summary>
        /// Printer from the ReceiptPrinter setting. CreateReportBaseForm makes it the report form's
        /// printer and falls back to a print dialog when it is empty.
        /// </summary>
        private String ReceiptPrinterName
        {
            get
            {
                return receiptPrinterName;
            }
            set
            {
                if(receiptPrinterName != value)
                {
                    receiptPrinterName = value;
                    OnPropertyChanged("ReceiptPrinterName");
                }
            }
        }
        private String receiptPrinterName;

        /// <summary>
        /// Only checked for emptiness. SendCashDrawerControlCode skips the cash drawer signal when
        /// this setting is blank, and its text is not used anywhere else.
        /// </summary>
        private String CashDrawerPaymentType
        {
            get
            {
                return cashDrawerPaymentType;
            }
            set
            {
                if(cashDrawerPaymentType != value)
                {
                    cashDrawerPaymentType = value;
                    OnPropertyChanged("CashDrawerPaymentType");
                }
            }
        }
        private string cashDrawerPaymentType;

        /// <summary>
        /// Builds the raw string sent to the receipt printer before a cash print. The setting is a
        /// comma-separated list of character codes and is read again on each get. Each entry
        /// becomes one char, so "1,2" yields two characters with codes 1 and 2. A code outside the
        /// char range makes Convert.ToChar throw.
        /// </summary>
        private String CashControlCode
        {
            get
            {
                String code = ClientSettingsManager.GetApplicationSettingValue(
                    "CashControlCode", AccessManager.UserIDNo);

                // No setting?
                if(String.IsNullOrEmpty(code))
                {
                    // Hardcode to historical value
                    code = "13,10,27,112,0,64,240";
                }

                if(String.IsNullOrEmpty(code))
                {
                    return String.Empty;
                }

                // Split keeps empty entries, so "1," gives "1" and "", and the empty entry becomes
                // char 0 through the TryParse fallback below.
                string[] codes = code.Split(new char[] { ',' });
                StringBuilder sb = new StringBuilder();
                foreach(string strCode in codes)
                {
                    int intCode;
                    if(!int.TryParse(strCode, out intCode))
                    {
                        intCode = 0;
                    }

                    // An entry that does not parse as an int has already been turned into 0 here,
                    // so it adds a char 0 rather than being skipped.
                    sb.Append(Convert.ToChar(intCode));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Maps a validation outcome to a user-facing message from the resource holder. Success,
        /// None and any other value return null, so callers can treat null as nothing to report.
        /// </summary>
        public static string GetValidationResultMessage(ValidateCheckResultType resultType)
        {
            switch(resultType)
            {
                case ValidateCheckResultType.NotEnabled:   return ResourceHolder.GetMessage(ClientExceptionName.CannotPrintReceipt_SettingsNotConfigured);
                case ValidateCheckResultType.Error:        return ResourceHolder.GetMessage(ClientExceptionName.CannotPrintReceipt_UnexpectedError);
                case ValidateCheckResultType.EmptyPayment: return ResourceHolder.GetMessage(ClientExceptionName.CannotPrintReceipt_UnableToRetrievePayment);
                case ValidateCheckResultType.EmptyEndorsement: return ResourceHolder.GetMessage(ClientExceptionName.CannotPrintReceipt_EmptyEndorsement);
                default: return null;
            }
        }

        #region Properties

        /// <summary>
        /// True while PrintReceiptCore runs. A second print request that arrives while it is set
        /// returns at once without raising events. The setter raises PropertyChanged even when the
        /// value does not change.
        /// </summary>
        public bool IsPrinting
        {
            get { return _IsPrinting > 0; }
            set
            {
                if(value)
                {
                    System.Threading.Interlocked.Exchange(ref _IsPrinting, 1);
                }
                else
                {
                    System.Threading.Interlocked.Exchange(ref _IsPrinting, 0);
                }
                OnPropertyChanged(() => IsPrinting);
            }
        }

        /// <summary>
        /// Busy flag for EmailReceiptCore, following the same pattern as IsPrinting.
        /// </summary>
        public bool IsEmailing
        {
            get { return _IsEmailing > 0; }
            set
            {
                if(value)
                {
                    System.Threading.Interlocked.Exchange(ref _IsEmailing, 1);
                }
                else
                {
                    System.Threading.Interlocked.Exchange(ref _IsEmailing, 0);
                }
                OnPropertyChanged(() => IsEmailing);
            }
        }

        /// <summary>
        /// Window whose handle GetOwnerForm turns into the Form that owns the report form. A null
        /// owner or a zero handle means no owner.
        /// </summary>
        public System.Windows.Forms.IWin32Window Owner { get; set; }

        /// <summary>
        /// Minimum duration passed to PerformSimulateProcessTime. The constructor sets it to zero,
        /// so no pause happens unless a caller raises it.
        /// </summary>
        public TimeSpan SimulatedProcessTime { get; set; }

        /// <summary>
        /// Busy flag for check validation. ExecuteValidation throws unless this flag or
        /// IsPrintingPaymentStubEndorsement is set, so both validation overloads run only inside
        /// the two Inner...Core methods.
        /// </summary>
        public bool IsValidatingCheck
        {
            get { return _IsValidatingCheck > 0; }
            set
            {
                if(value)
                {
                    System.Threading.Interlocked.Exchange(ref _IsValidatingCheck, 1);
                }
                else
                {
                    System.Threading.Interlocked.Exchange(ref _IsValidatingCheck, 0);
                }
                OnPropertyChanged(() => IsValidatingCheck);
            }
        }

        /// <summary>
        /// Busy flag for stub endorsement printing. It is separate from IsValidatingCheck, so a
        /// check validation and a stub print do not block each other.
        /// </summary>
        public bool IsPrintingPaymentStubEndorsement
        {
            get { return _IsPrintingPaymentStubEndorsement > 0; }
            set
            {
                if(value)
                {
                    System.Threading.Interlocked.Exchange(ref _IsPrintingPaymentStubEndorsement, 1);
                }
                else
                {
                    System.Threading.Interlocked.Exchange(ref _IsPrintingPaymentStubEndorsement, 0);
                }
                OnPropertyChanged(() => IsPrintingPaymentStubEndorsement);
            }
        }

        /// <summary>
        /// Also raises change notices for the two configured properties, because both derive from
        /// this value and have no setters of their own.
        /// </summary>
        public bool PrintReceiptValidation
        {
            get { return printReceiptValidation; }
            set
            {
                if(printReceiptValidation != value)
                {
                    printReceiptValidation = value;
                    OnPropertyChanged("PrintReceiptValidation");
                    OnPropertyChanged("IsCheckValidationConfigured");
                    OnPropertyChanged("IsPaymentStubEndorsementConfigured");
                }
            }
        }

        /// <summary>
        /// Validation counts as usable only when the switch is on and both the provider type name
        /// and the validation printer name are non-empty. The override name plays no part here.
        /// Every read writes a debug log line.
        /// </summary>
        public bool IsCheckValidationConfigured
        {
            get
            {
                bool result = this.PrintReceiptValidation && !String.IsNullOrEmpty(this.ValidationPrinterProvider)
                    && !String.IsNullOrEmpty(this.ReceiptValPrinterName);
                Publisher.Debug(string.Format("IsCheckValidationConfigured:{0}", result));
                return result;
            }
        }

        /// <summary>
        /// Returns the same value as IsCheckValidationConfigured, because stub endorsement uses the
        /// same provider and printer settings as check validation.
        /// </summary>
        public bool IsPaymentStubEndorsementConfigured
        {
            get
            {
                Publisher.Debug(string.Format("IsPaymentStubEndorsementConfigured:{0}", IsCheckValidationConfigured));
                return this.IsCheckValidationConfigured;
            }
        }


        /// <summary>
        /// Type name that ExecuteValidation passes to Type.GetType. It must resolve from the
        /// calling assembly or be assembly-qualified, or validation throws.
        /// </summary>
        public string ValidationPrinterProvider
        {
            get
            {
                return this.validationPrinterProvider;
            }
            set
            {
                if(this.validationPrinterProvider != value)
                {
                    this.validationPrinterProvider = value;
                    OnPropertyChanged("ValidationPrinterProvider");
                    OnPropertyChanged("IsCheckValidationConfigured");
                    OnPropertyChanged("IsPaymentStubEndorsementConfigured");
                }
            }
        }

        /// <summary>
        /// Configured validation printer name. GetValidationPrinterName may swap it for an
        /// installed printer's name when running hosted.
        /// </summary>
        public string ReceiptValPrinterName
        {
            get
            {
                return this.receiptValPrinterName;
            }
            set
            {
                if(this.receiptValPrinterName != value)
                {
                    this.receiptValPrinterName = value;
                    OnPropertyChanged("ReceiptValPrinterName");
                    OnPropertyChanged("IsCheckValidationConfigured");
                    OnPropertyChanged("IsPaymentStubEndorsementConfigured");
                }
            }
        }

        /// <summary>
        /// When non-empty, this replaces the name from GetValidationPrinterName on the provider. It
        /// is not part of IsCheckValidationConfigured.
        /// </summary>
        public string ReceiptValPrinterNameOverride
        {
            get
            {
                return this.receiptValPrinterNameOverride;
            }
            set
            {
                if(this.receiptValPrinterNameOverride != value)
                {
                    this.receiptValPrinterNameOverride = value;
                    OnPropertyChanged("ReceiptValPrinterNameOverride");
                }
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Each Started event fires before its busy flag is set, and each Finished event fires from
        /// a finally block. For the async methods both events are raised on the background thread.
        /// </summary>
        public event EventHandler PrintReceiptStarted;
        public event EventHandler<PrintReceiptFinishedEventArgs> PrintReceiptFinished;

        public event EventHandler EmailReceiptStarted;
        public event EventHandler<EmailReceiptFinishedEventArgs> EmailReceiptFinished;

        public event EventHandler ValidateCheckStarted;
        public event EventHandler<ValidateCheckFinishedEventArgs> ValidateCheckFinished;

        public event EventHandler PrintPaymentStubEndorsementStarted;
        /// <summary>
        /// Stub endorsement reuses ValidateCheckFinishedEventArgs, so its handlers receive a
        /// ValidateCheckResultType and any error.
        /// </summary>
        public event EventHandler<ValidateCheckFinishedEventArgs> PrintPaymentStubEndorsementFinished;

        /// <summary>
        /// Raised when a payment spans more than one PayTran, so a handler can pick the account for
        /// the stub or set Cancel.
        /// </summary>
        public event EventHandler<MultiAccountPaymentEventArgs> RequestMultiPaymentStubEndorsement;
        #endregion Events

        #region Methods

        /// <summary>
        /// A zero simulated time means no padding sleep. Settings are loaded here, so a view model
        /// built before a settings change keeps the old values until InitClientSettings is called
        /// again.
        /// </summary>
        public PrintReceiptViewModel()
        {
            this.SimulatedProcessTime = new TimeSpan(0, 0, 0);
            this.InitClientSettings();
        }

        /// <summary>
        /// Reads each setting for the current user. Each setter raises PropertyChanged, and the
        /// validation-related setters also refresh the two configured properties, so bound UI
        /// updates after a reload.
        /// </summary>
        public void InitClientSettings()
        {
            this.ReceiptValPrinterName = ClientSettingsManager.GetApplicationSettingValue("ReceiptValPrinter", AccessManager.UserIDNo);
            Publisher.Debug("ReceiptValPrinterName:" + this.ReceiptValPrinterName);

            this.ReceiptValPrinterNameOverride = ClientSettingsManager.GetApplicationSettingValue("ReceiptValPrinterNameOverride", AccessManager.UserIDNo);
            Publisher.Debug("ReceiptValPrinterNameOverride:" + this.ReceiptValPrinterNameOverride);

            this.ValidationPrinterProvider = ClientSettingsManager.GetApplicationSettingValue("ValidationPrinterProvider", AccessManager.UserIDNo);
            Publisher.Debug("ValidationPrinterProvider:" + this.ValidationPrinterProvider);

            // The validation switch comes from its own settings manager method, not from the
            // generic application setting lookup used for the strings.
            this.PrintReceiptValidation = ClientSettingsManager.Instance.GetPrintReceiptValidation(AccessManager.UserIDNo);
            Publisher.Debug(string.Format("PrintReceiptValidation:{0}", this.PrintReceiptValidation));

            this.ReceiptPrinterName = ClientSettingsManager.GetApplicationSettingValue("ReceiptPrinter", AccessManager.UserIDNo);
            Publisher.Debug("ReceiptPrinterName:" + this.ReceiptPrinterName);

            this.CashDrawerPaymentType = ClientSettingsManager.GetApplicationSettingValue("CashDrawerPaymentType", AccessManager.UserIDNo);
            Publisher.Debug("CashDrawerPaymentType:" + this.CashDrawerPaymentType);
        }

        /// <summary>
        /// Synchronous print. It throws for a missing payment, receipt, method details or
        /// transaction list. A receipt whose ReceiptID is 0 or less is skipped without raising any
        /// events.
        /// </summary>
        public void PrintReceipt(Payment Payment)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            if(Payment.Receipt == null)
            {
                throw new ArgumentException("Receipt null");
            }

            if(Payment.PayMethodDetails == null)
            {
                throw new ArgumentException("PayMethodDetails null");
            }

            if(Payment.PayTrans == null)
            {
                throw new ArgumentException("PayTrans null");
            }

            if(Payment.Receipt.ReceiptID <= 0)
            {
                return;
            }

            this.PrintReceiptCore(Payment);
        }

        /// <summary>
        /// Same checks as PrintReceipt, then emails on the calling thread. The call waits for
        /// ComposeEmailController.Show inside EmailReceiptCore to return.
        /// </summary>
        public void EmailReceipt(Payment Payment)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            if(Payment.Receipt == null)
            {
                throw new ArgumentException("Receipt null");
            }

            if(Payment.PayMethodDetails == null)
            {
                throw new ArgumentException("PayMethodDetails null");
            }

            if(Payment.PayTrans == null)
            {
                throw new ArgumentException("PayTrans null");
            }

            if(Payment.Receipt.ReceiptID <= 0)
            {
                return;
            }

            this.EmailReceiptCore(Payment);
        }

        /// <summary>
        /// Checks arguments on the caller's thread so argument errors reach the caller. It then
        /// runs PrintReceiptCore on a background thread that does not keep the process alive. The
        /// outcome is reported only through PrintReceiptFinished.
        /// </summary>
        public void PrintReceiptAsync(Payment Payment)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            if(Payment.Receipt == null)
            {
                throw new ArgumentException("Receipt null");
            }

            if(Payment.PayMethodDetails == null)
            {
                throw new ArgumentException("PayMethodDetails null");
            }

            if(Payment.PayTrans == null)
            {
                throw new ArgumentException("PayTrans null");
            }

            if(Payment.Receipt.ReceiptID <= 0)
            {
                return;
            }

            // The thread start takes an object parameter, which is why PrintReceiptCore unboxes
            // its payment from state.
            System.Threading.Thread thread = new System.Threading.Thread(this.PrintReceiptCore)
            {
                IsBackground = true
            };
            thread.Start(Payment);
        }

        /// <summary>
        /// Email counterpart of PrintReceiptAsync, with the same argument checks before the thread
        /// starts.
        /// </summary>
        public void EmailReceiptAsync(Payment Payment)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            if(Payment.Receipt == null)
            {
                throw new ArgumentException("Receipt null");
            }

            if(Payment.PayMethodDetails == null)
            {
                throw new ArgumentException("PayMethodDetails null");
            }

            if(Payment.PayTrans == null)
            {
                throw new ArgumentException("PayTrans null");
            }

            if(Payment.Receipt.ReceiptID <= 0)
            {
                return;
            }

            System.Threading.Thread thread = new System.Threading.Thread(this.EmailReceiptCore)
            {
                IsBackground = true
            };
            thread.Start(Payment);
        }

        /// <summary>
        /// Packs the payment and detail ID into an object array so one core method can also serve
        /// as a thread start. A detail ID of 0 or less lets ExecuteValidation use the first pay
        /// method detail.
        /// </summary>
        public void ValidateCheck(Payment Payment, long PayMethodDetailID)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            // Element order is fixed: index 0 is the Payment and index 1 is a boxed long, which is
            // what ValidateCheckCore expects.
            object[] state = new object[] { Payment, PayMethodDetailID };
            this.ValidateCheckCore(state);
        }

        /// <summary>
        /// Thread version of ValidateCheck. Only the payment is checked before the thread starts.
        /// Later failures reach ValidateCheckFinished, apart from state unpacking errors.
        /// </summary>
        public void ValidateCheckAsync(Payment Payment, long PayMethodDetailID)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");    
            }

            System.Threading.Thread thread = new System.Threading.Thread(this.ValidateCheckCore)
            {
                IsBackground = true
            };
            thread.Start(new object[] { Payment, PayMethodDetailID });
        }

        /// <summary>
        /// Synchronous stub endorsement for a payment that is already loaded.
        /// InnerPrintPaymentStubEndorsementCore chooses the account.
        /// </summary>
        public void PrintPaymentStubEndorsement(Payment Payment, long PayMethodDetailID)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            object[] state = new object[] { Payment, PayMethodDetailID };
            this.PrintPaymentStubEndorsementCore(state);
        }

        /// <summary>
        /// Thread version of PrintPaymentStubEndorsement, packing its state the same way.
        /// </summary>
        public void PrintPaymentStubEndorsementAsync(Payment Payment, long PayMethodDetailID)
        {
            if(Payment == null)
            {
                throw new ArgumentNullException("Payment");
            }

            System.Threading.Thread thread = new System.Threading.Thread(this.PrintPaymentStubEndorsementCore)
            {
                IsBackground = true
            };
            thread.Start(new object[] { Payment, PayMethodDetailID });
        }

        /// <summary>
        /// Asynchronously gets a Payment by PayMasterID (slow because it has to call the DB service) and
        /// validates it
        /// </summary>
        /// <param name="payMasterID"></param>
        public void ValidateCheckAsync(long payMasterID)
        {
            // Passes 0 as the detail ID, so ExecuteValidation uses the first pay method detail of
            // the fetched payment.
            this.ValidateCheckAsync(payMasterID, 0);
        }

        /// <summary>
        /// Nothing is checked before the thread starts. A payMasterID of 0 or less makes
        /// InnerValidateCheckCore throw on the background thread before any event is raised.
        /// </summary>
        public void ValidateCheckAsync(long payMasterID, long payMethodDetailID)
        {
            System.Threading.Thread thread = new System.Threading.Thread(this.ValidateCheckByIDCore)
            {
                IsBackground = true
            };
            // Both elements are boxed as long, matching the casts in ValidateCheckByIDCore.
            thread.Start(new object[] { payMasterID, payMethodDetailID });
        }

        /// <summary>
        /// Asynchronously gets a Payment by PayMasterID (slow because it has to call the DB service) and
        /// prints its payment stub endorsement
        /// </summary>
        /// <param name="payMasterID"></param>
        public void PrintPaymentStubEndorsementAsync(long payMasterID)
        {
            // Passes 0 as the detail ID, so the fetched payment's first pay method detail is used.
            this.PrintPaymentStubEndorsementAsync(payMasterID, 0);
        }

        /// <summary>
        /// ID-based stub printing. The payment is fetched inside the busy section on the background
        /// thread.
        /// </summary>
        public void PrintPaymentStubEndorsementAsync(long payMasterID, long payMethodDetailID)
        {
            System.Threading.Thread thread = new System.Threading.Thread(this.PrintPaymentStubEndorsementByIDCore)
            {
                IsBackground = true
            };
            thread.Start(new object[] { payMasterID, payMethodDetailID });
        }

        /// <summary>
        /// Unboxes the payment from the thread state. Any other type throws before any event or
        /// flag change.
        /// </summary>
        private void PrintReceiptCore(object state)
        {
            Payment Payment = state as Payment;
            if(Payment == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }

            // Re-entry guard: while a print is in progress, this request is dropped without
            // Started or Finished events.
            if(this.IsPrinting)
            {
                return;
            }

            DateTime StartTime = DateTime.Now;
            Exception Error = null;

            Events.RaiseEvent(this, this.PrintReceiptStarted);

            this.IsPrinting = true;
            try
            {
                // The form carries the printer choice, the cash drawer hook and the parameter hook
                // from CreateReportBaseForm. It is disposed when the block ends.
                using(var ReportForm = CreateReportBaseForm(Payment))
                {
                    // Looks up the receipt report for the current company and user under the
                    // Payment_Receipts category.
                    DataTable dt = ReportingUtils.GetReportDocumentNameDataTable(
                        (int)ReportCategoryID.Payment_Receipts, AccessManager.CompanyID, 0, AccessManager.UserIDNo);

                    var ReportDocument = AccessManager.ReportManager.GetReportDocument(dt, SafeGetOwnerForm());

                    // Returning here still runs finally, so Finished is raised with no error even
                    // though nothing was printed.
                    if(ReportDocument == null)
                    {
                        return;
                    }

                    // PayMasterID is narrowed to int for this service call. The report manager
                    // supplies the query ID.
                    var ReportData = RemoteObjects.Invoke(
                    (IPaymentsUtils r) => r.GetReceiptData((int)Payment.PayMasterID, AccessManager.ReportManager.GetReportQueryID()));

                    // The same data set is passed as both the report data and the filter data.
                    this.SafeGenerateReport(ReportForm, ReportAction.Print, ReportData, ReportDocument, ReportData);
                    
                    // Only a print the form reports as successful marks the receipt printed. The
                    // receipt returned by the service replaces the local one, so later code sees
                    // the stored state.
                    if(ReportForm.PrintSuccessful)
                    {
                        Payment.Receipt.IsPrinted = true;
                        Payment.Receipt = RemoteObjects.Invoke((IPaymentsUtils r) => r.UpdateReceiptIsPrinted(Payment.Receipt));
                    }

                    ReportDocument.Dispose();
                }
            }
            catch(Exception ex)
            {
                // Errors are captured rather than rethrown and appear only in the Finished event
                // args.
                Error = ex;
            }
            finally
            {
                // Order: pad the time, clear the busy flag, then notify. A Finished handler can
                // therefore start another print without being dropped by the guard.
                this.PerformSimulateProcessTime(StartTime);
                this.IsPrinting = false;
                this.OnPrintReceiptFinished(Payment, Error);
            }
        }
        /// <summary>
        /// Raises the event on the current thread, which is the worker thread for the async calls.
        /// </summary>
        private void OnPrintReceiptFinished(Payment Payment, Exception Error)
        {
            if(this.PrintReceiptFinished != null)
            {
                this.PrintReceiptFinished(this, new PrintReceiptFinishedEventArgs(Payment, Error));
            }
        }

        /// <summary>
        /// Email flow: fetch the customer, check the busy flag, render the receipt to a PDF with no
        /// print dialog, attach it to a mail message, and let the compose dialog's result decide
        /// whether the receipt is marked emailed.
        /// </summary>
        private void EmailReceiptCore(object state)
        {
            string Email = string.Empty;
            string Message = "Your receipt is attached.";
            string Subject = "Payment receipt";
            Payment Payment = state as Payment;
            if(Payment == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }
            // The address taken from the customer record is overwritten later by the EmailAdrs
            // column of the receipt data, which is the address actually used.
            Person p = new Customer();
            p = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICustomer r) => r.FetchCustomerByCustomerID(Payment.CustomerSource.CustomerID));
            if(!string.IsNullOrEmpty(p.EmailAdrs))
            {
                Email = p.EmailAdrs.ToString();
            }

            if(this.IsEmailing)
            {
                return;
            }

            DateTime StartTime = DateTime.Now;
            Exception Error = null;

            Events.RaiseEvent(this, this.EmailReceiptStarted);

            // The flag is set after Started is raised, the same as the other operations.
            this.IsEmailing = true;
            try
            {
                using(var ReportForm = CreateReportBaseForm(Payment))
                {
                    DataTable dt = ReportingUtils.GetReportDocumentNameDataTable(
                        (int)ReportCategoryID.Payment_Receipts, AccessManager.CompanyID, 0, AccessManager.UserIDNo);

                    // No owner form is passed to this lookup. The owner is set on the form
                    // afterwards instead.
                    var ReportDocument = AccessManager.ReportManager.GetReportDocument(dt);

                    if(ReportDocument == null)
                    {
                        return;
                    }

                    // Adds a second SetParameters handler on top of the one CreateReportBaseForm
                    // attached, bound to this lookup's ReportDocument. It is removed again after
                    // the compose step.
                    ReportForm.ShowPrintDialog = false;
                    NordabexReportBaseForm.SetObjectParams param = new NordabexReportBaseForm.SetObjectParams(() => this.SetParams(Payment, ReportDocument));
                    ReportForm.SetParameters += param;
                    ReportForm.OpenForm = SafeGetOwnerForm();
                    ReportForm.Text = "";
                    var ReportData = RemoteObjects.Invoke(
                    (IPaymentsUtils r) => r.GetReceiptData((int)Payment.PayMasterID, AccessManager.ReportManager.GetReportQueryID()));

                    // Reads the first row of the first table. Empty receipt data throws here, and
                    // the exception lands in Error.
                    Email = ReportData.Tables[0].Rows[0]["EmailAdrs"].ToString();
                    // Renders the report for email and returns the path of the generated PDF,
                    // passing the address, message and subject to the form.
                    string FilePath = ReportForm.GenerateReportPdf(
                        ReportAction.Email, ReportData, ReportDocument, ReportData, Email, Message, Subject, false);

                    // The attachment model is built from the generated file before any cleanup.
                    AttachmentModel attachement = AttachmentViewModel.Create(FilePath).Model;
                    MailMessage msg = new MailMessage()
                    {
                        To = Email,
                        Subject = Subject,
                        Body = Message
                    };
                    // The attachment name is fixed, independent of the generated file's name.
                    attachement.FileName = "PaymentReceipt.pdf";
                    msg.Attachments = new ModelCollection<AttachmentModel>();
                    msg.Attachments.Add(attachement);
                    MailMessageViewModel mmvw = new MailMessageViewModel(msg);
                    // Removes the generated PDF from disk once the attachment model has been built
                    // from it.
                    if(File.Exists(FilePath))
                        File.Delete(FilePath);
                    // Only a true result from the compose step marks the receipt emailed and
                    // stores the updated receipt returned by the service.
                    if(ComposeEmailController.Show(mmvw))
                    {
                        Payment.Receipt.IsEmailed = true;
                        Payment.Receipt = RemoteObjects.Invoke((IPaymentsUtils r) => r.UpdateReceiptIsEmailed(Payment.Receipt));
                    }
                    // Detaches the extra handler so the form raises only the one attached at
                    // creation.
                    ReportForm.SetParameters -= param;

                    ReportDocument.Dispose();
                }
            }
            catch(Exception ex)
            {
                Error = ex;
            }
            finally
            {
                this.PerformSimulateProcessTime(StartTime);
                this.IsEmailing = false;
                this.OnEmailReceiptFinished(Payment, Error);
            }
        }
        /// <summary>
        /// Raises the event on the current thread, which is the worker thread for the async calls.
        /// </summary>
        private void OnEmailReceiptFinished(Payment Payment, Exception Error)
        {
            if(this.EmailReceiptFinished != null)
            {
                this.EmailReceiptFinished(this, new EmailReceiptFinishedEventArgs(Payment, Error));
            }
        }


        /// <summary>
        /// Forces a print dialog when the form has no printer name, then runs GenerateReport
        /// through the inherited Invoke helper.
        /// </summary>
        private void SafeGenerateReport(NordabexReportBaseForm ReportForm, ReportAction ReportAction, DataSet ReportData, ReportDocument ReportDocument, DataSet FilterReportData)
        {
            if(ReportForm.PrinterName == null || ReportForm.PrinterName == String.Empty)
            {
                ReportForm.ShowPrintDialog = true;
            }
            this.Invoke(ReportForm.GenerateReport, ReportAction, ReportData, ReportDocument, FilterReportData);
        }

        /// <summary>
        /// Runs CreateReportBaseForm through the inherited Invoke helper.
        /// </summary>
        private NordabexReportBaseForm SafeCreateReportBaseForm(Payment Payment)
        {
            return this.Invoke(this.CreateReportBaseForm, Payment);
        }
        /// <summary>
        /// Builds the report form for one payment: no dialog by default, an owner form when one
        /// resolves, a BeforePrint hook for the cash drawer, and a SetParameters hook that fills
        /// the report parameters from this payment.
        /// </summary>
        private NordabexReportBaseForm CreateReportBaseForm(Payment Payment)
        {
            var ReportForm = new NordabexReportBaseForm(true);
            ReportForm.ShowPrintDialog = false;

            var ownerForm = this.SafeGetOwnerForm();
            if(ownerForm != null)
            {
                ReportForm.OpenForm = ownerForm;
            }

            ReportForm.Text = String.Empty;
            // The lambdas capture Payment and ReportForm, so the form keeps a reference to this
            // payment until it is disposed.
            ReportForm.BeforePrint += (s, e) => { this.SendCashDrawerControlCode(Payment, e); };
            ReportForm.SetParameters += () => { this.SetParams(Payment, ReportForm.Report); };

            // An empty ReceiptPrinter setting turns the dialog back on so the user picks a
            // printer.
            string printerName = this.ReceiptPrinterName;
            if(!String.IsNullOrEmpty(printerName))
            {
                ReportForm.PrinterName = printerName;
            }
            else
            {
                ReportForm.ShowPrintDialog = true;
            }

            return ReportForm;
        }

        /// <summary>
        /// Runs just before printing. It sends the cash control code only when the print is not
        /// cancelled, has a printer, CashDrawerPaymentType is set, at least one pay method detail
        /// is Cash, and the control string is non-empty.
        /// </summary>
        private void SendCashDrawerControlCode(Payment Payment, NordabexPrintEventArgs e)
        {
            if(e.Cancel || String.IsNullOrEmpty(e.PrinterName))
            {
                return;
            }

            if(String.IsNullOrEmpty(this.CashDrawerPaymentType))
            {
                return;
            }

            if(!Payment.PayMethodDetails.Any(p => p.PayMethod.CorePayMethod == CorePayMethod.Cash))
            {
                return;
            }

            var control = this.CashControlCode;
            if(String.IsNullOrEmpty(control))
            {
                return;
            }

            try
            {
                // Sends the string as a RAW job to the printer chosen for this print, under the
                // same document name. Any failure is swallowed so the receipt still prints.
                Printer.SendStringToPrinter(e.PrinterName, control, e.DocumentName, "RAW");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the receipt report's parameters by name, and a parameter the report lacks is
        /// skipped by the null check. It uses the first PayTran that has an Account and the first
        /// pay method detail. If either is missing, it returns before setting any parameter.
        /// </summary>
        private void SetParams(Payment Payment, ReportDocument Report)
        {
            ParameterField param = Report.ParameterFields.Find("prmAccountNumber", null);
            var search = Payment.PayTrans;
            PayTran tPayTrans = search.Where(p => p.Account != null).FirstOrDefault();
            if(tPayTrans == null) return;
            PayMethodDetail tPayMethodDetail = Payment.PayMethodDetails.FirstOrDefault();
            if(tPayMethodDetail == null) return;
            if(param != null)
            {
                // Each block clears existing values first, so repeated calls replace values rather
                // than append them.
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = tPayTrans.Account.Customer.AccountNo;
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmLocationNumber", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = tPayTrans.Account.Location.LocationNo;
                param.CurrentValues.Add(value);
            }
            param = null;

            // The combined customer name is sent empty. The last and first names go into their own
            // parameters at the end.
            param = Report.ParameterFields.Find("prmCustomerName", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = "";
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmPayTranID", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                // Formatted with the invariant culture so the ID text does not depend on the
                // workstation's regional settings.
                value.Value = tPayTrans.PayTranID.ToString(CultureInfo.InvariantCulture);
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("pdtPaymentDate", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = Payment.PaymentDate;
                param.CurrentValues.Add(value);
            }
            param = null;

            // This parameter and the next three each receive a discrete value with nothing
            // assigned to it.
            param = Report.ParameterFields.Find("prmPaidWith", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmChequeNumber", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmTotalDue", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmPaymentAmount", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                param.CurrentValues.Add(value);
            }
            param = null;
            // Amount tendered and change are both sent as empty strings.
            param = Report.ParameterFields.Find("prmAmountTendered", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = "";
                param.CurrentValues.Add(value);
            }
            param = null;
            param = Report.ParameterFields.Find("prmChange", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = "";
                param.CurrentValues.Add(value);
            }
            param = null;
            // Identifies the pay method of the first detail only, even when the payment has
            // several details.
            param = Report.ParameterFields.Find("prmPaidWithTypeID", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = tPayMethodDetail.PayMethod.PayMethodID;
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmCustomerLName", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = tPayTrans.Account.Customer.PersonLName;
                param.CurrentValues.Add(value);
            }
            param = null;

            param = Report.ParameterFields.Find("prmCustomerFName", null);
            if(param != null)
            {
                param.CurrentValues.Clear();
                ParameterDiscreteValue value = null;
                value = new ParameterDiscreteValue();
                value.Value = tPayTrans.Account.Customer.PersonFName;
                param.CurrentValues.Add(value);
            }
            return;
        }

        /// <summary>
        /// Resolves the owner through the inherited Invoke helper, which the worker threads use
        /// while building forms.
        /// </summary>
        private Form SafeGetOwnerForm()
        {
            return this.Invoke(this.GetOwnerForm);
        }

        /// <summary>
        /// Control.FromHandle returns null for a handle not owned by a Windows Forms control, and
        /// the as-cast gives null for a control that is not a Form. Either case means no owner.
        /// </summary>
        private Form GetOwnerForm()
        {
            if(this.Owner == null || this.Owner.Handle == System.IntPtr.Zero)
            {
                return null;
            }

            try
            {
                return Control.FromHandle(this.Owner.Handle) as Form;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Unpacks a Payment and a long detail ID from the thread state. Element 1 must be a boxed
        /// long, or the cast throws InvalidCastException.
        /// </summary>
        private void ValidateCheckCore(object state)
        {
            object[] stateArray = state as object[];

            if(!(state is object[]))
            {
                throw new ArgumentNullException("state");
            }

            // A shorter array throws before any event or flag change.
            if(stateArray.Length < 2)
            {
                throw new ArgumentNullException("state", "Could not determine parameters.");
            }

            Payment payment = stateArray[0] as Payment;
            if(payment == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }

            long payMethodDetailID = (long)stateArray[1];
            this.InnerValidateCheckCore(0, payment, payMethodDetailID);
        }

        /// <summary>
        /// ID variant: element 0 is a boxed long PayMasterID. The payment itself is fetched later,
        /// inside the busy section.
        /// </summary>
        private void ValidateCheckByIDCore(object state)
        {
            object[] stateArray = state as object[];

            if(!(state is object[]))
            {
                throw new ArgumentNullException("state");
            }

            if(stateArray.Length < 2)
            {
                throw new ArgumentNullException("state", "Could not determine parameters.");
            }

            long payMasterID = (long)stateArray[0];
            long payMethodDetailID = (long)stateArray[1];

            this.InnerValidateCheckCore(payMasterID, null, payMethodDetailID);
        }

        // allows validation by payMasterID OR the Payment object itself
        private void InnerValidateCheckCore(long payMasterID, Payment payment, long payMethodDetailID)
        {
            // Drops the request while another validation is running. This check comes before the
            // argument check, so a call with no payment during a run is ignored rather than
            // rejected.
            if(this.IsValidatingCheck)
            {
                return;
            }

            // At least one source is required. A payment object takes precedence over payMasterID.
            if(payment == null && payMasterID <= 0)
            {
                throw new ArgumentException("No payment provided.", "payment");
            }

            ValidateCheckResultType ValidateCheckResult = ValidateCheckResultType.None;
            Exception Error = null;

            DateTime StartTime = DateTime.Now;

            Events.RaiseEvent(this, this.ValidateCheckStarted);

            this.IsValidatingCheck = true;
            try
            {
                // Fetching inside try means a service failure becomes an Error result in Finished
                // rather than an exception to the caller.
                if(payment == null)
                {
                    payment = RemoteObjects.Invoke((IPayment2 r) => r.FetchPaymentDetails3(payMasterID));
                    // Check validation uses the back-of-receipt endorsement type and passes no
                    // account. Both branches make the same call.
                    ValidateCheckResult = this.ExecuteValidation(payment, payMethodDetailID, EndtTypeID.BackOfReceipt);
                }
                else
                {
                    ValidateCheckResult = this.ExecuteValidation(payment, payMethodDetailID, EndtTypeID.BackOfReceipt);
                }
            }
            catch(Exception ex)
            {
                // Any exception, including one thrown for an unresolved provider type, maps to the
                // Error result.
                ValidateCheckResult = ValidateCheckResultType.Error;
                Error = ex;
            }
            finally
            {
                // Same order as the print path: pad the time, clear the flag, then notify.
                this.PerformSimulateProcessTime(StartTime);
                this.IsValidatingCheck = false;
                this.OnValidateCheckFinished(ValidateCheckResult, Error);
            }
        }

        /// <summary>
        /// Raises the event on the current thread, which is the worker thread for the async calls.
        /// </summary>
        private void OnValidateCheckFinished(ValidateCheckResultType ValidateCheckResult, Exception Error)
        {
            if(this.ValidateCheckFinished != null)
            {
                this.ValidateCheckFinished(this, new ValidateCheckFinishedEventArgs(ValidateCheckResult, Error));
            }
        }

        /// <summary>
        /// Unpacks a Payment and a long detail ID exactly as ValidateCheckCore does.
        /// </summary>
        private void PrintPaymentStubEndorsementCore(object state)
        {
            object[] stateArray = state as object[];

            if(!(state is object[]))
            {
                throw new ArgumentNullException("state");
            }

            if(stateArray.Length < 2)
            {
                throw new ArgumentNullException("state", "Could not determine parameters.");
            }
                        
            Payment payment = stateArray[0] as Payment;
            if(payment == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }

            // Must be a boxed long, which the public methods guarantee by passing a long
            // parameter.
            long payMethodDetailID = (long)stateArray[1];

            this.InnerPrintPaymentStubEndorsementCore(0, payment, payMethodDetailID);
        }

        /// <summary>
        /// ID variant: both elements are boxed longs, and the payment is fetched inside the busy
        /// section.
        /// </summary>
        private void PrintPaymentStubEndorsementByIDCore(object state)
        {
            object[] stateArray = state as object[];

            if(!(state is object[]))
            {
                throw new ArgumentNullException("state");
            }

            if(stateArray.Length < 2)
            {
                throw new ArgumentNullException("state", "Could not determine parameters.");
            }

            long payMasterID = (long)stateArray[0];
            long payMethodDetailID = (long)stateArray[1];

            this.InnerPrintPaymentStubEndorsementCore(payMasterID, null, payMethodDetailID);
        }

        // allows validation by payMasterID OR the Payment object itself
        private void InnerPrintPaymentStubEndorsementCore(long payMasterID, Payment payment, long payMethodDetailID)
        {
            // Same guard and source rule as InnerValidateCheckCore but with its own busy flag, so
            // a check validation can run alongside a stub print.
            if(this.IsPrintingPaymentStubEndorsement)
            {
                return;
            }

            if(payment == null && payMasterID <= 0)
            {
                throw new ArgumentException("No payment provided.", "payment");
            }

            ValidateCheckResultType result = ValidateCheckResultType.None;
            Exception Error = null;

            DateTime StartTime = DateTime.Now;

            Events.RaiseEvent(this, this.PrintPaymentStubEndorsementStarted);

            this.IsPrintingPaymentStubEndorsement = true;
            try
            {
                if(payment == null)
                {
                    payment = RemoteObjects.Invoke((IPayment2 r) => r.FetchPaymentDetails3(payMasterID));
                }

                // Chooses the account for the stub. For example, with three PayTrans the handler
                // is asked: if it sets AccountID 42, that account is used; if AccountID comes back
                // 0, the first PayTran's account is used. A single PayTran skips the question.
                int payTransCount = payment.PayTrans.Count;

                int accountID = 0;
                if(payTransCount > 1)
                {
                    var args = new MultiAccountPaymentEventArgs(payMethodDetailID);
                    if(this.RequestMultiPaymentStubEndorsement != null)
                    {
                        // The handler runs synchronously on this thread, so any dialog it shows
                        // must return before printing continues.
                        this.RequestMultiPaymentStubEndorsement(this, args);
                    }

                    // Returning here still runs finally, so Finished reports the None result with
                    // no error.
                    if(args.Cancel)
                    {
                        // user cancelled
                        return;
                    }

                    accountID = args.AccountID;
                }
                else if(payTransCount == 0)
                {
                    // Zero PayTrans throws, and the catch turns that into an Error result.
                    throw new InvalidOperationException("No PayTrans on Payment");
                }

                // if we don't have accountID yet, get it from payment
                if(accountID == 0)
                {
                    // Assumes the first PayTran has an Account. A null account throws and becomes
                    // an Error result.
                    accountID = payment.PayTrans[0].Account.AccountID;
                }

                // Stub endorsement uses the CashStub type and the overload that takes an account.
                result = this.ExecuteValidation(payment, payMethodDetailID, EndtTypeID.CashStub, accountID);
            }
            catch(Exception ex)
            {
                result = ValidateCheckResultType.Error;
                Error = ex;
            }
            finally
            {
                this.PerformSimulateProcessTime(StartTime);
                this.IsPrintingPaymentStubEndorsement = false;
                this.OnPrintPaymentStubEndorsementFinished(result, Error);
            }
        }

        /// <summary>
        /// Raises the event on the current thread, which is the worker thread for the async calls.
        /// </summary>
        private void OnPrintPaymentStubEndorsementFinished(ValidateCheckResultType ValidateCheckResultType, Exception Error)
        {
            if(this.PrintPaymentStubEndorsementFinished != null)
            {
                this.PrintPaymentStubEndorsementFinished(this, new ValidateCheckFinishedEventArgs(ValidateCheckResultType, Error));
            }
        }

        #region executing validation

        /// <summary>
        /// Validation steps for a check endorsement: require an active busy flag; return NotEnabled
        /// or EmptyPayment when setup or data is missing; default the detail ID; build the provider
        /// from its type name; set its printer; then fetch the endorsement text from the service
        /// and print it.
        /// </summary>
        private ValidateCheckResultType ExecuteValidation(
            Payment payment, Int64 payMethodDetailID, EndtTypeID endtTypeID)
        {
            Publisher.Debug("start ExecuteValidation(Payment payment, long payMethodDetailID, EndtTypeID endtTypeID)");
            if(!this.IsValidatingCheck && !this.IsPrintingPaymentStubEndorsement)
            {
                throw new InvalidOperationException("Cannot call unless validating a check.");
            }

            if(!this.IsCheckValidationConfigured)
            {
                return ValidateCheckResultType.NotEnabled;
            }

            // A payment counts as empty when it has no PayTrans list, or when the list is empty
            // and the payment has no PayTranID of its own.
            if(payment == null || payment.PayTrans == null || (payment.PayTrans.Count == 0 && payment.PayTranID == 0))
            {
                return ValidateCheckResultType.EmptyPayment;
            }

            // For example, payMethodDetailID 0 with a first detail whose ID is 17 validates detail
            // 17. If that first ID is 0, the result is EmptyPayment.
            if(payMethodDetailID <= 0)
            {
                if(payment.PayMethodDetails == null || !payment.PayMethodDetails.Any())
                {
                    return ValidateCheckResultType.EmptyPayment;
                }

                payMethodDetailID = payment.PayMethodDetails.First().PayMethodDetailID;
                if(payMethodDetailID <= 0)
                {
                    return ValidateCheckResultType.EmptyPayment;
                }
            }

            // The provider is resolved and instantiated on every call, so a settings change takes
            // effect on the next validation.
            Type ProviderType = Type.GetType(this.ValidationPrinterProvider);
            if(ProviderType == null)
            {
                string errMessage = string.Format("Could not resolve type '{0}'.", this.ValidationPrinterProvider);
                Publisher.Debug("ProviderType is null; throwing an exception:" + errMessage);
                throw new InvalidOperationException(errMessage);
            }
            Publisher.Debug(string.Format("ProviderType:{0}", ProviderType));

            // Activator.CreateInstance needs a parameterless constructor. A type that does not
            // implement IValidationPrinter gives null from the as-cast, which leads to the
            // exception below.
            var PrinterProvider = Activator.CreateInstance(ProviderType) as IValidationPrinter;
            if(PrinterProvider == null)
            {
                string errMessage = string.Format("Could not create IValidationPrinter instance of type '{0}'.",
                    this.ValidationPrinterProvider);
                Publisher.Debug("PrinterProvider is null; throwing an exception:" + errMessage);
                throw new InvalidOperationException(errMessage);
            }
            Publisher.Debug(string.Format("PrinterProvider:{0}", PrinterProvider));

            // Uses the name from GetValidationPrinterName, replaced by the override when one is
            // set.
            PrinterProvider.PrinterName = this.GetValidationPrinterName();
            Publisher.Debug("PrinterName:" + PrinterProvider.PrinterName);
            if(!String.IsNullOrEmpty(this.ReceiptValPrinterNameOverride))
            {
                Publisher.Debug("overriding PrinterName:" + PrinterProvider.PrinterName);
                PrinterProvider.PrinterName = this.ReceiptValPrinterNameOverride;
            }

            // receipt validation - use GetReceiptPrinterEndorsement
            string ReceiptPrinterValidationText = RemoteObjects.Invoke(
                (IPaymentsUtils r) => r.GetReceiptPrinterEndorsement(payment.PayMasterID, payMethodDetailID, endtTypeID));
            Publisher.Debug("ReceiptPrinterValidationText:" + ReceiptPrinterValidationText);
            // Success only means text was sent to the provider. Empty or null text returns
            // EmptyEndorsement without touching the printer.
            if(!string.IsNullOrEmpty(ReceiptPrinterValidationText))
            {
                Publisher.Debug("Calling PrinterProvider.PrintValidation");
                PrinterProvider.PrintValidation(ReceiptPrinterValidationText);
                Publisher.Debug("After calling PrinterProvider.PrintValidation: returning success regardless of what happened");
                return ValidateCheckResultType.Success;
            }
            else
            {
                Publisher.Debug("NOT calling PrinterProvider.PrintValidation: empty endorsement");
                return ValidateCheckResultType.EmptyEndorsement;
            }
        }

        /// <summary>
        /// Same steps as the three-argument overload, but the text comes from
        /// GetPaymentStubPrinterEndorsement using the chosen account.
        /// </summary>
        private ValidateCheckResultType ExecuteValidation(
            Payment payment, Int64 payMethodDetailID, EndtTypeID endtTypeID, int accountID)
        {
            Publisher.Debug("start ExecuteValidation(Payment payment, long payMethodDetailID, EndtTypeID endtTypeID, int accountID)");
            if(!this.IsValidatingCheck && !this.IsPrintingPaymentStubEndorsement)
            {
                throw new InvalidOperationException("Cannot call unless validating a check.");
            }

            if(!this.IsCheckValidationConfigured)
            {
                return ValidateCheckResultType.NotEnabled;
            }

            if(payment == null || payment.PayTrans == null || (payment.PayTrans.Count == 0 && payment.PayTranID == 0))
            {
                return ValidateCheckResultType.EmptyPayment;
            }

            if(payMethodDetailID <= 0)
            {
                if(payment.PayMethodDetails == null || !payment.PayMethodDetails.Any())
                {
                    return ValidateCheckResultType.EmptyPayment;
                }

                payMethodDetailID = payment.PayMethodDetails.First().PayMethodDetailID;
                if(payMethodDetailID <= 0)
                {
                    return ValidateCheckResultType.EmptyPayment;
                }
            }

            Type ProviderType = Type.GetType(this.ValidationPrinterProvider);
            if(ProviderType == null)
            {
                string errMessage = string.Format("Could not resolve type '{0}'.", this.ValidationPrinterProvider);
                Publisher.Debug("ProviderType is null; throwing an exception:" + errMessage);
                throw new InvalidOperationException(errMessage);
            }
            Publisher.Debug(string.Format("ProviderType:{0}", ProviderType));

            var PrinterProvider = Activator.CreateInstance(ProviderType) as IValidationPrinter;
            if(PrinterProvider == null)
            {
                string errMessage = string.Format("Could not create IValidationPrinter instance of type '{0}'.",
                    this.ValidationPrinterProvider);
                Publisher.Debug("PrinterProvider is null; throwing an exception:" + errMessage);
                throw new InvalidOperationException(errMessage);
            }
            Publisher.Debug(string.Format("PrinterProvider:{0}", PrinterProvider));

            PrinterProvider.PrinterName = this.GetValidationPrinterName();
            Publisher.Debug("PrinterName:" + PrinterProvider.PrinterName);

            if(!String.IsNullOrEmpty(this.ReceiptValPrinterNameOverride))
            {
                Publisher.Debug("overriding PrinterName:" + PrinterProvider.PrinterName);
                PrinterProvider.PrinterName = this.ReceiptValPrinterNameOverride;
            }
            Publisher.Debug("PrinterName:" + PrinterProvider.PrinterName);
            // The account picked in InnerPrintPaymentStubEndorsementCore decides which account's
            // stub text the service returns.
            string ReceiptPrinterValidationText = RemoteObjects.Invoke(
                (IPaymentsUtils r) => r.GetPaymentStubPrinterEndorsement(payment.PayMasterID, payMethodDetailID, endtTypeID, accountID));
            Publisher.Debug("ReceiptPrinterValidationText:" + ReceiptPrinterValidationText);
            if(!string.IsNullOrEmpty(ReceiptPrinterValidationText))
            {
                Publisher.Debug("Calling PrinterProvider.PrintValidation");
                PrinterProvider.PrintValidation(ReceiptPrinterValidationText);
                Publisher.Debug("After calling PrinterProvider.PrintValidation: returning success regardless of what happened");
                return ValidateCheckResultType.Success;
            }
            else
            {
                Publisher.Debug("NOT calling PrinterProvider.PrintValidation: empty endorsement");
                return ValidateCheckResultType.EmptyEndorsement;
            }
        }
        #endregion executing validation

        /// <summary>
        /// Pads an operation to at least SimulatedProcessTime, but only when the view model's Error
        /// member is non-null. For example, with a 2000 ms setting and 500 ms already spent, it
        /// sleeps 1500 ms. When the elapsed time exceeds the setting, the span is negative and
        /// there is no sleep.
        /// </summary>
        private void PerformSimulateProcessTime(DateTime StartTime)
        {
            if(this.Error != null)
            {
                DateTime EndTime = DateTime.Now;
                TimeSpan ts = EndTime - StartTime;
                double sleepSpan = this.SimulatedProcessTime.TotalMilliseconds - ts.TotalMilliseconds;
                if(sleepSpan > 0)
                {
                    System.Threading.Thread.Sleep((int)sleepSpan);
                }
            }
        }
        #endregion Methods

        #region Device IO/interaction
        /// <summary>
        /// Picks the validation printer name. When the NORDABEXHosted environment variable parses
        /// as true (case-insensitive), the configured name is looked up with
        /// SharedUtilities.GetPrinter among the printers from GetPrintersInfo, and the found
        /// printer's own name is used. Otherwise the configured name is used. A missing or
        /// unparsable variable leaves TryParse false.
        /// </summary>
        private string GetValidationPrinterName()
        {
            string ReceiptPrinterName;
            bool NORDABEXHostedEntryExists = false;
            // if we hosting in NORDABEX environment we need to look for printer name among installed on workstation before assigning them to UMS side
            Boolean.TryParse(Environment.GetEnvironmentVariable("NORDABEXHosted"), out NORDABEXHostedEntryExists);
            Publisher.Debug(string.Format("NORDABEXHosted enviroinment variable search returned: {0}", NORDABEXHostedEntryExists));
            if(NORDABEXHostedEntryExists)
            {
                Publisher.Debug("NORDABEXHosted: Default validation receipt printer string:" + ReceiptValPrinterName);
                // Printer information is queried again on each validation, so printers installed
                // after startup are seen.
                Win32_Printer _printer = SharedUtilities.GetPrinter(SharedUtilities.GetPrintersInfo(), ReceiptValPrinterName);
                if(_printer != null)
                {
                    Publisher.Debug("NORDABEXHosted: Validation printer name was found, setting the name: " + _printer.Name);
                    ReceiptPrinterName = _printer.Name;
                }
                else
                {
                    Publisher.Debug("NORDABEXHosted: We did not find the default printer using GetPrinter, so default it to the application setting.");
                    ReceiptPrinterName = ReceiptValPrinterName;
                }
            }
            else
            {
                ReceiptPrinterName = ReceiptValPrinterName;
            }
            return ReceiptPrinterName;
        }
        #endregion Device IO/interaction
    }
}
