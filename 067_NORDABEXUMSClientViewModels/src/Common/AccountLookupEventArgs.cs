/*
 * Event data for account lookups. The cancelable argument carries only the lookup type and is
 * raised before a search. The result argument is raised after a search: it adds the search
 * criterion and any error to the result list, which goes to its base class. All values are fixed
 * at construction and exposed read-only.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Shared.Models.Search.CustomerLocation;

    /// <summary>
    /// A handler that sets Cancel stops the lookup before any search is made, and no finished event
    /// follows.
    /// </summary>
    public class AccountLookupCancelEventArgs : CancelEventArgs
    {
        private readonly AccountLookupType _AccountLookupType;

        public AccountLookupType AccountLookupType
        {
            get
            {
                return _AccountLookupType;
            }
        }

        public AccountLookupCancelEventArgs(AccountLookupType AccountLookupType)
        {
            _AccountLookupType = AccountLookupType;
        }
    }

    public class AccountLookupEventArgs : CustomerLocationResultsEventArgs
    {
        private readonly Exception _Error;
        private readonly AccountLookupType _AccountLookupType;
        private readonly CustomerLocationSearchCriterion _Criterion;

        public Exception Error
        {
            get
            {
                return _Error;
            }
        }

        public AccountLookupType AccountLookupType
        {
            get
            {
                return _AccountLookupType;
            }
        }

        public CustomerLocationSearchCriterion Criterion
        {
            get
            {
                return _Criterion;
            }
        }

        /// <summary>
        /// Results are null when the lookup ended early or failed, and Criterion is null when no
        /// search number was given. Error is non-null only when the remote search or its
        /// client-side filtering threw.
        /// </summary>
        public AccountLookupEventArgs(IEnumerable<CustomerLocationResult> CustomerLocationResults, CustomerLocationSearchCriterion Criterion, AccountLookupType AccountLookupType, Exception Error)
            : base(CustomerLocationResults)
        {
            this._AccountLookupType = AccountLookupType;
            this._Criterion = Criterion;
            this._Error = Error;
        }
    }
}
