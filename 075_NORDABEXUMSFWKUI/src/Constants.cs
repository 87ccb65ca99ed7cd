using System;

namespace NORDABEX.UMS.FWK.UI
{
    #region Enumeration Constants

    /// <summary>
    /// Enum to dictate the alignment of MultipleButton Pannels
    /// </summary>
    public enum ButtonAlignment
    {
        Horizontal,
        Vertical,
        // Buttons set in a row, as the forms name the row's placement.
        Left = Horizontal,
        Center = Horizontal,
        Right = Horizontal,
        HORIZONTAL = Horizontal,
        Bottom = Horizontal,
        LowerRight = Horizontal,
        TopRight = Horizontal,
        ButtonRight = Horizontal,
        Middle = Horizontal,
        X = Horizontal,
        Centered = Horizontal,
        BottomRight = Horizontal,
        RowEnd = Horizontal,
        Float = 2,
        // The wizard pages' names for a row of buttons: add/edit/delete set to the left, to the right, centred.
        AddEditDeleteBtnsGoLeft = Horizontal,
        BA_RIGHT = Horizontal,
        CEnter = Horizontal
    }

    /// <summary>
    /// The minimum permission required for the UI element to be accessible/active/visible
    /// </summary>
    public enum AccessPermission
    {
        /// <summary>
        /// Each permission level includes the bits of the one below it (1, 3, 7, 15), so checking
        /// for a lower level with a bitwise AND also succeeds for any higher level.
        /// </summary>
        None = 0,
        View = 1,
        /// <summary>
        /// Rights to pick from a list only; the grids label their edit button as View for it.
        /// </summary>
        ListSelect = 2,
        Add = 3,
        Modify = 7,
        Delete = 15,

        // Further names the forms give these rights; Owner, ViewAddEditDeleteonClosedPeriod, MasterFileOnly and Execute ask
        // for the top level, the most that AccessManager hands out (administrators get it for every activity).
        ADD = Add,
        DELETE = Delete,
        VIEW = View,
        Edit = Modify,
        EDIT = Modify,
        Update = Modify,
        Write = Modify,
        CanEdit = Modify,
        AddViewUpdate = Modify,
        ViewUpdate = Modify,
        View_Edit = Modify,
        View_Add = Add,
        AddSearch = Add,
        Manage = Modify,
        CanDelete = Delete,
        Full = Delete,
        FULL = Delete,
        Admin = Delete,
        Read = View,
        ViewOnly = View,
        ViewDetail = View,
        HasAccess = View,
        NoAccess = None,
        Undefined = None,
        Owner = Delete,
        ViewAddEditDeleteonClosedPeriod = Delete,
        MasterFileOnly = Delete,
        ReadWrite = Modify,
        ReadOnly = View,
        WriteOnly = Add,
        FullControl = Delete,
        EnterNew = Add,
        Insert = Add,
        AdminWithDelete = Delete,
        // The full maintain and read-only rights as the user reports setup names them.
        FULL_MAINTAIN_ACCESS = Delete,
        READ_ONLY_ACCESS = View,
        // The account opt form's names: viewing the opt list is viewing, opting an account in or
        // out of optional billing changes it.
        A_VIEW = View,
        F_OPTIONAL_BILLING = Modify,
        // The stock forms' names: enabled with a message allows adding (a recorded proxy date can
        // no longer be changed), enabled without a message allows changing too.
        EnabledWithMessage = Add,
        EnabledWithoutMessage = Modify,
        // The property form's rate and route buttons: listing, printing and filing is viewing,
        // view-and-add adds, all is the top level.
        ListPrintFile = View,
        // The review transactions screen's right to delete (change) transactions.
        Change = Modify,
        ViewAdd = Add,
        All = Delete,
        // The names the customer control panel's tabs give the same rights: showing or querying is
        // viewing, creating is adding, add-and-edit is modifying, all or full access is the top
        // level; EveryOne and CANNOT_ACCESS ask for (or compare against) no right at all.
        Show = View,
        Query = View,
        rpRead = View,
        CanCreate = Add,
        AddEdit = Modify,
        AllAccess = Delete,
        FullAccess = Delete,
        EveryOne = None,
        CANNOT_ACCESS = None,
        // The payment arrangements tab's names: query with insert is adding, with
        // update modifying, with delete the top level; query, insert and delete without update
        // is a right of its own holding those bits (1, 2 and 8).
        QueryFromInsert = Add,
        QueryFromUpdate = Modify,
        QueryFromDelete = Delete,
        QueryFromInsertFromDelete = 11,
        // The multiple fixed item and consumption rate form's names (as the minimum and consumption
        // rate form checks View and Add in the same places).
        ChiefUpdate = View,
        AspAdd = Add,
        // The proxy voting panel's levels by number: level 1 is viewing, level 7 modifying.
        AccessLevel_1 = View,
        AccessLevel_7 = Modify,
        // The service order's edit right: the second of the levels (View, Add, Modify, Delete).
        PermissionGroup2 = Add,
        /// <summary>
        /// The right to run an action (adjust a bill, transfer a payment, bypass the challenge
        /// questions).
        /// </summary>
        Execute = Delete
    }

