/*
 * Holds one row of the refund project's error report: customer and location identifiers, account
 * and location numbers, the person's first and last name, and an error message. It has no base
 * class and raises no change notification, so a view bound to it is not told when a value changes.
 * Every property is a plain get/set over its own backing field.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.RefundProcess;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// Provides the structure for displaying 'Refund Project' Error Report
    /// </summary>
    public class RefundTransactionsErrorReportViewModel
    {
        /// <summary>
        /// Backing fields start at their defaults: 0 for the two IDs and null for the strings,
        /// until a caller sets them.
        /// </summary>
        private int _CustomerID;
        private string _AccountNo;
        private int _LocationID;
        private string _LocationNo;
        private string _PersonFName;
        private string _PersonLName;
        private string _ErrorMsg;
        /// <summary>
        /// Each setter assigns only when the new value differs from the stored one. With no
        /// notification to suppress, the check changes nothing observable. For strings, != compares
        /// contents, so assigning an equal string is skipped.
        /// </summary>
        public int CustomerID
        {
            get { return _CustomerID; }
            set
            {
                if (_CustomerID != value)
                {
                    _CustomerID = value;
                }
            }
        }
        public string AccountNo
        {
            get { return _AccountNo; }
            set
            {
                if (_AccountNo != value)
                {
                    _AccountNo = value;
                }
            }
        }
        public int LocationID
        {
            get { return _LocationID; }
            set
            {
                if (_LocationID != value)
                {
                    _LocationID = value;
                }
            }
        }
        public string LocationNo
        {
            get { return _LocationNo; }
            set
            {
                if (_LocationNo != value)
                {
                    _LocationNo = value;
                }
            }
        }
        public string PersonFName
        {
            get { return _PersonFName; }
            set
            {
                if (_PersonFName != value)
                {
                    _PersonFName = value;
                }
            }
        }
        public string PersonLName
        {
            get { return _PersonLName; }
            set
            {
                if (_PersonLName != value)
                {
                    _PersonLName = value;
                }
            }
        }
        /// <summary>
        /// ErrorMsg stores whatever text the caller supplies. This class derives nothing from an
        /// error code.
        /// </summary>
        public string ErrorMsg
        {
            get { return _ErrorMsg; }
            set
            {
                if (_ErrorMsg != value)
                {
                    _ErrorMsg = value;
                }
            }
        }
    }
}
