/*
 * Provides an extension that adds a one-row transaction-type table to a DataSet, plus plain
 * holders for limit-option choices. BaseLimitOptions carries a company's available choices (limit
 * options, cycles, routes, communities) and its account and location number lengths.
 * SavedBaseLimitOptions carries what was picked: the selected option, the selected cycle, route
 * and community IDs, two customer location results and a DataSet of code filters. Cycle, route and
 * community items notify only when IsSelected really changes, and show their Name as DisplayName
 * through ToString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Globalization;

using Extensions = NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Search = NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Common

{
    #region Public Static Methods

    public static class BaseLimitOptionsExtensions
    {
        /// <summary>
        /// Builds a table named TranType with one string column, TranTypeID, and adds it to the
        /// given DataSet. The same DataSet is changed and returned, so calls can be chained. A
        /// second call on the same DataSet fails, because DataTableCollection rejects a duplicate
        /// table name.
        /// </summary>
        public static DataSet AppendTranType(this DataSet BaseDataSet, IList<ControlEnumerations.TransactionType> TransactionsToInclude)
        {
            if (BaseDataSet == null)
            {
                throw new ArgumentNullException("BaseDataSet");
            }

            DataTable TransactionTypeDataTable = new DataTable("TranType");
            TransactionTypeDataTable.Columns.Add("TranTypeID", typeof(string));

            // An empty list still adds the TranType table, but with no rows, so readers must
            // handle a missing row rather than an empty string.
            if (TransactionsToInclude.Count > 0)
            {
                StringBuilder TransactionTypeOptions = new StringBuilder();

                for (int i = 0; i < TransactionsToInclude.Count; i++)
                {
                    ControlEnumerations.TransactionType TheTransactionType = TransactionsToInclude[i];

                    // Each enum is written as its integer value. InvariantCulture keeps the digits
                    // free of culture-specific formatting, so for example types with values 1, 4
                    // and 7 give "1,4,7".
                    TransactionTypeOptions.Append(((int)TheTransactionType).ToString(CultureInfo.InvariantCulture));
                    // The comma goes only between items, so the list never ends with a trailing
                    // separator.
                    if (i < TransactionsToInclude.Count - 1)
                    {
                        TransactionTypeOptions.Append(",");
                    }
                }

                // All selected types are packed into this single row, not one row per type.
                TransactionTypeDataTable.Rows.Add(TransactionTypeOptions.ToString());
            }

            BaseDataSet.Tables.Add(TransactionTypeDataTable);

            return BaseDataSet;
        }
    }

    #endregion

    #region Supporting Classes

    /// <summary>
    /// Holds the choices offered to the user for one company. The item lists are not created here,
    /// so they stay null until someone assigns them.
    /// </summary>
    public class BaseLimitOptions
    {
        public int CompanyID { get; set; }

        public int AccountNoLength { get; set; }

        public int LocationNoLength { get; set; }

        public IList<LimitOptionInfo> LimitOptions { get; set; }

        public IList<CycleInfo> Cycles { get; set; }

        public IList<RouteInfo> Routes { get; set; }

        public IList<CommunityInfo> Communities { get; set; }
    }

    /// <summary>
    /// Holds the user's selections. The ID sequences are only enumerated, never copied, so lazy
    /// sources are evaluated whenever they are read.
    /// </summary>
    public class SavedBaseLimitOptions
    {
        public int CompanyID { get; set; }

        public ControlEnumerations.LimitOptions SelectedLimitOption { get; set; }

        public System.Collections.Generic.IEnumerable<int> CycleIDs { get; set; }

        public System.Collections.Generic.IEnumerable<int> RouteIDs { get; set; }

        public System.Collections.Generic.IEnumerable<int> CommunityIDs { get; set; }

        public Search.CustomerLocation.CustomerLocationResult CustomerLocation { get; set; }

        public Search.CustomerLocation.CustomerLocationResult BillGroupCustomer { get; set; }

        public DataSet CodeFilters {get;set;}
    }

    /// <summary>
    /// Immutable pairing of an integer ID and a display name for one limit option.
    /// </summary>
    public class LimitOptionInfo
    {
        #region Private Variables Area

        private readonly int _ID;
        private readonly string _Name;

        #endregion

        #region Public Properties Area

        public int ID { get => _ID; }

        public string Name { get => _Name; }

        /// <summary>
        /// Recomputed from ID on every read, with nothing cached, so each access goes through the
        /// ToEnum conversion again.
        /// </summary>
        public ControlEnumerations.LimitOptions LimitOptions { get => Extensions.Enums.ToEnum<ControlEnumerations.LimitOptions>(ID); }

        #endregion

        #region Constructors Area

        public LimitOptionInfo(int ID, string Name)
        {
            _ID = ID;
            _Name = Name;
        }

        #endregion

        #region Overrides Area

        /// <summary>
        /// Returns Name, so anything that renders the object as text shows the name, including null
        /// when it was built with a null name.
        /// </summary>
        public override string ToString()
        {
            return (Name);
        }

        #endregion
    }

    /// <summary>
    /// Selectable cycle entry whose ID, Name and Code are fixed at construction. Only IsSelected
    /// can change later, and Code plays no part in its display text.
    /// </summary>
    public class CycleInfo : ViewModelBase, Interfaces.ISelectable, Interfaces.IDisplayName
    {
        #region Private Variables Area

        private readonly int _ID;
        private readonly string _Name;
        private readonly string _Code;

        private bool _IsSelected;

        #endregion

        #region Public Properties Area

        public int ID { get => _ID; }

        public string Name { get => _Name; }

        public string Code { get => _Code; }

        /// <summary>
        /// Setting the current value again raises no PropertyChanged, so bound views are not
        /// refreshed needlessly.
        /// </summary>
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Routed through ToString, so the display text and the string form always agree.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return ToString();
            }
        }
        #endregion

        #region Constructors Area

        public CycleInfo(int ID, string Name, string Code)
        {
            _ID = ID;
            _Name = Name;
            _Code = Code;
        }

        #endregion

        #region Overrides Area

        public override string ToString()
        {
        	return (this.Name);
        }

        #endregion
    }

    /// <summary>
    /// Selectable route entry. It works the same way as CycleInfo, with a route Number in place of
    /// Code, and Number is not shown in its display text.
    /// </summary>
    public class RouteInfo : ViewModelBase, Interfaces.ISelectable, Interfaces.IDisplayName
    {
        #region Private Variables Area

        private readonly int _ID;
        private readonly string _Name;
        private readonly string _Number;

        private bool _IsSelected;

        #endregion

        #region Public Properties Area

        public int ID { get => _ID; }

        public string Name { get => _Name; }

        public string Number { get => _Number; }


        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        public string DisplayName
        {
            get
            {
                return ToString();
            }
        }
        #endregion

        #region Constructors Area

        public RouteInfo(int ID, string Name, string Number)
        {
            _ID = ID;
            _Name = Name;
            _Number = Number;
        }

        #endregion

        #region Overrides Area

        public override string ToString()
        {
            return (this.Name);
        }

        #endregion
    }

    /// <summary>
    /// Selectable community entry that has only an ID and a Name besides its selection state.
    /// </summary>
    public class CommunityInfo : ViewModelBase, Interfaces.ISelectable, Interfaces.IDisplayName
    {
        #region Private Variables Area

        private readonly int _ID;
        private readonly string _Name;

        private bool _IsSelected;

        #endregion

        #region Public Properties Area

        public int ID { get => _ID; }

        public string Name { get => _Name; }

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        public string DisplayName
        {
            get
            {
                return ToString();
            }
        }
        #endregion

        #region Constructors Area

        public CommunityInfo(int ID, string Name)
        {
            _ID = ID;
            _Name = Name;
        }

        #endregion

        #region Overrides Area

        public override string ToString()
        {
            return (this.Name);
        }

        #endregion
    }

    /// <summary>
    /// ID and MainID are fixed after construction, while Value stays settable, so the filter text
    /// can be edited in place.
    /// </summary>
    public class CodeFilterInfo
    {
        #region Private Variables Area

        private readonly int _ID;
        private readonly int _MainID;

        #endregion

        #region Public Properties Area

        public int ID { get => _ID; }

        public int MainID { get => _MainID; }

        public string Value {get;set;}

        #endregion

        #region Constructors Area

        public CodeFilterInfo(int ID, int MainID, string Value)
        {
            _ID = ID;
            _MainID = MainID;
            this.Value = Value;
        }

        #endregion
    }

    #endregion
}