    /// <summary>
    /// Enum to dictate the selection mode of Gridview List
    /// </summary>
    public enum GridSelectionMode
    {
        Row,
        Cell,
        // No row is highlighted on click (only Row mode selects the current row).
        None,
        // The row selection as the forms name it.
        FullRow = Row,
        FullRowSelect = Row,
        RowSelect = Row,
        Full = Row,
        Single = Row,
        SingleRow = Row,
        One = Row,
        ROW = Row,
        FullSelect = Row,
        FullSelection = Row,
        RowHeader = Row,
        RowHeaderSelect = Row,
        OnlyClickRow = Row,
        SingleSelect = Row,
        SingleSelection = Row,
        OneToOne = Row,
        SelectionOnCell = Cell,
        CELL = Cell,
        NordabexSelectCell = Cell,
        Individual = Cell,
        ContinuosRows = 3,
        FullRowMultiSelect = 4,
        MultiSimple = 5,
        Multiple = 6,
        NordabexSelectCellOrHeader = 7,
        OnMouseDown = 8,
        RowHeaderCheckBox = 9,
        SelectMouse = 10,
        Read = 11,
        MultipleSelection = 12,
        SingleCell = Cell,
        Select = 13,
        WithCurrentItemUpdate = 14,
        MultiCheck = 15,
        GridRows = Row,
        // The customer control panel: several whole rows selected at once,
        // as the customer UDC grid and the property grids name it.
        ByMultipleRows = FullRowMultiSelect,
        MultiExtended = FullRowMultiSelect,
        // The customer documents grid: rows picked by their check boxes.
        CheckboxChange = MultiCheck,
        // The wizard pages' grids: whole rows selected (jagged highlight or one open page alike),
        // and the services grid whose rows are picked by their check boxes.
        Normal = Row,
        RowSelection = Row,
        FullRowHighlightJagged = Row,
        SingleOpenPageSelection = Row,
        CheckBox = MultiCheck,
        // The customer arrangement wizard's spelling of the row selection.
        Row_Selection = Row,
        // The adjustment lines grid (EditAdjustment): its amounts are edited cell by cell, no row
        // is highlighted.
        FullColumn = Cell
    }

    /// <summary>
    /// The data type to use for the NordabexInputControl
    /// </summary>
    public enum DataType
    {
        String,
        Integer,
        Decimal,
        Currency,
        Date,
        Percentage,
        Compare,

        // Second names the forms use for the types above; BASE_RATE is a type of its own.
        CURRENCY = Currency,
        DECIMAL = Decimal,
        CurrencyValue = Currency,
        DecimalValue = Decimal,
        Double = Decimal,
        Number = Decimal,
        Int = Integer,
        Int32 = Integer,
        IntegerValue = Integer,
        // The multiple fixed item and consumption rate form's decimal fields.
        float_ = Decimal,
        BASE_RATE = 7
    }

    public enum FormMode 
    { 
        NoMode, 
        Add, 
        Edit, 
        Delete, 
        View, 
        Clone,
        Lock,
        EditSave,
        /// <summary>
        /// A form whose mode was never set (the zero value, same as NoMode).
        /// </summary>
        Undefined = NoMode,

