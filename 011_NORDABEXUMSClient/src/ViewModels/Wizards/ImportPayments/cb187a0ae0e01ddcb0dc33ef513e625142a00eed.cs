/*
 * Drives the opening page of a payment-import wizard. The user picks a wizard type, then a format
 * within that type, then a batch, and for lockbox imports also a data file. The constructor builds
 * one shared list of formats from remote calls, user permissions and licenses. Three collection
 * views sit over that list: an unfiltered one whose current item is the selected format, and a
 * lockbox-filtered and an auto-payment-filtered one, kept in step through CurrentChanged handlers.
 * Choosing a wizard type moves the main view to the first format of that type. Validation, the
 * Next check and the choice of next page all follow the type derived from the selected format.
 */
namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Common.Forms.Payments;
    using NORDABEX.UMS.Client.Settings;
    using NORDABEX.UMS.Client.Settings.Controllers;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using NORDABEX.UMS.Client.ViewModels.Payments;
    using NORDABEX.UMS.Client.ViewModels.Wizards;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Data;
    using System.Windows.Forms;
    using System.Windows.Input;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
    using AutoPaymentType = NORDABEX.UMS.FWK.UI.ControlEnumerations.AutoPaymentType;
    using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

    public class ImportPaymentsStartPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Loaded once in the constructor and sorted by SORT_ORDER. The view over it hides any type
        /// that has no entry in the format list.
        /// </summary>
        private readonly ObservableCollection<PaymentWizardTypeViewModel> _AvailablePaymentWizardTypes;
        /// <summary>
        /// Filled only in the constructor, in this order: lockbox formats (only when licensed), the
        /// manual entry, then auto payment types (only with permission and license).
        /// </summary>
        private readonly ObservableCollection<FormatInfo> _FormatTypes;

        /// <summary>
        /// The current item of this view is the selected wizard type. No separate field holds it.
        /// </summary>
        private readonly ListCollectionView _AvailablePaymentWizardTypesView;
        /// <summary>
        /// Unfiltered view. Its current item is SelectedFormat, so moving its currency changes the
        /// selection everywhere.
        /// </summary>
        private readonly ListCollectionView _AvailableFormatTypesView;
        /// <summary>
        /// Filtered to lockbox formats over the same collection. Moving its currency writes the
        /// chosen item back into SelectedFormat.
        /// </summary>
        private readonly ListCollectionView _AvailableLockBoxTypesView;
        /// <summary>
        /// Filtered to auto payment formats over the same collection. Its handler also clears a
        /// batch that does not fit a REALTIME format.
        /// </summary>
        private readonly ListCollectionView _AvailableAutoPaymentTypesView;

        /// <summary>
        /// Set only through SelectedBatch, so that change notifications and the Next re-check
        /// happen.
        /// </summary>
        private BatchInformationViewModel _SelectedBatch;
        /// <summary>
        /// Set in the constructor from the stored application setting for the current user.
        /// </summary>
        private string _SelectedLockBoxFileName;

        /// <summary>
        /// Comes from the selected format, not from SelectedPaymentWizardType. When no format is
        /// current it is None; for example, after a reset clears the type, the format becomes null
        /// and this returns None.
        /// </summary>
        public PaymentWizardType PaymentWizardType
        {
            get
            {
                if (SelectedFormat == null)
                {
                    return PaymentWizardType.None;
                }
                return SelectedFormat.PaymentWizardType;
            }
        }

        public ICommand ResetSelectedPaymentWizardTypeCommand
        {
            get { return this._ResetSelectedPaymentWizardTypeCommand; }
        }
        public ICommand SelectPaymentWizardTypeCommand
        {
            get { return this._SelectPaymentWizardTypeCommand; }
        }
        public ICommand LookupBatchCommand
        {
            get { return this._LookupBatchCommand; }
        }
        public ICommand GetLockBoxFileCommand
        {
            get { return this._GetLockBoxFileCommand; }
        }

        public ICollectionView AvailablePaymentWizardTypesView
        {
            get { return _AvailablePaymentWizardTypesView; }
        }

        public ICollectionView AvailableFormatTypesView
        {
            get { return _AvailableFormatTypesView; }
        }

        public ICollectionView AvailableLockBoxTypesView
        {
            get { return _AvailableLockBoxTypesView; }
        }

        public ICollectionView AvailableAutoPaymentTypesView
        {
            get { return _AvailableAutoPaymentTypesView; }
        }

        /// <summary>
        /// Backed by the currency of the wizard type view. Setting null leaves the view with no
        /// current item, which raises CurrentChanged and clears SelectedFormat.
        /// </summary>
        public PaymentWizardTypeViewModel SelectedPaymentWizardType
        {
            get { return AvailablePaymentWizardTypesView.CurrentItem as PaymentWizardTypeViewModel; }
            set { AvailablePaymentWizardTypesView.MoveCurrentTo(value); }
        }

        public string SelectedPaymentWizardTypeName
        {
            get { return SelectedPaymentWizardType?.CONST_NAME; }
        }

        /// <summary>
        /// Exposes the raw, unfiltered list. HasPaymentWizardTypeItems and the wizard type handler
        /// search it directly.
        /// </summary>
        public IEnumerable<FormatInfo> FormatTypes
        {
            get { return _FormatTypes; }
        }

        /// <summary>
        /// Checked again on every get, so command and Next checks always reflect the current access
        /// rights.
        /// </summary>
        public bool HasBatchPermission
        {
            get
            {
                return AccessHelper.CanAdd(UMSActivity.BATCH_MANAGEMENT);
            }
        }


        public bool HasLockboxPermission
        {
            get
            {
                return AccessHelper.CanAdd(UMSActivity.LOCKBOX);
            }
        }
        /// <summary>
        /// Lockbox use depends only on the direct payment license.
        /// </summary>
        public bool HasLockboxLicense
        {
            get
            {
                return LicensingManager.Instance.IsDirectPaymentLicensed;
            }
        }

        public bool HasAutoPaymentsPermission
        {
            get
            {
                return AccessHelper.CanAdd(UMSActivity.AUTO_PAYMENTS);
            }
        }
        /// <summary>
        /// Either the direct or the electronic payment license enables auto payments.
        /// </summary>
        public bool HasAutoPaymentsLicense
        {
            get
            {
                return LicensingManager.Instance.IsDirectPaymentLicensed ||
                    LicensingManager.Instance.IsElectronicPaymentLicensed;
            }
        }
        /// <summary>
        /// The setter also notifies SelectedBatchNumber, because the validation indexer reports
        /// batch errors under that column name.
        /// </summary>
        public BatchInformationViewModel SelectedBatch
        {
            get { return _SelectedBatch; }
            set
            {
                if (_SelectedBatch != value)
                {
                    _SelectedBatch = value;
                    OnPropertyChanged(() => SelectedBatch);
                    OnPropertyChanged(() => SelectedBatchNumber);
                    RaiseCanMoveNextChanged();
                }
            }
        }

        /// <summary>
        /// Returns an empty string when no batch is selected, so bound text shows blank instead of
        /// failing.
        /// </summary>
        public string SelectedBatchNumber
        {
            get
            {
                if (SelectedBatch == null)
                {
                    return string.Empty;
                }
                return SelectedBatch.BatchNumber;
            }
        }

        public FormatInfo SelectedFormat
        {
            get { return AvailableFormatTypesView.CurrentItem as FormatInfo; }
            set { AvailableFormatTypesView.MoveCurrentTo(value); }
        }

        public string SelectedLockBoxFileName
        {
            get { return this._SelectedLockBoxFileName; }
            set
            {
                if (this._SelectedLockBoxFileName != value)
                {
                    this._SelectedLockBoxFileName = value;
                    OnPropertyChanged(() => this.SelectedLockBoxFileName);
                    RaiseCanMoveNextChanged();
                }
            }
        }

        /// <summary>
        /// Returns the error text for one column, starting from the base class messages. Batch
        /// checks run only for an empty column name (the whole object) or for SelectedBatchNumber.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                var sb = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) ||
                    columnName == nameof(SelectedBatchNumber))
                {
                    var selectedBatch = SelectedBatch;
                    if (selectedBatch != null)
                    {
                        // Each flag starts true, and each flag that turns false appends its own
                        // message, so one batch can produce several errors at once.
                        var doesSelectedBatchContainManualPayentType = true;
                        var doesSelectedBatchContainElectronicPayentType = true;
                        var doesSelectedBatchContainElectronicReconPayentType = true;

                        // This runs for every wizard type. A batch whose pay methods are all
                        // OTHER, or that has none, fails the manual check even under AutoPayment.
                        if (!selectedBatch.PayMethods.Any(o => o.CorePayMethod != CorePayMethod.OTHER))
                        {
                            doesSelectedBatchContainManualPayentType = false;
                        }
                        // Lockbox and manual imports also need at least one pay method that is
                        // neither ELECTRONIC nor REALTIME_ELECTRONIC_RECON_TRANS. For example, a
                        // batch holding only ELECTRONIC methods gets the manual-missing error.
                        switch (PaymentWizardType)
                        {
                            case PaymentWizardType.Lockbox:
                            case PaymentWizardType.ManualPayment:
                                {
                                    if (!selectedBatch.PayMethods.Any(
                                        o => o.CorePayMethod != CorePayMethod.ELECTRONIC && o.CorePayMethod != CorePayMethod.REALTIME_ELECTRONIC_RECON_TRANS))
                                    {
                                        doesSelectedBatchContainManualPayentType = false;
                                    }
                                }
                                break;
                        }

                        // The auto payment format's ID is converted to AutoPaymentType to decide
                        // which electronic pay method the batch must contain.
                        if (PaymentWizardType == PaymentWizardType.AutoPayment)
                        {
                            var selectedAutoPaymentFormatInfo = SelectedFormat;
                            if (selectedAutoPaymentFormatInfo.PaymentWizardType == PaymentWizardType.AutoPayment)
                            {
                                var autoPeaymentType = selectedAutoPaymentFormatInfo.ID.ToEnum<AutoPaymentType>();
                                switch (autoPeaymentType)
                                {
                                    // Electronic needs an ELECTRONIC method and ElectronicRecon
                                    // needs an ELECTRONIC_RECON method. Any other auto payment
                                    // type, such as REALTIME, adds no check here.
                                    case AutoPaymentType.Electronic:
                                        if (!selectedBatch.PayMethods.Any(
                                            o => o.CorePayMethod == CorePayMethod.ELECTRONIC))
                                        {
                                            doesSelectedBatchContainElectronicPayentType = false;
                                        }
                                        break;
                                    case AutoPaymentType.ElectronicRecon:
                                        if (!selectedBatch.PayMethods.Any(
                                            o => o.CorePayMethod ==
                                            CorePayMethod.ELECTRONIC_RECON))
                                        {
                                            doesSelectedBatchContainElectronicReconPayentType = false;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                doesSelectedBatchContainManualPayentType = false;
                            }
                        }

                        // Each failed category adds its own resource message on a new line after
                        // any base errors.
                        if (!doesSelectedBatchContainManualPayentType)
                        {
                            sb.AppendInNewLine(
                                ResourceHolder.GetMessage(ClientExceptionName.BATCH_MANAGEMENT_MANUAL_TYPE_MISSING_ERROR));
                        }
                        if (!doesSelectedBatchContainElectronicPayentType)
                        {
                            sb.AppendInNewLine(
                                ResourceHolder.GetMessage(ClientExceptionName.BATCH_MANAGEMENT_ELECTRONIC_TYPE_MISSING_ERROR));
                        }
                        if (!doesSelectedBatchContainElectronicReconPayentType)
                        {
                            sb.AppendInNewLine(
                                ResourceHolder.GetMessage(ClientExceptionName.BATCH_MANAGEMENT_ELECTRONIC_RECON_TYPE_MISSING_ERROR));
                        }
                    }
                }

                // An empty result means this column has no errors.
                return sb.ToString();
            }
        }

        /// <summary>
        /// The order of steps matters. The wizard type filter is assigned only after the format
        /// list is complete, because assigning a filter evaluates it against FormatTypes at once.
        /// </summary>
        public ImportPaymentsStartPageViewModel() : base()
        {
            Name = ResourceHolder.GetString("PaymentWizard_Start_Title");

            _LookupBatchCommand = new DelegateCommand(LookupBatch, CanLookupBatch);
            _GetLockBoxFileCommand = new DelegateCommand(DoFileCommand, CanDoFileCommand);

            _SelectPaymentWizardTypeCommand = new DelegateCommand<PaymentWizardTypeViewModel>(DoSelectPaymentWizardType, CanDoSelectPaymentWizardType);
            _ResetSelectedPaymentWizardTypeCommand = new DelegateCommand(DoResetSelectedPaymentWizardType, CanDoResetSelectedPaymentWizardType);

            _AvailablePaymentWizardTypes = new ObservableCollection<PaymentWizardTypeViewModel>();
            // Remote call for the wizard type constants, sorted by SORT_ORDER before they are
            // wrapped in view models.
            foreach (var paymentWizardType in RemoteObjects.Invoke<IPaymentsUtils, IEnumerable<NORDABEXConstantEntry>>((PaymentsUtilsObject) =>
                PaymentsUtilsObject.ListPaymentWizardTypes().OrderBy(o => o.SORT_ORDER)))
            {
                _AvailablePaymentWizardTypes.Add(
                    new PaymentWizardTypeViewModel(paymentWizardType));
            }
            _AvailablePaymentWizardTypesView = new ListCollectionView(_AvailablePaymentWizardTypes);
            _AvailablePaymentWizardTypesView.CurrentChanged += AvailablePaymentWizardTypesView_CurrentChanged;

            _FormatTypes = new ObservableCollection<FormatInfo>();
            // Lockbox formats are loaded only under the direct payment license. A null table adds
            // none.
            if (HasLockboxLicense)
            {
                var lockboxFormats = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>((ExternalInterfaceUtilsObject) =>
                    ExternalInterfaceUtilsObject.ListLockboxFormats());

                if (lockboxFormats != null)
                {
                    foreach (DataRow lockboxFormat in lockboxFormats.Rows)
                    {
                        // Each row becomes a lockbox format whose ID is LockboxFormatID. That ID
                        // is later passed on as the selected format.
                        var formatInfo = new FormatInfo(
                            lockboxFormat.GetValue<string>("LockboxFormat"),
                            lockboxFormat.GetValue<string>("ApplicationType"),
                            PaymentWizardType.Lockbox,
                            lockboxFormat.GetValue<int>("LockboxFormatID"));
                        this._FormatTypes.Add(formatInfo);
                    }
                }
            }

            // Add Manual entry type
            this._FormatTypes.Add(new FormatInfo(ResourceHolder.GetString("ManualEntry"),
                        string.Empty,
                        PaymentWizardType.ManualPayment,
                        0));

            // Auto payment types need both permission and license. Without them, AutoPayment has
            // no formats, so the filter hides it.
            if (HasAutoPaymentsPermission && HasAutoPaymentsLicense)
            {
                foreach (var autoPaymentType in RemoteObjects.Invoke<IPaymentsUtils, IEnumerable<NORDABEXConstantEntry>>((PaymentsUtilsObject) =>
                    PaymentsUtilsObject.ListAutoPaymentPaymentTypes().OrderBy(o => o.SORT_ORDER)))
                {
                    // CONST_VAL becomes the ID. Later code converts that ID with
                    // ToEnum<AutoPaymentType>, for example to detect REALTIME.
                    this._FormatTypes.Add(new FormatInfo(
                        autoPaymentType.CONST_NAME,
                        string.Empty,
                        PaymentWizardType.AutoPayment,
                        Convert.ToInt32(autoPaymentType.CONST_VAL)));
                }
            }

            // All three views share _FormatTypes but keep independent currency. Only the main
            // view's currency is SelectedFormat.
            _AvailableFormatTypesView = new ListCollectionView(_FormatTypes);
            _AvailableFormatTypesView.CurrentChanged += AvailableFormatTypesView_CurrentChanged;

            _AvailableLockBoxTypesView = new ListCollectionView(_FormatTypes);
            _AvailableAutoPaymentTypesView = new ListCollectionView(_FormatTypes);

            _AvailableLockBoxTypesView.Filter = AvailableLockBoxTypesView_Filter;
            _AvailableAutoPaymentTypesView.Filter = AvailableAutoPaymentTypesView_Filter;

            _AvailableLockBoxTypesView.CurrentChanged += AvailableLockBoxTypesView_CurrentChanged;
            _AvailableAutoPaymentTypesView.CurrentChanged += AvailableAutoPaymentTypesView_CurrentChanged;
            _AvailablePaymentWizardTypesView.Filter = AvailablePaymentWizardTypesView_Filter;

            // Assigned through the property so that the change notification and the Next re-check
            // fire for the restored path.
            SelectedLockBoxFileName = ClientSettingsManager.GetApplicationSettingValue("PaymentImportDataFilePath", AccessManager.UserIDNo);

            // Sets the initial description from the derived wizard type.
            UpdateDescription();
        }

        /// <summary>
        /// Runs whenever the selected format changes. It notifies the properties that derive from
        /// it, then copies the selection into the filtered view of the same type so that list shows
        /// it. The filtered view's handler writes the same item back into SelectedFormat. For
        /// manual entry no filtered view is touched.
        /// </summary>
        private void AvailableFormatTypesView_CurrentChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(() => SelectedFormat);
            this.OnPropertyChanged(() => SelectedBatchNumber);
            this.OnPropertyChanged(() => PaymentWizardType);
            switch (PaymentWizardType)
            {
                case PaymentWizardType.Lockbox:
                    this._AvailableLockBoxTypesView.MoveCurrentTo(SelectedFormat);
                    break;
                case PaymentWizardType.AutoPayment:
                    this._AvailableAutoPaymentTypesView.MoveCurrentTo(SelectedFormat);
                    break;
            }
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Moves the format selection to the first format of the chosen type. For example, choosing
        /// Lockbox with formats A and B selects A. The view filter and CanDoSelectPaymentWizardType
        /// keep types without formats out of reach. A null type clears the format, which makes the
        /// type None.
        /// </summary>
        private void AvailablePaymentWizardTypesView_CurrentChanged(object sender, EventArgs e)
        {
            var Current = this._AvailablePaymentWizardTypesView.CurrentItem as PaymentWizardTypeViewModel;
            if (Current != null)
            {
                SelectedFormat = FormatTypes
                    .Where(o => o.PaymentWizardType == Current.PaymentWizardType).First();
            }
            else
            {
                SelectedFormat = null;
            }
            this.OnPropertyChanged(() => SelectedPaymentWizardType);
            this.OnPropertyChanged(() => SelectedPaymentWizardTypeName);
            UpdateDescription();
        }

        /// <summary>
        /// Shows only wizard types that have at least one format in the unfiltered list.
        /// </summary>
        private bool AvailablePaymentWizardTypesView_Filter(object Item)
        {
            var itemViewModel = Item as PaymentWizardTypeViewModel;
            if (itemViewModel == null)
            {
                return false;
            }
            return HasPaymentWizardTypeItems(itemViewModel.PaymentWizardType);
        }

        /// <summary>
        /// A pick in the lockbox list becomes SelectedFormat, and the main view handler then
        /// refreshes everything that depends on it.
        /// </summary>
        private void AvailableLockBoxTypesView_CurrentChanged(object sender, EventArgs e)
        {
            SelectedFormat = _AvailableLockBoxTypesView.CurrentItem as FormatInfo;
        }

        private bool AvailableLockBoxTypesView_Filter(object Item)
        {
            var formatItem = Item as FormatInfo;
            if (formatItem == null)
            {
                return false;
            }
            return formatItem.PaymentWizardType == PaymentWizardType.Lockbox;
        }

        /// <summary>
        /// A REALTIME auto payment format needs a batch dated today. A previously selected batch
        /// from another day is dropped, which also re-checks Next through the SelectedBatch setter.
        /// </summary>
        private void AvailableAutoPaymentTypesView_CurrentChanged(object sender, EventArgs e)
        {
            SelectedFormat = _AvailableAutoPaymentTypesView.CurrentItem as FormatInfo;

            if (SelectedBatch != null &&
                SelectedFormat.ID.ToEnum<AutoPaymentType>() == AutoPaymentType.REALTIME &&
                SelectedBatch.BatchDate != DateTime.Today)
            {
                SelectedBatch = null;
            }
        }

        /// <summary>
        /// Limits the auto payment list to formats of the AutoPayment wizard type. Items that are
        /// not FormatInfo are hidden.
        /// </summary>
        private bool AvailableAutoPaymentTypesView_Filter(object Item)
        {
            var formatItem = Item as FormatInfo;
            if (formatItem == null)
            {
                return false;
            }              

            return formatItem.PaymentWizardType == PaymentWizardType.AutoPayment;
        }

        /// <summary>
        /// Picks the resource text for the derived wizard type. It is called from the constructor
        /// and whenever the wizard type changes.
        /// </summary>
        private void UpdateDescription()
        {
            switch (PaymentWizardType)
            {
                case PaymentWizardType.ManualPayment:
                    Description = ResourceHolder.GetString("PaymentWizard_Start_Description_Manual");
                    break;
                case PaymentWizardType.Lockbox:
                    Description = ResourceHolder.GetString("PaymentWizard_Start_Description_Lockbox");
                    break;
                case PaymentWizardType.AutoPayment:
                    Description = ResourceHolder.GetString("PaymentWizard_Start_Description_AutoPayment");
                    break;
                case PaymentWizardType.None:
                    Description = ResourceHolder.GetString("PaymentWizard_Start_Description_None");
                    break;
                default:
                    Description = string.Empty;
                    break;
            }
        }

        private readonly DelegateCommand<PaymentWizardTypeViewModel> _SelectPaymentWizardTypeCommand;
        /// <summary>
        /// Guarded by its own can-execute check. Clearing the type then clears the format through
        /// the wizard type handler.
        /// </summary>
        public void DoResetSelectedPaymentWizardType()
        {
            if (!CanDoResetSelectedPaymentWizardType())
            {
                return;
            }

            SelectedPaymentWizardType = null;
        }
        private bool CanDoResetSelectedPaymentWizardType()
        {
            return SelectedPaymentWizardType != null;
        }

        private readonly DelegateCommand _ResetSelectedPaymentWizardTypeCommand;
        /// <summary>
        /// Makes the given item current, which then selects the first matching format through the
        /// wizard type handler.
        /// </summary>
        public void DoSelectPaymentWizardType(PaymentWizardTypeViewModel ItemViewModel)
        {
            if (!CanDoSelectPaymentWizardType(ItemViewModel))
            {
                return;
            }

            SelectedPaymentWizardType = ItemViewModel;
        }
        /// <summary>
        /// The command is enabled only for types that have formats, so the first-format lookup
        /// after selection has something to find.
        /// </summary>
        private bool CanDoSelectPaymentWizardType(PaymentWizardTypeViewModel ItemViewModel)
        {
            return HasPaymentWizardTypeItems(ItemViewModel.PaymentWizardType);
        }

        /// <summary>
        /// Searches the unfiltered list, so the result does not depend on any view filter or on the
        /// current selection.
        /// </summary>
        private bool HasPaymentWizardTypeItems(PaymentWizardType PaymentWizardType)
        {
            return FormatTypes.Any(f => f.PaymentWizardType == PaymentWizardType);
        }

        private readonly DelegateCommand _LookupBatchCommand;
        /// <summary>
        /// Opens the batch management dialog modally, limited to today's batches for a REALTIME
        /// auto payment format. A nonzero BatchID from the dialog means a batch was picked.
        /// Otherwise the current batch is reloaded, so closing the dialog still refreshes its
        /// details; for example, cancelling with batch 42 selected reloads batch 42. With no batch
        /// either way, nothing changes.
        /// </summary>
        public void LookupBatch()
        {
            if (CanLookupBatch())
            {
                using (var batchManagement = new BatchManagement())
                {
                    batchManagement.FormID = (int)UMSActivity.BATCH_MANAGEMENT;
                    batchManagement.StartPosition = FormStartPosition.CenterParent;
                    if (SelectedFormat?.PaymentWizardType == PaymentWizardType.AutoPayment &&
                        SelectedFormat.ID == (int)AutoPaymentType.REALTIME)
                    {
                        batchManagement.BatchFilterDate = DateTime.Today;
                    }
                    batchManagement.ShowDialog(this.Owner);

                    var id = 0;
                    if (batchManagement.BatchID != 0)
                    {
                        id = batchManagement.BatchID;
                    }
                    else if (SelectedBatch != null)
                    {
                        id = SelectedBatch.BatchID;
                    }

                    // Facade and other errors are shown in a message box and the previous
                    // selection is kept.
                    if (id != 0)
                    {
                        try
                        {
                            var batch = BatchInformationViewModel.Create(id);
                            if (batch == null)
                            {
                                MessageBox.Show(Owner, $"Could not retrieve batch details for {batchManagement.BatchNo}", Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            SelectedBatch = batch;
                        }
                        catch (FacadeException fex)
                        {
                            MessageBox.Show(Owner, fex.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.Standard), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
        private bool CanLookupBatch()
        {
            return HasBatchPermission;
        }

        /// <summary>
        /// Reloads the current batch by its ID. It keeps the old batch if the reload returns null
        /// and has no exception handling, so failures from Create reach the caller.
        /// </summary>
        internal void RefreshBatchInformation()
        {
            var selectedBatch = this.SelectedBatch;
            if (selectedBatch == null)
            {
                return;
            }
            var refreshedBatch = BatchInformationViewModel.Create(selectedBatch.BatchID);
            if (refreshedBatch == null)
            {
                return;
            }
            SelectedBatch = refreshedBatch;
        }

        private readonly DelegateCommand _GetLockBoxFileCommand;
        /// <summary>
        /// Opens a file picker in the folder of the current path, or in the user's documents folder
        /// when no path is set. The path changes only when the dialog returns OK.
        /// </summary>
        public void DoFileCommand()
        {
            if (CanDoFileCommand())
            {
                var fileBrowserDialog = new OpenFileDialog();
                fileBrowserDialog.Filter = $"Text Files|*.txt|All Files|*.*";
                if (!String.IsNullOrEmpty(SelectedLockBoxFileName))
                {
                    fileBrowserDialog.FileName = SelectedLockBoxFileName;
                    fileBrowserDialog.InitialDirectory = Path.GetDirectoryName(SelectedLockBoxFileName);
                }
                else
                {
                    fileBrowserDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                if (fileBrowserDialog.ShowDialog(Owner) == DialogResult.OK)
                {
                    SelectedLockBoxFileName = fileBrowserDialog.FileName;
                }
            }
        }
        /// <summary>
        /// The lockbox file command is enabled only by lockbox add permission.
        /// </summary>
        private bool CanDoFileCommand()
        {
            return HasLockboxPermission;
        }

        #region WizardPageModel Members

        /// <summary>
        /// The Next conditions depend on the derived type. Every type needs IsValid, a batch and a
        /// format. Manual entry checks the lockbox permission. Lockbox also needs its license and a
        /// file that exists when this is evaluated. For example, a Lockbox selection with a deleted
        /// file disables Next. None always returns false.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            switch (PaymentWizardType)
            {
                case PaymentWizardType.ManualPayment:
                    return this.IsValid
                        && this.HasLockboxPermission
                        && SelectedBatch != null
                        && SelectedFormat != null;

                case PaymentWizardType.Lockbox:
                    return this.IsValid
                        && this.HasLockboxPermission
                        && this.HasLockboxLicense
                        && SelectedBatch != null
                        && SelectedFormat != null
                        && !string.IsNullOrEmpty(SelectedLockBoxFileName)
                        && File.Exists(SelectedLockBoxFileName);

                case PaymentWizardType.AutoPayment:
                    return this.IsValid
                        && this.HasAutoPaymentsPermission
                        && this.HasAutoPaymentsLicense
                        && SelectedBatch != null
                        && SelectedFormat != null;
            }
            return false;
        }

        /// <summary>
        /// This is the wizard's first page, so moving back and finishing are off. Only cancel is
        /// allowed.
        /// </summary>
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Entering the page going forward clears the wizard type, and through the handlers also
        /// the format and description, so the user chooses again.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
            {
                SelectedPaymentWizardType = null;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {

        }

        /// <summary>
        /// Moving back is always refused here, matching GetCanMoveBackCore.
        /// </summary>
        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// No extra check runs on Next beyond GetCanMoveNextCore.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Maps each wizard type to its next page. When no type applies, the page returns its own
        /// type.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            switch (PaymentWizardType)
            {
                case PaymentWizardType.ManualPayment:
                    return typeof(ImportPaymentsBatchEntryViewModel2);

                case PaymentWizardType.Lockbox:
                    return typeof(ImportPaymentsValidationPageViewModel);

                case PaymentWizardType.AutoPayment:
                    return typeof(ImportPaymentsAutoPaymentLimitOptionsPageViewModel);
            }
            return this.GetType();
        }

        #endregion
    }

    /// <summary>
    /// Wraps a wizard type constant. It parses CONST_VAL once into ID and converts that ID to
    /// PaymentWizardType on each read.
    /// </summary>
    public class PaymentWizardTypeViewModel : NORDABEXConstantEntryViewModel
    {
        private readonly int _ID;
        public int ID
        {
            get { return this._ID; }
        }

        public PaymentWizardType PaymentWizardType
        {
            get { return ID.ToEnum<PaymentWizardType>(); }
        }

        /// <summary>
        /// If CONST_VAL does not parse, TryParse leaves _ID at 0.
        /// </summary>
        public PaymentWizardTypeViewModel(NORDABEXConstantEntry Model) : base(Model)
        {
            int.TryParse(Model.CONST_VAL, out _ID);
        }
    }

    /// <summary>
    /// Immutable description of one selectable format. ID is a lockbox format ID, 0 for manual
    /// entry, or an auto payment type value. ToString returns Name, so lists without a template
    /// show the name.
    /// </summary>
    public class FormatInfo
    {
        private readonly string _Name;
        public string Name { get { return this._Name; } }

        private readonly string _ApplicationType;
        public string ApplicationType { get { return this._ApplicationType; } }

        private readonly PaymentWizardType _PaymentWizardType;
        public PaymentWizardType PaymentWizardType { get { return this._PaymentWizardType; } }

        private readonly int _ID;
        public int ID { get { return this._ID; } }

        public FormatInfo(string Name, string ApplicationType, PaymentWizardType PaymentWizardType, int ID)
        {
            _PaymentWizardType = PaymentWizardType;
            _Name = Name;
            _ApplicationType = ApplicationType;
            _ID = ID;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
