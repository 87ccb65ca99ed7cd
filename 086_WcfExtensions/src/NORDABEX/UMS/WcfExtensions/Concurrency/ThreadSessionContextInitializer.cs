/*
 * Call context initializer that keeps no per-call state. After each service operation runs, it
 * sets Interfaces.SessionContext.ThreadCurrentContext to null.
 */
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace NORDABEX.UMS.WcfExtensions.Concurrency
{
    /// <summary>
    /// Represents the class clearing the static thread variable after the invoke.
    /// </summary>
    public class ThreadSessionContextInitializer : ICallContextInitializer
    {
        //----==== ICallContextInitializer implementation ----=====

        /// <summary>
        /// Called after the invoke.
        /// </summary>
        [DebuggerStepThrough()]
        public void AfterInvoke(object correlationState)
        {
            // Resetting the value here means a later call does not begin with the context left by
            // this one.
            Interfaces.SessionContext.ThreadCurrentContext = null;
        }

        /// <summary>
        /// Called before the invoke.
        /// </summary>
        [DebuggerStepThrough()]
        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            // No correlation state is needed, so null is passed on to AfterInvoke, which ignores
            // it.
            return null;
        }
    }
}
