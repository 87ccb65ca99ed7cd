/*
 * Keeps a process-wide registry of extended process controllers keyed by each controller's
 * ProcessID, so a controller created by one call can later be found by Guid. Every creation route
 * ends in CreateEx(Type) or CreateEx<T>, and both register the new instance through QueueEx.
 * QueryStatusEx hands the lookup to the registered controller's RequestStatus. Entries stay until
 * FreeProcessEx removes them or a controller with the same ProcessID replaces them.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Process.BussinessObjects
{
    public class ProcessControllerExManager
    {
        /// <summary>
        /// The static registry is shared process-wide; every access locks on the Dictionary, so
        /// concurrent create, query or free calls are synchronised.
        /// </summary>
        private static readonly Dictionary<Guid, IProcessControllerEx> ControllerExRegistry;

        static ProcessControllerExManager()
        {
            ControllerExRegistry = new Dictionary<Guid, IProcessControllerEx>();
        }


        public IProcessControllerEx CreateControllerEx(string TypeName)
        {
            return CreateEx(TypeName);
        }

        public T CreateControllerEx<T>()
            where T : class
        {
            // typeof(T) goes through the interface check in CreateEx(Type), so a T that does not
            // implement IProcessControllerEx raises ArgumentException rather than returning null.
            return this.CreateControllerEx(typeof(T)) as T;
        }

        public IProcessControllerEx CreateControllerEx(Type ControllerType)
        {
            return CreateEx(ControllerType);
        }

        public ProcessStatus QueryStatusEx(Guid ProcessID, object data)
        {
            IProcessControllerEx c;
            bool found;
            lock (ControllerExRegistry)
            {
                // Only the lookup runs under the lock; RequestStatus runs after the lock is
                // released, so a slow status call does not block other registry users.
                found = ControllerExRegistry.TryGetValue(ProcessID, out c);
            }
            if (found)
                return c.RequestStatus(data);

            // An unknown or already freed ProcessID yields null, not an exception.
            return null;
        }

        public void FreeProcessEx(Guid ProcessExID)
        {
            lock (ControllerExRegistry)
            {
                if (ControllerExRegistry.ContainsKey(ProcessExID))
                {
                    ControllerExRegistry.Remove(ProcessExID);
                }
            }
        }

        public static IProcessControllerEx CreateEx(string typeName)
        {
            // With throwOnError false an unresolved name gives null instead of throwing, and that
            // null is returned to the caller.
            Type type = Type.GetType(typeName, false);
            if (type == null)
                return null;

            return CreateEx(type);
        }

        public static T CreateEx<T>()
            where T : class, IProcessControllerEx, new()
        {
            T processController = new T();

            QueueEx(processController);

            return processController;
        }

        public static IProcessControllerEx CreateEx(Type controllerType)
        {
            // The interface is matched by its simple name; if the cast below still yields null,
            // nothing is registered and null is returned.
            if (controllerType.GetInterface("IProcessControllerEx") == null)
                throw new ArgumentException("ControllerType must inherit from IProcessControllerEx");

            // Activator needs an accessible parameterless constructor, so abstract types or types
            // without one throw here.
            IProcessControllerEx processController = Activator.CreateInstance(controllerType) as IProcessControllerEx;
            if (processController != null)
            {
                QueueEx(processController);
            }

            return processController;
        }

        private static void QueueEx(IProcessControllerEx controller)
        {
            lock (ControllerExRegistry)
            {
                if (!ControllerExRegistry.ContainsKey(controller.ProcessID))
                    ControllerExRegistry.Add(controller.ProcessID, controller);
                else
                    ControllerExRegistry[controller.ProcessID] = controller;
            }
        }
    }
}
