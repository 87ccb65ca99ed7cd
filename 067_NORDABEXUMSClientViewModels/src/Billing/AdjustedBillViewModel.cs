/*
 * Presents an adjusted bill for review and editing. Customer and service-location text is derived
 * from the model, the transaction, read-end and advance dates and the comment are editable, and a
 * sortable list of per-register detail view models is built once in the constructor. Change and
 * error state combines the bill's own state with the detail list's, so an edited or invalid
 * reading shows on the bill. The indexer enforces date order: the advance date may not precede the
 * transaction date, and the transaction date may not precede the charge date. ResetHasChanges
 * clears the bill, then each detail, then the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Collections;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
    public class AdjustedBillViewModel : ViewModelBase<AdjustedBill>
    {
        #region Member Variables

        /// <summary>
        /// Caches for the composed customer name and service address. Each is kept after its first
        /// non-empty result and not rebuilt afterwards.
        /// </summary>
        private String _name;
        private String _address;
        /// <summary>
        /// Built once from model.Details in the constructor; Details returns this same instance.
        /// </summary>
        private AdjustedBillDetailViewModelCollection _meterReadings;

        #endregion Member Variables

        #region Constructors

        public AdjustedBillViewModel(AdjustedBill model)
            : base(model)
        {
            _meterReadings = new AdjustedBillDetailViewModelCollection(model.Details);
        }

        #endregion Constructors

        #region Properties

        public virtual String AccountNo
        {
            get { return Model.Customer.AccountNo; }
        }

        public virtual String LocationNo
        {
            get { return Model.Location.LocationNo; }
        }

        public virtual String CustomerName
        {
            get
            {
                if (!String.IsNullOrEmpty(_name))
                {
                    return _name;
                }

                // Customer type 1 gives first and last name joined by a space; any other type uses
                // the business name. If the result is empty, it is recomputed on every call.
                if (Model.Customer.CustomerType.CustomerTypeID == 1)
                {
                    _name = String.Format("{0} {1}", Model.Customer.PersonFName, Model.Customer.PersonLName);
                }
                else
                {
                    _name = Model.Customer.BusinessName;
                }

                return _name;
            }
        }

        public virtual String ServiceAddress
        {
            get
            {
                if (!String.IsNullOrEmpty(_address))
                {
                    return _address;
                }

                // Builds a multi-line address: street number, name and suffix on the first line,
                // then Address2 and Address3 on their own lines when present, then "City, State
                // ZIP". Once built, later address changes in the model are not picked up.
                var s = new StringBuilder();

                // Build full Street Number
                if (!String.IsNullOrEmpty(Model.Location.Address.StreetNo))
                {
                    s.AppendFormat("{0} ", Model.Location.Address.StreetNo);
                } // Street No

                // Build full Street Name
                s.Append(Model.Location.Address.StreetName);

                // Build full Street Suffix
                if (!String.IsNullOrEmpty(Model.Location.Address.StreetSuffix))
                {
                    s.AppendFormat(" {0}", Model.Location.Address.StreetSuffix);
                } // Street Suffix

                // Ends the street line even when number, name and suffix are all empty, so the
                // city line always starts on a new line.
                s.AppendLine();

                if (!String.IsNullOrEmpty(Model.Location.Address.Address2))
                {
                    s.AppendLine(Model.Location.Address.Address2);
                }

                if (!String.IsNullOrEmpty(Model.Location.Address.Address3))
                {
                    s.AppendLine(Model.Location.Address.Address3);
                }

                // Build City, State and Zipcode
                s.AppendFormat("{0}, {1} {2}", Model.Location.Address.City, Model.Location.Address.State.StateAbv, Model.Location.Address.ZIPCode);

                _address = s.ToString();

                return _address;
            }
        }

        public virtual DateTime ChargeDate
        {
            get { return Model.ChargeDate; }
        }

        public virtual Decimal Amount
        {
            get { return Model.Amount; }
        }

        public virtual DateTime? StatementDate
        {
            get { return Model.StmtDate; }
        }

        public virtual DateTime? DueDate
        {
            get { return Model.DueDate; }
        }

        public virtual DateTime TranDate
        {
            get
            {
                return Model.TranDate;
            }
            set
            {
                if (Model.TranDate != value)
                {
                    Model.TranDate = value;
                    OnPropertyChanged(() => TranDate);
                    
                    // AdvanceDate's error compares it with TranDate, so it is re-announced to let
                    // bound views revalidate it. With no advance date there is nothing to recheck.
                    if (AdvanceDate.HasValue)
                    {
                        OnPropertyChanged(() => AdvanceDate);
                    }
                }
            }
        }

        public virtual DateTime? ReadEndDate
        {
            get
            {
                return Model.ReadEndDate;
            }
            set
            {
                if (Model.ReadEndDate != value)
                {
                    Model.ReadEndDate = value;
                    OnPropertyChanged(() => ReadEndDate);                    
                }
            }
        }

        public virtual DateTime? AdvanceDate
        {
            get
            {
                return Model.AdvanceDate;
            }
            set
            {
                if (Model.AdvanceDate != value)
                {
                    Model.AdvanceDate = value;
                    OnPropertyChanged(() => AdvanceDate);
                    // DisplayAdvanceDate derives from AdvanceDate and has no setter of its own, so
                    // its change is raised here.
                    OnPropertyChanged(() => DisplayAdvanceDate);
                }
            }
        }

        public Boolean DisplayAdvanceDate
        {
            get 
            {
                return AdvanceDate.HasValue ? true : false;
            }
        }

        public virtual AdjustedBillDetailViewModelCollection Details
        {
            get { return _meterReadings; }
        }

        public virtual String Comment
        {
            get { return Model.Comment; }
            set
            {
                if (Model.Comment != value)
                {
                    Model.Comment = value;
                    OnPropertyChanged(() => Comment);
                }
            }
        }

        #endregion Properties

        #region Methods

        public override Boolean HasChanges
        {
            get
            {
                // True when the bill itself or the detail list reports a change.
                return base.HasChanges || Details.HasChanges;
            }
        }

        public override Boolean HasErrors
        {
            get
            {
                // True when the bill itself or the detail list reports an error, so an invalid
                // reading blocks the bill.
                return base.HasErrors || Details.HasErrors;
            }
        }
        
        /// <summary>
        /// Adds date-order rules on top of the base messages. AdvanceDate fails only when it is set
        /// and earlier than TranDate; TranDate fails when it is earlier than ChargeDate, e.g. one
        /// day before it. Other columns return the base message unchanged.
        /// </summary>
        public override String this[String columnName]
        {
            get
            {
                if (columnName.Equals("AdvanceDate"))
                {
                    if (AdvanceDate.HasValue && AdvanceDate.Value < TranDate)
                    {
                        var sb = new StringBuilder(base[columnName]);
                        sb.AppendFormat("Advance date should be greater than or equal to Transaction date");
                        return sb.ToString();
                    }
                }

                if (columnName.Equals("TranDate"))
                {
                    if (TranDate < ChargeDate)
                    {
                        var sb = new StringBuilder(base[columnName]);
                        sb.AppendFormat("Transaction date should be greater than or equal to Charge date");
                        return sb.ToString();
                    }
                }

                return base[columnName];
            }
        }

        /// <summary>
        /// Goes through the indexer so the date-order messages join the base error text. Detail
        /// errors surface through HasErrors, not here.
        /// </summary>
        public override String Error
        {
            get
            {
                var s = new StringBuilder(base.Error);
                s.Append(this["AdvanceDate"]);
                s.Append(this["TranDate"]);
                return s.ToString();
            }
        }

        /// <summary>
        /// Returns true when there is nothing to save, false when there are changes but IsValid
        /// fails, and true otherwise. It writes nothing itself.
        /// </summary>
        public Boolean UpdateChanges()
        {
            if (!HasChanges)
            {
                return true;
            }

            if (!IsValid)
            {
                return false;
            }

            return true;
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();

            // Each detail's own flags are cleared before the list's flag, so no detail still
            // reports a change through the list.
            Details.Do(p =>
            {
                p.ResetHasChanges();
            });

            Details.ResetHasChanges();
        }

        #endregion Methods

        #region Classes

        public class AdjustedBillDetailViewModelCollection : SortableBindingList<AdjustedBillDetailViewModel>
        {
            #region Constructors

            /// <summary>
            /// Wraps each model in a new AdjustedBillDetailViewModel, keeping the source order; an
            /// empty list gives an empty collection.
            /// </summary>
            public AdjustedBillDetailViewModelCollection(IEnumerable<AdjustedBillDetail> list)
                : base(new List<AdjustedBillDetailViewModel>(list.Select(p => new AdjustedBillDetailViewModel(p))))
            {
            }

            /// <summary>
            /// The cast routes to the IEnumerable constructor instead of this one, so an IList
            /// argument reuses the same mapping without recursing.
            /// </summary>
            public AdjustedBillDetailViewModelCollection(IList<AdjustedBillDetail> list) : this ((IEnumerable<AdjustedBillDetail>) list)
            {
            }

            #endregion Constructors
        }

        #endregion Classes
    }
}
