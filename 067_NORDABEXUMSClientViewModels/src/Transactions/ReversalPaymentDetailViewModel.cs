/*
 * Shows one line of a reversed payment's detail: the transaction, its amount, the transaction type
 * it carries and the one it applies to, the service and the source customer. ImportModels turns a
 * DataTable into detail models and fills each nested object only with the columns the row
 * provides. The constructor replaces any missing nested model with an empty one and wraps each, so
 * the four wrappers are always set and the shortcut properties read through them.
 */
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    public class ReversalPaymentDetailViewModel : ViewModelBase<ReversalPaymentDetail>
    {
        private readonly TranTypeViewModel _TranType;
        private readonly TranTypeViewModel _ApplyTranType;
        private readonly ServiceViewModel _Service;
        private readonly CustomerViewModel _CustomerSource;

        public static IEnumerable<ReversalPaymentDetail> ImportModels(DataTable TranDetailsTable)
        {
            if (TranDetailsTable == null || TranDetailsTable.Rows.Count == 0)
            {
                return new ReversalPaymentDetail[] { };
            }

            // The query is deferred and builds models once per enumeration. The row gives the
            // transaction type only its description and the applied type only its ID, so the other
            // field of each keeps its default. The customer ID is read from the CustomerSource
            // column, alongside the account number and name.
            return TranDetailsTable.Rows.Cast<DataRow>()
                .Select(o => new ReversalPaymentDetail
                {
                    PayMasterID = o.GetValue<long>("PayMasterID"),
                    TranID = o.GetValue<long>("TranID"),
                    Amount = o.GetValue<decimal>("Amount"),
                    TranType = new TranType
                    {
                        TranTypeDescription = o.GetValue<string>("TranType")
                    },
                    ApplyTranType = new TranType
                    {
                        TranTypeID = o.GetValue<int>("ApplyTranTypeID")
                    },
                    Service = new Service
                    {
                        ServiceName = o.GetValue<string>("Service"),
                    },
                    CustomerSource = new Customer {
                        AccountNo = o.GetValue<string>("AccountNo"),
                        CustomerID = o.GetValue<int>("CustomerSource"),
                        CustomerName = o.GetValue<string>("CustomerName")
                    }
                });
        }

        public long PayMasterID
        {
            get { return Model.PayMasterID; }
        }
        
        public long TranID
        {
            get { return Model.TranID; }
        }

        public decimal Amount
        {
            get { return Model.Amount; }
        }
        
        public TranTypeViewModel TranType
        {
            get { return _TranType; }
        }

        public string TranTypeDescription
        {
            get { return (TranType == null) ? string.Empty : TranType.TranTypeDescription; }
        }

        public TranTypeViewModel ApplyTranType
        {
            get { return _ApplyTranType; }
        }

        public int ApplyTranTypeID
        {
            // Returns 0 only when no wrapper is set, and the constructor always sets one.
            get { return (ApplyTranType == null) ? 0 : ApplyTranType.TranTypeID; }
        }

        public ServiceViewModel Service
        {
            get { return _Service; }
        }

        public string ServiceName
        {
            get { return (Service == null) ? string.Empty : Service.ServiceName; }
        }

        public CustomerViewModel CustomerSource
        {
            get { return _CustomerSource; }
        }

        public ReversalPaymentDetailViewModel(ReversalPaymentDetail ReversalPaymentDetail)
            :base(ReversalPaymentDetail)
        {
            // Nulls are filled before wrapping because each view model is built over its model.
            // The empty objects are written back into this model.
            if (Model.TranType == null) { Model.TranType = new TranType(); }
            if (Model.ApplyTranType == null) { Model.ApplyTranType = new TranType(); }
            if (Model.Service == null) { Model.Service = new Service(); }
            if (Model.CustomerSource == null) { Model.CustomerSource = new Customer(); }

            this._TranType = new TranTypeViewModel(Model.TranType);
            this._ApplyTranType = new TranTypeViewModel(Model.ApplyTranType);
            this._Service = new ServiceViewModel(Model.Service);
            this._CustomerSource = new CustomerViewModel(Model.CustomerSource);
        }
    }
}
