/*
 * Gathers the settings for an auto-payment draft run: the ACH definition, the customer groups to
 * include, the date range, the export path, and whether an existing file may be overwritten. ACH
 * definitions and customer groups are loaded from remote services in the constructor. The batch
 * and limit options are read on demand through the limit options page before this one. Field
 * errors come from the IDataErrorInfo indexer, which stays silent until a Next attempt sets
 * IsValidated. That attempt also asks before overwriting an existing file. Leaving forward clears
 * the flag again. The export path is loaded from client settings at construction and written back
 * on deactivation with MoveDirection.None.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.ACH;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;
using LimitOptions = NORDABEX.UMS.FWK.UI.ControlEnumerations.LimitOptions;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    using Utils = NORDABEX.UMS.Client.Utils;

    /// <summary>
    /// Draft setup page; the suppression only relaxes field-ordering style rules for the class
    /// below.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:ReadonlyFieldsMustAppearBeforeNonReadonlyFields", Justification = "Consider refactoring.")]

    public class ImportPaymentsAutoPaymentSetupDraftPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// ACH definitions ordered by ACHID. The view over them tracks the selected ACH as its
        /// current item.
        /// </summary>
        private readonly ObservableCollection<ACHViewModel> _AvailableACHs;
        private readonly ListCollectionView _AvailableACHsView;

        /// <summary>
        /// Customer groups ordered by SORT_ORDER, all selected at first. The view over them gives
        /// bindings and the validator a column name to target.
        /// </summary>
        private readonly ObservableCollection<CustomerToIncludeInfo> _AvailableCustomersToInclude;
        private readonly ListCollectionView _AvailableCustomersToIncludeView;

        private DateTime _FromDate;
        private DateTime _ToDate;
        /// <summary>
        /// Gate for the error indexer; while false, every column reports no error.
        /// </summary>
        private bool _IsValidated;
        private string _ACHExportPath;

        private readonly DelegateCommand _ACHExportPathCommand;

        public ICommand ACHExportPathCommand
        {
            get { return _ACHExportPathCommand; }
        }

        public ImportPaymentsAutoPaymentLimitOptionsPageViewModel PreviousViewModel
        {
            // Null when the previous page is not the limit options page; SelectedBatch checks for
            // that and returns null.
            get { return base.PreviousViewModel as ImportPaymentsAutoPaymentLimitOptionsPageViewModel; }
        }

        public BatchInformationViewModel SelectedBatch
        {
            get
            {
                if (PreviousViewModel == null)
                {
                    return null;
                }

                return PreviousViewModel.SelectedBatch;
            }
        }

        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get
            {
                if (PreviousViewModel == null)
                {
                    return null;
                }

                return PreviousViewModel.BaseLimitOptionsViewModel;
            }
        }

        #region Available ACHs

        public IEnumerable<ACHViewModel> AvailableACHs
        {
            get { return _AvailableACHs; }
        }

        public ICollectionView AvailableACHsView
        {
            get { return _AvailableACHsView; }
        }

        public ACHViewModel SelectedACH
        {
            // The selection is the view's current item; setting it moves the current position,
            // which raises the notifications in AvailableACHsView_CurrentChanged.
            get { return AvailableACHsView.CurrentItem as ACHViewModel; }
            set { AvailableACHsView.MoveCurrentTo(value); }
        }

        public ACHTypeType SelectedACHType
        {
            get
            {
                var ACH = SelectedACH;

                // None stands for "no ACH selected", which disables the export-path command and
                // skips the path checks in the indexer.
                return ACH == null ? ACHTypeType.None : ACH.ACHType.ACHTypeType;
            }
        }

        public bool HasSelectedACHType
        {
            get { return SelectedACHType != ACHTypeType.None; }
        }

        public bool IsACHTypeNACHA
        {
            get { return SelectedACHType == ACHTypeType.NACHA; }
        }

        #endregion  

        #region Available Customers to include

        public IEnumerable<CustomerToIncludeInfo> AvailableCustomersToInclude
        {
            get { return _AvailableCustomersToInclude; }
        }

        public ICollectionView AvailableCustomersToIncludeView
        {
            get { return _AvailableCustomersToIncludeView; }
        }

        public IEnumerable<CustomerToIncludeInfo> SelectedCustomersToInclude
        {
            // Re-evaluated on each read, so it always reflects the current checkboxes; the
            // validator counts it.
            get { return AvailableCustomersToInclude.Where(c => c.IsSelected); }
        }

        #endregion
        #region ACH Export Path

        private string SavedExportPath
        {
            get
            {
                // Backed by the client settings singleton, so the last path used is offered again
                // the next time the page is built.
                return ClientSettingsManager.Instance.ACHExportDataFilePath;
            }
            set
            {
                ClientSettingsManager.Instance.ACHExportDataFilePath = value;
            }
        }

        #endregion

        public DateTime FromDate
        {
            get { return _FromDate; }
            set
            {
                if (_FromDate != value)
                {
                    _FromDate = value;

                    // Both dates are notified from either setter so that the range error shown on
                    // both fields is re-evaluated together.
                    OnPropertyChanged(() => FromDate);
                    OnPropertyChanged(() => ToDate);
                }
            }
        }

        public DateTime ToDate
        {
            get { return _ToDate; }
            set
            {
                if (_ToDate != value)
                {
                    _ToDate = value;

                    OnPropertyChanged(() => FromDate);
                    OnPropertyChanged(() => ToDate);
                }
            }
        }

        /// <summary>
        /// Marked as required through NordabexRequired under the label "ACH output path".
        /// </summary>
        [NordabexRequired("ACH output path")]
        public string ACHExportPath
        {
            get { return _ACHExportPath; }

            set
            {
                if (_ACHExportPath != value)
                {
                    _ACHExportPath = value;

                    OnPropertyChanged(() => ACHExportPath);

                    // A new path clears any earlier consent to overwrite, so ValidateMoveNextCore
                    // asks again about the new file.
                    OverwriteFile = false;

                }
            }
        }

        public string ACHExportPathLabel
        {
            get
            {
                // Label text depends on the ACH format: a file name for NACHA, a path for NPS, and
                // a generic file name otherwise.
                switch (SelectedACHType)
                {
                    case ACHTypeType.NACHA:
                        return ResourceHolder.GetString("ltgACHExportFileName");

                    case ACHTypeType.NPS:
                        return ResourceHolder.GetString("ltgNPSExportPath");

                    default:
                        return ResourceHolder.GetString("ltgExportFileName");
                }
            }
        }

        private bool multipleLimits;
        public bool MultipleLimits
        {
            get { return multipleLimits; }
            set
            {
                if (multipleLimits != value)
                {
                    this.OnPropertyChanging(() => MultipleLimits);
                    multipleLimits = value;
                    this.OnPropertyChanged(() => MultipleLimits);
                }
            }
        }

        private bool overwriteFile;
        public bool OverwriteFile
        {
            get { return overwriteFile; }
            set
            {
                if (overwriteFile != value)
                {
                    this.OnPropertyChanging(() => OverwriteFile);
                    overwriteFile = value;
                    this.OnPropertyChanged(() => OverwriteFile);
                }
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Returns nothing until IsValidated is true. It then appends this page's checks to the
        /// base message for the column. An empty column name runs every check, so the whole-object
        /// error lists all problems.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidated)
                {
                    return string.Empty;
                }

                var message = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName == "ToDate" || columnName == "FromDate")
                {
                    // Equal dates are allowed; only FromDate later than ToDate, for example by one
                    // day, is reported on both date columns.
                    if (FromDate > ToDate)
                    {
                        message.Append(CustomMessage.Get(Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.fm_invalid_date_range), new[] { "To date", "from date" }));
                    }
                }

                if (string.IsNullOrEmpty(columnName) || columnName == "AvailableCustomersToIncludeView")
                {
                    // Reported when every customer group is unchecked, because the selected list
                    // is then empty.
                    if (SelectedCustomersToInclude.Count() == 0)
                    {
                        message.Append(Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ImportPaymentsCustomersNotSelect));
                    }
                }

                if (string.IsNullOrEmpty(columnName) || columnName == "ACHExportPath")
                {
                    var achType = SelectedACHType;

                    switch (achType)
                    {
                        case ACHTypeType.NACHA:
                            // NACHA needs a file: an existing folder given without an extension,
                            // such as a plain directory path, is rejected, while a new path
                            // without an extension passes.
                            if (string.IsNullOrEmpty(System.IO.Path.GetExtension(ACHExportPath)) && Directory.Exists(ACHExportPath))
                            {
                                message.Append(CustomMessage.Get(Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.va_invalid_field_file_path), new[] { ACHExportPath }));
                            }
                            break;

                        case ACHTypeType.NPS:
                            // NPS needs a directory: any path with an extension, such as
                            // "out.txt", is rejected.
                            if (!string.IsNullOrEmpty(System.IO.Path.GetExtension(ACHExportPath)))
                            {
                                message.Append(CustomMessage.Get(Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.va_invalid_field_nps_output_directory), new[] { ACHExportPath }));
                            }
                            break;
                    }
                }

                return message.ToString();
            }
        }
        #endregion

        public bool IsValidated
        {
            get { return _IsValidated; }
            // Notifies all properties on change so that bindings query the indexer again and show
            // or hide errors together.
            private set
            {
                if (_IsValidated != value)
                {
                    _IsValidated = value;

                    NotifyAllPropertiesChanged();
                }
            }
        }
        /// <summary>
        /// Starts at 0. The dates are reset from the batch only when the selected batch ID differs
        /// from this value, so edits survive a return with the same batch.
        /// </summary>
        private int LastBatchID { get; set; }

        #region OverrideSecCode

        private bool _overrideSecCode;
        public bool OverrideSecCode
        {
            get { return _overrideSecCode; }
            set
            {
                if (_overrideSecCode != value)
                {
                    this.OnPropertyChanging(() => OverrideSecCode);
                    _overrideSecCode = value;
                    this.OnPropertyChanged(() => OverrideSecCode);
                }
            }
        }

        private ESecCode _OverridingSecCode;
        public ESecCode OverridingSecCode
        {
            get { return _OverridingSecCode; }
            set
            {
                if (_OverridingSecCode != value)
                {
                    this.OnPropertyChanging(() => OverridingSecCode);
                    _OverridingSecCode = value;
                    this.OnPropertyChanged(() => OverridingSecCode);
                }
            }
        }
        #endregion

        public ImportPaymentsAutoPaymentSetupDraftPageViewModel()
        {
            Name = ResourceHolder.GetString("PaymentWizard_AutoPayment_SetupDraft_Title");
			Description = ResourceHolder.GetString("PaymentWizard_AutoPayment_SetupDraft_Description");

            _AvailableACHs = new ObservableCollection<ACHViewModel>();
            // Definitions are fetched for the current company and user and sorted by ACHID before
            // being wrapped.
            foreach (var ACH in RemoteObjects.Invoke<ICompany, IOrderedEnumerable<ACH>>(m => m.FetchACHDefinitions(AccessManager.CompanyID, AccessManager.UserIDNo).OrderBy(o => o.ACHID)))
            {
                _AvailableACHs.Add(new ACHViewModel(ACH));
            }
            _AvailableACHsView = new ListCollectionView(_AvailableACHs);
            // The first ACH becomes current only when there is at least one; otherwise the
            // selection stays null and the ACH type is None.
            if (_AvailableACHs.Count > 0)
            {
                _AvailableACHsView.MoveCurrentToFirst();
            }
            // Subscribed after the initial move, so setting the first ACH during construction
            // raises no notifications.
            _AvailableACHsView.CurrentChanged += AvailableACHsView_CurrentChanged;

            _AvailableCustomersToInclude = new ObservableCollection<CustomerToIncludeInfo>();
            foreach (var NORDABEXConstantEntry in RemoteObjects.Invoke<IPaymentsUtils, IEnumerable<NORDABEXConstantEntry>>(m => m.ListDraftCustomersToInclude().OrderBy(o => o.SORT_ORDER)))
            {
                // Every group starts selected, so the "no customers" error appears only after the
                // user unchecks them all.
                _AvailableCustomersToInclude.Add(new CustomerToIncludeInfo(NORDABEXConstantEntry) { IsSelected = true });
            }
            _AvailableCustomersToIncludeView = new ListCollectionView(_AvailableCustomersToInclude);

            // Both dates start as today and are set through the fields, so construction raises no
            // change notifications.
            _FromDate = DateTime.Today;
            _ToDate = DateTime.Today;

            _ACHExportPathCommand = new DelegateCommand(DoACHExportPathCommand, CanDoACHExportPathCommand);
            overwriteFile = false;
            // The saved settings path becomes the starting path without going through the setter,
            // so OverwriteFile stays false.
            _ACHExportPath = SavedExportPath;

            multipleLimits = false;
        }

        /// <summary>
        /// All properties derived from the selected ACH are re-notified, including ACHExportPath so
        /// its validation runs against the new ACH type.
        /// </summary>
        private void AvailableACHsView_CurrentChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedACH);
            OnPropertyChanged(() => SelectedACHType);
            OnPropertyChanged(() => HasSelectedACHType);

            OnPropertyChanged(() => ACHExportPathLabel);
            OnPropertyChanged(() => ACHExportPath);

            OnPropertyChanged(() => IsACHTypeNACHA);
        }

        private void DoACHExportPathCommand()
        {
            // Checked again here because the command can be run directly as well as through the
            // bound command.
            if (!CanDoACHExportPathCommand())
            {
                return;
            }

            var ACHExportPath = ImportPaymentsHelper.GetACHDestination(SelectedACHType, this.ACHExportPath);

            // A null or empty result from the helper leaves the current path unchanged.
            if (!string.IsNullOrEmpty(ACHExportPath))
            {
                this.ACHExportPath = ACHExportPath;
            }
        }

        private bool CanDoACHExportPathCommand()
        {
            // Enabled only when an ACH is selected and its type is not None.
            return HasSelectedACHType;
        }

        #region WizardPageViewModel Members

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    // Make sure the dates get set when a new batch is selected
                    if (SelectedBatch != null && SelectedBatch.BatchID != LastBatchID)
                    {
                        // For example, a batch dated the 15th gives ToDate the 15th and FromDate
                        // the 15th of the month before.
                        ToDate = SelectedBatch.BatchDate;
                        FromDate = SelectedBatch.BatchDate.AddMonths(-1);
                        LastBatchID = SelectedBatch.BatchID;
                    }

                    RaiseBatchEvents();

                    // When communities were chosen on the limit options page, the ACH whose
                    // PropertyID matches the first community's ID is preselected.
                    if (BaseLimitOptions.SelectedCommunities != null && BaseLimitOptions.SelectedCommunities.Any())
                    {
                        var defaultComm = BaseLimitOptions.SelectedCommunities.First();
                        var defaultCommIndex = _AvailableACHsView.IndexOf(_AvailableACHs.Where(ach => ach.PropertyID == defaultComm.ID).FirstOrDefault());

                        // Only a non-negative index moves the selection, so a community with no
                        // matching ACH leaves the current ACH as it is.
                        if (defaultCommIndex >= 0)
                        {
                            _AvailableACHsView.MoveCurrentToPosition(defaultCommIndex);
                        }
                    }


                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:

                    // The path is saved to client settings only on deactivation with
                    // MoveDirection.None.
                    SavedExportPath = ACHExportPath;

                    break;

                case MoveDirection.Next:
                    // Clearing the flag after moving forward hides errors when the user later
                    // comes back to this page.
                    IsValidated = false;

                    break;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            // Set before IsValid is read, because while the flag is false the indexer reports
            // nothing.
            IsValidated = true;

            if (!IsValid)
            {
                return false;
            }

            // The prompt appears only when the file exists and overwriting has not yet been
            // accepted for this path.
            if (File.Exists(ACHExportPath) && !OverwriteFile)
            {             
                if (ShowMessageBox("The file you wish to create already exists. Would you like to overwrite the file?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Yes records consent, so a later Next with the same path skips the prompt;
                    // editing the path clears it again.
                    OverwriteFile = true;
                    return true;
                }
                else
                {
                    // No keeps the user on the page and asks for a different file name.
                    OverwriteFile = false;
                    ShowMessageBox("Please rename your file and try again.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            } 
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            // Always continues to draft processing, whatever the ACH type.
            return typeof(ImportPaymentsAutoPaymentProcessDraftPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            // Going back returns to the limit options page, which this page reads through
            // PreviousViewModel.
            return typeof(ImportPaymentsAutoPaymentLimitOptionsPageViewModel);
        }

        #endregion

        private void RaiseBatchEvents()
        {
            OnPropertyChanged(() => SelectedBatch);
        }

        private DialogResult ShowMessageBox(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            // Uses the page's Owner window and Name as the parent window and caption of the
            // message box.
            return this.ShowMessageBox(Owner, Message, Name, Buttons, Icon);
        }
        
    }
}
