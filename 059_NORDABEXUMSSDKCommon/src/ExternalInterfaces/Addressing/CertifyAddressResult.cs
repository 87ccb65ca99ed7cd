/*
 * Data contract carrying the outcome of certifying an address: the resulting Address, its address
 * block text, whether it changed, whether it is certified, and an error code and message. Each
 * property only reads or writes its own backing field, with no checks or derived values.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing
{
	[Serializable()]
	[DataContract()]
	public class CertifyAddressResult
	{
		private Address adrAddress;
		private string strAddressBlock;
		private bool blnAddressChanged;
		private int intErrorCode;
		private string strErrorMsg;
		private bool blnIsCertified;
		

		#region Properties Section

		[DataMember()]
		public Address Address
		{
			get { return adrAddress; }
			set { adrAddress = value; }
		}

		
		[DataMember()]
		public string AddressBlock
		{
			get { return strAddressBlock; }
			set { strAddressBlock = value; }
		}
		
		[DataMember()]
		public bool AddressChanged
		{
			get { return blnAddressChanged; }
			set { blnAddressChanged = value; }
		}

		[DataMember()]
		public int ErrorCode
		{
			get { return intErrorCode; }
			set { intErrorCode = value; }
		}

		[DataMember()]
		public string ErrorMsg
		{
			get { return strErrorMsg; }
			set { strErrorMsg = value; }
		}

		[DataMember()]
		public bool IsCertified
		{
			get { return blnIsCertified; }
			set { blnIsCertified = value; }
		}

		#endregion

	}


}
