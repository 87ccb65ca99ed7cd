/*
 * Holds one user report entry: its report list, report type and company, each as an ID plus
 * display text. It also carries the user numbers, the row version and the option collections to
 * choose from. Setters raise changing and changed notifications only on a real change. Changing
 * ReportTypeID drives the one cascade in the class: it refilters ReportLists into FilteredList and
 * selects the first match as ReportListID. Identity follows a non-zero UserReportID, and
 * conversion to and from the UserReport model goes through the static AutoMapper mapper.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using System.Collections.ObjectModel;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public class UserReportViewModel : ViewModelBase
    {
        #region properties
        /// <summary>
        /// Backing storage for the properties below. IDs and their display texts are stored
        /// separately, and the ReportTypeID cascade updates only IDs, not the text fields.
        /// </summary>
        private int userReportID { get; set; }
        private int reportListID { get; set; }
        private int reportTypeID { get; set; }
        private int companyID { get; set; }
        private string reportList { get; set; }
        private string reportType { get; set; }
        private string company { get; set; }
        private int userIdNo { get; set; }
        private int? userAltered { get; set; }
        private byte[] _RowVersion { get; set; }
        /// <summary>
        /// Company here is the aliased shared model type, distinct from the string property named
        /// Company.
        /// </summary>
        private Company _selectedCompany;
        private ModelCollection<Company> _companyList;
        /// <summary>
        /// ReportTypes and ReportLists hold the full option sets. The filtered field holds the
        /// subset of ReportLists whose type matches the current ReportTypeID.
        /// </summary>
        private ObservableCollection<ReportType> _reportTypes { get; set; }
        private ObservableCollection<ReportList> _reportLists { get; set; }
        private ObservableCollection<ReportList> _filteredLists { get; set; }
        #endregion

        #region Public Properties
        public int UserReportID
        {
            get
            {
                return userReportID;
            }
            set
            {
                if (userReportID != value)
                {
                    OnPropertyChanging(() => UserReportID);
                    userReportID = value;
                    OnPropertyChanged(() => UserReportID);
                }
            }
        }

        public int ReportListID
        {
            get
            {
                return reportListID;
            }
            set
            {
                if (reportListID != value)
                {
                    OnPropertyChanging(() => ReportListID);
                    reportListID = value;
                    OnPropertyChanged(() => ReportListID);
                }
            }
        }

        public string ReportList
        {
            get
            {
                return reportList;
            }
            set
            {
                if (reportList != value)
                {
                    OnPropertyChanging(() => ReportList);
                    reportList = value;
                    OnPropertyChanged(() => ReportList);
                }
            }
        }

        [NordabexRequired("type")]
        public int ReportTypeID
        {
            get
            {
                return reportTypeID;
            }
            set
            {
                if (reportTypeID != value)
                {
                    OnPropertyChanging(() => ReportTypeID);
                    reportTypeID = value;
                    OnPropertyChanged(() => ReportTypeID);
                    // The cascade runs only when ReportLists has been assigned, so it must be set
                    // before ReportTypeID changes. Otherwise FilteredList keeps its previous
                    // contents and ReportListID is left as it was.
                    if (this.ReportLists != null)
                    {
                        // Example: with lists A and B of type 1 and C of type 2, setting
                        // ReportTypeID to 2 leaves FilteredList holding only C. The next step then
                        // sets ReportListID to C's ID. Each list is read through its ReportType,
                        // so every entry needs one.
                        this.FilteredList = this.ReportLists.Where(x => x.ReportType.ReportTypeID == value).ToList().ToModelCollection();
                        OnPropertyChanged(() => this.FilteredList);
                        // Assigning through the ReportListID setter raises its own changing and
                        // changed events, but raises nothing there when the first match already
                        // has the current ID.
                        this.ReportListID = this.FilteredList.First().ReportListID;
                        OnPropertyChanged(() => ReportListID);
                    }
                }
            }
        }

        public string ReportType
        {
            get
            {
                return reportType;
            }
            set
            {
                if (reportType != value)
                {
                    OnPropertyChanging(() => ReportType);
                    reportType = value;
                    OnPropertyChanged(() => ReportType);
                }
            }
        }

        /// <summary>
        /// CompanyID is stored independently of SelectedCompany, and neither setter updates the
        /// other.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return companyID;
            }
            set
            {
                if (companyID != value)
                {
                    OnPropertyChanging(() => CompanyID);
                    companyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public string Company
        {
            get
            {
                return company;
            }
            set
            {
                if (company != value)
                {
                    OnPropertyChanging(() => Company);
                    company = value;
                    OnPropertyChanged(() => Company);
                }
            }
        }

        public int UserIdNo
        {
            get
            {
                return userIdNo;
            }
            set
            {
                if (userIdNo != value)
                {
                    OnPropertyChanging(() => UserIdNo);
                    userIdNo = value;
                    OnPropertyChanged(() => UserIdNo);
                }
            }
        }

        /// <summary>
        /// Nullable. SetupUserReportsViewModel compares it with the current user number to decide
        /// CreatedByOtherUser.
        /// </summary>
        public int? UserAltered
        {
            get
            {
                return userAltered;
            }
            set
            {
                if (userAltered != value)
                {
                    OnPropertyChanging(() => UserAltered);
                    userAltered = value;
                    OnPropertyChanged(() => UserAltered);
                }
            }
        }

        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set
            {
                if (_RowVersion != value)
                {
                    OnPropertyChanging(() => RowVersion);
                    _RowVersion = value;
                    OnPropertyChanged(() => RowVersion);
                }
                _RowVersion = value;
            }
        }

        public Company SelectedCompany
        {
            get
            {
                return this._selectedCompany;
            }
            set
            {
                if (this._selectedCompany != value)
                {
                    this.OnPropertyChanging(() => this.SelectedCompany);
                    this._selectedCompany = value;
                    this.OnPropertyChanged(() => this.SelectedCompany);
                }
            }
        }
        /// <summary>
        /// Unlike the other setters, this one assigns and notifies on every call, even with the
        /// same collection. It raises only the changed event, by name.
        /// </summary>
        public ModelCollection<Company> CompanyList
        {
            get
            {
                return this._companyList;
            }
            set
            {
                this._companyList = value;
                this.OnPropertyChanged("CompanyList");
            }
        }
        public ObservableCollection<ReportType> ReportTypes
        {
            get
            {
                return this._reportTypes;
            }
            set
            {
                if (this._reportTypes != value)
                {
                    this.OnPropertyChanging(() => this.ReportTypes);
                    this._reportTypes = value;
                    this.OnPropertyChanged(() => this.ReportTypes);
                }
            }
        }
        public ObservableCollection<ReportList> ReportLists
        {
            get
            {
                return this._reportLists;
            }
            set
            {
                if (this._reportLists != value)
                {
                    this.OnPropertyChanging(() => this.ReportLists);
                    this._reportLists = value;
                    this.OnPropertyChanged(() => this.ReportLists);
                }
            }
        }
        public ObservableCollection<ReportList> FilteredList
        {
            get
            {
                return this._filteredLists;
            }
            set
            {
                if (this._filteredLists != value)
                {
                    this.OnPropertyChanging(() => this.FilteredList);
                    this._filteredLists = value;
                    this.OnPropertyChanged(() => this.FilteredList);
                }
            }
        }

        #endregion
        /// <summary>
        /// A null company text gives an empty string. Otherwise the company text is returned, not
        /// any report name.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Company))
                return string.Empty;
            return Company;
        }
        /// <summary>
        /// When both IDs are non-zero, only UserReportID is compared. For example, 12 equals 12
        /// whatever the company. An ID of 0 on either side defers to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UserReportViewModel)
            {
                UserReportViewModel o = obj as UserReportViewModel;
                if (this.UserReportID != 0 && o.UserReportID != 0)
                    return this.UserReportID == o.UserReportID;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// Consistent with Equals: ID 12 hashes to 12, and ID 0 uses the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.UserReportID != 0)
                return this.UserReportID.GetHashCode();
            return base.GetHashCode();
        }
        /// <summary>
        /// Needs maps between UserReport and UserReportViewModel in the static mapper
        /// configuration. The same holds for ToModel in the other direction.
        /// </summary>
        public static UserReportViewModel FromModel(UserReport report)
        {
            return AutoMapper.Mapper.Map<UserReport, UserReportViewModel>(report);
        }
        public UserReport ToModel()
        {
            return AutoMapper.Mapper.Map<UserReportViewModel, UserReport>(this);
        }
    }
}
