namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NORDABEX.UMS.Client.PaymentServicesDashboard.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AcceptDispute {
            get {
                return ResourceManager.GetString("AcceptDispute", resourceCulture);
            }
        }
        
        public static string AccountLoadFail {
            get {
                return ResourceManager.GetString("AccountLoadFail", resourceCulture);
            }
        }
        
        public static string AccountName {
            get {
                return ResourceManager.GetString("AccountName", resourceCulture);
            }
        }
        
        public static string AccountNumber {
            get {
                return ResourceManager.GetString("AccountNumber", resourceCulture);
            }
        }
        
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        public static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        public static string BankAccount {
            get {
                return ResourceManager.GetString("BankAccount", resourceCulture);
            }
        }
        
        public static string BankName {
            get {
                return ResourceManager.GetString("BankName", resourceCulture);
            }
        }
        
        public static string Button_ApplyFilters {
            get {
                return ResourceManager.GetString("Button_ApplyFilters", resourceCulture);
            }
        }
        
        public static string Button_ClearFilters {
            get {
                return ResourceManager.GetString("Button_ClearFilters", resourceCulture);
            }
        }
        
        public static string Button_Filters {
            get {
                return ResourceManager.GetString("Button_Filters", resourceCulture);
            }
        }
        
        public static string Card {
            get {
                return ResourceManager.GetString("Card", resourceCulture);
            }
        }
        
        public static string CardNumber {
            get {
                return ResourceManager.GetString("CardNumber", resourceCulture);
            }
        }
        
        public static string CardType {
            get {
                return ResourceManager.GetString("CardType", resourceCulture);
            }
        }
        
        public static string Comparison_Equal {
            get {
                return ResourceManager.GetString("Comparison_Equal", resourceCulture);
            }
        }
        
        public static string Comparison_Greater {
            get {
                return ResourceManager.GetString("Comparison_Greater", resourceCulture);
            }
        }
        
        public static string Comparison_Lesser {
            get {
                return ResourceManager.GetString("Comparison_Lesser", resourceCulture);
            }
        }
        
        public static string ConfirmAcceptDispute {
            get {
                return ResourceManager.GetString("ConfirmAcceptDispute", resourceCulture);
            }
        }
        
        public static string ConfirmRefundPayment {
            get {
                return ResourceManager.GetString("ConfirmRefundPayment", resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CreateReversalInUB {
            get {
                return ResourceManager.GetString("CreateReversalInUB", resourceCulture);
            }
        }
        
        public static string CSVExtension {
            get {
                return ResourceManager.GetString("CSVExtension", resourceCulture);
            }
        }
        
        public static string CSVFileFilter {
            get {
                return ResourceManager.GetString("CSVFileFilter", resourceCulture);
            }
        }
        
        public static string Currency {
            get {
                return ResourceManager.GetString("Currency", resourceCulture);
            }
        }
        
        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        public static string CustomerName {
            get {
                return ResourceManager.GetString("CustomerName", resourceCulture);
            }
        }
        
        public static string CvcCheck {
            get {
                return ResourceManager.GetString("CvcCheck", resourceCulture);
            }
        }
        
        public static string DashboardPayoutsLoadFail {
            get {
                return ResourceManager.GetString("DashboardPayoutsLoadFail", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DepositAmount {
            get {
                return ResourceManager.GetString("DepositAmount", resourceCulture);
            }
        }
        
        public static string DepositDate {
            get {
                return ResourceManager.GetString("DepositDate", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DestinationBank {
            get {
                return ResourceManager.GetString("DestinationBank", resourceCulture);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        public static string Dispute {
            get {
                return ResourceManager.GetString("Dispute", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceCompletedSuccessfully {
            get {
                return ResourceManager.GetString("DisputeAcceptanceCompletedSuccessfully", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceFailure {
            get {
                return ResourceManager.GetString("DisputeAcceptanceFailure", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceFailureFromGateway {
            get {
                return ResourceManager.GetString("DisputeAcceptanceFailureFromGateway", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceFailureFromGatewayWithUBReversal {
            get {
                return ResourceManager.GetString("DisputeAcceptanceFailureFromGatewayWithUBReversal", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceNoResponseFromGateway {
            get {
                return ResourceManager.GetString("DisputeAcceptanceNoResponseFromGateway", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceNoResponseFromGatewayWithUBReversal {
            get {
                return ResourceManager.GetString("DisputeAcceptanceNoResponseFromGatewayWithUBReversal", resourceCulture);
            }
        }
        
        public static string DisputeAcceptanceWithReversalCompletedSuccessfully {
            get {
                return ResourceManager.GetString("DisputeAcceptanceWithReversalCompletedSuccessfully", resourceCulture);
            }
        }
        
        public static string DisputeAcceptedFromPaymentServicesDashboard {
            get {
                return ResourceManager.GetString("DisputeAcceptedFromPaymentServicesDashboard", resourceCulture);
            }
        }
        
        public static string DisputedAmount {
            get {
                return ResourceManager.GetString("DisputedAmount", resourceCulture);
            }
        }
        
        public static string DisputeDetail {
            get {
                return ResourceManager.GetString("DisputeDetail", resourceCulture);
            }
        }
        
        public static string DisputeDetailLoadFailure {
            get {
                return ResourceManager.GetString("DisputeDetailLoadFailure", resourceCulture);
            }
        }
        
        public static string DisputeDetails {
            get {
                return ResourceManager.GetString("DisputeDetails", resourceCulture);
            }
        }
        
        public static string DisputedOn {
            get {
                return ResourceManager.GetString("DisputedOn", resourceCulture);
            }
        }
        
        public static string Disputes {
            get {
                return ResourceManager.GetString("Disputes", resourceCulture);
            }
        }
        
        public static string DisputesLoadFail {
            get {
                return ResourceManager.GetString("DisputesLoadFail", resourceCulture);
            }
        }
        
        public static string DisputeStatus_charge_refunded {
            get {
                return ResourceManager.GetString("DisputeStatus_charge_refunded", resourceCulture);
            }
        }
        
        public static string DisputeStatus_lost {
            get {
                return ResourceManager.GetString("DisputeStatus_lost", resourceCulture);
            }
        }
        
        public static string DisputeStatus_needs_response {
            get {
                return ResourceManager.GetString("DisputeStatus_needs_response", resourceCulture);
            }
        }
        
        public static string DisputeStatus_under_review {
            get {
                return ResourceManager.GetString("DisputeStatus_under_review", resourceCulture);
            }
        }
        
        public static string DisputeStatus_warning_closed {
            get {
                return ResourceManager.GetString("DisputeStatus_warning_closed", resourceCulture);
            }
        }
        
        public static string DisputeStatus_warning_needs_response {
            get {
                return ResourceManager.GetString("DisputeStatus_warning_needs_response", resourceCulture);
            }
        }
        
        public static string DisputeStatus_warning_under_review {
            get {
                return ResourceManager.GetString("DisputeStatus_warning_under_review", resourceCulture);
            }
        }
        
        public static string DisputeStatus_won {
            get {
                return ResourceManager.GetString("DisputeStatus_won", resourceCulture);
            }
        }
        
        public static string DueDate {
            get {
                return ResourceManager.GetString("DueDate", resourceCulture);
            }
        }
        
        public static string Ellipsis {
            get {
                return ResourceManager.GetString("Ellipsis", resourceCulture);
            }
        }
        
        public static string Expires {
            get {
                return ResourceManager.GetString("Expires", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string ExportFailure {
            get {
                return ResourceManager.GetString("ExportFailure", resourceCulture);
            }
        }
        
        public static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        public static string FailureMessage {
            get {
                return ResourceManager.GetString("FailureMessage", resourceCulture);
            }
        }
        
        public static string Fee {
            get {
                return ResourceManager.GetString("Fee", resourceCulture);
            }
        }
        
        public static string Fingerprint {
            get {
                return ResourceManager.GetString("Fingerprint", resourceCulture);
            }
        }
        
        public static string GatewaysLoadFail {
            get {
                return ResourceManager.GetString("GatewaysLoadFail", resourceCulture);
            }
        }
        
        public static string GoodStanding {
            get {
                return ResourceManager.GetString("GoodStanding", resourceCulture);
            }
        }
        
        public static string HasEvidence {
            get {
                return ResourceManager.GetString("HasEvidence", resourceCulture);
            }
        }
        
        public static string Id {
            get {
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }
        
        public static string InformationNeeded {
            get {
                return ResourceManager.GetString("InformationNeeded", resourceCulture);
            }
        }
        
        public static string Label_AccountNumber {
            get {
                return ResourceManager.GetString("Label_AccountNumber", resourceCulture);
            }
        }
        
        public static string Label_Amount {
            get {
                return ResourceManager.GetString("Label_Amount", resourceCulture);
            }
        }
        
        public static string Label_Method {
            get {
                return ResourceManager.GetString("Label_Method", resourceCulture);
            }
        }
        
        public static string Label_Name {
            get {
                return ResourceManager.GetString("Label_Name", resourceCulture);
            }
        }
        
        public static string Label_PaymentDetail {
            get {
                return ResourceManager.GetString("Label_PaymentDetail", resourceCulture);
            }
        }
        
        public static string Last4 {
            get {
                return ResourceManager.GetString("Last4", resourceCulture);
            }
        }
        
        public static string LoadError {
            get {
                return ResourceManager.GetString("LoadError", resourceCulture);
            }
        }
        
        public static string ManualPayout {
            get {
                return ResourceManager.GetString("ManualPayout", resourceCulture);
            }
        }
        
        public static string Metadata {
            get {
                return ResourceManager.GetString("Metadata", resourceCulture);
            }
        }
        
        public static string Metadata_accountNumber {
            get {
                return ResourceManager.GetString("Metadata_accountNumber", resourceCulture);
            }
        }
        
        public static string Metadata_accountType {
            get {
                return ResourceManager.GetString("Metadata_accountType", resourceCulture);
            }
        }
        
        public static string Metadata_card_present {
            get {
                return ResourceManager.GetString("Metadata_card_present", resourceCulture);
            }
        }
        
        public static string Metadata_companyId {
            get {
                return ResourceManager.GetString("Metadata_companyId", resourceCulture);
            }
        }
        
        public static string Metadata_customerId {
            get {
                return ResourceManager.GetString("Metadata_customerId", resourceCulture);
            }
        }
        
        public static string Metadata_description {
            get {
                return ResourceManager.GetString("Metadata_description", resourceCulture);
            }
        }
        
        public static string Metadata_destination {
            get {
                return ResourceManager.GetString("Metadata_destination", resourceCulture);
            }
        }
        
        public static string Metadata_destination_amount {
            get {
                return ResourceManager.GetString("Metadata_destination_amount", resourceCulture);
            }
        }
        
        public static string Metadata_emailAddress {
            get {
                return ResourceManager.GetString("Metadata_emailAddress", resourceCulture);
            }
        }
        
        public static string Metadata_gatewayId {
            get {
                return ResourceManager.GetString("Metadata_gatewayId", resourceCulture);
            }
        }
        
        public static string Metadata_invoice {
            get {
                return ResourceManager.GetString("Metadata_invoice", resourceCulture);
            }
        }
        
        public static string Metadata_locationId {
            get {
                return ResourceManager.GetString("Metadata_locationId", resourceCulture);
            }
        }
        
        public static string Metadata_locationNumber {
            get {
                return ResourceManager.GetString("Metadata_locationNumber", resourceCulture);
            }
        }
        
        public static string Metadata_receiptLink {
            get {
                return ResourceManager.GetString("Metadata_receiptLink", resourceCulture);
            }
        }
        
        public static string Metadata_relayUrl {
            get {
                return ResourceManager.GetString("Metadata_relayUrl", resourceCulture);
            }
        }
        
        public static string Metadata_utilityName {
            get {
                return ResourceManager.GetString("Metadata_utilityName", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoDisputesFoundForGateway {
            get {
                return ResourceManager.GetString("NoDisputesFoundForGateway", resourceCulture);
            }
        }
        
        public static string NoExportDestinationFileName {
            get {
                return ResourceManager.GetString("NoExportDestinationFileName", resourceCulture);
            }
        }
        
        public static string NoPaymentGatewaysFound {
            get {
                return ResourceManager.GetString("NoPaymentGatewaysFound", resourceCulture);
            }
        }
        
        public static string NoPaymentsFoundForFilters {
            get {
                return ResourceManager.GetString("NoPaymentsFoundForFilters", resourceCulture);
            }
        }
        
        public static string NoPaymentsToExport {
            get {
                return ResourceManager.GetString("NoPaymentsToExport", resourceCulture);
            }
        }
        
        public static string NoPayoutsFoundForFilters {
            get {
                return ResourceManager.GetString("NoPayoutsFoundForFilters", resourceCulture);
            }
        }
        
        public static string NoSelectedGateway {
            get {
                return ResourceManager.GetString("NoSelectedGateway", resourceCulture);
            }
        }
        
        public static string Passed {
            get {
                return ResourceManager.GetString("Passed", resourceCulture);
            }
        }
        
        public static string PastDue {
            get {
                return ResourceManager.GetString("PastDue", resourceCulture);
            }
        }
        
        public static string Payment {
            get {
                return ResourceManager.GetString("Payment", resourceCulture);
            }
        }
        
        public static string PaymentAmount {
            get {
                return ResourceManager.GetString("PaymentAmount", resourceCulture);
            }
        }
        
        public static string PaymentDate {
            get {
                return ResourceManager.GetString("PaymentDate", resourceCulture);
            }
        }
        
        public static string PaymentDetailLoadFailure {
            get {
                return ResourceManager.GetString("PaymentDetailLoadFailure", resourceCulture);
            }
        }
        
        public static string PaymentDetails {
            get {
                return ResourceManager.GetString("PaymentDetails", resourceCulture);
            }
        }
        
        public static string PaymentExport {
            get {
                return ResourceManager.GetString("PaymentExport", resourceCulture);
            }
        }
        
        public static string PaymentGatewaysLoadFailed {
            get {
                return ResourceManager.GetString("PaymentGatewaysLoadFailed", resourceCulture);
            }
        }
        
        public static string PaymentReversalCompletedSuccessfully {
            get {
                return ResourceManager.GetString("PaymentReversalCompletedSuccessfully", resourceCulture);
            }
        }
        
        public static string PaymentReversalFailureFromBillingSystemPaymentRefund {
            get {
                return ResourceManager.GetString("PaymentReversalFailureFromBillingSystemPaymentRefund", resourceCulture);
            }
        }
        
        public static string PaymentReversalFailureFromGateway {
            get {
                return ResourceManager.GetString("PaymentReversalFailureFromGateway", resourceCulture);
            }
        }
        
        public static string PaymentReversalFailureNoTransactionID {
            get {
                return ResourceManager.GetString("PaymentReversalFailureNoTransactionID", resourceCulture);
            }
        }
        
        public static string PaymentReversalFromPaymentServicesDashboard {
            get {
                return ResourceManager.GetString("PaymentReversalFromPaymentServicesDashboard", resourceCulture);
            }
        }
        
        public static string Payments {
            get {
                return ResourceManager.GetString("Payments", resourceCulture);
            }
        }
        
        public static string PaymentServicesDashboard {
            get {
                return ResourceManager.GetString("PaymentServicesDashboard", resourceCulture);
            }
        }
        
        public static string PaymentsExportedSuccessfully {
            get {
                return ResourceManager.GetString("PaymentsExportedSuccessfully", resourceCulture);
            }
        }
        
        public static string PaymentsLoadFail {
            get {
                return ResourceManager.GetString("PaymentsLoadFail", resourceCulture);
            }
        }
        
        public static string PaymentStatus_canceled {
            get {
                return ResourceManager.GetString("PaymentStatus_canceled", resourceCulture);
            }
        }
        
        public static string PaymentStatus_disputed {
            get {
                return ResourceManager.GetString("PaymentStatus_disputed", resourceCulture);
            }
        }
        
        public static string PaymentStatus_failed {
            get {
                return ResourceManager.GetString("PaymentStatus_failed", resourceCulture);
            }
        }
        
        public static string PaymentStatus_in_transit {
            get {
                return ResourceManager.GetString("PaymentStatus_in_transit", resourceCulture);
            }
        }
        
        public static string PaymentStatus_paid {
            get {
                return ResourceManager.GetString("PaymentStatus_paid", resourceCulture);
            }
        }
        
        public static string PaymentStatus_pending {
            get {
                return ResourceManager.GetString("PaymentStatus_pending", resourceCulture);
            }
        }
        
        public static string PaymentStatus_refunded {
            get {
                return ResourceManager.GetString("PaymentStatus_refunded", resourceCulture);
            }
        }
        
        public static string PaymentStatus_returned {
            get {
                return ResourceManager.GetString("PaymentStatus_returned", resourceCulture);
            }
        }
        
        public static string PaymentStatus_succeeded {
            get {
                return ResourceManager.GetString("PaymentStatus_succeeded", resourceCulture);
            }
        }
        
        public static string PayMethod_Card {
            get {
                return ResourceManager.GetString("PayMethod_Card", resourceCulture);
            }
        }
        
        public static string PayMethod_ECheck {
            get {
                return ResourceManager.GetString("PayMethod_ECheck", resourceCulture);
            }
        }
        
        public static string Payout {
            get {
                return ResourceManager.GetString("Payout", resourceCulture);
            }
        }
        
        public static string Payout_bank_account {
            get {
                return ResourceManager.GetString("Payout_bank_account", resourceCulture);
            }
        }
        
        public static string Payout_card {
            get {
                return ResourceManager.GetString("Payout_card", resourceCulture);
            }
        }
        
        public static string PayoutDetail {
            get {
                return ResourceManager.GetString("PayoutDetail", resourceCulture);
            }
        }
        
        public static string PayoutDetailLoadFailure {
            get {
                return ResourceManager.GetString("PayoutDetailLoadFailure", resourceCulture);
            }
        }
        
        public static string Payouts {
            get {
                return ResourceManager.GetString("Payouts", resourceCulture);
            }
        }
        
        public static string PayoutsDisabled {
            get {
                return ResourceManager.GetString("PayoutsDisabled", resourceCulture);
            }
        }
        
        public static string Reason {
            get {
                return ResourceManager.GetString("Reason", resourceCulture);
            }
        }
        
        public static string Refund {
            get {
                return ResourceManager.GetString("Refund", resourceCulture);
            }
        }
        
        public static string RefundForPayment {
            get {
                return ResourceManager.GetString("RefundForPayment", resourceCulture);
            }
        }
        
        public static string RoutingNumber {
            get {
                return ResourceManager.GetString("RoutingNumber", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string Status_canceled {
            get {
                return ResourceManager.GetString("Status_canceled", resourceCulture);
            }
        }
        
        public static string Status_disputed {
            get {
                return ResourceManager.GetString("Status_disputed", resourceCulture);
            }
        }
        
        public static string Status_failed {
            get {
                return ResourceManager.GetString("Status_failed", resourceCulture);
            }
        }
        
        public static string Status_in_transit {
            get {
                return ResourceManager.GetString("Status_in_transit", resourceCulture);
            }
        }
        
        public static string Status_paid {
            get {
                return ResourceManager.GetString("Status_paid", resourceCulture);
            }
        }
        
        public static string Status_pending {
            get {
                return ResourceManager.GetString("Status_pending", resourceCulture);
            }
        }
        
        public static string Status_refunded {
            get {
                return ResourceManager.GetString("Status_refunded", resourceCulture);
            }
        }
        
        public static string Status_returned {
            get {
                return ResourceManager.GetString("Status_returned", resourceCulture);
            }
        }
        
        public static string Status_succeeded {
            get {
                return ResourceManager.GetString("Status_succeeded", resourceCulture);
            }
        }
        
        public static string StreetCheck {
            get {
                return ResourceManager.GetString("StreetCheck", resourceCulture);
            }
        }
        
        public static string SubmitEvidence {
            get {
                return ResourceManager.GetString("SubmitEvidence", resourceCulture);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        public static string TransactionDate {
            get {
                return ResourceManager.GetString("TransactionDate", resourceCulture);
            }
        }
        
        public static string TransactionID {
            get {
                return ResourceManager.GetString("TransactionID", resourceCulture);
            }
        }
        
        public static string TransactionMetadataDisplayError {
            get {
                return ResourceManager.GetString("TransactionMetadataDisplayError", resourceCulture);
            }
        }
        
        public static string TransactionNotInBillingSystem {
            get {
                return ResourceManager.GetString("TransactionNotInBillingSystem", resourceCulture);
            }
        }
        
        public static string TransactionReversalFailureFromBillingSystemDisputeAcceptance {
            get {
                return ResourceManager.GetString("TransactionReversalFailureFromBillingSystemDisputeAcceptance", resourceCulture);
            }
        }
        
        public static string TransactionType_adjustment {
            get {
                return ResourceManager.GetString("TransactionType_adjustment", resourceCulture);
            }
        }
        
        public static string TransactionType_application_fee {
            get {
                return ResourceManager.GetString("TransactionType_application_fee", resourceCulture);
            }
        }
        
        public static string TransactionType_application_fee_refund {
            get {
                return ResourceManager.GetString("TransactionType_application_fee_refund", resourceCulture);
            }
        }
        
        public static string TransactionType_charge {
            get {
                return ResourceManager.GetString("TransactionType_charge", resourceCulture);
            }
        }
        
        public static string TransactionType_payment {
            get {
                return ResourceManager.GetString("TransactionType_payment", resourceCulture);
            }
        }
        
        public static string TransactionType_payment_failure_refund {
            get {
                return ResourceManager.GetString("TransactionType_payment_failure_refund", resourceCulture);
            }
        }
        
        public static string TransactionType_payment_refund {
            get {
                return ResourceManager.GetString("TransactionType_payment_refund", resourceCulture);
            }
        }
        
        public static string TransactionType_payout {
            get {
                return ResourceManager.GetString("TransactionType_payout", resourceCulture);
            }
        }
        
        public static string TransactionType_payout_cancel {
            get {
                return ResourceManager.GetString("TransactionType_payout_cancel", resourceCulture);
            }
        }
        
        public static string TransactionType_payout_failure {
            get {
                return ResourceManager.GetString("TransactionType_payout_failure", resourceCulture);
            }
        }
        
        public static string TransactionType_refund {
            get {
                return ResourceManager.GetString("TransactionType_refund", resourceCulture);
            }
        }
        
        public static string TransactionType_transfer {
            get {
                return ResourceManager.GetString("TransactionType_transfer", resourceCulture);
            }
        }
        
        public static string TransactionType_transfer_refund {
            get {
                return ResourceManager.GetString("TransactionType_transfer_refund", resourceCulture);
            }
        }
        
        public static string TransactionType_validation {
            get {
                return ResourceManager.GetString("TransactionType_validation", resourceCulture);
            }
        }
        
        public static string TranStatus_Disputed {
            get {
                return ResourceManager.GetString("TranStatus_Disputed", resourceCulture);
            }
        }
        
        public static string TranStatus_Failed {
            get {
                return ResourceManager.GetString("TranStatus_Failed", resourceCulture);
            }
        }
        
        public static string TranStatus_Pending {
            get {
                return ResourceManager.GetString("TranStatus_Pending", resourceCulture);
            }
        }
        
        public static string TranStatus_Refunded {
            get {
                return ResourceManager.GetString("TranStatus_Refunded", resourceCulture);
            }
        }
        
        public static string TranStatus_Returned {
            get {
                return ResourceManager.GetString("TranStatus_Returned", resourceCulture);
            }
        }
        
        public static string TranStatus_Succeeded {
            get {
                return ResourceManager.GetString("TranStatus_Succeeded", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string ZipCheck {
            get {
                return ResourceManager.GetString("ZipCheck", resourceCulture);
            }
        }
    }
}
