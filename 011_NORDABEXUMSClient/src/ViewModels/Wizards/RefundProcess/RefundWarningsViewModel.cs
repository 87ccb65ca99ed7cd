/*
 * Wraps one refund warning row for a selectable list. Account details are forwarded from
 * RefundWarningsModel, while the row keeps its own selection flag, warning status and chosen
 * process type. The warning status drives a computed icon and tooltip. Setting the process type to
 * TransferBalance opens a modal dialog to pick a target account, stores the chosen customer and
 * location IDs, and falls back to undefined when both stay zero; any other process type clears
 * those IDs. ProcessTypeViewModel supplies combobox entries whose constant value is parsed into a
 * ProcessType.
 */
using System.Drawing;
using System.Windows;
using NORDABEX.UMS.Client.Common.Windows.RefundProcess;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using Resources = NORDABEX.UMS.FWK.UI.Properties.Resources;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.RefundProcess;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// Provides the RefundWarningsModel UI bindings for the RefundProcess
    /// </summary>
    public class RefundWarningsViewModel : ViewModelBase<RefundWarningsModel>
    {
        private bool _IsSelected;

        private ControlEnumerations.ProcessType _ProcessType;
        private WarningStatus _WarningStatus;
        private ModelCollection<ProcessTypeViewModel> _ProcessTypes;
        private int _TransferCustomerID;
        private int _TransferLocationID;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    // The assignment and its notification run inside the scope that DeferUpdate
                    // returns, which is disposed when the block ends.
                    using (DeferUpdate())
                    {
                        _IsSelected = value;
                        OnPropertyChanged(() => IsSelected);
                    }
                }
            }
        }
        public int CustomerID { get { return Model.CustomerID; } }
        public int LocationID { get { return Model.LocationID; } }
        public string AccountNo { get { return Model.AccountNo; } }
        public string LocationNo { get { return Model.LocationNo; } }
        public string CustomerName { get { return Model.CustomerName; } }
        public string UtilityStatus { get { return Model.UtilityStatus; } }
        public decimal CreditAmount { get { return Model.CreditAmount; } }
        public WarningStatus WarningStatus
        {
            get { return _WarningStatus; }
            set
            {
                // WarningImage and WarningToolTipText have no backing fields and are computed from
                // WarningStatus, so they are announced here as changed too.
                if (_WarningStatus != value)
                {
                    _WarningStatus = value;
                    OnPropertyChanged(() => WarningStatus);
                    OnPropertyChanged(() => WarningImage);
                    OnPropertyChanged(() => WarningToolTipText);
                }
            }
        }
        public Image WarningImage
        {
            get
            {
                // The three warning kinds all share the delete_24 icon, so only the tooltip tells
                // them apart. None and any unlisted value show the blank image.
                switch (WarningStatus)
                {
                    case WarningStatus.None: return Resources.blank;
                    case WarningStatus.SameAccountNo: return Resources.delete_24;
                    case WarningStatus.SameCustomer: return Resources.delete_24;
                    case WarningStatus.HasSOC: return Resources.delete_24;
                    default: return Resources.blank;
                }
            }
        }
        public string WarningToolTipText
        {
            get
            {
                switch (WarningStatus)
                {
                    case WarningStatus.SameAccountNo: return "This account number is listed multiple times. Suggest possible balance transfer.";
                    case WarningStatus.SameCustomer: return "This account has matching account information. Suggest possible balance transfer.";
                    case WarningStatus.HasSOC: return "This account has a Service Open Credit. Suggest converting Service Open Credit to Open Credit.";
                    // None and any unlisted value give null, so the row has no tooltip text.
                    default: return null;
                }
            }
        }

        public ControlEnumerations.ProcessType ProcessType
        {
            get { return _ProcessType; }

            set
            {
                // ApplyProcessType runs after the field is stored but before the notification, and
                // it may set ProcessType again. Example: choosing TransferBalance, then cancelling
                // the dialog, sets undefined. That inner set clears the IDs and notifies first,
                // and then the outer notification reports undefined.
                if (_ProcessType != value)
                {
                    _ProcessType = value;
                    ApplyProcessType(value);
                    OnPropertyChanged(() => ProcessType);
                }
            }
        }

        public int TransferCustomerID
        {
            get { return _TransferCustomerID; }

            set
            {
                if (_TransferCustomerID != value)
                {
                    _TransferCustomerID = value;
                    OnPropertyChanged(() => TransferCustomerID);
                }
            }
        }

        public int TransferLocationID
        {
            get { return _TransferLocationID; }

            set
            {
                if (_TransferLocationID != value)
                {
                    _TransferLocationID = value;
                    OnPropertyChanged(() => TransferLocationID);
                }
            }
        }

        public ModelCollection<ProcessTypeViewModel> ProcessTypes
        {
            get { return _ProcessTypes; }
            set
            {
                if (_ProcessTypes != value)
                {
                    _ProcessTypes = value;
                    OnPropertyChanged(() => ProcessTypes);
                }
            }
        }

        /// <summary>
        /// Assigning the field directly skips ApplyProcessType, so constructing a row opens no
        /// dialog. Each row starts as Refund.
        /// </summary>
        public RefundWarningsViewModel(RefundWarningsModel Warning) : base(Warning)
        {
            _ProcessType = ControlEnumerations.ProcessType.Refund;
        }
        private void ApplyProcessType(ControlEnumerations.ProcessType type)
        {
            if (type == ControlEnumerations.ProcessType.TransferBalance)
            {
                // Without an MDI host the method returns early. ProcessType then stays
                // TransferBalance and the transfer IDs are left unchanged.
                ICUSIMDI Mdi = AccessManager.CUSIMDI;
                if (Mdi == null)
                    return;

                // Both the dialog's view model and the window are disposed when their using blocks
                // end, after the dialog has closed.
                using (RefundProcessTransferBalanceViewModel ViewModel = new RefundProcessTransferBalanceViewModel())
                {
                    ViewModel.CustomerID = this.CustomerID;
                    ViewModel.LocationID = this.LocationID;
                    using (RefundProcessTransferBalanceWindow window = new RefundProcessTransferBalanceWindow())
                    {
                        window.ViewModel = ViewModel;
                        window.OwnerForm = Mdi;
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                        // The transfer account list is filled before ShowDialog, which blocks
                        // until the window closes.
                        ViewModel.PopulateTransferAccounts(this.CustomerID, this.LocationID);
                        bool? result = window.ShowDialog();
                        // Only an explicit true result copies the chosen IDs. A false or null
                        // result keeps the current values.
                        if (result != null && ((bool)result) == true)
                        {
                            TransferCustomerID = ViewModel.TransferCustomerID;
                            TransferLocationID = ViewModel.TransferLocationID;
                        }

                        // Reaching TransferBalance means leaving another type, and that cleared
                        // both IDs, so cancelling usually leaves them at 0 and the type reverts to
                        // undefined. The fallback happens only when both IDs are 0; one nonzero ID
                        // keeps TransferBalance.
                        if (TransferCustomerID == 0 && TransferLocationID == 0)
                        {
                            ProcessType = ControlEnumerations.ProcessType.undefined;
                        }
                        // The owner is detached before the window is disposed.
                        window.OwnerForm = null;
                    }
                }
            }
            else
            {
                // Every type other than TransferBalance, including the undefined fallback, resets
                // both transfer IDs to 0.
                TransferCustomerID = 0;
                TransferLocationID = 0;
            }
        }
    }

    /// <summary>
    /// Provides the ProcessTypes Combobox binding items for the RefundProcess
    /// </summary>
    public class ProcessTypeViewModel : NORDABEXConstantEntryViewModel
    {
        public ControlEnumerations.ProcessType ProcessType 
        { 
            get
            {
                int val;
                // CONST_VAL comes from the base entry. Text that int.TryParse rejects, including
                // null, yields undefined. Any integer is cast directly, even one with no matching
                // enum member: "99" gives (ProcessType)99.
                if (!int.TryParse(CONST_VAL, out val))
                    return ControlEnumerations.ProcessType.undefined;

                return (ControlEnumerations.ProcessType)val;
            }
        }

        public ProcessTypeViewModel(NORDABEXConstantEntry entry) : base(entry) { }
    }
}
