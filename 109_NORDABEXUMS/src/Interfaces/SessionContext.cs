/*
 * Holds per-user session values (user, company, user type, a license flag, an extra DataTable and
 * a machine name) and resolves the current one for the executing code. CurrentContext first
 * returns a value set on the current thread through ThreadCurrentContext and otherwise reads a
 * SessionContext header from the incoming WCF message, returning null if neither exists.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// ILogicalThreadAffinative lets .NET remoting carry the object across calls when it is placed
    /// in the CallContext.
    /// </summary>
    [Serializable]
    public class SessionContext : ILogicalThreadAffinative
    {
        /// <summary>
        /// The header lookup matches both this name and this namespace exactly.
        /// </summary>
        public const string OPERATIONCONTEXT_HEADERNAME = "SessionContext";
        public const string OPERATIONCONTEXT_NAMESPACE = "ns";

        private static readonly object ThreadContextLock = new object();
        /// <summary>
        /// ThreadStatic gives each thread its own copy, so a value set on one thread is invisible
        /// to others and each new thread starts with null.
        /// </summary>
        [ThreadStatic]
        private static SessionContext _ThreadContext;

        private int intUserAltered;

        private int intcompanyID;

        //Any additional email details that we need to send across WCF
        private DataTable dtbAdditionalInfo;

        private int intUserTypeID;

        private bool blnPropertyLicense;

        /// <summary>
        /// Constructor
        /// </summary>
        public SessionContext() {}
        /// <summary>
        /// Gets or sets the user altered.
        /// </summary>
        /// <value>
        /// The user altered.
        /// </value>
        public int UserAltered
        {
            get
            { return intUserAltered; }
            set
            { intUserAltered = value; }
        }

        public int CompanyID
        {
            get { return intcompanyID; }
            set { intcompanyID = value; }
        }
        public int UserTypeID
        {
            get { return intUserTypeID; }
            set { intUserTypeID = value; }
        }

        public bool IsPropertyLicense 
        {
            get { return blnPropertyLicense; }
            set { blnPropertyLicense = value; }
        }

        public DataTable AdditionalInfo
        {
            get { return dtbAdditionalInfo; }
            set { dtbAdditionalInfo = value; }
        }


        public string MachineName
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the thread current context.
        /// </summary>
        /// <value>
        /// The current context.
        /// </value>  
        /// <returns>
        /// SessionContext
        /// </returns>
        public static SessionContext CurrentContext
        {
            // Note: this needs to surpass thread process boundary for thread abstraction
            get
            {// Get for desktop applications, preference goes to Thread context because it may span more than a single request.
                lock (ThreadContextLock)
                {
                    // A thread-level value takes precedence even inside a WCF operation that also
                    // carries a header.
                    if (_ThreadContext != null)
                        return _ThreadContext;

                    return GetOperationSessionContext();
                }
            }
        }

        public static SessionContext ThreadCurrentContext
        {
            // Note: this needs to surpass thread process boundary for thread abstraction
            set
            {
                // Assigning null clears the thread value so CurrentContext falls back to the
                // message header.
                lock (ThreadContextLock)
                    // Set for desktop applications
                    _ThreadContext = value;
            }
        }

        private static SessionContext GetOperationSessionContext()
        {
            var operation = OperationContext.Current;
            if (operation == null || operation.IncomingMessageHeaders == null)
                return null;

            // Checked first because GetHeader throws when the header is absent; a missing header
            // yields null instead.
            var hasSessionContextHeader = operation.IncomingMessageHeaders.Any(o => o.Name == OPERATIONCONTEXT_HEADERNAME && o.Namespace == OPERATIONCONTEXT_NAMESPACE);
            if (!hasSessionContextHeader)
                return null;

            // Deserializes the header into a new instance on each call, so changes to the returned
            // object are not kept for the next read.
            return operation.IncomingMessageHeaders.GetHeader<SessionContext>(OPERATIONCONTEXT_HEADERNAME, OPERATIONCONTEXT_NAMESPACE);
        }

    }
}