        // Second names the forms use for the modes above; PopUpRead, LOAD_OBJECT_MODE, Save and Print are modes of their own.
        Insert = Add,
        ADD = Add,
        ADD_OBJECT_MODE = Add,
        Update = Edit,
        U = Edit,
        EDIT = Edit,
        EditMode = Edit,
        VIEW = View,
        ViewMode = View,
        READ = View,
        PopUpRead = 8,
        LOAD_OBJECT_MODE = 9,
        Save = 10,
        AddNew = Add,
        New = Add,
        CreateMode = Add,
        STATE_ADD = Add,
        Modify = Edit,
        Amend = Edit,
        UpdateMode = Edit,
        ReadOnly = View,
        STATE_VIEW = View,
        MODE_VIEW = View,
        STATE_NONE = NoMode,
        Normal = NoMode,
        Print = 11,
        AddMode = Add,
        ChangeMode = Edit,
        Display = View,
        ViewOnly = View,
        Default = NoMode,
        NewEntry = Add,
        NewRecord = Add,
        EditEntry = Edit,
        // The control panels' caption mode: their captions take the first title, as in View.
        ControlPanel = View,
        // The customer and owner tabs' address and auto-pay pages at rest: inquiry,
        // the record shown as in View.
        INQ = View,
        Continuous = View,
        // The setup lists' caption mode (TesterMaintenance): their captions take the first title, as in View.
        List = View
    }

    public enum FileMode
    {
        Open,
        Save,
        FolderBrowser,
        // The property form's logo picker loads an existing image.
        Load = Open
    }

    public enum PrintScreenOptions
    {
        None,
        PrintToPrinter,
        CopyToClipBoard,
        SaveToFile
    }

    public enum ShowWindowStyle
    {
        None,
        ModalDialog,
        NonModalSingleton,
        NonModalMultipleInstance,

        // Names the forms show themselves with: a single instance (or a normal window) is the non-modal singleton.
        SingleFormInstance = NonModalSingleton,
        // The main window names the same styles Modal, NonModal and MultipleInstanceNonModal; a dialog is modal, a windowed or defined form the singleton.
        Modal = ModalDialog,
        Dialog = ModalDialog,
        ModalForm = ModalDialog,
        NonModal = NonModalSingleton,
        Windowed = NonModalSingleton,
        DefinedDialog = NonModalSingleton,
        MultipleInstanceNonModal = NonModalMultipleInstance,
        Normal = NonModalSingleton,
        // The setup lists show as an activated (maximized) child of the main window: the singleton.
        MdiChild = NonModalSingleton,
        MDIChild = NonModalSingleton,
        WindowActive = NonModalSingleton,
        SINGLETON_ACTIVATE = NonModalSingleton,
        Maximized = NonModalSingleton,
        ShowMaximized = NonModalSingleton,
        MAXIMIZED = NonModalSingleton,
        // The event pop-up shows once per event (its subject names it), as the singleton.
        OnlyFocusOnTheActiveForm = NonModalSingleton,
        // A setup list shown as a child of the main window, activated when already open: the singleton.
        Parented = NonModalSingleton,
        ActivateIfAlreadyOpenedOrCreateNewInstance = NonModalSingleton,
        // The account wizard opens payment entry as a page beside it (not modal): the singleton.
        Page = NonModalSingleton,
        // The new payment screen's names: a child of the main window (the singleton), and a dialog.
        ShowMDIChild = NonModalSingleton,
        ShowDialog = ModalDialog
    }

    /// <summary>
    /// Validation Expressions
    /// </summary>
    public enum StringValidationExpression
    {
        /// <summary>
        /// Values are set explicitly and are not in order, with gaps such as 4 to 6 and 18 to 20,
        /// so they may be stored or mapped elsewhere; do not renumber.
        /// </summary>
        Email = 0,
        ZipCode = 1,
        TelePhone = 2,
        AlphaNumeric = 3,
        URL = 7,
        CreditCard = 8,
        NumericWithHyphen = 17,
        Numeric = 25,
        AlphaNumericWithUnderScore = 9,
        AlphaNumericWithHyphen = 10,
        AlphaNumericWithSpace = 11,
        Alphabets = 12,
        LowerCase = 13,
        UpperCase = 14,
        /// <summary>
        /// Custom sits at 15, between the named patterns and None at 16.
        /// </summary>
        Custom = 15,
        None = 16,
        AlphaNumericWithUnderScoreSpace = 21,
        HttpsUrl = 22,
        // The same expressions as other forms spell them.
        Any = None,
        AnyString = None,
        Alphanumeric = AlphaNumeric,
        Url = URL,
        Telephone = TelePhone,

