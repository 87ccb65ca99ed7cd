/*
 * Extends PaymentEventArgs with the ServiceResult and Exception of a save. The constructor stores
 * whatever it is given without checking, so either one may be null.
 */
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class SaveFinishedEventArgs : PaymentEventArgs
    {
        private readonly Exception _Error;
        private readonly ServiceResult _ServiceResult;
        
        public Exception Error { get { return _Error; } }
        public ServiceResult ServiceResult { get { return _ServiceResult; } }

        public SaveFinishedEventArgs(Payment Payment, ServiceResult ServiceResult, Exception Error)
            : base(Payment)
        {
            _Error = Error;
            _ServiceResult = ServiceResult;
        }
    }
}
