/*
 * Serves one page of the refund wizard, holding the refund date, the final-billed-before date, a
 * comment, three utility status flags and a minimum credit amount for later pages to read. The
 * constructor presets these, and bound controls change them through setters that raise property
 * change notifications. Validation stays silent until the user first tries to move forward. From
 * then on, the column indexer reports an error whenever none of the three status flags is set. The
 * page links back to the limit options page, which also supplies the base limit options, and
 * forward to the warnings page.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Linq.Expressions;
using System.Text;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    public class RefundProcessRefundOptionsPageViewModel : WizardPageViewModel
    {
        private DateTime _RefundDate;
        private DateTime _FinalBilledBeforeDate;
        private string _Comment;
        private bool _IsCurrent;
        private bool _IsFinal;
        private bool _IsWaiting;
        private decimal _MinimumCreditAmount;
        private bool _IsValidated;

        /// <summary>
        /// The as cast yields null when the previous page is missing or of another type, so
        /// BaseLimitOptions checks for null before reading from it.
        /// </summary>
        public RefundProcessLimitOptionsPageViewModel PreviousViewModel => base.PreviousViewModel as RefundProcessLimitOptionsPageViewModel;
        public BaseLimitOptionsViewModel BaseLimitOptions => PreviousViewModel == null ? null : PreviousViewModel.BaseLimitOptionsViewModel;

        public DateTime RefundDate
        {
            get { return _RefundDate; }
            set
            {
                if (_RefundDate != value)
                {
                    _RefundDate = value;
                    OnPropertyChanged(() => RefundDate);
                }
            }
        }

        public DateTime FinalBilledBeforeDate
        {
            get { return _FinalBilledBeforeDate; }
            set
            {
                if (_FinalBilledBeforeDate != value)
                {
                    _FinalBilledBeforeDate = value;
                    OnPropertyChanged(() => FinalBilledBeforeDate);
                }
            }
        }

        public string Comment
        {
            get { return _Comment; }
            set
            {
                if (_Comment != value)
                {
                    _Comment = value;
                    OnPropertyChanged(() => Comment);
                }
            }
        }

        public bool IsCurrent
        {
            get { return _IsCurrent; }
            set
            {
                if (_IsCurrent != value)
                {
                    _IsCurrent = value;
                    OnPropertyChanged(() => IsCurrent);
                    // HasUtilityStatus is derived from all three flags, so each flag setter also
                    // raises it to refresh anything bound to it or to its validation message.
                    OnPropertyChanged(() => HasUtilityStatus);
                }
            }
        }

        public bool IsFinal
        {
            get { return _IsFinal; }
            set
            {
                if (_IsFinal != value)
                {
                    _IsFinal = value;
                    OnPropertyChanged(() => IsFinal);
                    OnPropertyChanged(() => HasUtilityStatus);
                }
            }
        }

        public bool IsWaiting
        {
            get { return _IsWaiting; }
            set
            {
                if (_IsWaiting != value)
                {
                    _IsWaiting = value;
                    OnPropertyChanged(() => IsWaiting);
                    OnPropertyChanged(() => HasUtilityStatus);
                }
            }
        }

        public decimal MinimumCreditAmount
        {
            get { return _MinimumCreditAmount; }
            set
            {
                if (_MinimumCreditAmount != value)
                {
                    _MinimumCreditAmount = value;
                    OnPropertyChanged(() => MinimumCreditAmount);
                }
            }
        }

        /// <summary>
        /// Returns an empty string until IsValidated is set. After that it starts from the base
        /// class error text for the column and appends the status message only for an empty or null
        /// column name or for HasUtilityStatus. For example, with all three flags false,
        /// "HasUtilityStatus" gives the base text plus the message, while "Comment" gives only the
        /// base text.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidated)
                    return string.Empty;

                var sb = new StringBuilder(base[columnName]);
                if (string.IsNullOrEmpty(columnName) || columnName == nameof(HasUtilityStatus))
                {
                    if (!(IsCurrent || IsFinal || IsWaiting))
                        sb.Append(Globalization.GetMessage(ClientExceptionName.Refund_UtilityStatus_Validation));
                }

                return sb.ToString();
            }
        }

        public bool IsValidated
        {
            get { return _IsValidated; }
            set
            {
                if (_IsValidated != value)
                {
                    _IsValidated = value;
                    // Raising a change for every property makes bindings query the indexer again,
                    // so errors that were hidden show up at once when validation turns on.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// True when at least one of the three flags is set; the indexer checks the same condition.
        /// </summary>
        public bool HasUtilityStatus => IsCurrent || IsFinal || IsWaiting;

        public RefundProcessRefundOptionsPageViewModel()
        {
            Name = ResourceHolder.GetString("RefundProcess_Page_Title");
            Description = ResourceHolder.GetString("RefundProcess_RefundOptionsPage_Description");

            // The backing fields are set directly, so no change notifications fire during
            // construction. IsCurrent starts true, which means the status check passes until the
            // user clears every flag.
            _RefundDate = DateTime.Today;
            _FinalBilledBeforeDate = DateTime.Today;
            _IsCurrent = true;
            _IsFinal = false;
            _IsWaiting = false;
            _MinimumCreditAmount = default(decimal);
        }

        /// <summary>
        /// Moving forward is always enabled here; the real check runs in ValidateMoveNextCore.
        /// Finish stays disabled because this page is not the last one.
        /// </summary>
        protected override bool GetCanMoveNextCore() => true;
        protected override bool GetCanMoveBackCore() => true;
        protected override bool GetCanFinishCore() => false;
        protected override bool GetCanCancelCore() => true;

        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Back:
                    break;

                case MoveDirection.Forward:
                    break;

                case MoveDirection.None:
                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Back:
                    break;

                case MoveDirection.Forward:
                    break;

                case MoveDirection.None:
                    break;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            // Turning on error reporting before the IsValid check lets a failed move leave the
            // status error visible. Nothing shown here sets the flag back to false, so errors keep
            // updating if the user later changes the flags.
            IsValidated = true;

            if (!IsValid)
                return false;

            return true;
        }

        protected override bool ValidateMoveBackCore() => true;

        /// <summary>
        /// The next and back page types fix this page's position between the limit options page and
        /// the warnings page.
        /// </summary>
        protected override Type GetNextPageModelCore() => typeof(RefundProcessRefundWarningsPageViewModel);

        protected override Type GetBackPageModelCore() => typeof(RefundProcessLimitOptionsPageViewModel);
    }
}
