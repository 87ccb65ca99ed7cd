using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    /// <summary>
    /// args obtained along with the customerLocation search results event when search was completed
    /// </summary>
    public class CustomerLocationResultsEventArgs : EventArgs {
        /// <summary>
        /// the results of the search
        /// </summary>
        private readonly CustomerLocationResult[] _CustomerLocationResults;

        /// <summary>
        /// returns the results of the search
        /// </summary>
        public IEnumerable<CustomerLocationResult> CustomerLocationResults {
            // The array is exposed only as a sequence, so handlers read the results but are not
            // given a typed array to write into.
            get { return _CustomerLocationResults; }
        }

        /// <summary>
        /// Contructor to create an instance of <see cref="CustomerLocationResultsEventArgs"/> with the results of the CustomerLocation search
        /// </summary>
        /// <param name="CustomerLocationResults"></param>
        public CustomerLocationResultsEventArgs(IEnumerable<CustomerLocationResult> CustomerLocationResults) {
            if (CustomerLocationResults != null) {
                // The results are copied into an array, so later changes to the caller's sequence
                // do not alter what handlers see.
                _CustomerLocationResults = CustomerLocationResults.ToArray();
            } else {
                // A null input becomes an empty array, so handlers can enumerate the results
                // without a null check.
                _CustomerLocationResults = new CustomerLocationResult[0];
            }
        }
    }
}
