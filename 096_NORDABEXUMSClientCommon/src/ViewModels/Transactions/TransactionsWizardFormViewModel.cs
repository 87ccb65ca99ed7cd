/*
 * Holds the state shared by the transactions wizard pages. This includes the wizard types loaded
 * from the server, the chosen type, and the account, payment records, reversal and NSF fee picked
 * along the way. The constructor fetches the types through ITransactionUtils, wraps each in a
 * TransactionsWizardTypeViewModel and subscribes to company changes. A company change closes the
 * wizard, and OnDispose removes that subscription. SelectedTransactionsWizardType maps between the
 * TransactionsType enum and the loaded entries by the numeric CONST_VAL. PrintNsfNotice looks up
 * the NSF fee for a payment and, when it has a transaction master id, fetches a report layout and
 * data and prints them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF.Helpers;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Transactions;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.ILists;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Interfaces;
using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions
{    
    public class TransactionsWizardFormViewModel : WizardFormViewModel
    {            
        /// <summary>
        /// Filled in the constructor and exposed read-only through AllWizardTypes.
        /// </summary>
        private readonly SyncObservableCollection<TransactionsWizardTypeViewModel> _AllWizardTypes;
        
        public IEnumerable<TransactionsWizardTypeViewModel> AllWizardTypes
        {
            get { return _AllWizardTypes; }
        }

        private TransactionsWizardTypeViewModel _SelectedWizardType;
        public TransactionsWizardTypeViewModel SelectedWizardType
        {
            get { return _SelectedWizardType; }
            // Internal setter; code outside this assembly selects through
            // SelectedTransactionsWizardType, which only accepts values present in the loaded
            // list.
            internal set
            {
                if (_SelectedWizardType == value)
                    return;

                _SelectedWizardType = value;
                OnPropertyChanged(() => SelectedWizardType);
                // SelectedTransactionsWizardType is derived from this property, so it is notified
                // too.
                OnPropertyChanged(() => SelectedTransactionsWizardType);
            }
        }

        public TransactionsType SelectedTransactionsWizardType
        {
            get 
            {
                // No selection maps to None.
                if (SelectedWizardType == null)
                    return TransactionsType.None;

                return SelectedWizardType.TransactionsWizardType; 
            }
            set 
            {
                // Matching converts CONST_VAL with Convert.ToInt32, so value 3 picks the entry
                // whose CONST_VAL converts to 3. If no entry matches, including None when no entry
                // converts to 0, the previous selection is kept rather than cleared.
                var Item = AllWizardTypes.Where(o => Convert.ToInt32(o.CONST_VAL) == (int)value).FirstOrDefault();
                if (Item != null)
                    SelectedWizardType = Item;
            }
        }

        public IEnumerable<TransactionType> SelectedTransactionTypes
        {
            get
            {
                // An empty array instead of null lets callers enumerate without a null check.
                if (SelectedWizardType == null)
                    return new TransactionType[0];

                return SelectedWizardType.TransactionTypes;
            }
        }
        
        private FormMode _SelectedAction;
        public FormMode SelectedAction
        {
            get { return _SelectedAction; }
            set
            {
                if (_SelectedAction == value) return;
                _SelectedAction = value;
                OnPropertyChanged(() => SelectedAction);
            }
        }

        private Account _SelectedAccount;
        public Account SelectedAccount
        {
            get { return _SelectedAccount; }
            set
            {
                if (_SelectedAccount == value) return;
                _SelectedAccount = value;
                OnPropertyChanged(() => SelectedAccount);
            }
        }

        private PaymentRecordViewModel _SelectedReversalPaymentRecord;
        public PaymentRecordViewModel SelectedReversalPaymentRecord
        {
            get { return _SelectedReversalPaymentRecord; }
            set
            {
                if (_SelectedReversalPaymentRecord == value)
                    return;

                _SelectedReversalPaymentRecord = value;
                OnPropertyChanged(() => SelectedReversalPaymentRecord);
            }
        }

        private PaymentReversalViewModel _SelectedEditPaymentReversal;
        public PaymentReversalViewModel SelectedEditPaymentReversal
        {
            get { return _SelectedEditPaymentReversal; }
            set
            {
                if (_SelectedEditPaymentReversal == value)
                    return;

                _SelectedEditPaymentReversal = value;
                OnPropertyChanged(() => SelectedEditPaymentReversal);
            }
        }

        private NsfFeeViewModel _SelectedAddNSFFee;
        public NsfFeeViewModel SelectedAddNSFFee
        {
            get { return _SelectedAddNSFFee; }
            set
            {
                if (_SelectedAddNSFFee == value)
                    return;

                _SelectedAddNSFFee = value;
                OnPropertyChanged(() => SelectedAddNSFFee);
            }
        }

        private NsfFeeViewModel _SelectedEditNSFFee;
        public NsfFeeViewModel SelectedEditNSFFee
        {
            get { return _SelectedEditNSFFee; }
            set
            {
                if (_SelectedEditNSFFee == value)
                    return;

                _SelectedEditNSFFee = value;
                OnPropertyChanged(() => SelectedEditNSFFee);
            }
        }

        private PaymentRecordViewModel _SelectedNSFPaymentRecord;
        public PaymentRecordViewModel SelectedNSFPaymentRecord
        {
            get { return _SelectedNSFPaymentRecord; }
            set
            {
                if (_SelectedNSFPaymentRecord == value)
                    return;

                _SelectedNSFPaymentRecord = value;
                OnPropertyChanged(() => SelectedNSFPaymentRecord);
            }
        }

        private long _LastCompletedReversalPayMasterID;
        internal long LastCompletedReversalPayMasterID
        {
            get { return _LastCompletedReversalPayMasterID; }
            set
            {
                if (_LastCompletedReversalPayMasterID == value)
                    return;

                _LastCompletedReversalPayMasterID = value;
                OnPropertyChanged(() => LastCompletedReversalPayMasterID);
            }
        }

        private NSFPostAndCreateMiscStatementHelper _PostAndCreateHelper;
        public NSFPostAndCreateMiscStatementHelper PostAndCreateHelper
        {
            get { return _PostAndCreateHelper; }
            set
            {
                // Notifies by string name, unlike the other setters, so renaming the property also
                // needs this string changed.
                if (_PostAndCreateHelper != value)
                {
                    _PostAndCreateHelper = value;
                    OnPropertyChanged("PostAndCreateHelper");
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification.
        /// </summary>
        public ReportList StatementReportListSelection { get; set; }

        public TransactionsWizardFormViewModel()
        {
            FormText = ResourceHolder.GetString("TransactionsWizard");

            _AllWizardTypes = new SyncObservableCollection<TransactionsWizardTypeViewModel>();

            // Types are requested from the server during construction, so every new wizard reloads
            // them; an empty result leaves no types to select.
            ModelCollection<NORDABEXConstantEntry> AllWizardTypes = RemoteObjects.Invoke((ITransactionUtils r) => r.ListTransactionsWizardTypes());
            _AllWizardTypes.AddRange(AllWizardTypes.Select(o => new TransactionsWizardTypeViewModel(o)));

            // Paired with the removal in OnDispose so that a disposed wizard no longer reacts to
            // company changes.
            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
            UseActivePageFormText = true;
        }

        private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
            // A company switch closes the wizard instead of keeping selections made under the
            // previous company.
            base.Close();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
        }
        internal static void PrintNsfNotice(long payMasterID, IWin32Window ownerHandle)
        {
            NsfFee objNsfFee = RemoteObjects.Invoke((ITransaction r) => r.GetNsfFee(payMasterID));
             
            // When no fee is found tranMasterId is null and the next line returns; a fee without
            // NsfTranMasterID also prints nothing.
            var tranMasterId = objNsfFee?.NsfTranMasterID;
            if (objNsfFee == null) return;
            if (tranMasterId != null && tranMasterId.HasValue)
            {
                // The same ReportType is used to resolve the layout and to fetch the data, so both
                // refer to one report.
                int ReportType = 86;
                // Report input is a DataSet with two one-row tables, tblTranMaster and tblCompany,
                // passed to GetReportData as XML via GetXml.
                DataSet reportInputData = new DataSet();
                DataTable tblTranMaster = new DataTable("tblTranMaster");
                tblTranMaster.Columns.Add("TranMasterID", typeof(long));
                tblTranMaster.Rows.Add(tranMasterId.Value);
                reportInputData.Tables.Add(tblTranMaster);

                DataTable tblCompany = new DataTable("tblCompany");
                tblCompany.Columns.Add("CompanyID", typeof(int));
                tblCompany.Rows.Add(AccessManager.CompanyID);
                reportInputData.Tables.Add(tblCompany);

                NordabexReportBaseForm frmReportBase = new NordabexReportBaseForm();
                frmReportBase.Text = string.Empty;
                var reportDoc = AccessManager.ReportManager.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable(ReportType, AccessManager.CompanyID, 0, AccessManager.UserIDNo));
                // If either the layout or the data comes back null, nothing is printed and no
                // error is shown.
                if (reportDoc != null)
                {
                    DataSet reportData =
                      RemoteObjects.Invoke(
                          (IReport r) =>
                              r.GetReportData(ReportType, AccessManager.CompanyID, reportInputData.GetXml(),
                                  AccessManager.ReportManager.GetReportQueryID()));
                    if (reportData != null)
                    {
                        frmReportBase.GenerateReport(ReportAction.RegularPrint, reportData, reportDoc, reportData);
                    }
                }
            }
        }
    }
}
