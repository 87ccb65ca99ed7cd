using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Contains the status of the batch deposit interest process
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProcessDepositResult : BatchProcessResult
    {
      
    }
}
