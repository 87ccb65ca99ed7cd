/*
 * Backs the printer setup page: it lets the user pick a main, receipt-validation and receipt
 * printer, paper sources for default and bill printing, and several cash-drawer and validation
 * options, all stored per user. The constructor reads every stored value through
 * ClientSettingsManager. It builds a printer list that starts with a blank entry followed by the
 * system printers, selects entries by their saved name, and fills both paper-source lists from the
 * chosen main printer. Each edit raises NotifyStateChange. The OK command writes every value back
 * and asks to close, and the refresh command flags the printer cache for refresh and raises
 * RefreshRequested.
 */
using System;
using System.Collections;

using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.SetupOptions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.SetupOptions;
using NORDABEX.UMS.Shared.Reports;

namespace NORDABEX.UMS.Client.Common.ViewModels.SetupOptions
{
    /// <summary>
    /// ViewModel for 'EditPrinters' - an EditOptions Page.
    /// </summary>
    public class EditPrintersViewModel : FormViewModelBase
    {
        #region Events
        /// <summary>
        /// Raised at the end of SavePrinters, after every setting has been written.
        /// </summary>
        public event EventHandler PrintersSaved;
        /// <summary>
        /// Raised after any user-editable value changes, including a change of paper-source
        /// selection in either list.
        /// </summary>
        public event EventHandler NotifyStateChange;

        /// <summary>
        /// Raised when a user requested that the printer list be refreshed.
        /// </summary>
        public event EventHandler RefreshRequested;
        #endregion Events

        #region Declarations

        #region Setting Declarations

        #region Printer Declarations
        // Win
        private readonly ObservableCollectionFilterConditionsViewModel<PrinterInfoModel> _Win32_Printers;
        /// <summary>
        /// The three selections hold references to items of _Win32_Printers. When no saved name
        /// matches, the constructor points them at the blank entry.
        /// </summary>
        private PrinterInfoModel _SelectedWin32_Printer;
        private PrinterInfoModel _SelectedWin32_ReceiptValPrinter;
        private PrinterInfoModel _SelectedWin32_ReceiptPrinter;
        /// <summary>
        /// Set in the constructor from the session id of the current process.
        /// </summary>
        private int currentSessionID;

        // Fields
        private readonly object RefreshLock = new object();
        private readonly object SelectedDefaultPaperSourceLock = new object();
        private readonly object SelectedBillPaperSourceLock = new object();
        private string _ValidationPrinterProvider = "";
        private string _CashControlCode = "";
        private string _CashDrawerPaymentType = "";
        private string _ReceiptValControlCodes = "";
        private string _PrintersText = "";
        private string _ReceiptValPrintersText = "";
        private string _ReceiptPrintersText = "";
        #endregion Declarations

        #region Default Paper Source Declarations
        /// <summary>
        /// Rebuilt by SetPaperSources each time the main printer changes. Each item wraps a Setting
        /// named "DefaultPaperSource".
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<SettingViewModel> _DefaultPaperSources;
        /// <summary>
        /// The chosen default paper source. Its Value is what SavePrinters stores, and
        /// SetPaperSources uses it to keep the choice when the list is rebuilt.
        /// </summary>
        private SettingViewModel _SelectedDefaultPaperSource;

        /// <summary>
        /// Built the same way as _DefaultPaperSources from the same paper-source names, with
        /// settings named "BillPaperSource".
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<SettingViewModel> _BillPaperSources;
        private SettingViewModel _SelectedBillPaperSource;
        #endregion Default Paper Source Declarations

        #endregion Setting Declarations

        private bool _PrintReceiptValidation;
        // State Members
        private int _IsRefreshing;
        /// <summary>
        /// Read by IsOKing as a flag that is on when above zero.
        /// </summary>
        private int _IsOKing;

        // Commands
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _RefreshPrinterListCommand;

        /// <summary>
        /// Stored as the "SolteraUseCardPresentHPF" setting.
        /// </summary>
        private bool _useSolteraCardPresentHostedForm;
        /// <summary>
        /// Loaded from and saved to the "ReceiptValPrinterNameOverride" setting. It is saved
        /// alongside the selected receipt-validation printer, not instead of it.
        /// </summary>
        private string _receiptValPrinterNameOverride;
        #endregion Declarations

        #region Properties

        #region Printer Settings Properties
        /// <summary>
        /// The blank entry first, then one entry per printer reported by
        /// SharedUtilities.GetPrintersInfo. All three printer selections pick from this single
        /// list.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<PrinterInfoModel> Win32_Printers
        {
            get { return _Win32_Printers; }
        }

