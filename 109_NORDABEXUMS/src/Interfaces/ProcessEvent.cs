/*
 * Carries optional data and a settable Cancel flag to BeforeProcessHandler delegates, and wraps
 * such delegates in a MarshalByRefObject shim so they can be invoked through a remoting proxy
 * rather than by serializing the original target.
 */
using System;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// ProcessEventArgs
    /// 
    /// </summary>
	[Serializable()]
    public class ProcessEventArgs
    {
        /// <summary>
        /// Process
        /// </summary>
        public object objProcessData;
        /// <summary>
        /// Backs Cancel; both constructors start it as false.
        /// </summary>
        public bool blnCancel;
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessEventArgs()
        {
            objProcessData = null;
            blnCancel = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public ProcessEventArgs(object data)
        {
            objProcessData = data;
            blnCancel = false;
        }
        public object ProcessData
        {
            get { return objProcessData; }
        }
        public bool Cancel
        {
            get { return blnCancel; }
            set { blnCancel = value; }
        }
    }

    [Serializable()]  
    public delegate void BeforeProcessHandler(ProcessEventArgs args);

    public class ProcessShim : MarshalByRefObject 
    {
        private BeforeProcessHandler objBeforeProc;
        public ProcessShim(BeforeProcessHandler objBeforeProc) 
        {
            // With a null target the field stays null and ProcessEventShim throws
            // NullReferenceException when called.
            this.objBeforeProc += objBeforeProc;
        }
        public void ProcessEventShim(ProcessEventArgs args) 
        {
            objBeforeProc(args);
        }

        public static BeforeProcessHandler CreateProcessEvent(BeforeProcessHandler target) 
        {
            ProcessShim shim = new ProcessShim(target);
            // The returned delegate targets the shim, so callers across a remoting boundary reach
            // the shim by reference and it forwards to the real target.
            BeforeProcessHandler bph = new BeforeProcessHandler(shim.ProcessEventShim);
            return bph;
        }
    }
}
