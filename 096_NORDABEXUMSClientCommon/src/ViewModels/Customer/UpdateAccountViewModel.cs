/*
 * Sends either a new account number for a customer or a new location number for a location to the
 * server. On success it writes the returned number and row version back into the bound view model
 * and asks to close with a true result. UpdateAccountMode decides which of the two paths OK takes,
 * and assigning Customer or Location while the mode is still None selects the matching mode.
 * IsValid combines the base checks with the mode and with the validity of only the object that the
 * mode uses. Remote and other exceptions are shown in a message box and leave the dialog open.
 */
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
    public class UpdateAccountViewModel : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        /// <summary>
        /// Both commands are built once in the constructor, and their can-execute methods return
        /// true, so these commands never report themselves unavailable.
        /// </summary>
        readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _OKCommand;
        readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _CloseCommand;
        UpdateAccountMode _UpdateAccountMode;
        NORDABEX.UMS.Client.ViewModels.Customers.CustomerViewModel _Customer;
        NORDABEX.UMS.Client.ViewModels.Locations.LocationViewModel _Location;

        public System.Windows.Input.ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public System.Windows.Input.ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public UpdateAccountMode UpdateAccountMode
        {
            get { return _UpdateAccountMode; }
            set
            {
                if (_UpdateAccountMode == value) return;
                _UpdateAccountMode = value;
                this.OnPropertyChanged(() => UpdateAccountMode);
            }
        }

        public NORDABEX.UMS.Client.ViewModels.Customers.CustomerViewModel Customer
        {
            get { return _Customer; }
            set
            {
                if (_Customer == value) return;
                _Customer = value;
                this.OnPropertyChanged(() => Customer);
                // The mode is only filled in while it is still None, so whichever of Customer or
                // Location is assigned first decides it; setting Customer to null leaves the mode
                // unchanged.
                if (value != null && UpdateAccountMode == ViewModels.Customer.UpdateAccountMode.None)
                    UpdateAccountMode = ViewModels.Customer.UpdateAccountMode.AccountNo;
            }
        }

        public NORDABEX.UMS.Client.ViewModels.Locations.LocationViewModel Location
        {
            get { return _Location; }
            set
            {
                if (_Location == value) return;
                _Location = value;
                this.OnPropertyChanged(() => Location);
                if (value != null && UpdateAccountMode == ViewModels.Customer.UpdateAccountMode.None)
                    UpdateAccountMode = ViewModels.Customer.UpdateAccountMode.LocationNo;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Mode None fails outright; otherwise each of IsCustomerValid and IsLocationValid
                // passes trivially unless it is the one the mode selects.
                return base.IsValid
                    && UpdateAccountMode != ViewModels.Customer.UpdateAccountMode.None
                    && IsCustomerValid
                    && IsLocationValid;
            }
        }

        public bool IsCustomerValid
        {
            get
            {
                // In AccountNo mode a null Customer counts as invalid, which keeps DoOKCommand
                // from reading members of a missing customer.
                return UpdateAccountMode != ViewModels.Customer.UpdateAccountMode.AccountNo
                    || (this.Customer != null && this.Customer.IsValid);
            }
        }

        public bool IsLocationValid
        {
            get
            {
                return UpdateAccountMode != ViewModels.Customer.UpdateAccountMode.LocationNo
                    || (this.Location != null && this.Location.IsValid);
            }
        }

        public UpdateAccountViewModel()
        {
            _OKCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        void DoOKCommand()
        {
            if (!CanDoOKCommand())
                return;

            // IsValidating is switched on from the first OK press onward, before IsValid is read
            // below.
            if (!IsValidating)
                IsValidating = true;

            if (!IsValid)
                return;

            this.UseWaitCursor = true;
            try
            {
                switch (UpdateAccountMode)
                {
                    case NORDABEX.UMS.Client.Common.ViewModels.Customer.UpdateAccountMode.AccountNo:
                        // Only the ID, the padded new number and the row version are sent; with an
                        // AccountNoLength of 6, a NewAccountNo of "42" is sent as "000042".
                        var result_CustomerRequest = new NORDABEX.UMS.Shared.Models.Customer
                        {
                            CustomerID = this.Customer.CustomerID,
                            AccountNo = this.Customer.NewAccountNo.PadLeft(NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.AccountNoLength, '0'),
                            RowVersion = this.Customer.Model.RowVersion
                        };
                        // A null reply leaves the local values untouched, and the dialog still
                        // closes with a true result.
                        var result_Customer = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomer, NORDABEX.UMS.Shared.Models.Customer>(r =>
                            r.UpdateAccountNumber(result_CustomerRequest));
                        if (result_Customer != null)
                        {
                            this.Customer.AccountNo = result_Customer.AccountNo;
                            // Keeping the returned row version means the next request built from
                            // this customer carries the version the server returned.
                            this.Customer.Model.RowVersion = result_Customer.RowVersion;
                        }
                        break;
                    case NORDABEX.UMS.Client.Common.ViewModels.Customer.UpdateAccountMode.LocationNo:
                        // Unlike the account number, the location number is sent as typed, without
                        // padding.
                        var result_LocationRequest = new NORDABEX.UMS.Shared.Models.Location
                        {
                            LocationID = this.Location.LocationID,
                            LocationNo = this.Location.NewLocationNo,
                            RowVersion = this.Location.Model.RowVersion
                        };
                        var result_Location = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ILocation, NORDABEX.UMS.Shared.Models.Location>(r =>
                            r.UpdateLocationNumber(result_LocationRequest));
                        if (result_Location != null)
                        {
                            this.Location.LocationNo = result_Location.LocationNo;
                            this.Location.Model.RowVersion = result_Location.RowVersion;
                        }
                        break;
                    default:
                        // Reached only if IsValid passed with a mode other than AccountNo or
                        // LocationNo; the exception is caught below and shown like any other
                        // error.
                        throw new System.NotImplementedException(UpdateAccountMode.ToString());
                }
                // Skipped whenever a step above throws, so a failed update keeps the dialog open.
                this.RaiseRequestClose(true);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (System.Exception e)
            {
                this.ShowMessageBox(e);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        bool CanDoOKCommand()
        {
            return true;
        }

        void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            // Closes with a false result and makes no remote call.
            this.RaiseRequestClose(false);
        }

        bool CanDoCloseCommand()
        {
            return true;
        }

        protected override string GetFormText()
        {
            return NORDABEX.UMS.FWK.UI.AccessManager.GetFormText("UpdateAccount", NORDABEX.UMS.FWK.UI.FormMode.Display);
        }
    }
}
