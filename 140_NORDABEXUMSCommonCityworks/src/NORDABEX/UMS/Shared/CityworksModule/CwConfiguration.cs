/*
 * Holds the settings that link UMS to a Cityworks site and builds the launch URLs for it. Most
 * properties store a value and then raise PropertyChanged through an expression-based helper that
 * pulls out the property's name. URLs come by two routes: the legacy route joins BaseUrl with a
 * controller path and an action, then appends a token query parameter followed by request or
 * account parameters; the database-view route fills placeholders in stored template URLs from an
 * Account. UseDatabaseViews and UseLegacyConnection always read as opposites, and the password is
 * kept only as ciphertext through the Encryption class.
 */
namespace NORDABEX.UMS.Shared.CityworksModule
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.Web;
    using Nordabex.Ums.Security.Cryptography;
    using NORDABEX.UMS.Common.Cityworks.Exceptions;
    using NORDABEX.UMS.Common.Cityworks.ViewModels;
    using NORDABEX.UMS.Interfaces;
    using Models;

    [DataContract]
    [Serializable]
    public class CWConfiguration : IDataErrorInfo, INotifyPropertyChanged, INotifyPropertyChanging, INonUmsDataConnection
    {
        /// <summary>
        /// False is also the field's default, so the value is the same even when an instance is
        /// created without running this constructor.
        /// </summary>
        public CWConfiguration()
        {
            _isTested = false;
        }

        /// <summary>
        /// For BaseUrl B, token T and RequestID 42 this yields "B/SingleRequest/Edit?token=" plus
        /// the URL-encoded T, then "&amp;RequestID=42"; it throws if BaseUrl is empty or
        /// editRequest is null.
        /// </summary>
        public string EditRequestUrl(string token, CwRequestUmsDisplay editRequest)
        {
            return GetSingleRequestUrl(token, "Edit", editRequest);
        }

        /// <summary>
        /// Generic function to retrieve a Launch URL based on a request and a specified action string.
        /// </summary>
        /// <param name="token">The current user session token string.</param>
        /// <param name="action">The name of the action to be appended to the web site.</param>
        /// <param name="requestInfo">The request to be launched </param>
        private string GetSingleRequestUrl(string token, string action, CwRequestUmsDisplay requestInfo)
        {
            //  such as "Index", "Create", "Edit", "Delete", and "CreateBatch"
            string baseActionUrl = SingleRequestActionUrl(action);
            // The token goes on first because AppendToken always writes '?'; AppendRequest then
            // sees the '?' and joins RequestID with '&'. Swapping these two calls would put a
            // second '?' into the URL.
            string returnUrl = AppendToken(baseActionUrl, token);
            returnUrl = AppendRequest(returnUrl, requestInfo);
            return returnUrl;
        }

        /// <summary>
        /// Same shape as EditRequestUrl with the action segment "Delete", e.g.
        /// "B/SingleRequest/Delete?token=...&amp;RequestID=42".
        /// </summary>
        public string DeleteRequestUrl(string token, CwRequestUmsDisplay deleteRequest)
        {
            return GetSingleRequestUrl(token, "Delete", deleteRequest);
        }

        /// <summary>
        /// Create a Token to append to the BaseUrl.
        /// Use the method GetSingleRequestUrl to create a single request URL.
        /// </summary>
        /// <returns>The token as a string that is to be passed onto a CW Web interface</returns>
        public static string CreateToken(int companyID, int userIDNo, string userID)
        {
            try
            {
                var tokenBuilder =
                  new System.Text.StringBuilder();
                // With companyID 3, userIDNo 15 and userID "u1" the plain text is "3|15|u1|"
                // followed by the current local time in the culture's default format; that text is
                // encrypted and the result URL-encoded.
                tokenBuilder.Append(string.Format("{0:d}|{1:d}|{2}|{3}", companyID, userIDNo, userID, DateTime.Now));
                return HttpUtility.UrlEncode(Encryption.Encrypt(tokenBuilder.ToString()));
            }
            catch (Exception ex)
            {
                // Any failure, including one from Encryption.Encrypt, reaches the caller as
                // UmsCityworksTokenException with the original exception kept as the inner
                // exception.
                throw new UmsCityworksTokenException("Unable to Create Token for UMS/Cityworks Integration site.", ex);
            }
        }

    #region IDataInfo
        public virtual string Error
        {
            // Always empty, so data binding sees no object-level validation error unless a
            // subclass overrides this.
            get { return string.Empty; }
        }

        public virtual string this[string columnName]
        {
            // Likewise every column reports no error; overriding this indexer is the only way to
            // add per-property validation.
            get { return string.Empty; }
        }
    #endregion IDataInfo

    #region INotifyPropertyChanging/Ed
        /// <summary>
        /// The events' backing fields are left out of binary serialization, so after
        /// deserialization no handlers are attached; the raise methods below check for null before
        /// invoking.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        [field: NonSerialized]
        public event PropertyChangingEventHandler PropertyChanging;
    #endregion INotifyPropertyChanging/Ed

    #region UmsPublicProperties

        /// <summary>
        /// This setter and the plain ones below store the value and then raise PropertyChanged with
        /// the property's own name, without comparing to the old value, so assigning an unchanged
        /// value still notifies.
        /// </summary>
        private bool _isTested;
        [DataMember]
        public bool IsTested
        {
            get { return _isTested; }
            set
            {
                _isTested = value;
                OnPropertyChanged(() => IsTested);
            }
        }

        private bool _isOpenExternal;
        [DataMember]
        public virtual bool IsOpenExternal
        {
            get { return _isOpenExternal; }
            set
            {
                _isOpenExternal = value;
                OnPropertyChanged(() => IsOpenExternal);
            }
        }

        private string _baseUrl;
        [DataMember]
        public virtual string BaseUrl
        {
            get { return _baseUrl; }
            set
            {
                _baseUrl = value;
                OnPropertyChanged(() => BaseUrl);
            }
        }

        /// <summary>
        /// Yields "B/BatchRequest/Index?token=" plus the encoded token; GetBatchRequestUrl throws
        /// ArgumentNullException first when BaseUrl is empty.
        /// </summary>
        public string BatchModeUrl(string token)
        {
            return AppendToken(GetBatchRequestUrl("Index"), token);
        }

        public string DashboardUrl(string token)
        {
            // Checked first because GetUrl alone would turn a null BaseUrl into the relative path
            // "/Dashboard".
            VerifyBaseUrl();
            return AppendToken(GetUrl("Dashboard"), token);
        }

        private string AppendToken(string url, string token)
        {
            // Encoding keeps characters such as '&' or '=' inside the token from splitting the
            // query string.
            string encToken = HttpUtility.UrlEncode(token);
            // Always writes '?', so this must be the first parameter added; callers pass it bare
            // action paths with no query yet.
            return string.Format("{0}?token={1}", url, encToken);
        }

        private string GetUrl(string s)
        {
            // Does no check of its own; public callers run VerifyBaseUrl before reaching here.
            return string.Format("{0}/{1}", BaseUrl, s);
        }

        public string CreateSingleRequestUrl(string token, Account reqAccount)
        {
            // Stays empty when neither route applies, i.e. not legacy and
            // CanUseAddServiceOrdersUrl is false; callers get "" rather than an exception.
            string baseActionUrl = "";
            if (UseLegacyConnection)
            {
                // Legacy route, e.g.
                // "B/SingleRequest/Create?token=T&CompanyID=3&AccountNo=A&LocationNo=L", built in
                // that order so only the token gets '?'.
                baseActionUrl = SingleRequestActionUrl("Create");
                string tokenUrl = AppendToken(baseActionUrl, token);
                baseActionUrl = AppendAccount(tokenUrl, reqAccount);
            }
            else if (CanUseAddServiceOrdersUrl) //assume database view connection type
            {
                // Database-view route: the stored AddServiceOrdersUrl template with its
                // placeholders filled from reqAccount, or unfilled when reqAccount is null.
                baseActionUrl = GetSpeciallyFormattedUrl("Add", reqAccount);
            }

            return baseActionUrl;
        }

        public string GetSpeciallyFormattedUrl(string action, Account reqAccount)
        {
            string returnUrl;
            // Matching is exact and case-sensitive; "Add", "edit" or any other string falls to
            // AddServiceOrdersUrl.
            switch (action)
            {
                case "Edit":
                    returnUrl = EditServiceOrdersUrl;
                    break;
                case "Delete":
                    returnUrl = DeleteServiceOrdersUrl;
                    break;
                default:
                    returnUrl = AddServiceOrdersUrl;
                    break;
            }

            // A null account returns the chosen template unchanged, placeholders and all.
            if (reqAccount != null)
            {
                if (returnUrl.Contains("[[LocationID]]"))
                {
                    // Replace swaps every occurrence, so template "X?loc=[[LocationID]]" with
                    // LocationID 7 becomes "X?loc=7". Account.Location must be non-null when this
                    // placeholder is present.
                    returnUrl = returnUrl.Replace("[[LocationID]]", reqAccount.Location.LocationID.ToString());
                }

                if (returnUrl.Contains("[[CustomerID]]"))
                {
                    returnUrl = returnUrl.Replace("[[CustomerID]]", reqAccount.Customer.CustomerID.ToString());
                }

                if (returnUrl.Contains("[[CompanyID]]"))
                {
                    // This route takes the ID from Account.Company, while AppendAccount reads
                    // Account.CompanyID directly.
                    returnUrl = returnUrl.Replace("[[CompanyID]]", reqAccount.Company.CompanyID.ToString());
                }
            }
            return returnUrl;
        }

        private string AppendRequest(string url, CwRequestUmsDisplay req)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException("URL was passed to method AppendAccount as null or empty string.");
            }
            if (req == null)
            {
                throw new ArgumentException("CwRequestUmsDisplay passed to AppendRequest was null.");
            }
            // Reached after AppendToken, so the '?' is already present and this adds "&RequestID="
            // with the request's ID.
            url = AppendUrlParam(url, "RequestID", req.RequestID);

            return url;
        }

        private string AppendAccount(string url, Account a)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException("URL was passed to method AppendAccount as null or empty string.");
            }
            if (a == null)
            {
                throw new ArgumentException("Account passed to AppendAccount was null.");
            }
                // Requires a.Customer and a.Location to be non-null; each value is written with
                // ToString and is not URL-encoded.
                url = AppendUrlParam(url, "CompanyID", a.CompanyID);
                url = AppendUrlParam(url, "AccountNo", a.Customer.AccountNo);
                url = AppendUrlParam(url, "LocationNo", a.Location.LocationNo);

            return url;
        }


        private string GetBatchRequestUrl(string action)
        {
            VerifyBaseUrl();
            // Builds "B/BatchRequest", and AppendToUrl then adds "/" and the action, e.g.
            // "B/BatchRequest/Index".
            string base1 = GetUrl("BatchRequest");

            return AppendToUrl(base1, action);
        }

        private string AppendToUrl(string baseurl, string toappend)
        {
            return string.Format("{0}/{1}", baseurl, toappend);
        }

        private string SingleRequestActionUrl(string action)
        {
            VerifyBaseUrl();
            // Builds "B/SingleRequest/{action}" for the legacy route; actions passed here include
            // "Create", "Edit" and "Delete".
            string base1 = GetUrl("SingleRequest");

            return AppendToUrl(base1, action);
        }

        /// <summary>
        /// Chooses the separator by searching for '?' anywhere in url, then appends name=value
        /// using value.ToString() with no encoding; a null value throws NullReferenceException.
        /// </summary>
        private string AppendUrlParam(string url, string paramName, object value)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException("URL was passed to method AppendAccount as null or empty string.");
            }
            const string Ampg = "&";

            //  Check to see if we need a '?' or an '&' - i.e. we have other params there
            if (!url.Contains("?"))
            {
                url = string.Format("{0}?", url);
            }
            else
            {
                url = string.Format("{0}{1}", url, Ampg);
            }
            // E.g. url "B/x?token=T", name "LocationNo", value 12 gives
            // "B/x?token=T&LocationNo=12"; with url "B/x" it gives "B/x?LocationNo=12".
            url = string.Format("{0}{1}={2}", url, paramName, value.ToString());

            return url;
        }

        private void VerifyBaseUrl()
        {
            // Null and empty are rejected; a whitespace-only BaseUrl passes and is used as is.
            if (string.IsNullOrEmpty(BaseUrl))
            {
                throw new ArgumentNullException("BaseUrl");
            }
        }

        /// <summary>
        /// Resolves to "B/Request" after the same BaseUrl check as the other URL builders.
        /// </summary>
        private string RequestUrl
        {
            get
            {
                VerifyBaseUrl();
                return GetUrl("Request");
            }
        }

        private int _proxyID;
        [DataMember]
        public virtual int ProxyID
        {
            get { return _proxyID; }
            set
            {
                _proxyID = value;
                OnPropertyChanged(() => ProxyID);
            }
        }

        private string _server;
        [DataMember]
        public virtual string Server
        {
            get { return _server; }
            set
            {
                _server = value;
                OnPropertyChanged(() => Server);
            }
        }

        private string _database;
        [DataMember]
        public virtual string Database
        {
            get { return _database; }
            set
            {
                _database = value;
                OnPropertyChanged(() => Database);
            }
        }

        private double _syncInterval;
        [DataMember]
        public virtual double SyncInterval
        {
            get { return _syncInterval; }
            set
            {
                _syncInterval = value;
                OnPropertyChanged(() => SyncInterval);
            }
        }

        #region Authentication

        /// <summary>
        /// UseSqlAuthentication and UseWindowsAuthentication share this one field, so setting
        /// either changes what both report.
        /// </summary>
        private bool _useSqlAuth;
        [DataMember]
        public virtual bool UseSqlAuthentication
        {
            get { return _useSqlAuth; }
            set
            {
                _useSqlAuth = value;
                OnPropertyChanged(() => UseSqlAuthentication);
            }
        }

        /// <summary>
        /// Both are data members over the same field; when both are restored, whichever is set
        /// later decides the stored value.
        /// </summary>
        [DataMember]
        public virtual bool UseWindowsAuthentication
        {
            get { return !_useSqlAuth; }
            set
            {
                _useSqlAuth = !value;
                OnPropertyChanged(() => UseWindowsAuthentication);
            }
        }

        private string _username;
        [DataMember]
        public virtual string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                OnPropertyChanged(() => Username);
            }
        }

        private bool _useDatabaseViews;
        [DataMember]
        public virtual bool UseDatabaseViews
        {
            get { return _useDatabaseViews; }
            set
            {
                // Nothing is stored when the value is unchanged, though PropertyChanged is still
                // raised below.
                if (_useDatabaseViews != value)
                {
                    _useDatabaseViews = value;
                    //  These should be opposite
                    if (_useLegacyConnection == _useDatabaseViews)
                    {
                        // Keeps the legacy field the inverse of the views flag, e.g. setting views
                        // true with legacy true flips legacy to false.
                        _useLegacyConnection = !_useDatabaseViews;
                    }
                }

                OnPropertyChanged(() => UseDatabaseViews);
            }
        }

        private bool _useLegacyConnection;
        [DataMember]
        public virtual bool UseLegacyConnection
        {
            // Reads the views flag rather than its own field, so this always reports the opposite
            // of UseDatabaseViews.
            get { return !_useDatabaseViews; }
            set
            {
                // Only acts when the request differs from what the getter reports: with views
                // true, setting true stores it and flips views to false; setting false changes
                // nothing but still notifies.
                if (_useDatabaseViews == value)
                {
                    _useLegacyConnection = value;
                    //  These should be opposite
                    if (_useLegacyConnection == _useDatabaseViews)
                    {
                        _useDatabaseViews = !_useLegacyConnection;
                    }
                }
                OnPropertyChanged(() => UseLegacyConnection);
            }
        }

        /// <summary>
        /// Of these five flags, this class reads only CanUseAddServiceOrdersUrl, in
        /// CreateSingleRequestUrl; the rest are stored and notified only.
        /// </summary>
        bool _canUseListServiceOrdersUrl;
        [DataMember]
        public virtual bool CanUseListServiceOrdersUrl
        {
            get { return _canUseListServiceOrdersUrl; }
            set
            {
                _canUseListServiceOrdersUrl = value;
                OnPropertyChanged(() => CanUseListServiceOrdersUrl);
            }
        }

        bool _canUseAddServiceOrdersUrl;
        [DataMember]
        public virtual bool CanUseAddServiceOrdersUrl
        {
            get { return _canUseAddServiceOrdersUrl; }
            set
            {
                _canUseAddServiceOrdersUrl = value;
                OnPropertyChanged(() => CanUseAddServiceOrdersUrl);
            }
        }

        bool _canUseEditServiceOrdersUrl;
        [DataMember]
        public virtual bool CanUseEditServiceOrdersUrl
        {
            get { return _canUseEditServiceOrdersUrl; }
            set
            {
                _canUseEditServiceOrdersUrl = value;
                OnPropertyChanged(() => CanUseEditServiceOrdersUrl);
            }
        }

        bool _canUseDeleteServiceOrdersUrl;
        [DataMember]
        public virtual bool CanUseDeleteServiceOrdersUrl
        {
            get { return _canUseDeleteServiceOrdersUrl; }
            set
            {
                _canUseDeleteServiceOrdersUrl = value;
                OnPropertyChanged(() => CanUseDeleteServiceOrdersUrl);
            }
        }

        bool _canUseCreateServiceOrdersInMassUrl;
        [DataMember]
        public virtual bool CanUseCreateServiceOrdersInMassUrl
        {
            get { return _canUseCreateServiceOrdersInMassUrl; }
            set
            {
                _canUseCreateServiceOrdersInMassUrl = value;
                OnPropertyChanged(() => CanUseCreateServiceOrdersInMassUrl);
            }
        }


        /// <summary>
        /// Templates for the database-view route; GetSpeciallyFormattedUrl reads the Add, Edit and
        /// Delete ones and fills [[LocationID]], [[CustomerID]] and [[CompanyID]].
        /// </summary>
        string _listServiceOrdersUrl;
        [DataMember]
        public virtual string ListServiceOrdersUrl
        {
            get { return _listServiceOrdersUrl; }
            set
            {
                _listServiceOrdersUrl = value;
                OnPropertyChanged(() => ListServiceOrdersUrl);
            }
        }

        string _addServiceOrdersUrl;
        [DataMember]
        public virtual string AddServiceOrdersUrl
        {
            get { return _addServiceOrdersUrl; }
            set
            {
                _addServiceOrdersUrl = value;
                OnPropertyChanged(() => AddServiceOrdersUrl);
            }
        }

        string _editServiceOrdersUrl;
        [DataMember]
        public virtual string EditServiceOrdersUrl
        {
            get { return _editServiceOrdersUrl; }
            set
            {
                _editServiceOrdersUrl = value;
                OnPropertyChanged(() => EditServiceOrdersUrl);
            }
        }

        string _deleteServiceOrdersUrl;
        [DataMember]
        public virtual string DeleteServiceOrdersUrl
        {
            get { return _deleteServiceOrdersUrl; }
            set
            {
                _deleteServiceOrdersUrl = value;
                OnPropertyChanged(() => DeleteServiceOrdersUrl);
            }
        }

        string _createServiceOrdersInMassUrl;
        [DataMember]
        public virtual string CreateServiceOrdersInMassUrl
        {
            get { return _createServiceOrdersInMassUrl; }
            set
            {
                _createServiceOrdersInMassUrl = value;
                OnPropertyChanged(() => CreateServiceOrdersInMassUrl);
            }
        }


        /// <summary>
        /// Only ciphertext is held; the plain password exists only while Password is being read or
        /// written.
        /// </summary>
        string _userPasswordCipher;

        /// <summary>
        /// Kept out of data contracts, so the password travels only as UserPasswordCipher; each
        /// read decrypts afresh.
        /// </summary>
        [IgnoreDataMember]
        public virtual string Password
        {
            get { return DecryptPassword(_userPasswordCipher); }
            set
            {
                string pw = value;
                // A null or empty password is stored as an empty cipher rather than encrypted, and
                // reads back as an empty string.
                _userPasswordCipher = EncryptPassword(pw);
                OnPropertyChanged(() => Password);
            }
        }

        private string EncryptPassword(string plaintext)
        {
            string result = string.Empty;
            // Empty input skips Encryption entirely, so empty in gives empty out.
            if (!string.IsNullOrEmpty(plaintext))
            {
                result = Encryption.Encrypt(plaintext);
            }
            return result;
        }

        private string DecryptPassword(string ciphertext)
        {
            string result = string.Empty;
            // Mirrors EncryptPassword: an empty or null cipher returns "" without calling Decrypt.
            if (!string.IsNullOrEmpty(ciphertext))
            {
                result = Encryption.Decrypt(ciphertext);
            }
            return result;
        }

        /// <summary>
        /// The serialized form of the password; its setter expects text already encrypted and
        /// raises no change notification.
        /// </summary>
        [DataMember]
        public virtual string UserPasswordCipher
        {
            get { return _userPasswordCipher; }
            set { _userPasswordCipher = value; }
        }

        #endregion
        #endregion //UmsPublicProperties
    #region Property Change Notification Methods

        protected virtual void OnPropertyChanging(string propertyName)
        {
            // Copying the handler to a local before the null check means an unsubscribe between
            // check and call can't leave a null to invoke.
            PropertyChangingEventHandler changing = PropertyChanging;
            if (changing != null)
            {
                changing(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Same local-copy step as OnPropertyChanging before raising PropertyChanged.
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression)
        {
            // Lets setters pass () => BaseUrl instead of a string, so the name comes from the
            // member itself, here "BaseUrl".
            OnPropertyChanged(GetPropertyName(PropertyExpression));
        }

        private static string GetPropertyName<T>(Expression<Func<T>> PropertyExpression)
        {
            if (PropertyExpression == null)
                throw new ArgumentNullException("PropertyExpression");

            // The lambda body must be a member access; () => BaseUrl.Length yields "Length", and a
            // method call body such as () => GetUrl("x") throws ArgumentException.
            MemberExpression body = PropertyExpression.Body as MemberExpression;

            if (body == null)
                throw new ArgumentException("Invalid Member Expression", "PropertyExpression");

            return body.Member.Name;
        }


        #endregion        //Property Change Notification Methods

    }
}
