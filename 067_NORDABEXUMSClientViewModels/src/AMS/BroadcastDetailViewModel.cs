/*
 * Holds one broadcast detail record for binding: a customer's contact and location fields,
 * balances, and the delivery status, date, attempt count and seconds of one broadcast. Every
 * property uses the same setter pattern, which raises a changing notification, stores the value,
 * then raises a changed notification, and skips all three when the value is unchanged. The class
 * converts to and from the shared BroadcastDetail model through the static AutoMapper Mapper.
 * FromModel clears change tracking after mapping, so a freshly loaded instance starts out with no
 * pending changes.
 */
using System;
using AutoMapper;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Client.ViewModels.AMS
{
	/// <summary>
	/// The class holds no state beyond its backing fields, and nothing here checks one field
	/// against another, so any combination of values can be set.
	/// </summary>
	public class BroadcastDetailViewModel : ViewModelBase
	{
		#region Properties
		private string phoneNumber;
		public string PhoneNumber
		{
			get { return phoneNumber; }
			set 
			{ 
				// String comparison here is by value, so assigning an equal string from another
				// source raises no notification, and assigning null over null is also silent.
				if (phoneNumber != value)
				{
					// The changing event fires while the old value is still stored, and the
					// changed event fires after the new value is in place, so listeners of each
					// event see the value on the matching side of the change.
					this.OnPropertyChanging(() => PhoneNumber);
					phoneNumber = value; 
					this.OnPropertyChanged(() => PhoneNumber);
				}
			}
		}

		private int companyID;
		public int CompanyID
		{
			get { return companyID; }
			set 
			{ 
				if (companyID != value)
				{
					this.OnPropertyChanging(() => CompanyID);
					companyID = value; 
					this.OnPropertyChanged(() => CompanyID);
				}
			}
		}

		private string companyName;
		public string CompanyName
		{
			get { return companyName; }
			set 
			{ 
				if (companyName != value)
				{
					this.OnPropertyChanging(() => CompanyName);
					companyName = value; 
					this.OnPropertyChanged(() => CompanyName);
				}
			}
		}

		private string accountNumber;
		public string AccountNumber
		{
			get { return accountNumber; }
			set 
			{ 
				if (accountNumber != value)
				{
					this.OnPropertyChanging(() => AccountNumber);
					accountNumber = value; 
					this.OnPropertyChanged(() => AccountNumber);
				}
			}
		}

		private string customerName;
		public string CustomerName
		{
			get { return customerName; }
			set 
			{ 
				if (customerName != value)
				{
					this.OnPropertyChanging(() => CustomerName);
					customerName = value; 
					this.OnPropertyChanged(() => CustomerName);
				}
			}
		}

		private string locationNumber;
		public string LocationNumber
		{
			get { return locationNumber; }
			set 
			{ 
				if (locationNumber != value)
				{
					this.OnPropertyChanging(() => LocationNumber);
					locationNumber = value; 
					this.OnPropertyChanged(() => LocationNumber);
				}
			}
		}

		private string streetNumber;
		public string StreetNumber
		{
			get { return streetNumber; }
			set 
			{ 
				if (streetNumber != value)
				{
					this.OnPropertyChanging(() => StreetNumber);
					streetNumber = value; 
					this.OnPropertyChanged(() => StreetNumber);
				}
			}
		}

		private string streetName;
		public string StreetName
		{
			get { return streetName; }
			set 
			{ 
				if (streetName != value)
				{
					this.OnPropertyChanging(() => StreetName);
					streetName = value; 
					this.OnPropertyChanged(() => StreetName);
				}
			}
		}

		private string streetSuffix;
		public string StreetSuffix
		{
			get { return streetSuffix; }
			set 
			{ 
				if (streetSuffix != value)
				{
					this.OnPropertyChanging(() => StreetSuffix);
					streetSuffix = value; 
					this.OnPropertyChanged(() => StreetSuffix);
				}
			}
		}

		private string buildingNumber;
		public string BuildingNumber
		{
			get { return buildingNumber; }
			set 
			{ 
				if (buildingNumber != value)
				{
					this.OnPropertyChanging(() => BuildingNumber);
					buildingNumber = value; 
					this.OnPropertyChanged(() => BuildingNumber);
				}
			}
		}

		private string unitNumber;
		public string UnitNumber
		{
			get { return unitNumber; }
			set 
			{ 
				if (unitNumber != value)
				{
					this.OnPropertyChanging(() => UnitNumber);
					unitNumber = value; 
					this.OnPropertyChanged(() => UnitNumber);
				}
			}
		}

		private string locationAddress2;
		public string LocationAddress2
		{
			get { return locationAddress2; }
			set 
			{ 
				if (locationAddress2 != value)
				{
					this.OnPropertyChanging(() => LocationAddress2);
					locationAddress2 = value; 
					this.OnPropertyChanged(() => LocationAddress2);
				}
			}
		}

		private string locationAddress3;
		public string LocationAddress3
		{
			get { return locationAddress3; }
			set 
			{ 
				if (locationAddress3 != value)
				{
					this.OnPropertyChanging(() => LocationAddress3);
					locationAddress3 = value; 
					this.OnPropertyChanged(() => LocationAddress3);
				}
			}
		}

		private string city;
		public string City
		{
			get { return city; }
			set 
			{ 
				if (city != value)
				{
					this.OnPropertyChanging(() => City);
					city = value; 
					this.OnPropertyChanged(() => City);
				}
			}
		}

		private string stateAbbreviation;
		public string StateAbbreviation
		{
			get { return stateAbbreviation; }
			set 
			{ 
				if (stateAbbreviation != value)
				{
					this.OnPropertyChanging(() => StateAbbreviation);
					stateAbbreviation = value; 
					this.OnPropertyChanged(() => StateAbbreviation);
				}
			}
		}

		private string zipCode;
		public string ZIPCode
		{
			get { return zipCode; }
			set 
			{ 
				if (zipCode != value)
				{
					this.OnPropertyChanging(() => ZIPCode);
					zipCode = value; 
					this.OnPropertyChanged(() => ZIPCode);
				}
			}
		}

		private string countryName;
		public string CountryName
		{
			get { return countryName; }
			set 
			{ 
				if (countryName != value)
				{
					this.OnPropertyChanging(() => CountryName);
					countryName = value; 
					this.OnPropertyChanged(() => CountryName);
				}
			}
		}

		private string emailAddress;
		public string EmailAddress
		{
			get { return emailAddress; }
			set 
			{ 
				if (emailAddress != value)
				{
					this.OnPropertyChanging(() => EmailAddress);
					emailAddress = value; 
					this.OnPropertyChanged(() => EmailAddress);
				}
			}
		}

		/// <summary>
		/// Decimal inequality ignores scale, so setting 5.00m over a stored 5.0m is treated as no
		/// change: the stored value keeps scale 5.0 and no events fire.
		/// </summary>
		private decimal pastDueAmount;
		public decimal PastDueAmount
		{
			get { return pastDueAmount; }
			set 
			{ 
				// The guard uses the same equality rule as the other setters, so a decimal value
				// whose only difference is its trailing zeros never reaches the notifications.
				if (pastDueAmount != value)
				{
					this.OnPropertyChanging(() => PastDueAmount);
					pastDueAmount = value; 
					this.OnPropertyChanged(() => PastDueAmount);
				}
			}
		}

		private decimal accountBalance;
		public decimal AccountBalance
		{
			get { return accountBalance; }
			set 
			{ 
				if (accountBalance != value)
				{
					this.OnPropertyChanging(() => AccountBalance);
					accountBalance = value; 
					this.OnPropertyChanged(() => AccountBalance);
				}
			}
		}

		private BroadcastDetailStatus broadcastDetailStatus;
		public BroadcastDetailStatus BroadcastDetailStatus
		{
			get { return broadcastDetailStatus; }
			set 
			{ 
				if (broadcastDetailStatus != value)
				{
					this.OnPropertyChanging(() => BroadcastDetailStatus);
					broadcastDetailStatus = value; 
					this.OnPropertyChanged(() => BroadcastDetailStatus);
				}
			}
		}

		/// <summary>
		/// Null means no broadcast date has been recorded, and the lifted != operator treats null
		/// against null as equal.
		/// </summary>
		private DateTime? broadcastDate;
		public DateTime? BroadcastDate
		{
			get { return broadcastDate; }
			set 
			{ 
				if (broadcastDate != value)
				{
					this.OnPropertyChanging(() => BroadcastDate);
					broadcastDate = value; 
					this.OnPropertyChanged(() => BroadcastDate);
				}
			}
		}

		/// <summary>
		/// A nullable byte holds null or a count from 0 to 255, and a value outside that range
		/// cannot be assigned without an explicit cast at the call site.
		/// </summary>
		private byte? attempts;
		public byte? Attempts
		{
			get { return attempts; }
			set 
			{ 
				if (attempts != value)
				{
					this.OnPropertyChanging(() => Attempts);
					attempts = value; 
					this.OnPropertyChanged(() => Attempts);
				}
			}
		}

		/// <summary>
		/// Null here is distinct from zero, because the lifted comparison treats null and 0 as
		/// different values and so raises notifications when switching between them.
		/// </summary>
		private int? seconds;
		public int? Seconds
		{
			get { return seconds; }
			set 
			{ 
				if (seconds != value)
				{
					this.OnPropertyChanging(() => Seconds);
					seconds = value; 
					this.OnPropertyChanged(() => Seconds);
				}
			}
		}

		private int customerID;
		public int CustomerID
		{
			get { return customerID; }
			set 
			{ 
				if (customerID != value)
				{
					this.OnPropertyChanging(() => CustomerID);
					customerID = value; 
					this.OnPropertyChanged(() => CustomerID);
				}
			}
		}


		#endregion

		/// <summary>
		/// The display text is the customer name alone, so it is null whenever CustomerName has not
		/// been set.
		/// </summary>
		public override string ToString()
		{
			return this.CustomerName;
		}

		#region Model
		/// <summary>
		/// This depends on a BroadcastDetailViewModel-to-BroadcastDetail map being registered with
		/// the static Mapper before the call. AutoMapper throws if no such map exists.
		/// </summary>
		public BroadcastDetail ToModel()
		{
			return Mapper.Map<BroadcastDetailViewModel, BroadcastDetail>(this);
		}

		public static BroadcastDetailViewModel FromModel(BroadcastDetail model)
		{
			// AutoMapper assigns the properties through the public setters, so each mapped member
			// raises its change notifications while the object is being built.
			var result = Mapper.Map<BroadcastDetail, BroadcastDetailViewModel>(model);
			// This runs after mapping so that the base class does not report the values just
			// loaded as user edits.
			result.ResetHasChanges();

			return result;
		}		
		#endregion
	}
}
