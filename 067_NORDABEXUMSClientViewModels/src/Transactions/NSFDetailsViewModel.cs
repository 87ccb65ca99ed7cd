/*
 * Wraps an NSF detail record as read-only properties and turns a DataTable of NSF rows into NSF
 * detail models through the static ImportModels. Imported models carry only the ID, code, cost and
 * tax columns, so the other properties read the model's defaults. The constructor puts an empty
 * company and user on the model before building the user wrapper, so UserAltered can be read even
 * when the source record had no user.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public class NSFDetailsViewModel : ViewModelBase<NSFDetails>
    {
        UserViewModel _UserAltered;
        
        public static IEnumerable<NSFDetails> ImportModels(DataTable NSFDetailsTable)
        {
            // A null or row-less table gives an empty array rather than null, so callers can
            // enumerate the result directly.
            if (NSFDetailsTable == null || NSFDetailsTable.Rows.Count == 0)
            {
                return new NSFDetails[] { };
            }
            // The query is deferred: rows are read only when the result is enumerated, and each
            // enumeration builds new models.
            return from o in NSFDetailsTable.Rows.Cast<DataRow>()
                   select new NSFDetails
                   {
                       NSFID = o.GetValue<int>("NSFID"),
                       NSFCode = o.GetValue<string>("NSFCode"),
                       NSFCost = o.GetValue<decimal>("NSFCost"),
                       Tax = o.GetValue<decimal>("Tax")
                   };
        }

        public int NSFID
        {
            get { return Model.NSFID; }
        }
        
        public string NSFCode
        {
            get { return Model.NSFCode; }
        }

        public string NSF
        {
            get { return Model.NSF; }
        }

        public decimal NSFCost
        {
            get { return Model.NSFCost; }
        }

        public short NSFPayPeriod
        {
            get { return Model.NSFPayPeriod; }
        }

        public decimal NSFPercentage
        {
            get { return Model.NSFPercentage; }
        }

        public int CCMID
        {
            get { return Model.CCMID; }
        }

        public bool IsDefault
        {
            get { return Model.IsDefault; }
        }

        public DateTime DateAltered
        {
            get { return Model.DateAltered; }
        }

        public UserViewModel UserAltered
        {
            get { return _UserAltered; }
        }

        public decimal Tax
        {
            get { return Model.Tax; }
        }

        public NSFDetailsViewModel(NSFDetails NSFDetails)
            : base(NSFDetails)
        {
            // These fills run before the wrapper below is built, so UserViewModel always gets a
            // model; the empty objects are written into the model itself.
            if (Model.Company == null) { Model.Company = new Company(); }
            if (Model.UserAltered == null) { Model.UserAltered = new User(); }

            this._UserAltered = new UserViewModel(Model.UserAltered);
        }
    }
}
