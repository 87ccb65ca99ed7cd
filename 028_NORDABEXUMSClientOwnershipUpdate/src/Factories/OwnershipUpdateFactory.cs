/*
 * Client-side IOwnershipUpdate that keeps no state. Each call is passed with its arguments
 * unchanged to WcfFactoryController.Invoke, which runs the same method on an IOwnershipUpdate and
 * returns its result. ImportAsync and ExportAsync return a Guid, the same type that QueryStatusEx
 * and FreeProcessEx take as their process ID.
 */
namespace NORDABEX.UMS.Client.OwnershipUpdate.Factories
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics;

    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Common.OwnershipUpdate;
    using NORDABEX.UMS.Common.OwnershipUpdate.Models;

    using Nordabex.Ums.Wcf.Infrastructure.Shared;

    /// <summary>
    /// MEF export: any import of IOwnershipUpdate in a composition that includes this class can be
    /// satisfied by it.
    /// </summary>
    [Export(typeof(IOwnershipUpdate))]
    public class OwnershipUpdateFactory : IOwnershipUpdate
    {
        /// <summary>
        /// DebuggerStepThrough is on every forwarder, so stepping into one of these calls passes
        /// over its body instead of stopping in it.
        /// </summary>
        [DebuggerStepThrough]
        public ProcessStatus QueryStatusEx(Guid ProcessExID, object data)
        {
            return WcfFactoryController.Invoke<IOwnershipUpdate, ProcessStatus>(o => o.QueryStatusEx(ProcessExID, data));
        }

        [DebuggerStepThrough]
        public void FreeProcessEx(Guid ProcessExID)
        {
            WcfFactoryController.Invoke<IOwnershipUpdate>(o => o.FreeProcessEx(ProcessExID));
        }

        [DebuggerStepThrough]
        public List<OwnershipInfo> GetOwnershipInformation(int CompanyID, int LocationID)
        {
            return WcfFactoryController.Invoke<IOwnershipUpdate, List<OwnershipInfo>>(o => o.GetOwnershipInformation(CompanyID, LocationID));
        }

        [DebuggerStepThrough]
        public ImportResult Import(ImportParameters ImportParameters)
        {
            return WcfFactoryController.Invoke<IOwnershipUpdate, ImportResult>(o => o.Import(ImportParameters));
        }

        [DebuggerStepThrough]
        public Guid ImportAsync(ImportParameters ImportParameters)
        {
            return WcfFactoryController.Invoke<IOwnershipUpdate, Guid>(o => o.ImportAsync(ImportParameters));
        }

        [DebuggerStepThrough]
        public string Export(ExportParameters ExportParameters)
        {
            return WcfFactoryController.Invoke<IOwnershipUpdate, string>(o => o.Export(ExportParameters));
        }
        [DebuggerStepThrough]
        public Guid ExportAsync(ExportParameters ExportParameters)
        {
            return WcfFactoryController.Invoke<IOwnershipUpdate, Guid>(o => o.ExportAsync(ExportParameters));
        }
    }
}
