/*
 * Exposes the fields of a CompanyStatementConfig model as bindable properties for editing
 * statement output settings. Each getter reads straight from Model and each setter writes straight
 * back into it, so the model holds the only copy of the state. Edits are visible to anything else
 * holding the same model object. After a write, a change notification names the property through a
 * lambda expression instead of a string literal.
 */
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;

namespace NORDABEX.UMS.Client.ViewModels.ConfigureStatements
{
    public class CompanyStatementConfigViewModel : ViewModelBase<CompanyStatementConfig>
    {
        /// <summary>
        /// This setter, like most in this class, notifies even when the assigned value equals the
        /// stored one, so listeners hear about every assignment.
        /// </summary>
        public bool IncludeCompanyNote
        {
            get { return Model.IncludeCompanyNote; }
            set { Model.IncludeCompanyNote = value; OnPropertyChanged(() => IncludeCompanyNote); }
        }

        public bool IncludeCycleNote
        {
            get { return Model.IncludeCycleNote; }
            set { Model.IncludeCycleNote = value; OnPropertyChanged(() => IncludeCycleNote); }
        }

        public bool IncludeRouteNote
        {
            get { return Model.IncludeRouteNote; }
            set { Model.IncludeRouteNote = value; OnPropertyChanged(() => IncludeRouteNote); }
        }

        public bool IncludeCustomerNote
        {
            get { return Model.IncludeCustomerNote; }
            set { Model.IncludeCustomerNote = value; OnPropertyChanged(() => IncludeCustomerNote); }
        }

        public bool IncludeCommunityDetails
        {
            get { return Model.IncludeCommunityDetails; }
            set { Model.IncludeCommunityDetails = value; OnPropertyChanged(() => IncludeCommunityDetails); }
        }

        public bool IncludeCommunityNote
        {
            get { return Model.IncludeCommunityNote; }
            set { Model.IncludeCommunityNote = value; OnPropertyChanged(() => IncludeCommunityNote); }
        }
        
        /// <summary>
        /// Whatever SLIPType the caller assigns is stored as is; nothing here checks it against a
        /// list of known types.
        /// </summary>
        public SLIPType PendingLateFeeType
        {
            get { return Model.PendingLateFeeType; }
            set { Model.PendingLateFeeType = value; OnPropertyChanged(() => PendingLateFeeType); }
        }

        public bool IsTransactionDetailsSummaryByCode
        {
            get { return Model.IsTransactionDetailsSummaryByCode; }
            set { Model.IsTransactionDetailsSummaryByCode = value; OnPropertyChanged(() => IsTransactionDetailsSummaryByCode); }
        }

        /// <summary>
        /// Kept as free text: the setter does no parsing or validation, so any string, including
        /// null, reaches the model.
        /// </summary>
        public string TotalChargesCalc 
        {
            get { return Model.TotalChargesCalc; }
            set { Model.TotalChargesCalc = value; OnPropertyChanged(() => TotalChargesCalc); }
        }
        public bool ReprintUnpaidFinals
        {
            get { return Model.ReprintUnpaidFinals; }
            set { Model.ReprintUnpaidFinals = value; OnPropertyChanged(() => ReprintUnpaidFinals); }
        }
        public bool IncludeTransactionDetails
        {
            get { return Model.IncludeTransactionDetails; }
            set { Model.IncludeTransactionDetails = value; OnPropertyChanged(() => IncludeTransactionDetails); }
        }

        /// <summary>
        /// No range check is made here; the value is bounded only by the short type, from -32768 to
        /// 32767.
        /// </summary>
        public short TransactionDetailCount
        {
            get { return Model.TransactionDetailCount; }
            set { Model.TransactionDetailCount = value; OnPropertyChanged(() => TransactionDetailCount); }
        }

        public bool IncludeRevenueClassNote
        {
            get { return Model.IncludeRevenueClassNote; }
            set { Model.IncludeRevenueClassNote = value; OnPropertyChanged(() => IncludeRevenueClassNote); }
        }

        /// <summary>
        /// Unlike most setters in this class, this one and the next two first compare with the
        /// current value. When nothing changed, they skip both the write and the notification.
        /// </summary>
        public bool IncludePaymentDetails
        {
            get { return Model.IncludePaymentDetails; }
            set { if (Model.IncludePaymentDetails != value) { Model.IncludePaymentDetails = value; OnPropertyChanged(() => IncludePaymentDetails); } }
        }

        /// <summary>
        /// Typed as byte, so the count can only be 0 to 255; no tighter bound is applied in this
        /// class.
        /// </summary>
        public byte PaymentDetailCount
        {
            get { return Model.PaymentDetailCount; }
            set 
            {
                if (Model.PaymentDetailCount != value)
                { 
                    Model.PaymentDetailCount = value;
                    OnPropertyChanged(() => PaymentDetailCount);
                }
            }
        }

        public bool IncludeAccountLevelBudget
        {
            get { return Model.IncludeAccountLevelBudget; }
            set
            {
                if (Model.IncludeAccountLevelBudget != value)
                {
                    Model.IncludeAccountLevelBudget = value;
                    OnPropertyChanged(() => IncludeAccountLevelBudget);
                }
            }
        }

        public bool IncludeLocationNote
        {
            get { return Model.IncludeLocationNote; }
            set { Model.IncludeLocationNote = value; OnPropertyChanged(() => IncludeLocationNote); }
        }

        /// <summary>
        /// The model is passed to the base class, and every property above reaches it through
        /// Model; the body adds no setup of its own.
        /// </summary>
        public CompanyStatementConfigViewModel(CompanyStatementConfig CompanyStatementConfig) : base(CompanyStatementConfig)
        {

        }
    }
}