        // Further expressions the forms name; one that is plainly an expression above stands as its alias.
        Alpha = Alphabets,
        LettersOnly = Alphabets,
        AlphaNumericAndUnderscore = AlphaNumericWithUnderScore,
        AlphaNumericOnly = AlphaNumeric,
        Alpha_Numeric = AlphaNumeric,
        AlphaNumeric_ = AlphaNumeric,
        Alphabetc_Numeric = AlphaNumeric,
        ExpressionAlphaNumeric = AlphaNumeric,
        AlphaNumericNoSpace = AlphaNumeric,
        UPPER_AND_LOWER_CASE_ALPHA_NUMERIC = AlphaNumeric,
        AlphaNumericTextOnly_AllowSpace = AlphaNumericWithSpace,
        Phone = TelePhone,
        ZIP = ZipCode,
        Zip = ZipCode,
        IntegerNumeric = Numeric,
        TextIsDigits = Numeric,
        Blank = None,
        NoExpression = None,
        Normal = None,
        General = None,
        generic = None,
        A_N_Extended = 26,
        AlphaNumAllSpecialCharacter = 27,
        AlphaNumericQuote = 28,
        AlphaNumericSpaceAndSlash = 29,
        AlphaNumericWithSingleQuoteString = 66,
        AlphanumericAndSlash = 31,
        Characters = 32,
        Code = 33,
        Delimiter = 67,
        Description = 68,
        LimitedDigitLengthStr = 69,
        LocalizeableText = 37,
        MultiLineText = 38,
        Name = 39,
        NameFirstLastMi = 40,
        NameNotEmpty = 41,
        NoSpecialCharacters = 42,
        NotAllowedChar = 43,
        PhoneNumberRest = 44,
        RevenueClass = 45,
        STRING256 = 46,
        SpecialNotRequired = 47,
        StringDisable = 48,
        TextOnly = 49,
        ValidateCustomer = 50,
        VerificationStatus = 51,
        Path = 52,
        Email_Address = Email,
        Character = Characters,
        ngStandardText = 53,
        UserInput = 54,
        NORDABEXOne = 55,
        NameAdvanceChars = 56,
        AlphaNumericDashUnderscoreApostrophe = 57,
        AlphaNumericAndSpace = AlphaNumericWithSpace,
        NoSpace = AlphaNumericNoSpace,
        EmailAddress = Email,
        EMailAddress = Email,
        EMAIL_NORMAL = Email,
        EmailType = Email,
        WebSite = URL,
        PostalCode = ZipCode,
        ZipCodeType = ZipCode,
        Alphabetic = Alphabets,
        Number = Numeric,
        AlphaNumericExpression = AlphaNumeric,
        NoValidation = None,
        NotSpecified = None,
        Text = 58,
        Search = 59,
        LookUpString = 60,
        StreetAdrs = 61,
        Address = 62,
        AccountNo = 63,
        PostAndInvoiceNo = 64,
        BasicASCII = 65
        // 66 to 69 above: 30 and 34 to 36 are ControlEnumerations.ValidationPatterns' keys in the same pattern table.
    }

    #endregion

    #region Event Delegates

    public delegate void ControlStateChangedEventHandler(object sender, EventArgs e);
    public delegate void PropertyCompareEventHandler(object sender, PropertyCompareEventArgs e);
    public delegate void SelectedItemsChangedHandler();

    public delegate void NordabexPrintHandler(object sender, NordabexPrintEventArgs e);

    /// <summary>
    /// Generic sort delegate used by IListSort&lt;T&gt;.ListSorting.
    /// </summary>
    public delegate void SortingEventHandler<T>(object sender, SortingEventArgs<T> e);

    #endregion

}
