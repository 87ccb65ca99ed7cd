/*
 * Adds a bit-flag containment check for InterfaceCapabilities and defines WorkOrderException, an
 * ApplicationException with the usual four constructors.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NLog;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;


namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder {
    public static class WorkOrderInterfaceUtilities {

        /// <summary>
        /// True when every bit set in requestedFunctionality is also set in providedFunctionality.
        /// For example, provided 0110 with requested 0010 gives 0010 (true), while requested 0011
        /// gives 0010 (false). A request of zero is always true.
        /// </summary>
        public static bool IsFunctionalityAvailable(this InterfaceCapabilities providedFunctionality, InterfaceCapabilities requestedFunctionality) {
            return (providedFunctionality & requestedFunctionality) == requestedFunctionality;
        }
    }

    public class WorkOrderException : System.ApplicationException {

        public WorkOrderException() {
        }

        public WorkOrderException(string message) : 
                base(message) {
        }

        public WorkOrderException(string message, System.Exception innerException) : 
                base(message, innerException) {
        }

        /// <summary>
        /// Serialization constructor, used when an exception is deserialized.
        /// </summary>
        public WorkOrderException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
    }
}
