/*
 * Process-wide entry point that routes a delegate for contract T to a WcfClientFactory<T> cached
 * per contract type, with every factory built from one shared configuration. Initialize must run
 * once before the static Invoke methods, which go through Instance and that is null until then.
 * Each cached factory then handles channel creation, scoping and retries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    [DebuggerNonUserCode]
    public class WcfFactoryController : IWcfFactoryController
    {
        private readonly IDictionary<Type, object> _clientCache;

        /// <summary>
        /// Set at most once: the private setter replaces only a null value.
        /// </summary>
        private static IWcfFactoryController _instance;
        private readonly object _syncRoot = new object();

        private WcfFactoryController(IWcfChannelFactoryConfiguration configuration)
        {
            _clientCache = new Dictionary<Type, object>();
            _syncRoot = new object();

            Configuration = configuration;
        }

        private void InvokeCore<T>(Action<T> action)
        {
            var factory = CreateOrRetrieveFactory<T>();
            factory.Invoke(action);
        }

        private TResult InvokeCore<T, TResult>(Func<T, TResult> func)
        {
            var factory = CreateOrRetrieveFactory<T>();
            return factory.Invoke(func);
        }

        /// <summary>
        /// The lock covers both lookup and insertion, so concurrent first calls for the same T
        /// receive the same factory, and later calls return the cached one.
        /// </summary>
        public WcfClientFactory<T> CreateOrRetrieveFactory<T>()
        {
            object cachedFactory = null;
            WcfClientFactory<T> clientFactory = null;

            lock (_syncRoot)
            {
                if (_clientCache.TryGetValue(typeof(T), out cachedFactory))
                {
                    clientFactory = cachedFactory as WcfClientFactory<T>;
                }

                if (clientFactory == null)
                {
                    clientFactory = new WcfClientFactory<T>(Configuration);
                }

                _clientCache[typeof (T)] = clientFactory;
            }

            return clientFactory;
        }

        public IWcfChannelFactoryConfiguration Configuration { get; private set; }

        public static IWcfFactoryController Instance
        {
            get { return _instance; }
            private set { Interlocked.CompareExchange<IWcfFactoryController>(ref _instance, value, null); }
        }

        /// <summary>
        /// If two threads pass the null check together, both construct a controller, but
        /// CompareExchange keeps only the first one stored and drops the second without an
        /// exception.
        /// </summary>
        public static void Initialize(IWcfChannelFactoryConfiguration configuration)
        {
            if (Instance != null)
            {
                throw new InvalidOperationException("Cannot initialize more than one instance of a singleton class.");
            }

            Instance = new WcfFactoryController(configuration);
        }

        public static void Invoke<T>(Action<T> action)
        {
            Instance.Invoke(action);
        }

        public static TResult Invoke<T, TResult>(Func<T, TResult> func)
        {
            return Instance.Invoke(func);
        }

        /// <summary>
        /// The static Invoke methods reach these explicit members through Instance; they resolve
        /// the cached factory and call its Invoke.
        /// </summary>
        void IWcfFactoryController.Invoke<T>(Action<T> action)
        {
            InvokeCore(action);
        }

        TResult IWcfFactoryController.Invoke<T, TResult>(Func<T, TResult> func)
        {
            return InvokeCore(func);
        }


    }
}
