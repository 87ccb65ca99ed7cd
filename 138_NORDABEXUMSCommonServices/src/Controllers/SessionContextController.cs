/*
 * Holds one SessionContext in a static field shared by the whole application domain, read and
 * written under a private lock so that gets and sets do not interleave. InterfaceFactory and
 * UmsWcfConfiguration read it while preparing each outgoing call and add it as a SessionContext
 * message header only when it is not null.
 */
using System;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Controllers
{
    public static class SessionContextController
    {
        #region ClientSessionContext
        private static NORDABEX.UMS.Interfaces.SessionContext _ClientSessionContext;
        private static readonly Object ClientSessionContextLock = new Object();
        public static NORDABEX.UMS.Interfaces.SessionContext ClientSessionContext
        {
            get
            {
                lock (ClientSessionContextLock)
                {
                    return _ClientSessionContext;
                }
            }
            set
            {
                lock (ClientSessionContextLock)
                {
                    _ClientSessionContext = value;
                }
            }
        }
        #endregion ClientSessionContext
    }
}
