/*
 * Shows a transaction record read-only, with customer and location wrappers built over the model,
 * and packs the transaction into a one-row DataSet through Export. The constructor supplies empty
 * customer and location objects when the record has none, so CustomerID, AccountNo and the
 * location shortcuts read through existing wrappers. Export sends the transaction ID together with
 * the model's row version and the current user's ID from AccessManager.
 */
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Transactions;
using System.Data;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    public class TransactionRecordViewModel : ViewModelBase<TransactionRecord>
    {
        CustomerViewModel _Customer;
        LocationViewModel _Location;

        public long TranMasterID
        {
            get { return Model.TranMasterID; }
        }

        public CustomerViewModel Customer
        {
            get { return _Customer; }
        }

        public int CustomerID
        {
            get { return (Customer == null) ? 0 : Customer.CustomerID; }
        }

        public string AccountNo
        {
            get { return (Customer == null) ? string.Empty : Customer.AccountNo; }
        }

        public LocationViewModel Location
        {
            get { return _Location; }
        }

        public int LocationID
        {
            get { return (Location == null) ? 0 : Location.LocationID; }
        }

        public string LocationNo
        {
            get { return (Location == null) ? string.Empty : Location.LocationNo; }
        }

        public string Comment
        {
            get { return Model.Comment; }
        }

        public System.DateTime TranDate
        {
            get { return Model.TranDate; }
        }

        public decimal Amount
        {
            get { return Model.Amount; }
        }

        public System.DateTime DateAltered
        {
            get { return Model.DateAltered; }
        }

        public string TransactionType
        {
            get { return Model.TransactionType; }
        }

        public string Address
        {
            get { return Model.Address; }
        }

        public string Name
        {
            get { return Model.Name; }
        }

        public bool IsDeposit
        {
            get { return Model.IsDeposit; }
        }

        public bool IsVoidable
        {
            get { return Model.IsVoidable; }
        }

        public TransactionRecordViewModel(TransactionRecord TransactionRecord)
            : base(TransactionRecord)
        {
            // Empty objects go into Model before the wrappers are built over them.
            if (Model.Customer == null) { Model.Customer = new Shared.Models.Customer(); }
            if (Model.Location == null) { Model.Location = new Shared.Models.Location(); }

            this._Customer = new CustomerViewModel(Model.Customer);
            this._Location = new LocationViewModel(Model.Location);
        }

        public DataSet Export()
        {
            DataTable tranTable = new DataTable("Transactions");
            // Column order must match the order of the values given to Rows.Add below, because the
            // row is filled by position.
            tranTable.Columns.Add("TranMasterID", typeof(long));
            tranTable.Columns.Add("Version_No", typeof(byte[]));
            tranTable.Columns.Add("UserAltered", typeof(int));

            // The row version goes out under the column Version_No. The user ID is read when
            // Export runs, not when the view model was built.
            tranTable.Rows.Add(new object[] {
                    TranMasterID,
                    this.Model.RowVersion,
                    AccessManager.UserIDNo
                });

            // The transactions table is the DataSet's only table.
            return new DataSet { Tables = { tranTable } };
        }
    }
}
