/*
 * Presents a FinalDepositApplication for editing. Most properties read and write straight through
 * to the model or its nested deposit master, customer and location, and raise change events only
 * when the value differs. The chosen application method and the service list are also kept in
 * fields: the constructor fills them from the model and their setters write them back. The method
 * ID drives ShowServices, CanTransfer, the per-column validation in the indexer and HasErrors.
 * Setters that change the method therefore also announce those dependants.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
    [Serializable]
    public class FinalDepositApplicationViewModel : ViewModelBase<FinalDepositApplication>
    {
        #region Constructor

        /// <summary>
        /// Wrapper for the model's FinalMethod; FinalMethodID, and every rule that reads it, goes
        /// through this field rather than the model.
        /// </summary>
        private DepositApplicationMethodViewModel _finalMethod;
        /// <summary>
        /// After construction this is the same instance as the model's service list, so item
        /// changes such as IsSelected are seen by both.
        /// </summary>
        private ObservableCollection<FinalDepositApplyService> _finalDepositApplyService;

        public FinalDepositApplicationViewModel(FinalDepositApplication model) : base(model)
        {
            // Wraps the stored method so that FinalMethodID reflects the saved choice as soon as
            // the view model is created.
            _finalMethod = new DepositApplicationMethodViewModel(model.FinalMethod);
            // Shares the reference rather than copying the list.
            _finalDepositApplyService = model.FinalDepositApplyServices;
        }

        #endregion

        #region Public Properties

        public int AccountID
        {
            get { return Model.AccountID; }
            set
            {
                if (Model.AccountID != value)
                {
                    Model.AccountID = value;
                    OnPropertyChanged(() => this.AccountID);
                }
            }
        }

        public string DepositNo
        {
            // Reads through DepositMaster, so the model must carry a deposit master or this throws
            // NullReferenceException.
            get { return Model.DepositMaster.DepositNo; }
            set
            {
                if (Model.DepositMaster.DepositNo != value)
                {
                    Model.DepositMaster.DepositNo = value;
                    OnPropertyChanged(() => this.DepositNo);
                }
            }
        }

        public string Code
        {
            // Reaches through DepositMaster and DepositCode; both must be set.
            get { return Model.DepositMaster.DepositCode.Code; }
            set
            {
                if (Model.DepositMaster.DepositCode.Code != value)
                {
                    Model.DepositMaster.DepositCode.Code = value;
                    OnPropertyChanged(() => this.Code);
                }
            }
        }

        public string DepositType
        {
            // Edits the Description on the type object referenced by the deposit code, not a copy.
            get { return Model.DepositMaster.DepositCode.DepositType.Description; }
            set
            {
                if (Model.DepositMaster.DepositCode.DepositType.Description != value)
                {
                    Model.DepositMaster.DepositCode.DepositType.Description = value;
                    OnPropertyChanged(() => this.DepositType);
                }
            }
        }

        public DepositApplicationMethodViewModel FinalMethod
        {
            get { return _finalMethod; }
            set
            {
                // Assigning the current value does nothing, so no notifications repeat.
                if (_finalMethod != value)
                {
                    _finalMethod = value;

                    // Keeps the model in step with the field: the new wrapper's Model, or null,
                    // becomes the model's FinalMethod.
                    if (value != null)
                        Model.FinalMethod = value.Model;
                    else
                        Model.FinalMethod = null;

                    // The method's dependants are raised as well, because FinalMethodID,
                    // CanTransfer, ShowServices and the service list all read the chosen method;
                    // without this, bindings would keep stale values.
                    OnPropertyChanged(() => this.FinalMethod);
                    OnPropertyChanged(() => this.FinalMethodID);
                    // deposit application
                    OnPropertyChanged(() => this.CanTransfer);
                    OnPropertyChanged(() => this.FinalDepositApplyService);
                    OnPropertyChanged(() => this.Model.FinalDepositApplyServices);
                    OnPropertyChanged(() => this.ShowServices);

                }
            }
        }

        public ObservableCollection<FinalDepositApplyService> FinalDepositApplyService
        {
            get { return _finalDepositApplyService; }
            set
            {
                if (_finalDepositApplyService != value)
                {
                    _finalDepositApplyService = value;

                    // The cast needs the assigned collection to be a
                    // ModelCollection<FinalDepositApplyService>; any other ObservableCollection
                    // throws InvalidCastException.
                    if (value != null)
                        Model.FinalDepositApplyServices = (ModelCollection<FinalDepositApplyService>)value;
                    else
                        Model.FinalDepositApplyServices = null;

                    // HasErrors depends on which services are selected, so it is announced again
                    // along with the flags that read the list.
                    OnPropertyChanged(() => this.CanTransfer);
                    OnPropertyChanged(() => this.ShowServices);
                    OnPropertyChanged(() => this.HasErrors);
                }
            }
        }

        public int FinalMethodID
        {
            // Reads as zero when FinalMethod is null; CanTransfer, ShowServices and validation all
            // read this property.
            get { return FinalMethod != null ? FinalMethod.DepositApplicationMethodID : default(int); }
            // Changes the ID inside the current method wrapper rather than replacing it;
            // FinalMethod must be non-null here.
            set
            {
                if (FinalMethod.DepositApplicationMethodID != value)
                {
                    // Changing is raised before the write and Changed after it, with the
                    // method-driven flags refreshed last.
                    OnPropertyChanging("FinalMethodID");
                    FinalMethod.DepositApplicationMethodID = value;
                    // This self-assignment re-enters the setter, but the method ID already equals
                    // value, so the inner call returns without raising anything.
                    FinalMethodID = value;
                    OnPropertyChanged("FinalMethodID");
                    OnPropertyChanged(() => this.CanTransfer);
                    OnPropertyChanged(() => this.ShowServices);
                    OnPropertyChanged(() => this.HasErrors);
                }
            }
        }

        public int? CustomerID
        {
            get { return Model.CustomerID; }
            set
            {
                if (Model.CustomerID != value)
                {
                    Model.CustomerID = value;
                    OnPropertyChanged(() => this.CustomerID);
                }
            }
        }

        public int? LocationID
        {
            get { return Model.LocationID; }
            set
            {
                if (Model.LocationID != value)
                {
                    Model.LocationID = value;
                    OnPropertyChanged(() => this.LocationID);
                }
            }
        }

        public string AccountNo
        {
            get { return (Model.Customer != null ? Model.Customer.AccountNo : null); }
            set
            {
                // Compares with the getter's value, which is null when there is no customer.
                // Setting "" in that case still passes, so Customer is cleared again and the event
                // is raised.
                if (AccountNo != value)
                {
                    // A non-empty number edits the existing customer or creates a new Customer
                    // that holds only AccountNo. CustomerID is not touched, so transfer validation
                    // still depends on CustomerID.
                    if (!String.IsNullOrEmpty(value))
                    {
                        // check for null
                        if (Model.Customer == null)
                            Model.Customer = new Customer() { AccountNo = value };
                        else
                            Model.Customer.AccountNo = value;
                    }
                    else
                    {
                        // Null or empty detaches the customer, so AccountNo then reads back as
                        // null.
                        Model.Customer = null;
                    }

                    OnPropertyChanged(() => this.AccountNo);
                }
            }
        }

        public bool CalculateInterest
        {
            get { return Model.CalculateInterest; }
            set
            {
                if (Model.CalculateInterest != value)
                {
                    // Raises Changing before the model write and Changed after it.
                    OnPropertyChanging("CalculateInterest");
                    Model.CalculateInterest = value;
                    OnPropertyChanged("CalculateInterest");
                }
            }
        }

        public string LocationNo
        {
            get { return (Model.Location != null ? Model.Location.LocationNo : null); }
            set
            {
                if (LocationNo != value)
                {
                    // Same pattern as AccountNo: a number edits or creates the Location, null or
                    // empty clears it, and LocationID is left unchanged.
                    if (!String.IsNullOrEmpty(value))
                    {
                        // check for null
                        if (Model.Location == null)
                            Model.Location = new Location() { LocationNo = value };
                        else
                            Model.Location.LocationNo = value;
                    }
                    else
                    {
                        Model.Location = null;
                    }

                    OnPropertyChanged(() => this.LocationNo);
                }
            }
        }

        #endregion

        #region Custom Property(s)

        public bool ShowServices
        {
            // The services list is shown only when the method ID equals the ApplyFinal code.
            get { return (FinalMethodID == (int)DepositApplicationMethodCode.ApplyFinal); }
        }

        public bool CanTransfer
        {
            // The TransferDeposit method switches on the transfer target checks in the indexer.
            get { return (FinalMethodID == (int)DepositApplicationMethodCode.TransferDeposit); }
        }

        // cannot be transferred to location deposit
        public bool IsCustomerDeposit
        {
            // Together with IsLocationDeposit this decides which transfer target the indexer
            // checks. A deposit type that is neither Customer nor Location makes both checks run.
            get { return (Model.DepositMaster.DepositCode.DepositType == NORDABEX.UMS.Shared.Models.Deposits.DepositType.Customer); }
        }

        public bool IsLocationDeposit
        {
            get { return (Model.DepositMaster.DepositCode.DepositType == NORDABEX.UMS.Shared.Models.Deposits.DepositType.Location); }
        }

        #endregion

        #region Error Handling

        public override string this[string columnName]
        {
            get
            {
                // With annotation validation off, only the base result is returned and none of the
                // rules below run.
                if (!IsDataAnnotationValidationEnabled)
                    return base[columnName];

                // Starts from the base class's message for the column, so the custom messages are
                // added after it.
                StringBuilder validationError = new StringBuilder(base[columnName]);

                // A null or empty column name means the whole object is being checked, so every
                // rule below applies.
                bool isColumnADefaultOrEmptyString = string.IsNullOrEmpty(columnName);

                #region Transfer Method (when FinalMethodID = 6)

                // Example: a customer deposit using the transfer method with no CustomerID, asked
                // about "AccountNo", gets the customer message. The location rule is skipped
                // because IsCustomerDeposit is true. The error is keyed to AccountNo but tests
                // CustomerID, so typing an account number alone does not clear it.
                if (CanTransfer)
                {
                    // Customer
                    if (!IsLocationDeposit)
                        if (isColumnADefaultOrEmptyString || columnName.Equals(nameof(AccountNo)))
                            if (!CustomerID.HasValue || CustomerID == default(int))
                                validationError.AppendInNewLine("Please select the customer to transfer.");

                    // Location                   
                    if (!IsCustomerDeposit)
                        if (isColumnADefaultOrEmptyString || columnName.Equals(nameof(LocationNo)))
                            if (!LocationID.HasValue || LocationID == default(int))
                                validationError.AppendInNewLine("Please select the location to transfer.");
                }

                #endregion

                #region Deposit Application Method (FinalMethodID)

                // FinalMethodID also reads 0 when no method wrapper exists, so an unset method
                // produces this message too.
                if (isColumnADefaultOrEmptyString || columnName.Equals(nameof(FinalMethodID)))
                    if (this.FinalMethodID == default(int))
                        validationError.AppendInNewLine("Please select a deposit application method.");

                // Under ApplyFinal at least one service must have IsSelected true. The error is
                // reported against FinalMethodID, not against the list.
                if (isColumnADefaultOrEmptyString || columnName.Equals(nameof(FinalMethodID)))
                    if (this.FinalMethodID == (int)DepositApplicationMethodCode.ApplyFinal)
                        if (!this.FinalDepositApplyService.Any(x => x.IsSelected == true))
                            validationError.AppendInNewLine("Please select at least one service to apply the deposit toward.");

                #endregion

                // An empty string means the column has no error.
                return validationError.ToString();
            }
        }

        #endregion

        #region IDataErrorInfo Members Overrides

        public override bool HasErrors
        {
            get
            {
                // Base errors come first. The only extra rule is the ApplyFinal service selection,
                // mirroring the indexer. The transfer target and missing-method checks are not
                // repeated here, so on their own they do not make HasErrors true.
                if (base.HasErrors)
                    return true;

                // Example: ApplyFinal chosen with every service unselected returns true; selecting
                // one service makes it false unless the base reports errors.
                if (this.FinalMethodID == (int)DepositApplicationMethodCode.ApplyFinal)
                    if (!FinalDepositApplyService.Any(p => p.IsSelected == true))
                        return true;
                    else
                        return false;

                return false;
            }
        }

        #endregion
    }
}
