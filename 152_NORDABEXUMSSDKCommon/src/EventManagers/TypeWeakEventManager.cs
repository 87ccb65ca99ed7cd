namespace NORDABEX.UMS.SDK.Common.EventManagers
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;

    using NORDABEX.UMS.SDK.Common.Utils.Extensions;

    /// <inheritdoc />
    /// <summary> A type-weak generic typed event manager. </summary>
    /// <typeparam name="TEventSource">The type that declares the event. </typeparam>
    public class TypeWeakEventManager<TEventSource> : WeakEventManager
    {
        /// <summary>
        /// An event handler delegate to help us add/remove the wrapped event handler via EventInfo
        /// </summary>
        private readonly Delegate Handler;

        /// <summary>
        /// A reference to the EventInfo so we can add/remove the wrapped event handler
        /// </summary>
        private readonly EventInfo EventInfo;

        /// <summary>
        /// A cache of managers by event name.
        /// </summary>
        private static readonly Dictionary<string, TypeWeakEventManager<TEventSource>> ManagerCache;


        /// <summary>Initializes static members of the <see cref="TypeWeakEventManager{TEventSource}"/> class.</summary>
        static TypeWeakEventManager()
        {
            // Each closed generic type gets its own static cache, so managers for different source
            // types never share entries.
            TypeWeakEventManager<TEventSource>.ManagerCache = new Dictionary<string, TypeWeakEventManager<TEventSource>>();
        }


        /// <summary> Adds a listener. </summary>
        /// <param name="source">   Source for the. </param>
        /// <param name="eventName">Name of the event. </param>
        /// <param name="listener"> The listener. </param>
        public static void AddListener(TEventSource source, string eventName, IWeakEventListener listener)
        {
            #region Contract

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (string.IsNullOrEmpty(eventName))
            {
                throw new ArgumentNullException("eventName");
            }

            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }

            #endregion
            // One manager exists per event name for this source type, and the base class keeps
            // listener lists per source inside it.
            TypeWeakEventManager<TEventSource>.GetCurrentManager(eventName).ProtectedAddListener(source, listener);
        }

        /// <summary> Removes the listener. </summary>
        /// <param name="source">   Source for the. </param>
        /// <param name="eventName">Name of the event. </param>
        /// <param name="listener"> The listener. </param>
        public static void RemoveListener(TEventSource source, string eventName, IWeakEventListener listener)
        {
            #region Contract

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (string.IsNullOrEmpty(eventName))
            {
                throw new ArgumentNullException("eventName");
            }

            if (listener == null) throw new ArgumentNullException("listener");

            #endregion
            TypeWeakEventManager<TEventSource>.GetCurrentManager(eventName).ProtectedRemoveListener(source, listener);
        }


        /// <summary> Registers for events on the source. </summary>
        /// <param name="source"> Source for the. </param>
        protected override void StartListening(object source)
        {
            EventInfo.AddEventHandler(source, Handler);
        }

        /// <summary> Unregisters the listening described by source. </summary>
        /// <param name="source"> Source for the. </param>
        protected override void StopListening(object source)
        {
            // Must detach the same delegate instance that StartListening attached, which is why
            // Handler is created once per manager.
            EventInfo.RemoveEventHandler(source, Handler);
        }


        /// <summary> Gets the current manager. </summary>
        /// <param name="eventName">Name of the event. </param>
        /// <returns> The current manager. </returns>
        private static TypeWeakEventManager<TEventSource> GetCurrentManager(string eventName)
        {
            TypeWeakEventManager<TEventSource> manager;
            // Locking makes the lookup and insertion one step, so two threads cannot both create
            // and add a manager for the same name; Add would throw on a duplicate key.
            lock (TypeWeakEventManager<TEventSource>.ManagerCache)
            {
                if (!TypeWeakEventManager<TEventSource>.ManagerCache.TryGetValue(eventName, out manager)) 
                {
                    // The constructor throws when the event does not exist, so a bad name is never
                    // cached and fails again on the next call.
                    manager = new TypeWeakEventManager<TEventSource>(eventName);
                    TypeWeakEventManager<TEventSource>.ManagerCache.Add(eventName, manager);
                }
            }

            return manager;
        }

        /// <summary>Initializes a new instance of the <see cref="TypeWeakEventManager{TEventSource}"/> class.</summary>
        /// <param name="eventName">Name of the event.</param>
        /// <exception cref="ArgumentNullException">Null argument.</exception>
        /// <exception cref="ArgumentException">Invalid argument.</exception>
        private TypeWeakEventManager(string eventName)
        {
            #region Contract

            if (string.IsNullOrEmpty(eventName)) throw new ArgumentNullException("eventName");

            #endregion
            Type sourceType = typeof(TEventSource);
            // Type.GetEvent on an interface does not search inherited interfaces, so interface
            // sources use a separate lookup.
            if (sourceType.IsInterface){
                this.EventInfo = sourceType.GetInterfaceEvent(eventName);
            } else {
                this.EventInfo = sourceType.GetEvent(eventName);
            }

            if (this.EventInfo == null)
            {
                throw new ArgumentException(
                    string.Format("{0} is not a public event on type {1}", eventName, typeof(TEventSource).FullName),
                    "eventName");
            }

            // The last argument makes CreateDelegate throw rather than return null when the method
            // signature does not fit the event's handler type.
            this.Handler = Delegate.CreateDelegate(this.EventInfo.EventHandlerType, this, WeakEventHandlerHelper.DeliverEventInfo, true);
        }
    }
}
