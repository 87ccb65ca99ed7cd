/*
 * Defines a plain data-contract type with no logic, whose four properties are all serialized.
 */
namespace NORDABEX.Shared.Relay.Client.ClientService
{
    using System.Runtime.Serialization;
    using System;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class RegisterResult : object
    {
        
        [DataMemberAttribute()]
        public System.Guid Identifier { get; set; }
        
        /// <summary>
        /// May be null, unlike the other members, which are non-nullable and default to zero or an
        /// empty Guid.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<decimal> ServiceFee { get; set; }
        
        [DataMemberAttribute()]
        public decimal InvoiceId { get; set; }
        
        [DataMemberAttribute()]
        public System.Guid PaymentRegistrationId { get; set; }
    }
}
