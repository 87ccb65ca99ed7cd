using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS
{
	/// <summary>
	/// This class is used to hold a description and unique identifier for AMS Providers.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class AmsProvider : ModelBase
	{
		#region Data Members

		/// <summary>
		/// The ID of the AMS Provider
		/// </summary>
		[DataMember()]
		public int AmsTypeID
		{
			// Stored in the ModelBase ID, so the provider type doubles as the model key.
			get { return base.ModelID; }
			set { base.ModelID = value; }
		}

		/// <summary>
		/// Name of the AMS Provider
		/// </summary>
		[DataMember()]
		public string ProviderName { get; set; }

		[DataMember]
		public int MessageTypeID { get; set; }

		/// <summary>
		/// The name of application group in the configuration file.
		/// </summary>
		[DataMember()]
		public string ApplicationName { get; set; }
		/// <summary>
		/// what is the configuration file called for this Provider
		/// </summary>
		[DataMember()]
		public string ConfigFilePath { get; set; }

		/// <summary>
		/// The path & classname of the Server Side AMSProvider
		/// </summary>
		[DataMember()]
		public string ServerModuleType { get; set; }

		/// <summary>
		/// The path & classname of the Client Side AMSProvider
		/// </summary>
		[DataMember()]
		public string ClientModuleType { get; set; }

		/// <summary>
		/// True if the AMS is active and can be exported to.
		/// </summary>
		[DataMember()]
		public bool IsActive { get; set; }

		/// <summary>
		/// True if the AMS is managed externally to the application, can pass information but not enter credentials through UMS.
		/// </summary>
		[DataMember()]
		public bool IsManagedExternally { get; set; }

		#endregion Data Members

		#region Operators		

		#region AmsType Operators

		/// <summary>
		/// AmsProvider to AmsType equals operator.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static bool operator ==(AmsProvider p1, AMSType p2)
		{
			// A null provider never equals any AMSType.
			if ((object)p1 == null)
				return false;
			return (p1.AmsTypeID == (int)p2);
		}

		/// <summary>
		/// AmsProvider to AmsType not equal operator.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static bool operator !=(AmsProvider p1, AMSType p2)
		{
			// A null provider is also never unequal, so both == and != return false for null.
			if ((object)p1 == null)
				return false;
			return !(p1.AmsTypeID == (int)p2);
		}

		/// <summary>
		/// AmsType to AmsProvider equals operator.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static bool operator ==(AMSType p1, AmsProvider p2)
		{
			// The reversed operators forward to the provider-first forms, so null handling matches
			// them.
			return (p2 == p1);
		}

		/// <summary>
		/// AmsType to AmsProvider not equal operator.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static bool operator !=(AMSType p1, AmsProvider p2)
		{
			return (p2 != p1);
		}

		#endregion AmsType Operators
		#endregion Operators

		/// <summary>
		/// Hash code method defaults to base.
		/// </summary>
		public override int GetHashCode()
		{
			// Equality between two providers is left to ModelBase; only comparison with AMSType is
			// custom.
			return base.GetHashCode();
		}

		/// <summary>
		/// Equals method defaults to base.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
	}
}