        /// <summary>
        /// The main printer. Besides notifying, a change rebuilds both paper-source lists for the
        /// new printer.
        /// </summary>
        public PrinterInfoModel SelectedWin32_Printer
        {
            get { return _SelectedWin32_Printer; }
            set
            {
                if (_SelectedWin32_Printer != value)
                {
                    _SelectedWin32_Printer = value;
                    OnPropertyChanged(() => SelectedWin32_Printer);
                    this.RaiseEvent(NotifyStateChange);
                    // Runs after the new printer is stored because SetPaperSources reads
                    // _SelectedWin32_Printer.PrinterName. For example, switching from a printer
                    // offering "Tray 2" to one offering only "" and "Tray 1" drops the default
                    // selection to the "" entry.
                    SetPaperSources();
                }
            }
        }

        /// <summary>
        /// Receipt-validation printer. It is persisted by its SavedPrinterName and does not touch
        /// the paper-source lists.
        /// </summary>
        public PrinterInfoModel SelectedWin32_ReceiptValPrinter
        {
            get
            {
                return _SelectedWin32_ReceiptValPrinter;
            }
            set
            {
                if (_SelectedWin32_ReceiptValPrinter != value)
                {
                    _SelectedWin32_ReceiptValPrinter = value;
                    OnPropertyChanged(() => SelectedWin32_ReceiptValPrinter);
                    this.RaiseEvent(NotifyStateChange);
                }
            }
        }

        public string ReceiptValPrinterNameOverride
        {
            get
            {
                return _receiptValPrinterNameOverride;
            }

            set
            {
                if (_receiptValPrinterNameOverride != value)
                {
                    _receiptValPrinterNameOverride = value;
                    OnPropertyChanged(() => ReceiptValPrinterNameOverride);
                    this.RaiseEvent(NotifyStateChange);
                }
            }
        }

        /// <summary>
        /// Receipt printer. Like the validation printer, it is saved by SavedPrinterName and has no
        /// paper-source side effects.
        /// </summary>
        public PrinterInfoModel SelectedWin32_ReceiptPrinter
        {
            get
            {
                return _SelectedWin32_ReceiptPrinter;
            }
            set
            {
                if (_SelectedWin32_ReceiptPrinter != value)
                {
                    _SelectedWin32_ReceiptPrinter = value;
                    OnPropertyChanged(() => SelectedWin32_ReceiptPrinter);
                    this.RaiseEvent(NotifyStateChange);
                }
            }
        }

        /// <summary>
        /// Holds the Setting loaded for "Printer" in the constructor. SavePrinters writes the
        /// printer name by key and does not go through this object.
        /// </summary>
        public Setting PrinterSetting { get; set; }
        #endregion Printer Settings Properties

        #region Default Paper Source Setting Properties
        public ObservableCollectionFilterConditionsViewModel<SettingViewModel> DefaultPaperSources { get { return _DefaultPaperSources; } }

        /// <summary>
        /// When the value differs, the setter stores it and passes it to
        /// DetachSelectedDefaultPaperSource and AttachSelectedDefaultPaperSource. Both only reject
        /// null, and they are called only for non-null values, so a null value is stored with
        /// notification alone.
        /// </summary>
        public SettingViewModel SelectedDefaultPaperSource
        {
            get
            {
                return _SelectedDefaultPaperSource;
            }
            set
            {
                if (_SelectedDefaultPaperSource == value)
                {
                    return;
                }

                _SelectedDefaultPaperSource = value;
                lock (SelectedDefaultPaperSource)
                {
                    // Remove Last Event
                    if (_SelectedDefaultPaperSource != null)
                    {
                        DetachSelectedDefaultPaperSource(_SelectedDefaultPaperSource);
                    }
                    _SelectedDefaultPaperSource = value;

                    // Add Next Event
                    if (_SelectedDefaultPaperSource != null)
                    {
                        AttachSelectedDefaultPaperSource(_SelectedDefaultPaperSource);
                    }

                    OnPropertyChanged(() => SelectedDefaultPaperSource);
                }
            }
        }

        public Setting DefaultPaperSourceSetting { get; set; }
        #endregion Default Paper Source Setting Properties

        #region Bill Paper Source Setting Properties
        public ObservableCollectionFilterConditionsViewModel<SettingViewModel> BillPaperSources { get { return _BillPaperSources; } }

