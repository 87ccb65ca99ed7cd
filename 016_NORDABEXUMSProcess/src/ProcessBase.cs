/*
 * Gives remotable process classes, through MarshalByRefObject, a shared ProcessControllerExManager
 * for creating extended controllers and for querying or freeing them by Guid; subclasses call
 * CreateControllerEx<T>, and callers use the controller's ProcessID for the other two methods.
 */
using System;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Process.BussinessObjects;


namespace NORDABEX.UMS.Process
{
    public abstract class ProcessBase : MarshalByRefObject, IProcessBase
    {
        private static readonly ProcessControllerExManager ProcessManager;

        static ProcessBase()
        {
            ProcessManager = new ProcessControllerExManager();
        }

        public void FreeProcessEx(Guid processExID)
        {
            ProcessManager.FreeProcessEx(processExID);
        }

        public ProcessStatus QueryStatusEx(System.Guid processExID, object data)
        {
            return ProcessManager.QueryStatusEx(processExID, data);
        }

        protected T CreateControllerEx<T>()
            where T : class
        {
            return ProcessManager.CreateControllerEx<T>();
        }
    }
}
