/*
 * Holds one row of the refund project's warning report: account and location numbers, customer
 * name, utility status, credit amount and a warning message. It has no base class and raises no
 * change notification. Each property is a plain get/set over its own backing field.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.RefundProcess;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// Provides the structure for displaying 'Refund Project' Warning Reports
    /// </summary>
    public class RefundWarningReportViewModel
    {
        private string _AccountNo;
        private string _LocationNo;
        private string _CustomerName;
        private string _UtilityStatus;
        /// <summary>
        /// CreditAmount is a decimal, so currency amounts such as 0.10 are stored exactly rather
        /// than as a binary approximation. It defaults to 0 until set.
        /// </summary>
        private decimal _CreditAmount;
        private string _WarningMessage;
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
        public string CustomerName
        {
            get { return _CustomerName; }
            set
            {
                if (_CustomerName != value)
                {
                    _CustomerName = value;
                }
            }
        }
        public string UtilityStatus
        {
            get { return _UtilityStatus; }
            set
            {
                if (_UtilityStatus != value)
                {
                    _UtilityStatus = value;
                }
            }
        }
        /// <summary>
        /// The inequality guard only skips equal writes. Decimal equality ignores scale, so 1.0 and
        /// 1.00 count as equal and the stored scale stays as it was.
        /// </summary>
        public decimal CreditAmount
        {
            get { return _CreditAmount; }
            set
            {
                if (_CreditAmount != value)
                {
                    _CreditAmount = value;
                }
            }
        }
        /// <summary>
        /// WarningMessage holds caller-supplied text. RefundWarningsViewModel instead derives its
        /// text from a WarningStatus.
        /// </summary>
        public string WarningMessage
        {
            get { return _WarningMessage; }
            set
            {
                if (_WarningMessage != value)
                {
                    _WarningMessage = value;
                }
            }
        }
    }
}
