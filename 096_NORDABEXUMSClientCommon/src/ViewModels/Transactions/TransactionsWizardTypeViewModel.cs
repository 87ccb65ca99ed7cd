/*
 * Turns a constant entry into a transactions wizard type. The entry's CONST_VAL becomes an integer
 * ID, the ID becomes a TransactionsType, and that type selects the transaction types that belong
 * to it. Reversal and NSF get their lists from the matching edit view model bases, and any other
 * type gets an empty array. Nothing is cached, so each get recomputes the whole chain from
 * CONST_VAL.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions
{
    #region Namespaces

    using System;
    using System.Collections.Generic;

    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;

    using NORDABEX.UMS.Client.ViewModels.Common;

    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

    using NORDABEX.UMS.Shared.Models.Common;

    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;

    #endregion


    /// <summary>
    /// Transactions Wizard Type ViewModel
    /// </summary>
    public class TransactionsWizardTypeViewModel : NORDABEXConstantEntryViewModel
    {
        #region Properties

        /// <summary>
        /// Wizard Type ID.
        /// </summary>
        public Int32 WizardTypeID
        {
            get
            {
                // Convert.ToInt32 gives 0 for a null value and throws a FormatException for text
                // that is not a whole number.
                return Convert.ToInt32(this.CONST_VAL);
            }
        }

        /// <summary>
        /// Transactions Wizard Type.
        /// </summary>
        public TransactionsType TransactionsWizardType
        {
            get
            {
                return this.WizardTypeID.ToEnum<TransactionsType>();
            }
        }

        /// <summary>
        /// Collection of valid into transaction types.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TransactionType> TransactionTypes
        {
            get
            {
                // Both listed lists come as static members of the base classes, so every instance
                // of a given type shares them.
                switch (this.TransactionsWizardType)
                {
                    case TransactionsType.Reversal: return EditReversalViewModelBase.RelatedTransactionTypes;
                    case TransactionsType.NSF: return EditNSFViewModelBase.RelatedTransactionTypes;
                    // A fresh empty array rather than null, so callers can enumerate the result
                    // without a null check.
                    default: return new TransactionType[0];
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default CTOR for Transactions Wizard Type View Model
        /// </summary>
        public TransactionsWizardTypeViewModel(NORDABEXConstantEntry Entry)
            : base(Entry)
        {
        }
        #endregion
    }
}
