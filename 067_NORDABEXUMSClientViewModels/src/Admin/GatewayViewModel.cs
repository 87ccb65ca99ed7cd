using System;
using System.Text;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.ExceptionManager;
using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
using System.Windows;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// View model over a Gateway model for the gateway admin screen. The type, vendor and proxy
    /// wrappers always hold the same model objects as the Gateway, so edits through either side
    /// stay in step.
    /// </summary>
    public class GatewayViewModel : ViewModelBase<Gateway>, IDisplayName
    {
        #region Private Fields

        private PaymentGatewayTypeViewModel _GatewayType;
        private GatewayVendorViewModel _Vendor;
        private ProxyViewModel _Proxy;
        private GatewaySettingsViewModel _EditGatewaySettings;
        private GatewaySettingsViewModel _EditCardPresentGatewaySettings;
        private GatewaySettingsViewModel _EditCYLAVELGatewaySettings;

        #endregion

        #region Public Properties

        /// <summary>
        /// The id of the gateway in the database.
        /// </summary>
        public int GatewayID
        {
            get { return Model.GatewayID; }
        }

        /// <summary>
        /// A gateway ID of 0 marks a gateway that has not been saved yet.
        /// </summary>
        public bool IsNew
        {
            get { return GatewayID == 0; }
        }

        /// <summary>
        /// The unique name used to identify this gateway.
        /// </summary>
        [NordabexRequired("name")]
        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.StringLengthNotValid, "Name", "50")]
        public string Name
        {
            get { return Model.Name; }
            set
            {
                // Returning early on an unchanged value avoids raising change notifications for
                // Name and DisplayName again.
                if (Model.Name == value)
                    return;

                Model.Name = value;
                OnPropertyChanged(() => Name);
                // DisplayName is derived from Name, so it must be notified here as well.
                OnPropertyChanged(() => DisplayName);
            }
        }

        /// <summary>
        /// If true, the transactions in this gateway will not be applied to payment records.
        /// </summary>
        public bool TestMode
        {
            get { return Model.TestMode; }
            set
            {
                if (Model.TestMode == value)
                    return;

                Model.TestMode = value;
                OnPropertyChanged(() => TestMode);
            }
        }

        /// <summary>
        /// Returns true if the USAePay Customer Database is used for this gateway.
        /// </summary>
        public bool UseCustomerDatabase
        {
            get
            {
                return Model.UseCustomerDatabase;
            }
            set
            {
                // Only turning the option off asks for confirmation. Turning it on is applied
                // straight away.
                if (!value)
                {
                    MessageBoxResult CancelOperation = System.Windows.MessageBox.Show(Globalization.GetMessage(Enumerations.ClientExceptionName.TokenizationEnabledWarning), Globalization.GetString("PaymentGateway.USAePay.TokenizationWarningTitle"), MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    if (CancelOperation == MessageBoxResult.Cancel)
                    {
                        // Force update to restore view
                        Model.UseCustomerDatabase = Model.UseCustomerDatabase;
                        // The notification is queued rather than raised inline, so the bound
                        // control reads the unchanged value again after the current binding update
                        // has finished and shows the checkbox back in its previous state.
                        ThreadingHelper.QueueWork(() => OnPropertyChanged(() => UseCustomerDatabase));
                        return;
                    }
                }
                Model.UseCustomerDatabase = value;
                OnPropertyChanged(() => UseCustomerDatabase);
            }
        }

        /// <summary>
        /// The settings used by this gateway for a card not present transaction.
        /// </summary>
        public String CardNotPresentSettings
        {
            get { return Model.Settings; }
        }

        /// <summary>
        /// The settings used by this gateway for a card present transaction.
        /// </summary>
        public String CardPresentSettings
        {
            get { return Model.CardPresentSettings; }
        }

        /// <summary>
        /// The type of gateway this is.
        /// </summary>
        [NordabexRangeProperty("GatewayTypeID", 1, Int32.MaxValue, ControlEnumerations.ClientExceptionName.ValueFromServerNotInRange, "gateway type")]
        public PaymentGatewayTypeViewModel GatewayType
        {
            // Setting null does not null the model's type. It gets an empty PaymentGatewayType,
            // while this wrapper stays null and the derived properties fall back to 0, empty or
            // default.
            get { return _GatewayType; }
            set
            {
                if (_GatewayType == value)
                    return;

                _GatewayType = value;
                if (value != null)
                    Model.GatewayType = value.Model;
                else
                    Model.GatewayType = new PaymentGatewayType();
                OnPropertyChanged(() => GatewayType);
                // GatewayTypeID, GatewayTypeEnum and GatewayTypeDescription are all read through
                // GatewayType, so each needs its own notification.
                OnPropertyChanged(() => GatewayTypeID);
                OnPropertyChanged(() => GatewayTypeEnum);
                OnPropertyChanged(() => GatewayTypeDescription);
                OnPropertyChanged(() => IsCreditCardGatewayType);
                OnPropertyChanged(() => IsECheckGatewayType);
                OnPropertyChanged(() => ShowCustomerDatabaseOption);
                OnPropertyChanged(() => CustomerDatabaseOptionEnabled);
            }
        }

        /// <summary>
        /// The id of the gateway type in the database.
        /// </summary>
        public int GatewayTypeID
        {
            get
            {
                // Copied to a local so the null check and the member read use the same instance.
                var GatewayType = this.GatewayType;
                return GatewayType == null ? 0 : GatewayType.GatewayTypeID;
            }
        }

        /// <summary>
        /// The description of the gateway type.
        /// </summary>
        public String GatewayTypeDescription
        {
            get
            {
                var GatewayType = this.GatewayType;
                return GatewayType == null ? String.Empty : GatewayType.GatewayTypeDescription;
            }
        }

        /// <summary>
        /// The type of gateway as an enumeration.
        /// </summary>
        public GatewayType GatewayTypeEnum
        {
            get
            {
                var GatewayType = this.GatewayType;
                // A null type gives the enum's default value, which may match neither CreditCard
                // nor ECheck.
                return GatewayType == null ? default(Shared.Models.GatewayType) : GatewayType.GatewayType;
            }
        }

        /// <summary>
        /// Returns true if the gateway type is credit card.
        /// </summary>
        public bool IsCreditCardGatewayType
        {
            get { return GatewayTypeEnum == Shared.Models.GatewayType.CreditCard; }
        }

        /// <summary>
        /// Returns true if the gateway type is electronic check.
        /// </summary>
        public bool IsECheckGatewayType
        {
            get { return GatewayTypeEnum == Shared.Models.GatewayType.ECheck; }
        }

        /// <summary>
        /// Returns true if the selected gateway vendor is USAePay.
        /// </summary>
        public bool IsUSAePayVendor
        {
            get { return VendorType == GatewayVendor.USAePay; }
        }

        /// <summary>
        /// The proxy associated with this gateway. Giving null will 
        /// reset the Proxy to null.
        /// </summary>
        public ProxyViewModel Proxy
        {
            // Same rule as GatewayType: null leaves this wrapper null but gives the model an empty
            // Proxy, so ProxyID reads 0.
            get { return _Proxy; }
            set
            {
                if (_Proxy == value)
                    return;

                _Proxy = value;
                if (value != null)
                    Model.Proxy = value.Model;
                else
                    Model.Proxy = new Proxy();
                OnPropertyChanged(() => Proxy);
                OnPropertyChanged(() => ProxyID);
            }
        }

        /// <summary>
        /// The id of the proxy being used by this gateway in the database.
        /// </summary>
        public int ProxyID
        {
            get
            {
                var Proxy = this.Proxy;
                return Proxy == null ? 0 : Proxy.ProxyID;
            }
        }

        /// <summary>
        /// The vendor associated with this gateway.
        /// </summary>
        [NordabexRangeProperty("VendorID", 1, Int32.MaxValue, ControlEnumerations.ClientExceptionName.ValueFromServerNotInRange, "gateway vendor")]
        public GatewayVendorViewModel Vendor
        {
            // The range attribute requires VendorID to be at least 1, so a null or empty vendor
            // fails validation.
            get { return _Vendor; }
            set
            {
                if (_Vendor == value)
                    return;

                _Vendor = value;
                if (value != null)
                    Model.Vendor = value.Model;
                else
                    Model.Vendor = new Shared.Models.GatewayVendor();

                OnPropertyChanged(() => Vendor);
                OnPropertyChanged(() => VendorID);
                OnPropertyChanged(() => VendorType);
                OnPropertyChanged(() => VendorName);
                // ShowCustomerDatabaseOption and CustomerDatabaseOptionEnabled depend on the
                // vendor, so they are notified here. Changing GatewayType notifies them as well.
                OnPropertyChanged(() => ShowCustomerDatabaseOption);
                OnPropertyChanged(() => CustomerDatabaseOptionEnabled);

                // Determine whether or not the gateway vendor settings are required or not.
                EditGatewaySettings.IsPasswordRequired = value == null ? false : value.IsPasswordRequired;
                // All three settings sets take the vendor's required-field flags. A null vendor
                // makes none of the fields required.
                EditCardPresentGatewaySettings.IsPasswordRequired = value == null ? false : value.IsPasswordRequired;
                EditCYLAVELGatewaySettings.IsPasswordRequired = value == null ? false : value.IsPasswordRequired;

                EditGatewaySettings.IsUserNameRequired = value == null ? false : value.IsUserNameRequired;
                EditCardPresentGatewaySettings.IsUserNameRequired = value == null ? false : value.IsUserNameRequired;
                EditCYLAVELGatewaySettings.IsUserNameRequired = value == null ? false : value.IsUserNameRequired;

                EditGatewaySettings.IsAccountIDRequired = value == null ? false : value.IsAccountIDRequired;
                EditCardPresentGatewaySettings.IsAccountIDRequired = value == null ? false : value.IsAccountIDRequired;
                EditCYLAVELGatewaySettings.IsAccountIDRequired = value == null ? false : value.IsAccountIDRequired;
            }
        }

        /// <summary>
        /// The id of the gateway vendor being used by this gateway in the database.
        /// </summary>
        public int VendorID
        {
            get
            {
                var Vendor = this.Vendor;
                return Vendor == null ? 0 : Vendor.VendorID;
            }
        }

        /// <summary>
        /// The vendor associated with this gateway.
        /// </summary>
        public GatewayVendor VendorType
        {
            get
            {
                var Vendor = this.Vendor;
                // The vendor ID is cast straight to the enum, so it must match a GatewayVendor
                // value for IsUSAePayVendor to work.
                return Vendor == null ? default(GatewayVendor) : Vendor.VendorID.ToEnum<GatewayVendor>();
            }
        }

        /// <summary>
        /// The name of the gateway vendor.
        /// </summary>
        public string VendorName
        {
            get
            {
                var Vendor = this.Vendor;
                return Vendor == null ? String.Empty : Vendor.VendorName;
            }
        }

        /// <summary>
        /// The settings used by this gateway when in edit mode.
        /// </summary>
        public GatewaySettingsViewModel EditGatewaySettings
        {
            get
            {
                return _EditGatewaySettings;
            }
        }

        /// <summary>
        /// The card present settings used by this gateway when in edit mode.
        /// </summary>
        public GatewaySettingsViewModel EditCardPresentGatewaySettings
        {
            get
            {
                return _EditCardPresentGatewaySettings;
            }
        }

        public GatewaySettingsViewModel EditCYLAVELGatewaySettings
        {
            get
            {
                return _EditCYLAVELGatewaySettings;
            }
        }

        /// <summary>
        /// The customer database option is shown only for a credit card gateway whose vendor is
        /// USAePay.
        /// </summary>
        public bool ShowCustomerDatabaseOption
        {
            get
            {
                return IsCreditCardGatewayType && IsUSAePayVendor;
            }
        }

        /// <summary>
        /// The option can be edited only before the gateway is first saved. After that it is only
        /// shown.
        /// </summary>
        public bool CustomerDatabaseOptionEnabled
        {
            get
            {
                return ShowCustomerDatabaseOption && IsNew;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Missing child objects are replaced with empty ones first, so the wrappers below never
        /// hold a null model and the vendor flags can be read.
        /// </summary>
        public GatewayViewModel(Gateway Gateway)
            : base(Gateway)
        {
            if (Model.GatewayType == null)
                Model.GatewayType = new PaymentGatewayType();

            if (Model.Vendor == null)
                Model.Vendor = new Shared.Models.GatewayVendor();

            if (Model.Proxy == null)
                Model.Proxy = new Proxy();

            if (Model.EditGatewaySettings == null)
                Model.EditGatewaySettings = new GatewaySettings();

            if (Model.EditCardPresentGatewaySettings == null)
                Model.EditCardPresentGatewaySettings = new GatewaySettings();

            if (Model.EditCYLAVELGatewaySettings == null)
                Model.EditCYLAVELGatewaySettings = new GatewaySettings();
            

            _GatewayType = new PaymentGatewayTypeViewModel(Model.GatewayType);
            _Vendor = new GatewayVendorViewModel(Model.Vendor);
            _Proxy = new ProxyViewModel(Model.Proxy);
            // The required-field flags start from the stored vendor. The Vendor setter refreshes
            // them later when the vendor changes.
            _EditGatewaySettings = new GatewaySettingsViewModel(Model.EditGatewaySettings, Model.Vendor.IsPasswordRequired, Model.Vendor.IsUserNameRequired, Model.Vendor.IsAccountIDRequired); //Initialize EditGatewaySettings
            _EditCardPresentGatewaySettings = new GatewaySettingsViewModel(Model.EditCardPresentGatewaySettings, Model.Vendor.IsPasswordRequired, Model.Vendor.IsUserNameRequired, Model.Vendor.IsAccountIDRequired); //Initialize EditCardPresentGatewaySettings
            _EditCYLAVELGatewaySettings = new GatewaySettingsViewModel(Model.EditCYLAVELGatewaySettings, Model.Vendor.IsPasswordRequired, Model.Vendor.IsUserNameRequired, Model.Vendor.IsAccountIDRequired);
        }

        #endregion

        #region IDisplayName

        /// <summary>
        /// The name of this object to display in the UI.
        /// </summary>
        public string DisplayName
        {
            get { return Name; }
        }

        #endregion
    }


}
