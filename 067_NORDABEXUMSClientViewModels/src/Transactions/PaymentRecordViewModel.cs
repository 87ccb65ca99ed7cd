/*
 * Presents a payment record for read-only display and builds payment models from a DataTable
 * through the static ImportModels. Each imported row yields a payment whose nested customer,
 * location and batch objects hold only the ID and number columns of that row. The constructor
 * replaces any missing nested object with an empty one before wrapping it. This means the batch,
 * customer and location wrappers are always set, and the string shortcuts read through them.
 */
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    public class PaymentRecordViewModel : ViewModelBase<PaymentRecord>
    {
        BatchViewModel _Batch;
        CustomerViewModel _Customer;
        LocationViewModel _Location;

        public static IEnumerable<PaymentRecord> ImportModels(DataTable PaymentsData)
        {
            // A null or row-less table yields an empty array rather than null.
            if (PaymentsData == null || PaymentsData.Rows.Count == 0)
            {
                return new PaymentRecord[] { };
            }
            // The query is deferred, and each enumeration builds new models. The batch gets only
            // its number, read from the column named Batch; the customer and location get only
            // their ID and number.
            return PaymentsData.Rows.Cast<DataRow>()
                .Select(o => new PaymentRecord
                {
                     PayMasterID = o.GetValue<long>("PayMasterID"),
                     Amount = o.GetValue<decimal>("Amount"),
                     PaymentDate = o.GetValue<DateTime>("PaymentDate"),
                     Customer = new Customer 
                     {
                        CustomerID = o.GetValue<int>("CustomerID"), 
                        AccountNo = o.GetValue<string>("AccountNo")
                     },
                     Location = new Location 
                     {
                        LocationID = o.GetValue<int>("LocationID"),
                        LocationNo = o.GetValue<string>("LocationNo") 
                     },
                     Batch = new Batch { BatchNo = o.GetValue<string>("Batch") },
                     PayMethod = o.GetValue<string>("PayMethod")
                });
        }

        public long PayMasterID
        {
            get { return Model.PayMasterID; }
        }

        public decimal Amount
        {
            get { return Model.Amount; }
        }

        public DateTime PaymentDate
        {
            get { return Model.PaymentDate; }
        }

        public string PayMethod
        {
            get { return Model.PayMethod; }
        }

        public BatchViewModel Batch
        {
            get { return _Batch; }
        }

        public string BatchNumber
        {
            // Empty text appears only when no batch wrapper is set; once the constructor has run,
            // the value comes from BatchViewModel.
            get { return (Batch == null) ? string.Empty : Batch.BatchNumber; }
        }

        public CustomerViewModel Customer
        {
            get { return _Customer; }
        }

        public string AccountNo
        {
            get { return (Customer == null) ? string.Empty : Customer.AccountNo; }
        }

        public LocationViewModel Location
        {
            get { return _Location; }
        }

        public string LocationNo
        {
            get { return (Location == null) ? string.Empty : Location.LocationNo; }
        }

        public PaymentRecordViewModel(PaymentRecord PaymentRecord)
            : base(PaymentRecord)
        {
            // These fills must come before the wrappers are built. A record with no batch,
            // customer or location gets an empty object placed in its model.
            if (Model.Batch == null) { Model.Batch = new Batch(); }
            if (Model.Customer == null) { Model.Customer = new Customer(); }
            if (Model.Location == null) { Model.Location = new Location(); }

            this._Batch = new BatchViewModel(Model.Batch);
            this._Customer = new CustomerViewModel(Model.Customer);
            this._Location = new LocationViewModel(Model.Location);
        }
    }
}
