/*
 * Data-contract model for one service location's three multipliers plus the customer, address,
 * account and rate details sent with it over the WCF service. Setting any multiplier runs
 * DoHasChangedLogic, which turns HasChanged on. The HasChanged setter then raises notifications
 * for all three multipliers and for itself, so bound views re-read the whole set whenever the flag
 * changes. The location's identity lives in ModelBase's ModelID and is exposed as
 * ServiceLocationID. The text properties only store their values and raise no notifications.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Common.MUMUCommon.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.MUMUCommon.Models
{
	[Serializable]
	[DataContract]
	public class ServiceLocationMultiplier : ModelBase, IChangeDetect, IMUMUErrorInfo
	{

		private string _accountNo;
		private string _locationNo;
		private string _customerName;
		private string _serviceAddress;
		private string _serviceAddressCity;
		private string _serviceAddressState;
		private string _serviceAddressZipCode;
		private decimal _baseMultiplier;
		private decimal _allowances;
		private decimal _tierMultiplier;
		private bool _hasChanged;
		private string _processMessage;
		private string _rateCode;


		public ServiceLocationMultiplier()
		{
			this.HasChanged = false;
		}

		#region Interface Implementation

		[DataMember]
		public string ProcessMessage
		{
			// A null backing field reads as an empty string, so callers never get null here.
			get { return this._processMessage ?? string.Empty; }
			set
			{
				this._processMessage = value ?? string.Empty;
				OnPropertyChanged(() => this.ProcessMessage);
			}
		}

		[DataMember]
		public bool HasChanged
		{
			get { return this._hasChanged; }
			set
			{
				// Every assignment, true or false, also re-notifies the three multipliers, so
				// anything bound to them refreshes when the flag resets.
				this._hasChanged = value;
				OnPropertyChanged(() => this.BaseMultiplier);
				OnPropertyChanged(() => this.AllowancesMultiplier);
				OnPropertyChanged(() => this.ConsumptionTiersMultiplier);
				OnPropertyChanged(() => this.HasChanged);
			}
		}
		#endregion

		#region Fields

		[DataMember]
		public string ServiceAddressZipCode
		{
			get { return _serviceAddressZipCode; }
			set { _serviceAddressZipCode = value; }
		}
		[DataMember]
		public string ServiceAddressState
		{
			get { return _serviceAddressState; }
			set { _serviceAddressState = value; }
		}
		[DataMember]
		public string ServiceAddressCity
		{
			get { return _serviceAddressCity; }
			set { _serviceAddressCity = value; }
		}

		[DataMember]
		public int ServiceLocationID
		{
			// This is an alias for ModelBase.ModelID; both names read and write the same value.
			get { return base.ModelID; }
			set { base.ModelID = value; }
		}

		[DataMember]
		public decimal ConsumptionTiersMultiplier
		{
			get { return _tierMultiplier; }
			set
			{
				this._tierMultiplier = value;
				// The model is marked changed even when the value is the same. For example,
				// setting 1.0 over 1.0 still makes HasChanged true.
				DoHasChangedLogic();
				OnPropertyChanged(() => this.ConsumptionTiersMultiplier);
			}
		}

		[DataMember]
		public decimal AllowancesMultiplier
		{
			get { return _allowances; }
			set
			{
				this._allowances = value;
				DoHasChangedLogic();
				OnPropertyChanged(() => this.AllowancesMultiplier);
			}
		}

		[DataMember]
		public decimal BaseMultiplier
		{
			get { return _baseMultiplier; }
			set
			{
				this._baseMultiplier = value;
				DoHasChangedLogic();
				OnPropertyChanged(() => this.BaseMultiplier);
			}
		}

		/// <summary>
		/// HasChanged is only written while it is false, and its setter already notifies. The final
		/// call raises the HasChanged notification again on every call.
		/// </summary>
		private void DoHasChangedLogic()
		{
			if (!this.HasChanged)
			{
				this.HasChanged = true;
			}
			OnPropertyChanged(() => this.HasChanged);
		}

		[DataMember]
		public string ServiceAddress
		{
			get { return _serviceAddress; }
			set { _serviceAddress = value; }
		}

		[DataMember]
		public string CustomerName
		{
			get { return _customerName; }
			set { _customerName = value; }
		}

		[DataMember]
		public string LocationNo
		{
			get { return _locationNo; }
			set { _locationNo = value; }
		}

		[DataMember]
		public string AccountNo
		{
			get { return _accountNo; }
			set { _accountNo = value; }
		}

		[DataMember]
		public string RateCode
		{
			get { return _rateCode; }
			set { _rateCode = value; }
		} 

        #endregion
    }
}
