/*
 * A data extract wizard page where the user picks which standard fields and UDC items go into the
 * extract and sets the consumption options. The constructor fetches both lists with two remote
 * calls, fills two binding lists and sets defaults. The select and deselect commands then set
 * IsSelected across every item. Moving Next needs at least one selected field:
 * ValidateMoveNextCore turns IsValidating on, which makes the indexer report the must-select
 * message, and then raises FieldsToInclude so bindings refresh. Limit options are read through the
 * previous page, which must be a DataExtractOptionsPageViewModel for BaseLimitOptions to be
 * non-null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.DataExtractModule.ViewModels;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.DataExtractModule;
using NORDABEX.UMS.Common.DataExtractModule.Models;
using NORDABEX.UMS.FWK.UI;


namespace NORDABEX.UMS.Client.DataExtractModule.ViewModels
{
    /// <summary>
    /// Wizard page view model whose selections are exposed through the two binding lists and the
    /// consumption properties.
    /// </summary>
    public class DataExtractFieldSelectionPageViewModel : WizardPageViewModel
    {
        #region Member Variables

        /// <summary>
        /// Standard fields offered for the extract, one item per row of the remote field list; it
        /// is readonly, so only the constructor assigns it.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<IncludeFieldsViewModel> _FieldsToInclude = null;
        /// <summary>
        /// UDC items for the company in AccessManager.CompanyID, one per row of the remote UDC
        /// list; unlike fields, none has to be selected to move on.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<IncludeUDCsViewModel> _UDCsToInclude = null;

        /// <summary>
        /// Gate for the indexer: while it is false, every column reports no error, so messages
        /// appear only after ValidateMoveNextCore or a binding sets it to true.
        /// </summary>
        private bool _IsValidating;

        /// <summary>
        /// Consumption choices set through the view; all three start false in the constructor.
        /// </summary>
        private bool _isAverageCons;
        private bool _isActualCons;

        private bool _isConsDateRange;

        /// <summary>
        /// Consumption date range, which the constructor sets to one year before today through
        /// today; the setters accept any pair, including From after To.
        /// </summary>
        private DateTime _consFromDate;
        private DateTime _consToDate;

        /// <summary>
        /// Backing commands for the select and deselect actions, built at the end of the
        /// constructor and exposed only as ICommand.
        /// </summary>
        private readonly DelegateCommand _SelectAllFieldsCommand;
        private readonly DelegateCommand _DeselectAllFieldsCommand;
        private readonly DelegateCommand _SelectAllUDCsCommand;
        private readonly DelegateCommand _DeselectAllUDCsCommand;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// The page before this one, cast with as; it is null when that page is of another type or
        /// absent.
        /// </summary>
        public DataExtractOptionsPageViewModel PreviousViewModel
        {
            get { return base.PreviousViewModel as DataExtractOptionsPageViewModel; }
        }

        /// <summary>
        /// Forwards the options page's limit options, and returns null instead of throwing when
        /// PreviousViewModel is null.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get { return (null == this.PreviousViewModel) ? null : this.PreviousViewModel.BaseLimitOptions; }
        }

        public BindingListFilterConditionsViewModel<IncludeFieldsViewModel> FieldsToInclude
        {
            get { return this._FieldsToInclude; }
        }

        public BindingListFilterConditionsViewModel<IncludeUDCsViewModel> UDCsToInclude
        {
            get { return this._UDCsToInclude; }
        }


        /// <summary>
        /// Gets or sets whether the form's validation is turned on
        /// </summary>
        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                if (this._IsValidating != value)
                {
                    this._IsValidating = value;
                    OnPropertyChanged(() => this.IsValidating);
                }
            }
        }

        /// <summary>
        /// Error text per bound column. It is empty while IsValidating is false; otherwise it is
        /// the base class message followed by this page's own check. A null or empty name, or
        /// "FieldsToInclude", runs the field check. For example, with validation on and 0 of 12
        /// fields selected, the must-select message is appended; with 1 selected, nothing is
        /// appended. UDC selections are never checked here.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!this.IsValidating)
                    return string.Empty;

                // Starts from the base message so errors the base class reports are kept, with
                // this page's text added after them.
                StringBuilder errorMessage = new StringBuilder(base[columnName]);               

                if (string.IsNullOrEmpty(columnName) || columnName == "FieldsToInclude")
                {
                    if (this.FieldsToInclude.AllItems.Where(o => o.IsSelected == true).Count() == 0)
                    {
                        errorMessage.Append(CustomMessage.Get(DataExtractConstants.MSG_MUST_SELECT_FIELD));
                    }
                }

                return errorMessage.ToString();
            }
        }

        public bool IsAverageCons
        {
            get { return this._isAverageCons; }
            set
            {
                if (this._isAverageCons != value)
                {
                    this._isAverageCons = value;
                    OnPropertyChanged(() => this.IsAverageCons);
                }
            }
        }

        public bool IsActualCons
        {
            get { return this._isActualCons; }
            set
            {
                if (this._isActualCons != value)
                {
                    this._isActualCons = value;
                    OnPropertyChanged(() => this.IsActualCons);
                }
            }
        }

        public bool IsConsDateRange
        {
            get { return this._isConsDateRange; }
            set
            {
                if (this._isConsDateRange != value)
                {
                    this._isConsDateRange = value;
                    OnPropertyChanged(() => this.IsConsDateRange);
                }
            }
        }

        public DateTime ConsFromDate
        {
            get { return this._consFromDate; }
            set
            {
                if (this._consFromDate != value)
                {
                    this._consFromDate = value;
                    this.OnPropertyChanged(() => this.ConsFromDate);
                }
            }
        }

        public DateTime ConsToDate
        {
            get { return this._consToDate; }
            set
            {
                if (this._consToDate != value)
                {
                    this._consToDate = value;
                    this.OnPropertyChanged(() => this.ConsToDate);
                }
            }
        }

        public ICommand SelectAllFieldsCommand
        {
            get { return this._SelectAllFieldsCommand; }
        }

        public ICommand DeselectAllFieldsCommand
        {
            get { return this._DeselectAllFieldsCommand; }
        }


        public ICommand SelectAllUDCsCommand
        {
            get { return this._SelectAllUDCsCommand; }
        }

        public ICommand DeselectAllUDCsCommand
        {
            get { return this._DeselectAllUDCsCommand; }
        }

        #endregion Properties 
		#region Construstors

        /// <summary>
        /// Builds both selection lists from the server before setting defaults, so construction
        /// waits on two remote calls, and an exception escaping either call leaves the constructor
        /// unfinished.
        /// </summary>
        public DataExtractFieldSelectionPageViewModel()
            : base()
        {
            this.Name = ResourceHolder.GetString(DataExtractConstants.Title);
            this.Description = ResourceHolder.GetString(DataExtractConstants.FieldSelectionDesc);

            // Initialize Fields
            DataTable fieldResult = RemoteObjects.Invoke<IDataExtract, DataTable>(x => x.ListDataExtractFields());
            // Store in ViewModel
            this._FieldsToInclude = new BindingListFilterConditionsViewModel<IncludeFieldsViewModel>();
            // Items are added inside a DeferUpdate scope, which the using block ends even if a row
            // conversion throws.
            using (_FieldsToInclude.DeferUpdate())
            {
                foreach (DataRow row in fieldResult.Rows)
                {
                    // Convert.ToString turns a DBNull cell into an empty string, so a field row
                    // with no name or caption still produces an item.
                    string fieldName = Convert.ToString(row[DataExtractConstants.COL_CONST_NAME]);
                    string fieldCaption = Convert.ToString(row[DataExtractConstants.COL_CONST_VAL]);

                    IncludeFieldsViewModel field = new IncludeFieldsViewModel(new IncludeFieldsModel(), fieldName, fieldCaption);
                    this._FieldsToInclude.AllItems.Add(field);
                }
            }


            // Initialize UDCs
            DataTable udcResult = RemoteObjects.Invoke<IDataExtract, DataTable>(x => x.ListUDCFields(AccessManager.CompanyID));
            // Store in ViewModel
            this._UDCsToInclude = new BindingListFilterConditionsViewModel<IncludeUDCsViewModel>();
            using (_UDCsToInclude.DeferUpdate())
            {
                foreach (DataRow row in udcResult.Rows)
                {
                    // Unlike the string columns, Convert.ToInt32 throws on a DBNull UDC ID or type
                    // ID, which aborts construction of the page.
                    int fieldUDCID = Convert.ToInt32(row[DataExtractConstants.COL_UDCID]);
                    string fieldCaption = Convert.ToString(row[DataExtractConstants.COL_Caption]);
                    int fieldUDCTypeID = Convert.ToInt32(row[DataExtractConstants.COL_UDCTypeID]);

                    IncludeUDCsViewModel udc = new IncludeUDCsViewModel(new IncludeUDCsModel(), fieldUDCID, fieldCaption, fieldUDCTypeID);
                    this._UDCsToInclude.AllItems.Add(udc);
                }
            }

            // Defaults
            this._IsValidating = false;
            this._isAverageCons = false;
            this._isActualCons = false;
            this._isConsDateRange = false;
            // The default consumption window runs from one year before today to today, both at
            // midnight because DateTime.Today has no time part.
            this._consFromDate = DateTime.Today.AddYears(-1);
            this._consToDate = DateTime.Today;
            // Commands are created last; each handler sets IsSelected on every entry of AllItems
            // and then raises one change notification for its list.
            this._SelectAllFieldsCommand = new DelegateCommand(this.DoSelectAllFieldsCommand);
            this._DeselectAllFieldsCommand = new DelegateCommand(this.DoDeselectAllFieldsCommand);
            this._SelectAllUDCsCommand = new DelegateCommand(this.DoSelectAllUDCsCommand);
            this._DeselectAllUDCsCommand = new DelegateCommand(this.DoDeselectAllUDCsCommand);
        }
        #endregion Construstors 
		#region WizardPage Members

        /// <summary>
        /// Called when activated
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Next:
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.Cancel:
                    break;
            }
        }

        /// <summary>
        /// Called when deactivated
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            // Leaving by Next or Cancel raises a FieldsToInclude change so bindings re-read the
            // list and its error text; leaving by Back raises nothing.
            switch (Direction)
            {
                case MoveDirection.Next:
                    OnPropertyChanged(() => FieldsToInclude);
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.Cancel:
                    OnPropertyChanged(() => FieldsToInclude);
                    break;
            }
        }

        /// <summary>
        /// Validates whether the user can fwd
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            // Turns validation on before the check so the indexer starts returning the must-select
            // message; it stays on unless the setter is called again.
            this.IsValidating = true;

            // With 0 selected fields, Count() is 0, so the list change is raised to surface the
            // error and Next is refused; one or more selected fields lets Next proceed whatever
            // the UDC selection.
            if (this.FieldsToInclude.AllItems.Where(o => o.IsSelected == true).Count() == 0)
            {
                OnPropertyChanged(() => FieldsToInclude);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates whether the user can move back
        /// </summary>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Finish is never offered here; the wizard has to move on to
        /// DataExtractProcessPageViewModel, which GetNextPageModelCore returns.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(DataExtractProcessPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(DataExtractOptionsPageViewModel);
        }

        #endregion WizardPage Members 
		#region Methods

        /// <summary>
        /// Select-all and deselect-all set every field flag and then raise one FieldsToInclude
        /// change so bindings re-read the list and its error text.
        /// </summary>
        private void DoSelectAllFieldsCommand()
        {
            foreach (IncludeFieldsViewModel fieldToInclude in this.FieldsToInclude.AllItems)
            {
                fieldToInclude.IsSelected = true;
            }
            OnPropertyChanged(() => FieldsToInclude);
        }

        private void DoDeselectAllFieldsCommand()
        {
            foreach (IncludeFieldsViewModel fieldToInclude in this.FieldsToInclude.AllItems)
            {
                fieldToInclude.IsSelected = false;
            }
            OnPropertyChanged(() => FieldsToInclude);
        }

        /// <summary>
        /// Same pattern for UDCs; selecting or clearing them has no effect on whether Next is
        /// allowed.
        /// </summary>
        private void DoSelectAllUDCsCommand()
        {
            foreach (IncludeUDCsViewModel udcToInclude in this.UDCsToInclude.AllItems)
            {
                udcToInclude.IsSelected = true;
            }
            OnPropertyChanged(() => UDCsToInclude);
        }

        private void DoDeselectAllUDCsCommand()
        {
            foreach (IncludeUDCsViewModel udcToInclude in this.UDCsToInclude.AllItems)
            {
                udcToInclude.IsSelected = false;
            }
            OnPropertyChanged(() => UDCsToInclude);
        }

        #endregion Methods 
    }
}
