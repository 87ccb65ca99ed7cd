/*
 * Presents one user log report entry for display. Most properties pass straight through to the
 * model. The action type, user and customer are each wrapped in their own view model once, at
 * construction. The constructor replaces any missing nested model with an empty one, so the
 * flattened properties such as UserID, CustomerAccountNo and LogActionDesc read defaults instead
 * of failing. DateCreated is the only writable property.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class UserLogReportEntryViewModel : ViewModelBase<UserLogReportEntry>
    {
        #region Declarations
        /// <summary>
        /// These wrappers are created once in the constructor and have no setters, so they keep
        /// pointing at the nested objects the model held at that time.
        /// </summary>
        LogActionTypeViewModel _LogActionType;
        UserViewModel _User;
        CustomerViewModel _Customer;
        #endregion

        #region Properties

        public long UserLogID
        {
            get { return Model.UserLogID; }
        }

        public string MachineName
        {
            get { return Model.MachineName; }
        }

        public LogActionTypeViewModel LogActionType
        {
            get { return _LogActionType; }
        }

        public LogAction LogAction
        {
            get
            {
                // Without an action type, the enum's default value is returned, and LogActionDesc
                // below returns an empty string.
                if (LogActionType == null)
                    return default(LogAction);

                return LogActionType.LogAction;
            }
        }

        public string LogActionDesc
        {
            get
            {
                if (LogActionType == null)
                    return string.Empty;

                return LogActionType.LogActionDesc;
            }
        }

        public UserViewModel User
        {
            get { return _User; }
        }

        public int UserIDNo
        {
            // A missing user yields 0 for the id and empty strings for the text fields; the
            // customer properties follow the same pattern.
            get { return User == null ? 0 : User.UserIDNo; }
        }

        public string UserID
        {
            get { return User == null ? string.Empty : User.UserID; }
        }

        public string UserDisplayName
        {
            get { return User == null ? string.Empty : User.DisplayName; }
        }

        public CustomerViewModel Customer
        {
            get { return _Customer; }
        }

        public int CustomerID
        {
            get { return Customer == null ? 0 : Customer.CustomerID; }
        }

        public string CustomerAccountNo
        {
            get { return Customer == null ? string.Empty : Customer.AccountNo; }
        }

        public string CustomerDisplayName
        {
            get { return Customer == null ? string.Empty : Customer.DisplayName; }
        }

        public DateTime DateCreated
        {
            get { return Model.DateCreated; }
            set
            {
                // Assigning the same timestamp returns early, so no notification is raised.
                if (Model.DateCreated == value)
                    return;
                Model.DateCreated = value;
                OnPropertyChanged(() => DateCreated);
            }
        }

        public string LimitParameters
        {
            get { return Model.LimitParameters; }
        }
        #endregion

        #region Public Methods

        public UserLogReportEntryViewModel(UserLogReportEntry UserLogReportEntry)
            : base(UserLogReportEntry)
        {
            if (Model.Customer == null)
                Model.Customer = new Customer();
            
            if (Model.LogActionType == null)
                Model.LogActionType = new NORDABEX.UMS.Shared.Models.LogActionType();

            if (Model.User == null)
                Model.User = new User();

            // Each wrapper is built over the same nested object the model holds, so edits made
            // through a wrapper change this entry's model.
            this._LogActionType = new LogActionTypeViewModel(Model.LogActionType);
            this._User = new UserViewModel(Model.User);
            this._Customer = new CustomerViewModel(Model.Customer);
        }
        #endregion
    }
}