        /// <summary>
        /// Same sequence as SelectedDefaultPaperSource, using the bill Detach and Attach helpers.
        /// </summary>
        public SettingViewModel SelectedBillPaperSource
        {
            get
            {
                return _SelectedBillPaperSource;
            }
            set
            {
                if (_SelectedBillPaperSource == value)
                {
                    return;
                }

                _SelectedBillPaperSource = value;
                lock (SelectedBillPaperSource)
                {
                    // Remove Last Event
                    if (_SelectedBillPaperSource != null)
                    {
                        DetachSelectedBillPaperSource(_SelectedBillPaperSource);
                    }
                    _SelectedBillPaperSource = value;

                    // Add Next Event
                    if (_SelectedBillPaperSource != null)
                    {
                        AttachSelectedBillPaperSource(_SelectedBillPaperSource);
                    }

                    OnPropertyChanged(() => SelectedBillPaperSource);
                }
            }
        }

        public Setting BillPaperSourceSetting { get; set; }
        #endregion Bill Paper Source Setting Properties

        #region Printer Settings Properties
        public Setting ReceiptValPrinterSetting { get; set; }
        public Setting ReceiptPrinterSetting { get; set; }

        /// <summary>
        /// Loaded trimmed in the constructor and saved as-is under "ValidationPrinterProvider".
        /// Like the other string options, it raises NotifyStateChange only on an actual change.
        /// </summary>
        public string ValidationPrinterProvider
        {
            get
            {
                return _ValidationPrinterProvider;
            }
            set
            {
                if (_ValidationPrinterProvider == value)
                {
                    return;
                }

                _ValidationPrinterProvider = value;
                OnPropertyChanged(() => ValidationPrinterProvider);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        public string CashControlCode
        {
            get
            {
                return _CashControlCode;
            }
            set
            {
                if (_CashControlCode == value)
                {
                    return;
                }

                _CashControlCode = value;
                OnPropertyChanged(() => CashControlCode);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        public string CashDrawerPaymentType
        {
            get
            {
                return _CashDrawerPaymentType;
            }
            set
            {
                if (_CashDrawerPaymentType == value)
                {
                    return;
                }

                _CashDrawerPaymentType = value;
                OnPropertyChanged(() => CashDrawerPaymentType);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        /// <summary>
        /// Stored under "ReceiptValControlCodes" and loaded trimmed like the cash options.
        /// </summary>
        public string ReceiptValControlCodes
        {
            get
            {
                return _ReceiptValControlCodes;
            }
            set
            {
                if (_ReceiptValControlCodes == value)
                {
                    return;
                }

                _ReceiptValControlCodes = value;
                OnPropertyChanged(() => ReceiptValControlCodes);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        /// <summary>
        /// Saved as bool.ToString(), so it is stored as "True" or "False".
        /// </summary>
        public bool PrintReceiptValidation
        {
            get
            {
                return _PrintReceiptValidation;
            }
            set
            {
                if (_PrintReceiptValidation == value)
                {
                    return;
                }

                _PrintReceiptValidation = value;
                OnPropertyChanged(() => PrintReceiptValidation);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        /// <summary>
        /// The getter reads the name from the current printer selection and not from _PrintersText.
        /// The setter stores and notifies. The two receipt variants below follow the same pattern.
        /// </summary>
        public string PrintersText
        {
            get { return SelectedWin32_Printer.PrinterName.ToString(); }
            set
            {
                if (_PrintersText == value)
                {
                    return;
                }

                _PrintersText = value;
                OnPropertyChanged(() => PrintersText);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        public string ReceiptValPrintersText
        {
            get { return SelectedWin32_ReceiptValPrinter.PrinterName.ToString(); }
            set
            {
                if (_ReceiptValPrintersText == value)
                {
                    return;
                }

                _ReceiptValPrintersText = value;
                OnPropertyChanged(() => ReceiptValPrintersText);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        public string ReceiptPrintersText
        {
            get { return SelectedWin32_ReceiptPrinter.PrinterName.ToString(); }
            set
            {
                if (_ReceiptPrintersText == value)
                {
                    return;
                }

                _ReceiptPrintersText = value;
                OnPropertyChanged(() => ReceiptPrintersText);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        #endregion Printer Settings Properties

        #region State
        /// <summary>
        /// Works as a counter rather than a flag: true increments, false decrements, and the getter
        /// reports a count above zero. For example, true, true, false leaves 1, so the property
        /// still reads true. Interlocked keeps the count consistent across threads.
        /// </summary>
        public bool IsRefreshing
        {
            get { return (_IsRefreshing > 0); }
            set
            {
                if (value == true)
                {
                    System.Threading.Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    System.Threading.Interlocked.Decrement(ref _IsRefreshing);
                }

                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// Mirrors SharedUtilities.CachePrinterQuery. The refresh command is enabled only while
        /// this is true.
        /// </summary>
        public bool PrinterListIsCaching
        {
            get { return SharedUtilities.CachePrinterQuery; }
        }

        /// <summary>
        /// The getter reports _IsOKing above zero. The setter raises a change notification for
        /// IsOKing.
        /// </summary>
        public bool IsOKing
        {
            get { return _IsOKing > 0; }
            set
            {
                OnPropertyChanged(() => IsOKing);
            }
        }
        #endregion State

        #region Commands
        public ICommand OKCommand { get { return _OKCommand; } }
        public ICommand RefreshPrinterListCommand { get { return _RefreshPrinterListCommand; } }

        /// <summary>
        /// OnPropertyChanging is raised before the store and OnPropertyChanged after it, the only
        /// property here that raises both.
        /// </summary>
        public bool UseSolteraCardPresentHostedForm
        {
            get
            {
                return _useSolteraCardPresentHostedForm;
            }
            set
            {
                if (_useSolteraCardPresentHostedForm != value)
                {
                    OnPropertyChanging("UseSolteraCardPresentHostedForm");
                    _useSolteraCardPresentHostedForm = value;
                    OnPropertyChanged("UseSolteraCardPresentHostedForm");
                    this.RaiseEvent(NotifyStateChange);
                }
            }
        }
        #endregion Commands
        #endregion Properties

        #region Construction
        /// <summary>
        /// Everything is loaded inside DeferUpdate. Order matters: the stored paper-source
        /// selections and the printer selections must be in place before SetPaperSources runs,
        /// because it reads both.
        /// </summary>
        public EditPrintersViewModel()
        {
            using (DeferUpdate())
            {
                // Get Current SessionID
                currentSessionID = System.Diagnostics.Process.GetCurrentProcess().SessionId;

                // Setup Default Paper Source
                DefaultPaperSourceSetting = new Setting();
                DefaultPaperSourceSetting = ClientSettingsManager.GetApplicationSetting("DefaultPaperSource"
                    , AccessManager.UserIDNo, null);

                // The stored value wrapped as the current selection. SetPaperSources later matches
                // list items against its Value.
                _SelectedDefaultPaperSource = new SettingViewModel(DefaultPaperSourceSetting);

                _DefaultPaperSources = new ObservableCollectionFilterConditionsViewModel<SettingViewModel>();
                // Subscribed before SetPaperSources fills the list, so choosing an item there
                // flows back into SelectedDefaultPaperSource through the handler.
                _DefaultPaperSources.SelectedItemChanged += DefaultPaperSources_SelectedItemChanged;

                // Setup Bill Paper Source
                BillPaperSourceSetting = new Setting();
                BillPaperSourceSetting = ClientSettingsManager.GetApplicationSetting("BillPaperSource"
                    , AccessManager.UserIDNo, null);

                _SelectedBillPaperSource = new SettingViewModel(BillPaperSourceSetting);

                _BillPaperSources = new ObservableCollectionFilterConditionsViewModel<SettingViewModel>();
                _BillPaperSources.SelectedItemChanged += BillPaperSources_SelectedItemChanged;

                // Setup Printer Names
                PrinterSetting = new Setting();
                PrinterSetting = ClientSettingsManager.GetApplicationSetting("Printer", AccessManager.UserIDNo, null);
                // The stored names for the three printer roles are compared against each printer's
                // SavedPrinterName in the loop below.
                String selectedPrinterName = 
                   ClientSettingsManager.GetApplicationSettingValue("Printer", AccessManager.UserIDNo, null);
                String selectedReceiptValPrinterName =
                    ClientSettingsManager.GetApplicationSettingValue("ReceiptValPrinter", AccessManager.UserIDNo, null);
                String selectedReceiptPrinterName =
                  ClientSettingsManager.GetApplicationSettingValue("ReceiptPrinter", AccessManager.UserIDNo, null);
                // Assigned through the property, so it raises notification and NotifyStateChange,
                // unlike the printer selections, which are set through fields.
                ReceiptValPrinterNameOverride = ClientSettingsManager.GetApplicationSettingValue("ReceiptValPrinterNameOverride", AccessManager.UserIDNo, null);

                _Win32_Printers = new ObservableCollectionFilterConditionsViewModel<Shared.Models.SetupOptions.PrinterInfoModel>();

                // The blank entry is added before any system printer, so it heads the list. The
                // fallbacks below find it by its empty PrinterName, and saving it stores an empty
                // name, which matches it again on the next load.
                var printerInfo = new Shared.Models.SetupOptions.PrinterInfoModel() { PrinterName = "", IsDefault = false, PortName = "", PortDesc = "", SavedPrinterName = "" };
                Win32_Printers.AllItems.Add(printerInfo);
               
                // Add the Win32 Printers
                var printers = NORDABEX.UMS.SDK.Common.Utils.SharedUtilities.GetPrintersInfo();
                // Each system printer is copied into a PrinterInfoModel. When several printers
                // share the stored SavedPrinterName, the later one wins because each match
                // overwrites the field.
                foreach (var p in printers)
                {
                    var Info = new Shared.Models.SetupOptions.PrinterInfoModel();

                    Info.PrinterName = p.Name;
                    Info.IsDefault = p.IsDefault;
                    Info.PortName = p.PortName;
                    Info.PortDesc = p.PortDesc;
                    Info.SavedPrinterName = p.SavedPrinterName;

                    // Set the Selected Printer
                    if (Info.SavedPrinterName == selectedPrinterName)
                    {
                        // Fields are assigned instead of the properties, so a match triggers no
                        // notification and no paper-source rebuild. SetPaperSources runs once
                        // after the loop.
                        _SelectedWin32_Printer = Info;
                    }

                    // Set the Selected Receipt Val Printer
                    if (Info.SavedPrinterName == selectedReceiptValPrinterName)
                    {
                        _SelectedWin32_ReceiptValPrinter = Info;
                    }

                    // Set the Selected Receipt Printer
                    if (Info.SavedPrinterName == selectedReceiptPrinterName)
                    {
                        _SelectedWin32_ReceiptPrinter = Info;
                    }


                    // The blank entry was added directly to AllItems, while each system printer is
                    // added through InvokeExpression.
                    InvokeExpression(new System.Windows.Forms.MethodInvoker(() => Win32_Printers.AllItems.Add(Info)));
                }

                // If SelectedPrinter is Still Null, Default to the Master
                if (_SelectedWin32_Printer == null)
                {
                    // With no stored match, the selection falls back to the blank entry. This
                    // keeps _SelectedWin32_Printer non-null for SetPaperSources, as long as the
                    // blank entry is still in the list.
                    _SelectedWin32_Printer = _Win32_Printers.AllItems.Where(o => o.PrinterName == "").FirstOrDefault();
                }

                // If SelectedReceiptValPrinter is Still Null, Default to the Master
                if (_SelectedWin32_ReceiptValPrinter == null)
                {
                    _SelectedWin32_ReceiptValPrinter = _Win32_Printers.AllItems.Where(o => o.PrinterName == "").FirstOrDefault();
                }

                // If SelectedReceiptPrinter is Still Null, Default to the Master
                if (_SelectedWin32_ReceiptPrinter == null)
                {
                    _SelectedWin32_ReceiptPrinter = _Win32_Printers.AllItems.Where(o => o.PrinterName == "").FirstOrDefault();
                }

                // Setup Paper Sources Loading
                SetPaperSources();

                // Get Validation Printer Provider
                ValidationPrinterProvider =
                    ClientSettingsManager.GetApplicationSettingValue("ValidationPrinterProvider", AccessManager.UserIDNo)
                    .TrimEx();

                // Get the Cash Control Code
                CashControlCode =
                    ClientSettingsManager.GetApplicationSettingValue("CashControlCode", AccessManager.UserIDNo)
                    .TrimEx();

                // Get the Cash Drawer Payment Type
                CashDrawerPaymentType =
                    ClientSettingsManager.GetApplicationSettingValue("CashDrawerPaymentType", AccessManager.UserIDNo)
                    .TrimEx();

                // Get the Receipt Validation Control Codes
                ReceiptValControlCodes =
                    ClientSettingsManager.GetApplicationSettingValue("ReceiptValControlCodes", AccessManager.UserIDNo)
                    .TrimEx();

                // Get the Print Receipt Validation Check
                PrintReceiptValidation = ClientSettingsManager.Instance.GetPrintReceiptValidation(AccessManager.UserIDNo);

                // Determine if the CardPresentHPF Checkbox is Checked
                UseSolteraCardPresentHostedForm = ClientSettingsManager.Instance.GetBoolean(AccessManager.UserIDNo,
                    "SolteraUseCardPresentHPF", true);

                // Commands are created last. CanDoOKCommand and CanDoRefreshPrinterList read state
                // that the steps above have set up.
                _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
                _RefreshPrinterListCommand = new DelegateCommand(DoRefreshPrinterList, CanDoRefreshPrinterList);
                
            }
        }

        /// <summary>
        /// Rebuilds both paper-source lists for the selected main printer and reselects the
        /// previous choice when the new printer still offers it. It is called once from the
        /// constructor and again on each main-printer change.
        /// </summary>
        private void SetPaperSources()
        {
            // Get the Standard Paper Source List for the Selected Printer
            var paperSources = GetStandardValues(_SelectedWin32_Printer.PrinterName).Cast<string>();

            // Remove Any Previous DefaultPaperSource Options
            if (_DefaultPaperSources.AllItems.Any())
            {
                _DefaultPaperSources.ClearItems();
            }

            // Remove Any Previous BillPaperSource Options
            if (_BillPaperSources.AllItems.Any())
            {
                _BillPaperSources.ClearItems();
            }
            
            // Add All Valid Papers Sources for the Default and Bill to the Default and Bill Paper Source
            // Respective Lists (AllItems).
            foreach (var s in paperSources)
            {
                var newSetting = new Setting();
                newSetting.Name = "DefaultPaperSource";
                newSetting.Value = s;
                newSetting.User = AccessManager.UserIDNo;

                _DefaultPaperSources.AllItems.Add(new SettingViewModel(newSetting));
            }

            // The value is matched first, then the "" entry. GetStandardValues puts "" first for
            // any valid printer, so the fallback only fails when the list is empty. A null
            // SelectedItem is ignored by the handler, so the earlier SelectedDefaultPaperSource is
            // kept and later saved.
            _DefaultPaperSources.SelectedItem = _DefaultPaperSources.AllItems.Where(o => o.Value == _SelectedDefaultPaperSource.Value).FirstOrDefault();
            if (_DefaultPaperSources.SelectedItem == null)
            {
                _DefaultPaperSources.SelectedItem = _DefaultPaperSources.AllItems.Where(o => o.Value == "").FirstOrDefault();
            }

            // The same names fill the bill list. A default and a bill setting for the same source
            // are separate objects, so the two selections stay independent.
            foreach (var s in paperSources)
            {
                var newSetting = new Setting();
                newSetting.Name = "BillPaperSource";
                newSetting.Value = s;
                newSetting.User = AccessManager.UserIDNo;

                _BillPaperSources.AllItems.Add(new SettingViewModel(newSetting));
            }

            _BillPaperSources.SelectedItem = _BillPaperSources.AllItems.Where(o => o.Value == _SelectedBillPaperSource.Value).FirstOrDefault();
            if(_BillPaperSources.SelectedItem == null)
            {
                _BillPaperSources.SelectedItem = _BillPaperSources.AllItems.Where(o => o.Value == "").FirstOrDefault();
            }
        }

        /// <summary>
        /// Copies the list's choice into SelectedDefaultPaperSource, wrapping the item's Model in a
        /// new SettingViewModel. A null selection, as after an empty rebuild, leaves the current
        /// value unchanged and raises no event.
        /// </summary>
        private void DefaultPaperSources_SelectedItemChanged(object sender, EventArgs e)
        {
            if (DefaultPaperSources.SelectedItem != null)
            {
                SelectedDefaultPaperSource = new SettingViewModel(DefaultPaperSources.SelectedItem.Model);
                this.RaiseEvent(NotifyStateChange);
            }
        }

        private void BillPaperSources_SelectedItemChanged(object sender, EventArgs e)
        {
            if (BillPaperSources.SelectedItem != null)
            {
                SelectedBillPaperSource = new SettingViewModel(BillPaperSources.SelectedItem.Model);
                this.RaiseEvent(NotifyStateChange);
            }
        }
        #endregion Construction

        #region Event Handler Registration

        /// <summary>
        /// Assigns event handler(s) to new selected Printer.
        /// </summary>
        /// <param name="Printer">New selected Printer</param>
        private void AttachSelectedPrinter(SettingViewModel Printer)
        {
            if (Printer == null)
            {
                throw new ArgumentNullException("Printer");
            }
        }

        /// <summary>
        /// Removes event handler(s) for last selected Printer.
        /// </summary>
        /// <param name="Printer">Last selected Printer</param>
        private void DetachSelectedPrinter(SettingViewModel Printer)
        {
            if (Printer == null)
            {
                throw new ArgumentNullException("Printer");
            }
        }

        /// <summary>
        /// Assigns event handler(s) to new selected Default Paper Source.
        /// </summary>
        /// <param name="DefaultPaperSource">New selected Default Paper Source</param>
        private void AttachSelectedDefaultPaperSource(SettingViewModel DefaultPaperSource)
        {
            if (DefaultPaperSource == null)
            {
                throw new ArgumentNullException("DefaultPaperSource");
            }
        }

        /// <summary>
        /// Removes event handler(s) for last selected Default Paper Source.
        /// </summary>
        /// <param name="DefaultPaperSource">Last selected Default Paper Source</param>
        private void DetachSelectedDefaultPaperSource(SettingViewModel DefaultPaperSource)
        {
            if (DefaultPaperSource == null)
            {
                throw new ArgumentNullException("DefaultPaperSource");
            }
        }


        /// <summary>
        /// Assigns event handler(s) to new selected Bill Paper Source.
        /// </summary>
        /// <param name="BillPaperSource">New selected Bill Paper Source</param>
        private void AttachSelectedBillPaperSource(SettingViewModel BillPaperSource)
        {
            if (BillPaperSource == null)
            {
                throw new ArgumentNullException("BillPaperSource");
            }
        }

        /// <summary>
        /// Removes event handler(s) for last selected Bill Paper Source.
        /// </summary>
        /// <param name="BillPaperSource">Last selected Bill Paper Source</param>
        private void DetachSelectedBillPaperSource(SettingViewModel BillPaperSource)
        {
            if (BillPaperSource == null)
            {
                throw new ArgumentNullException("BillPaperSource");
            }
        }
        #endregion Event Handler Registration

        #region Printer Setting Methods

        /// <summary>
        /// Assigns event handler(s) to new selected Receipt Validation Printer.
        /// </summary>
        /// <param name="ReceiptValPrinter">New selected Receipt Validation Printer</param>
        private void AttachSelectedReceiptValPrinter(SettingViewModel ReceiptValPrinter)
        {
            if (ReceiptValPrinter == null)
            {
                throw new ArgumentNullException("ReceiptValPrinter");
            }
        }

        /// <summary>
        /// Removes event handler(s) for last selected Receipt Validation Printer.
        /// </summary>
        /// <param name="ReceiptValPrinter">Last selected Receipt Validation Printer</param>
        private void DetachSelectedReceiptValPrinter(SettingViewModel ReceiptValPrinter)
        {
            if (ReceiptValPrinter == null)
            {
                throw new ArgumentNullException("ReceiptValPrinter");
            }
        }

        /// <summary>
        /// Assigns event handler(s) to new selected Receipt Printer.
        /// </summary>
        /// <param name="ReceiptPrinter">New selected Receipt Printer</param>
        private void AttachSelectedReceiptPrinter(SettingViewModel ReceiptPrinter)
        {
            if (ReceiptPrinter == null)
            {
                throw new ArgumentNullException("ReceiptPrinter");
            }
        }

        /// <summary>
        /// Removes event handler(s) for last selected Receipt Printer.
        /// </summary>
        /// <param name="ReceiptPrinter">Last selected Receipt Printer</param>
        private void DetachSelectedReceiptPrinter(SettingViewModel ReceiptPrinter)
        {
            if (ReceiptPrinter == null)
            {
                throw new ArgumentNullException("ReceiptPrinter");
            }
        }
        #endregion Printer Setting Methods

        #region Methods
        /// <summary>
        /// Writes twelve per-user values under their setting keys: the three printers by
        /// SavedPrinterName, the name override, both paper-source Values, the four string options,
        /// and two booleans as text. It then raises PrintersSaved and returns true. It needs all
        /// five selections to be non-null.
        /// </summary>
        public bool SavePrinters()
        {
            string selectedPrinterName = SelectedWin32_Printer.SavedPrinterName;
            string selectedReceiptValPrinterName = SelectedWin32_ReceiptValPrinter.SavedPrinterName;
            string selectedReceiptPrinterName = SelectedWin32_ReceiptPrinter.SavedPrinterName;
            ClientSettingsManager.SetApplicationSettingValue("Printer", AccessManager.UserIDNo, selectedPrinterName);
            ClientSettingsManager.SetApplicationSettingValue("ReceiptValPrinter", AccessManager.UserIDNo, selectedReceiptValPrinterName);
            ClientSettingsManager.SetApplicationSettingValue("ReceiptPrinter", AccessManager.UserIDNo, selectedReceiptPrinterName);
            ClientSettingsManager.SetApplicationSettingValue("ReceiptValPrinterNameOverride", AccessManager.UserIDNo, ReceiptValPrinterNameOverride);
            ClientSettingsManager.SetApplicationSettingValue("DefaultPaperSource", AccessManager.UserIDNo, SelectedDefaultPaperSource.Value);
            ClientSettingsManager.SetApplicationSettingValue("BillPaperSource", AccessManager.UserIDNo, SelectedBillPaperSource.Value);
            ClientSettingsManager.SetApplicationSettingValue("ValidationPrinterProvider", AccessManager.UserIDNo, ValidationPrinterProvider);
            ClientSettingsManager.SetApplicationSettingValue("CashControlCode", AccessManager.UserIDNo, CashControlCode);
            ClientSettingsManager.SetApplicationSettingValue("CashDrawerPaymentType", AccessManager.UserIDNo, CashDrawerPaymentType);
            ClientSettingsManager.SetApplicationSettingValue("ReceiptValControlCodes", AccessManager.UserIDNo, ReceiptValControlCodes);
            ClientSettingsManager.SetApplicationSettingValue("PrintReceiptValidation", AccessManager.UserIDNo,
                PrintReceiptValidation.ToString());
            ClientSettingsManager.SetApplicationSettingValue("SolteraUseCardPresentHPF", 
                AccessManager.UserIDNo, UseSolteraCardPresentHostedForm.ToString());
            this.RaiseEvent(PrintersSaved);
            return true;
        }
        private bool CanDoOKCommand()
        {
            // Disabled while IsOKing reports true.
            return !IsOKing;
        }
        /// <summary>
        /// Saves before RaiseRequestClose(true), so listeners of PrintersSaved run while the form
        /// is still open.
        /// </summary>
        private void DoOKCommand()
        {
            IsOKing = true;
            SavePrinters();
            IsOKing = false;
            RaiseRequestClose(true);
        }

        /// <summary>
        /// Secondary validation so as not to annoy user when printers are not cached.
        /// </summary>
        private bool CanDoRefreshPrinterList()
        {
            // HasChanges comes from the base class. Refreshing is blocked while there are unsaved
            // edits, during OK, and while IsRefreshing is above zero.
            return PrinterListIsCaching
                && !this.HasChanges
                && !IsOKing
                && !IsRefreshing;
        }

        /// <summary>
        /// Shows the informational message first, then sets ForceRefreshPrinterCache and raises
        /// RefreshRequested, leaving the actual reload to listeners.
        /// </summary>
        private void DoRefreshPrinterList()
        {
            try
            {
                MessageBoxEx.Show(OwnerForm,
                    ResourceHolder.GetMessage("EditPrintersViewModel.CacheRefresh"),
                    ResourceHolder.GetString("EditPrintersViewModel.CacheRefresh.Caption"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information,
                    30 * 1000);

                SharedUtilities.ForceRefreshPrinterCache = true;

                this.RaiseEvent(RefreshRequested);
            }
            catch (Exception Ex)
            {
                // Exceptions are published rather than rethrown. If the message box throws, the
                // cache flag is not set and RefreshRequested is not raised.
                global::NORDABEX.UMS.ExceptionManager.Publisher.Publish(Ex);
            }

        }

        /// <summary>
        /// Returns the paper-source names a printer offers, as used by SetPaperSources. A blank
        /// name or a printer that PrinterSettings reports as not valid yields an empty collection.
        /// Otherwise the result is "" followed by the SourceName of every source that is not
        /// Custom. For example, sources Auto Select, Tray 1 and one Custom give "", "Auto Select",
        /// "Tray 1".
        /// </summary>
        public TypeConverter.StandardValuesCollection GetStandardValues(string strPrinter)
        {
            var paperSourceNames = new ArrayList();
            if (string.IsNullOrEmpty(strPrinter.TrimEx()))
            {
                return new TypeConverter.StandardValuesCollection(paperSourceNames);
            }

            var printerSettings = new PrinterSettings();
            printerSettings.PrinterName = strPrinter;
            if (!printerSettings.IsValid)
            {
                return new TypeConverter.StandardValuesCollection(paperSourceNames);
            }

            // The leading empty string is the "no specific source" choice. SetPaperSources falls
            // back to it when the previous value is not offered.
            paperSourceNames.Add(string.Empty);
            foreach (PaperSource paperSource in printerSettings.PaperSources)
            {
                if (paperSource.Kind != PaperSourceKind.Custom)
                {
                    paperSourceNames.Add(paperSource.SourceName);
                }
            }

            return new TypeConverter.StandardValuesCollection(paperSourceNames);
        }
        #endregion
    }
}
