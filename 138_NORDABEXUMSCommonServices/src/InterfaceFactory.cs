/*
 * Runs calls to a WCF contract T through a client object that the subclass builds in
 * CreateWcfClient; that object is created lazily, configured once, then reused until its state is
 * Closed or Faulted. Both CallClient overloads take the instance lock, fetch the client through
 * GetWcfClientFactory, open a fresh channel per attempt, attach the shared SessionContext from
 * SessionContextController as a message header, run the caller's delegate and close the channel.
 * Failures abort the channel and are rethrown; if channel creation itself fails, the stored client
 * is aborted and dropped as well. DebuggerStepThrough makes the debugger step over this class's
 * code.
 */
using NORDABEX.UMS.Common.Services.Interfaces;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using NORDABEX.UMS.SDK.Common.Wcf.Behaviors;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.Common.Services
{
    /// <remarks>
    /// Description: Wraps WCF Interface by handling 
    /// WCF Client generation, instantiation, service invocation, 
    /// error handling and client disposal.
    /// </remarks>
    [System.Diagnostics.DebuggerStepThrough()]
    public abstract class InterfaceFactory<T>
    {
        #region Fields

        /// <summary>
        /// Outcome of one attempt: Success ends the loop in CallClient, Retry lets it run again
        /// while attempts remain.
        /// </summary>
        private enum CallResult
        {
            Success,
            Retry
        }

        /// <summary>
        /// Highest attempt index allowed. At 0 the loop runs once: attempt 0 passes 0 &lt;= 0, and
        /// InnerCallClient's test 0 &lt; 0 is false, so every failure is rethrown on the first
        /// attempt.
        /// </summary>
        private const int RetryAttempts = 0;

        /// <summary>
        /// Serializes all calls on one instance, and with them every read or replacement of
        /// PersistedClientFactory, which only happens inside this lock.
        /// </summary>
        private readonly Object PersistCallLock = new Object();

        /// <summary>
        /// Null before the first call and after ClearPersistedClient; replaced whenever
        /// IsConnectionFinished reports it missing, Closed or Faulted.
        /// </summary>
        private IWcfClient<T> PersistedClientFactory { get; set; }
        #endregion Fields

        /// <summary>
        /// Override to implement
        /// </summary>
        protected abstract IWcfClient<T> CreateWcfClient();

        #region Call Client
        /// <summary>
        /// Invoke Client.
        /// </summary>
        protected void CallClient(Action<T> InterfaceAction)
        {
            if (InterfaceAction == null) throw new ArgumentNullException("InterfaceAction");

            lock (PersistCallLock)
            {
                int attempt = 0;
                CallResult tempResult = CallResult.Retry;

                // attempt++ passes the current index and then increments, so at most RetryAttempts
                // + 1 attempts are made, numbered from 0.
                while (tempResult != CallResult.Success && attempt <= RetryAttempts)
                {
                    tempResult = InnerCallClient(InterfaceAction, attempt++);
                }
            }
        }

        /// <summary>
        /// Invoke InnerClient.  Returns whether to retry or not.
        /// </summary>
        private CallResult InnerCallClient(Action<T> InterfaceAction, int Attempt)
        {
            IClientChannel Channel = null;
            // Fetched outside the try blocks, so an exception from CreateWcfClient or the behavior
            // setup reaches the caller directly without aborting anything or clearing the stored
            // client.
            var FactoryClient = GetWcfClientFactory();

            try
            {
                // A new channel is made on every attempt while the client object that makes it is
                // reused across calls.
                Channel = FactoryClient.CreateChannel() as IClientChannel;
                try
                {
                    Channel.Open();
                    // The scope points OperationContext.Current at this channel's context, so the
                    // header added below travels with the calls the delegate makes on this channel
                    // inside the scope.
                    using (new OperationContextScope(Channel))
                    {

                        // Read once per attempt; a null context means the call goes out with no
                        // SessionContext header.
                        NORDABEX.UMS.Interfaces.SessionContext _ClientSessionContext = Controllers.SessionContextController.ClientSessionContext;
                        if (_ClientSessionContext != null)
                        {
                            MessageHeader<NORDABEX.UMS.Interfaces.SessionContext> contextHeader = new MessageHeader<NORDABEX.UMS.Interfaces.SessionContext>(_ClientSessionContext);
                            // Added under name "SessionContext" and namespace "ns"; the receiving
                            // side has to look it up by the same pair.
                            OperationContext.Current.OutgoingMessageHeaders.Add(contextHeader.GetUntypedHeader("SessionContext", "ns"));
                        }
                        InterfaceAction((T)Channel);
                    }
                    // Reached only when the delegate returned without throwing and the scope has
                    // been disposed.
                    Channel.Close();
                    return CallResult.Success;
                }
                catch (CommunicationException)
                {
                    // Abort tears the channel down at once, whereas Close on a faulted channel
                    // would throw again.
                    Channel.Abort();
                    if (Attempt < RetryAttempts)
                    {
                        return CallResult.Retry;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch // anything else
                {
                    Channel.Abort();
                    throw;
                }
            }
            catch // can't do anything with this; just rethrow.
            {
                // A null Channel means CreateChannel itself failed, so the stored client is
                // aborted and cleared and the next call builds a new one. Exceptions rethrown from
                // the inner try arrive here with Channel set and pass through unchanged.
                if (Channel == null)
                {
                    FactoryClient.Abort();
                    ClearPersistedClient();
                    if (Attempt < RetryAttempts)
                    {
                        return CallResult.Retry;
                    }
                }
                else
                {
                    throw;
                }

                throw;
            }
        }

        /// <summary>
        /// Same flow as CallClient(Action&lt;T&gt;) but returns InterfaceFunc's value; a value is
        /// returned only after a successful attempt, otherwise the last exception propagates.
        /// </summary>
        protected TResult CallClient<TResult>(Func<T, TResult> InterfaceFunc)
        {
            if (InterfaceFunc == null) throw new ArgumentNullException("InterfaceFunc");

            TResult result = default(TResult);

            lock (PersistCallLock)
            {
                int attempt = 0;
                CallResult tempResult = CallResult.Retry;
                while (tempResult != CallResult.Success && attempt <= RetryAttempts)
                {
                    tempResult = InnerCallClient<TResult>(InterfaceFunc, out result, attempt++);
                }
            }

            return result;
        }

        /// <summary>
        /// Invoke InnerClient.  Returns whether to retry or not.
        /// </summary>
        private CallResult InnerCallClient<TResult>(Func<T, TResult> InterfaceFunc, out TResult Result, int Attempt)
        {
            IClientChannel Channel = null;
            var FactoryClient = GetWcfClientFactory();

            try
            {
                Channel = FactoryClient.CreateChannel() as IClientChannel;
                try
                {
                    Channel.Open();
                    using (new OperationContextScope(Channel))
                    {
                        NORDABEX.UMS.Interfaces.SessionContext _ClientSessionContext = Controllers.SessionContextController.ClientSessionContext;
                        if (_ClientSessionContext != null)
                        {
                            MessageHeader<NORDABEX.UMS.Interfaces.SessionContext> contextHeader = new MessageHeader<NORDABEX.UMS.Interfaces.SessionContext>(_ClientSessionContext);

                            OperationContext.Current.OutgoingMessageHeaders.Add(contextHeader.GetUntypedHeader("SessionContext", "ns"));
                        }
                        Result = InterfaceFunc((T)Channel);
                    }
                    Channel.Close();
                    return CallResult.Success;
                }
                catch (CommunicationException)
                {
                    Channel.Abort();
                    if (Attempt < RetryAttempts)
                    {
                        // An out parameter must be set before returning, so a retry hands back
                        // default(TResult), which the next attempt overwrites.
                        Result = default(TResult);
                        return CallResult.Retry;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch // anything else
                {
                    Channel.Abort();
                    throw;
                }
            }
            catch // can't do anything with this; just rethrow.
            {
                if (Channel == null)
                {
                    FactoryClient.Abort();
                    ClearPersistedClient();
                    if (Attempt < RetryAttempts)
                    {
                        Result = default(TResult);
                        return CallResult.Retry;
                    }
                }

                throw;
            }
        }

       
        private IWcfClient<T> GetWcfClientFactory()
        {
            var FactoryClient = PersistedClientFactory;

            // Reuses the stored client unless it is missing, Closed or Faulted.
            if (IsConnectionFinished(FactoryClient))
            {
               
                FactoryClient = CreateWcfClient();

                if (FactoryClient == null)
                {
                    throw new InvalidOperationException(String.Format("No WcfClient defined for {0}.", typeof(T).Name.ToString()));
                }

                // Runs once per newly created client, before it is stored, so each channel later
                // made from it carries these operation behaviors.
                foreach (System.ServiceModel.Description.OperationDescription currentOperation in FactoryClient.Endpoint.Contract.Operations)
                {
                    // attach the behaviors.                                                    
                    // don't add it twice
                    if (currentOperation.Behaviors.Find<DateTimeParameterOperationBehavior>() == null)
                    {
                        currentOperation.Behaviors.Add(new DateTimeParameterOperationBehavior());
                    }

                    DataContractSerializerOperationBehavior dataContractBehavior
                        = currentOperation.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;

                    if (dataContractBehavior != null)
                    {
                        // int.MaxValue lifts the serializer's limit on how many objects one
                        // message may hold.
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                        // Any surrogate already set is passed into the new SerializationSurrogate
                        // instead of being discarded.
                        dataContractBehavior.DataContractSurrogate = new SerializationSurrogate(dataContractBehavior.DataContractSurrogate);
                    }
                }


                // Stored only once configuration has finished; if any step above throws, the
                // previous stored value stays in place.
                PersistedClientFactory = FactoryClient;
            }
            return FactoryClient;

        }

        private Boolean IsConnectionFinished(IWcfClient<T> Client)
        {
            if (Client == null)
            {
                return true;
            }

            // Created, Opening, Opened and Closing all keep the current client; only Closed and
            // Faulted force a new one.
            switch (Client.State)
            {
                case CommunicationState.Closed:
                case CommunicationState.Faulted:
                    return true;
            }

            return false;
        }

        private void ClearPersistedClient()
        {
            PersistedClientFactory = null;
        }
        #endregion Call Client
    }
}
