/*
 * Runs one call against a WCF service contract T: a cached channel factory is reused while it is
 * usable, a channel is opened for each call, the caller's delegate runs inside an
 * OperationContextScope, and the channel is then closed or aborted. Invoke serializes calls per
 * instance through _syncLock and loops over InvokeCore, which reports Success or Retry or throws.
 * A factory that breaks before a channel exists is aborted and CurrentFactory is cleared, so
 * GetChannelFactory builds a new one from Configuration on the next attempt. WCFClient<T> is a
 * static entry point per contract that lazily builds one factory from the contract's
 * WcfServiceConfigurationAttribute.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Reflection;
using System.Linq;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    [DebuggerNonUserCode]
    public class WcfClientFactory<T>
    {
        enum OperationResult
        {
            Success,
            Retry,
            Error
        }

        private static Dictionary<Type, object> _cache = new Dictionary<Type, object>();
        /// <summary>
        /// The lock is per instance, so concurrent Invoke calls on one factory run one at a time,
        /// while separate WcfClientFactory instances run independently.
        /// </summary>
        private readonly object _syncLock = new object();
        private IWcfChannelFactory<T> _currentFactory;
        public bool RetryOnFailure { get; set; }

        /// <summary>
        /// Stays 0 unless a subclass sets it; with 0, InvokeCore never returns Retry and Invoke
        /// never swallows an exception, so every failure propagates on the first attempt.
        /// </summary>
        public byte MaxRetryAttempts { get; protected set; }

        public IWcfChannelFactoryConfiguration Configuration { get; private set; }

        public WcfClientFactory () {}

        public WcfClientFactory (IWcfChannelFactoryConfiguration config)
            : this ()
        {
            Configuration = config;
        } 

        #region Core Methods
        /// <summary>
        /// Creates the channel factory.
        /// </summary>
        protected virtual IWcfChannelFactory<T> CreateChannelFactory()
        {
            // Both a binding and a base URL are needed; otherwise the wildcard configuration name
            // "*" makes WCF take the endpoint for contract T from the application configuration
            // file.
            if (Configuration != null && Configuration.CanConfigureBindingAndEndPoint)
            {
                return new WcfChannelFactoryBase<T>(Configuration.GetBinding<T>(),
                                                    Configuration.GetEndpointAddress<T>());
            }
            else
            {
                return new WcfChannelFactoryBase<T>("*");
            }
        }

        protected virtual void ConfigureOperationScope(OperationContextScope scope)
        {
            if (Configuration != null) Configuration.ConfigureOperationContextScope(scope);
        }

        public IWcfChannelFactory<T> CurrentFactory
        {
            get {  return _currentFactory; }
            set { _currentFactory = value; }
        }

        /// <summary>
        /// Reuses CurrentFactory while IsValid accepts it; otherwise it builds a new factory, lets
        /// Configuration adjust each contract operation before any channel is created from it, and
        /// caches the factory for later calls.
        /// </summary>
        private IWcfChannelFactory<T> GetChannelFactory()
        {
            var factory = CurrentFactory;

            if (!factory.IsValid())
            {
                factory = CreateChannelFactory();
                if (factory == null) throw new InvalidOperationException(string.Format("No WcfClient defined for {0}.", typeof(T).Name.ToString()));
                foreach (var od in factory.Endpoint.Contract.Operations)
                {
                    Configuration?.ConfigureOperation(od);
                }
            }
            CurrentFactory = factory;
            return factory;
		}

      
		#endregion

		#region Invokation / Invokation Core methods
		protected internal void Invoke(Action<T> action)
		{
			lock (_syncLock)
			{
                // Worked example with RetryOnFailure true and MaxRetryAttempts 2: attempts run
                // with counter 0, 1 and 2. At counter 2, InvokeCore throws instead of returning
                // Retry, and the catch rethrows, so there are at most three attempts.
                byte counter = 0;
				var result = OperationResult.Retry;
				do
				{
					try
					{
						// An exception is swallowed only while retries remain; result is still
						// Retry at that point, so the loop condition starts another attempt,
						// including after failures that are not CommunicationException.
						result = InvokeCore(action, counter);
					}
					catch
					{
                        // if we aren't retrying, throw the current exception
                        if (!RetryOnFailure || counter >= MaxRetryAttempts)
                            throw;
					}
				} while (RetryOnFailure && result == OperationResult.Retry && ++counter <= MaxRetryAttempts);
			}
		}

		// implementation
		protected internal TResult Invoke<TResult>(Func<T, TResult> func)
		{
			lock (_syncLock)
			{
                byte counter = 0;
				var result = OperationResult.Retry;
				// Stays default(TResult) if the last attempt ended in Retry, for example when
				// RetryOnFailure is false but MaxRetryAttempts is above zero.
				TResult returnValue = default(TResult);

				do
				{
					try
					{
						result = InvokeCore(func, out returnValue, counter);
					}
					catch
					{
						// if we aren't retrying, throw the current exception
						if (!RetryOnFailure || counter >= MaxRetryAttempts)
							throw;
					}
				} while (RetryOnFailure && result == OperationResult.Retry && ++counter <= MaxRetryAttempts);

				return returnValue;
			}
		}

		/// <summary>
		/// Typed method call: void-type
		/// </summary>
        private OperationResult InvokeCore(Action<T> action, byte counter)
		{
			// Both locals start null so the outer catch can tell where the failure happened. With
			// proxy still null, the error came from getting the factory or creating the channel;
			// once a proxy exists, the inner catches have already aborted it.
			IWcfChannelFactory<T> currentFactory = null;
			IClientChannel proxy = null;

			try
			{
				currentFactory = GetChannelFactory();
				try
				{
					proxy = currentFactory.CreateChannel() as IClientChannel;
                    proxy.Open();

					// The scope makes proxy's context current, so whatever ConfigureOperationScope
					// adds applies to the calls made inside action; the scope is disposed before
					// Close.
					using (OperationContextScope s = new OperationContextScope(proxy))
					{
                        ConfigureOperationScope(s);
						action.Invoke((T) proxy);
					}

					proxy.Close();
					return OperationResult.Success;
				}
                catch (CommunicationException)
				{
					// A communication failure aborts the channel and asks for a retry while
					// counter is below MaxRetryAttempts; CurrentFactory is kept and is replaced on
					// the next attempt only if its state is no longer valid.
					if (proxy != null)
                        proxy.Abort();

					if (counter < MaxRetryAttempts)
						return OperationResult.Retry;

					throw;
				}
				catch
				{
                    // Any other exception, including one thrown by action, aborts the channel and
                    // is rethrown; Invoke may still repeat the attempt if retries remain.
                    if (proxy != null)
                        proxy.Abort();

					throw;
				}
			}
			catch
			{
				// The factory is aborted and cleared so that GetChannelFactory creates a fresh
				// one; a failure here is retried while counter is below MaxRetryAttempts.
				if (proxy == null)
				{
					if (currentFactory != null)
						currentFactory.Abort();
                    CurrentFactory = null;
					if (counter < MaxRetryAttempts)
						return OperationResult.Retry;
				}

				throw;
			}
		}

		/// <summary>
		/// Same flow as the Action overload; returnValue is reset to default(TResult) on each Retry
		/// path because an out parameter must be assigned before every return.
		/// </summary>
		private OperationResult InvokeCore<TResult>(Func<T, TResult> func, out TResult returnValue, byte counter)
		{
			IWcfChannelFactory<T> currentFactory = null;
			IClientChannel proxy = null;

			try
			{
				currentFactory = GetChannelFactory();
				try
				{
					proxy = currentFactory.CreateChannel() as IClientChannel;
                    proxy.Open();

					using (OperationContextScope s = new OperationContextScope(proxy))
					{
					    ConfigureOperationScope(s);
						returnValue = func.Invoke((T) proxy);
					}

                    proxy.Close();
					return OperationResult.Success;
				}
				catch (CommunicationException)
				{
					if (proxy != null)
                        proxy.Abort();

					if (counter < MaxRetryAttempts)
					{
						returnValue = default(TResult);
						return OperationResult.Retry;
					}

					throw;
				}
				catch
				{
					if (proxy != null)
                        proxy.Abort();

					throw;
				}
			}
			catch
			{
				if (proxy == null)
				{
                    if (currentFactory != null)
                        currentFactory.Abort();
				    CurrentFactory = null;
					if (counter < MaxRetryAttempts)
					{
						returnValue = default(TResult);
						return OperationResult.Retry;
					}
				}

				throw;
			}
		}
		#endregion
	}

    public static class WCFClient<T>
    {
        private static WcfClientFactory<T> _client = null;
        private static readonly object _lock = new object();

        public static TResult Invoke<TResult>(Func<T, TResult> invokeFunc)
        {
            // Checked first without the lock and again inside InitializeClient under the lock, so
            // concurrent first calls build a single factory.
            if(WCFClient<T>._client == null)
            {
                lock(_lock)
                {
                    InitializeClient();
                }
            }
            return WCFClient<T>._client.Invoke(invokeFunc);
        }

        private static void InitializeClient()
        {
            if (_client != null)
                return;
            // A missing attribute or a null Configuration throws and leaves _client null, so the
            // next call attempts initialization again.
            Type t = typeof (T);
            var cfgAttr =
                t.GetCustomAttributes(typeof (WcfServiceConfigurationAttribute), true).OfType
                    <WcfServiceConfigurationAttribute>().FirstOrDefault();
            if (cfgAttr == null)
                throw new Exception("Type " + t.FullName + " does not implement WcfServiceConfigurationAttribute.");

            var cfg = cfgAttr.Configuration;
            if (cfg == null)
                throw new NullReferenceException(string.Format("WCF service configuration could not be found."));

            _client = new WcfClientFactory<T>(cfg);
        }
    }
}
