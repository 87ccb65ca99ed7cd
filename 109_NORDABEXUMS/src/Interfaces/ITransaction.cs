using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// NsfFee is declared a known type so the serializer accepts it and its derived forms across
    /// the wire; NsfFee operations depend on this attribute.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [ServiceKnownType(typeof(NsfFee))]
    [WcfServicePath("transaction")]
    public interface ITransaction
    {
        /// <summary>
        /// Takes an XML filter and returns an untyped DataTable; ListTransactionRecords below takes
        /// typed parameters and returns TransactionRecord models.
        /// </summary>
        [OperationContract]
        DataTable ListTransactions(string filterXML);

        [OperationContract]
        ModelCollection<TransactionRecord> ListTransactionRecords(ListTransactionsParameters Parameters);

        /// <summary>
        /// TransType is a plain int, and the limits come as XML; ListReviewTransactions2 takes a
        /// typed limit option.
        /// </summary>
        [OperationContract]
        ModelCollection<TransactionRecord> ListReviewTransactions(string strLimitOptionXML, int TransType, TransactionsSortType TransactionsSortType, bool IncludeDetails);

        /// <summary>
        /// voidTrans chooses whether the unposted transaction is voided rather than just deleted.
        /// </summary>
        [OperationContract]
        void DeleteUnpostedTransaction(TransactionRecord transactionRecord, bool voidTrans);

        [OperationContract]
        void DeleteUnpostedTransactions(ModelCollection<TransactionRecord> transactionRecords, bool voidTrans);

        /// <summary>
        /// Same inputs as DeleteUnpostedTransactions but returns a Guid, which the void version
        /// does not, so callers that need an identifier for the batch delete must call this one.
        /// </summary>
        [OperationContract]
        Guid DeleteUnpostedTransactions2(ModelCollection<TransactionRecord> transactionRecords, bool voidTrans);

        [OperationContract]
        ModelCollection<PaymentReversal> ListReversals(ListTransactionsParameters Parameters);

        [OperationContract]
        PaymentReversal GetReversal(long payMasterId);

        /// <summary>
        /// Returns the new id as a long, the same type GetReversal takes as payMasterId.
        /// </summary>
        [OperationContract]
        long CreateReversal(PaymentReversal reversal);

        [OperationContract]
        long EditReversal(PaymentReversal reversal);

        [OperationContract]
        void DeleteReversal(PaymentReversal reversal);
        
        [OperationContract]
        ModelCollection<PayMethodDetail> ListPayMethodDetailsForNSF(long payMasterId);

        /// <summary>
        /// Works out the fee from the parameters; FetchNsfFeeTax then takes that NsfFee and returns
        /// it with its tax.
        /// </summary>
        [OperationContract]
        NsfFee FetchNsfFee(NsfFeeParameters Parameters);

        [OperationContract]
        NsfFee FetchNsfFeeTax(NsfFee nsfFeeAmount);

        [OperationContract]
        long CreateNsf(NsfFee nsfFee);

        [OperationContract]
        long EditNsf(NsfFee nsfFee);

        [OperationContract]
        void DeleteNsf(NsfFee nsfFee);

        [OperationContract]
        NsfFee GetNsfFee(long payMasterId);

        #region List Transactions

        /// <summary>
        /// Filter criteria come as an XML string.
        /// </summary>
        [OperationContract]
        DataTable ListNSFPayment(string xmlString); 

        [OperationContract]
        DataTable ListMiscFeeTransactions(int customerID, int locationID,int tranMasterID);

        [OperationContract]
        DataTable ListMiscFeeDetails(int intCustomerId, int intLocationId);

        [OperationContract]
        DataTable ListMiscFeeService(int intCustomerId, int intLocationId);

        [OperationContract]
        DataTable ListMiscFeeServiceAccountWizard(int intLocationId);

        [OperationContract]
        DataTable ListMiscFeeCode(int intServiceId, int intCustomerId, int intLocationId, int intTranID);

        [OperationContract]
        DataTable ListTranToRefund(int CustomerID, int LocationID);

        [OperationContract]
        DataTable ListRefundDetail(int CustomerID, int LocationID, int TranMasterID);

        [OperationContract]
        DataTable ListRefundsForCustLoc(int TranMasterID, int CustomerID, int LocationID);

        [OperationContract]
        DataTable ListBadDebtWriteOff(int customerId, int locationId);

        [OperationContract]
        DataTable ListTranNSFDetails(int tranMasterID);

        /// <summary>
        /// NsfAmount is decimal so currency amounts keep exact cents, e.g. 25.10 stays 25.10 with
        /// no binary rounding.
        /// </summary>
        [OperationContract]
        DataTable ListDetailsForPayment(int companyID, int CustomerID, int LocationID, decimal NsfAmount);

        [OperationContract]
        DataTable ListDetailsForNSF(int tranMasterID);
         
        [OperationContract]
        DataTable FetchWriteOffDetails(int tranMasterId); 

        [OperationContract]
        DataTable ListReinstates(int customerId, int locationId);

        [OperationContract]
        DataTable FetchReinstateDetails(int tranMasterId);

        [OperationContract]
        DataTable ListNSFDetails(int tranMasterID);

        [OperationContract]
        DataTable FetchReinstateMasterDetails(int tranMasterId);

        [OperationContract]
        DataTable ListTransactionsForAdjustment(string xmlstring);

        [OperationContract]
        DataTable ListAdjustmentTransactions(string filterXML);

        [OperationContract]
        DataTable ListTransactionsForReversal(int customerId, int locationId);

        [OperationContract]
        DataTable ListTranDetailsForReversal(long payMasterID);
           
        [OperationContract]
        DataTable ListTranReversal(int tranMasterId); 
           
        [OperationContract]
        DataTable FetchTransDetailsForAdjustment(int TranMasterID);
        #endregion
           
        #region NSF
        [OperationContract]
        DataTable FetchDetailsForAdjustment(int TranMasterID);

        [OperationContract]
        DataTable ListCustomerToReinstate(int TranMasterID); 
           
        /// <summary>
        /// NSF create, edit and delete all take the whole record as an XML string, so the service
        /// must parse the same layout for all three.
        /// </summary>
        [OperationContract]
        void CreateNSFTransaction(string XMLNSFString);

        [OperationContract]
        void DeleteNSFTransaction(string XMLNSFString);

        [OperationContract]
        void EditNSFTransaction(string xmlNSFString);
        #endregion //NSF

        #region MiscFee

        /// <summary>
        /// A single call both adds and edits, taking a serialized dataset; the returned long is an
        /// id.
        /// </summary>
        [OperationContract]
        long AddEditMiscFeeTransaction(string xmlDS);

        [OperationContract]
        long AddEditMiscFeeTransactionWizard(string xmlDS);

        [OperationContract]
        void DeleteMiscFeeTransaction(string xmlDS);
        #endregion

        #region Refund

        [OperationContract]
        void AddEditRefundTransaction(string XmlDS);

        [OperationContract]
        void DeleteRefundTransaction(string XmlDS);
        #endregion

        #region Reinstate
        [OperationContract]
        void CreateBadDebtReinstates(string xmlReinstate);

        [OperationContract]
        void EditBadtDebtReinstate(string xmlReinstateString);

        [OperationContract]
        void DeleteBadDebtReinstates(string xmlReinstates);
        #endregion

        #region Adjustment

        [OperationContract]
        void CreateAdjustmentTransaction(string XMLAdjustmentString);

        /// <summary>
        /// Plural create taking XML, separate from CreateReversal, which takes a PaymentReversal
        /// model.
        /// </summary>
        [OperationContract]
        void CreateReversals(string xmlReeversal);

        [OperationContract]
        void EditAdjustmentTransaction(string xmlString);

        [OperationContract]
        void DeleteAdjustmentTransaction(string xmlString);
        #endregion

        #region Reversal

        [OperationContract]
        void EditReversalTransactions(string xmlReversal);

        [OperationContract]
        void DeleteReversaTransactions(string xmlReversal);
        #endregion

        #region Wizard

        [OperationContract]
        DataTable ListMiscFeeCodeAmount(int CompanyID);

        /// <summary>
        /// FetchMiscCodeTax and FetchMiscCodeTaxWizard take the same parameters; the Wizard one is
        /// the variant for the wizard flow.
        /// </summary>
        [OperationContract]
        DataTable FetchMiscCodeTax(int MiscCodeID, decimal cost, int LocationID, int CustomerID, int ServiceID);
        [OperationContract]
        DataTable FetchMiscCodeTaxWizard(int MiscCodeID, decimal cost, int LocationID, int CustomerID, int ServiceID);

        [OperationContract]
        decimal FetchMiscCodeUnitCharge(int MiscCodeID);

        [OperationContract]
        void CreateAdjustmentOnWebFinalBill(string XMLAdjust);

        #endregion Wizard

        #region Transfer Balance
        /// <summary>
        /// Transfer the balances between multiple customer locations.
        /// </summary>
        /// <param name="strBalanceTransferXML">BalanceTransferXML as string</param>
        /// <param name="autoPost">bool indicating if the transactions should be automatically posted, defaults to true</param>
        /// <returns>Returns a dataset containing the amounts that were transferred and the failure reason if the transfer has failed.</returns>
        [OperationContract]
        DataSet TransferBalance(string strBalanceTransferXML, bool autoPost = true);
        #endregion
        [OperationContract]
        ModelCollection<TranType> ListTaxableTranTypes();

        /// <summary>
        /// Returns a bool for the outcome of a refund on the payment gateway for the given payment.
        /// </summary>
        [OperationContract]
        bool RefundTransactionOnGateway(long payMasterId);

        #region Deposits
        /// <summary>
        /// List all deposits that have a cusotmer location in depost tran details table.
        /// </summary>
        /// <param name="companyID">CompanyID</param>
        /// <param name="customerID">CustomerID</param>
        /// <param name="locationID">Location ID</param>
        /// <returns>Modelcollection of DepositMaster objects</returns>
        [OperationContract]
        ModelCollection<DepositMasterEx> ListDepositsForCustomerLocation(int companyID, int customerID, int locationID);

        /// <summary>
        /// Persists a deposit and any update any relavent deposit customer movements.
        /// </summary>
        /// <param name="master">DepositMC</param>
        /// <param name="user">The user creating the deposit</param>
        /// <param name="isAutoPost">automatically post if set to true.</param>
        [OperationContract]
        void PersistDepositMaster(DepositMasterEx master, User user,
            bool isAutoPost);

        /// <summary>
        /// Get the details of a deposit master record
        /// </summary>
        /// <param name="depositMasterID">DepositMaster ID</param>
        /// <returns>DepositMaster object</returns>
        [OperationContract]
        DepositMasterEx GetDepositMasterDetails(int depositMasterID);

        /// <summary>
        /// Delete a deposit master
        /// </summary>
        /// <param name="master">DepositMaster object</param>
        [OperationContract]
        void DeleteDepositMaster(DepositMasterEx master);

        /// <summary>
        /// Positively adjust a deposit balance with out affecting any deposit mutations.
        /// </summary>
        /// <param name="l">The deposit codes to include in the operation decribed as a limit collection.</param>
        [OperationContract]
        void ProcessDepositMaster(DepositMasterLimit l);

        /// <summary>
        /// Adjust the deposit balance of the deposit and apply relavent mutations to deposit customer movements. Mutations are based on a FIFO method based on the deposit stack.
        /// </summary>
        /// <param name="l">The DepositLimit to operate on.  Will only perform operation on the deposit codes from this limit, always a positive adjustment</param>
        [OperationContract]
        void IncreaseDeposit(DepositMasterLimit l);

        /// <summary>
        /// Adjust the deposit balance of the deposit and apply relavent mutations to deposit customer movements. Mutations are based on a FIFO method based on the deposit stack.
        /// </summary>
        /// <param name="l">The DepositLimit to operate on.  Will only perform operation on the deposit codes from this limit, can be a positive or negative adjustment.</param>
        [OperationContract]
        void AdjustDeposit(DepositMasterLimit l);

        /// <summary>
        /// Void a deposit.
        /// </summary>
        /// <param name="l">The DepositLimit to operate on.  Will only perform operation on the deposit codes from this limit</param>
        [OperationContract]
        void VoidDeposit(DepositMasterLimit l);

        /// <summary>
        /// Transfer a deposit to another customer location's
        /// </summary>
        /// <param name="l">The DepositLimit to operate on. Transfer Limit info is defined within said limit</param>
        [OperationContract]
        void TransferDeposit(DepositMasterLimit l);
        #endregion Deposits

        #region Transaction review wizard.

        /// <summary>
        /// Returns review transactions from the passed in PostTransactionLimit.
        /// </summary>
        /// <param name="o">PostTransactionLimitOption limit</param>
        /// <param name="sortType">TransactionsSortType</param>
        /// <param name="includeDetails">bool indicating the return detail transaction record or not.</param>
        /// <returns>ModelCollection of TransactionRecord</returns>
        [OperationContract]
        ModelCollection<TransactionRecord> ListReviewTransactions2(
            PostTransactionLimitOption o,
            TransactionsSortType sortType, bool includeDetails);

        /// <summary>
        /// Returns review transactions from the passed in PostDepositTransactionLimit.
        /// </summary>
        /// <param name="o">PostDepositTransactionLimitOption limit</param>
        /// <param name="sortType">TransactionsSortType</param>
        /// <param name="includeDetails">bool indicating the return detail transaction record or not.</param>
        /// <returns>ModelCollection of TransactionRecord</returns>
        [OperationContract]
        ModelCollection<TransactionRecord>
            ListDepositTransactionsForReview(
            PostDepositTransactionLimitOption o,
            TransactionsSortType sortType, bool includeDetails);

        /// <summary>
        /// Returns review transactions from the passed in TransactionReversalLimit.
        /// </summary>
        /// <param name="o">TransactionReversalLimitOption limit</param>
        /// <param name="sortType">TransactionsSortType</param>
        /// <param name="includeDetails">bool indicating the return detail transaction record or not.</param>
        /// <returns>ModelCollection of ReversibleTransaction</returns>
        [OperationContract]
        ModelCollection<ReversibleTransaction>
            ListReviewTransactionsForTransactionReversal(
            TransactionReversalLimitOption o,
            TransactionsSortType sortType, bool includeDetails);

        /// <summary>
        /// Returns review deposit mutations for the given filter conditions.
        /// </summary>
        /// <param name="xmlFilterConditions">Filter conditions in the form of XML</param>
        /// <param name="depositId">The deposit ID</param>
        /// <param name="preferredAmount">The preferred amount</param>
        /// <returns>ModelCollection of MadwDepositMutation</returns>
        [OperationContract]
        ModelCollection<MadwDepositMutation> ListDepositMutationsForReview(
            string xmlFilterConditions, int depositId, decimal preferredAmount);

        /// <summary>
        /// Inerst deposit mutations
        /// </summary>
        /// <param name="mutations"></param>
        /// <param name="userAltered"></param>
        /// <param name="companyId"></param>
        /// <param name="depositCodeId"></param>
        /// <param name="depositTransactionDate"></param>
        /// <returns></returns>
        [OperationContract]
        List<long> MassAddDeposits(
            ModelCollection<MadwDepositMutation> mutations, int userAltered,
            int companyId, int depositCodeId,
            DateTime depositTransactionDate);

        /// <summary>
        /// Gets the list of account_ext_id for the given session_id
        /// </summary>
        /// <param name="sessionId">session_id</param>
        /// <returns>List of account_ext_id</returns>
        [OperationContract]
        List<CommunicationSeedStatement> GetCommunicationSeedsForSessionId(int sessionId);


        /// <summary>
        /// Gets account_ext_id for the limits
        /// </summary>
        /// <param name="limitXml">Limit in the form of XML</param>
        /// <param name="ignoreCreditBalance">Exclue customers with credit balance</param>
        /// <param name="ignoreZeroBalance">Exclue customers with zero balance</param>
        /// <param name="ignoreAutoPayment">Exclue customers with auto payment active</param>
        /// <returns>List of account_ext_id</returns>
        [OperationContract]
        List<CommunicationSeedStatement> GetCommunicationSeedsFromLimits(string limitXml, bool ignoreCreditBalance, bool ignoreZeroBalance,
            bool ignoreAutoPayment);
        #endregion Transaction review wizard.

        /// <summary>
        /// Gets the batch total records based on the given input.
        /// </summary>
        /// <param name="batchId">The batch ID.</param>
        /// <returns>BatchTotals class. </returns>
        [OperationContract]
        BatchTotals GetBatchTotals(int batchId);

        #region MiscellaneousTransaction
        /// <summary>
        /// The limit comes as a typed option here; the FromShutoff form below takes it as XML.
        /// </summary>
        [OperationContract]
        ModelCollection<MiscellaneousTransaction> ListReviewTransactionsForMiscellaneousTransaction(
            MiscellaneousTransactionLimitOption o,
            TransactionsSortType sortType, bool includeDetails);

        [OperationContract]
        ModelCollection<MiscellaneousTransaction> ListReviewTransactionsForMiscellaneousTransactionFromShutoff(string strLimitOptionXML,
            TransactionsSortType sortType, bool includeDetails);
        #endregion
        /// <summary>
        /// Reverses gateway payments by transaction id for one customer location, recording the
        /// user and a comment.
        /// </summary>
        [OperationContract]
        void CreatePaymentReversalsForGatewayTransaction(string transactionId, int customerId, int locationId, int userAltered, string comment);

        /// <summary>
        /// Looks up payment authorizations for several identifiers in one call, scoped to one
        /// company.
        /// </summary>
        [OperationContract]
        List<Authorization> GetPaymentsByIdentifier(int companyId,
            List<string> identifiers);
    }
}
