/*
 * Serializable user name and password pair; both properties are virtual, so a subclass can
 * override how they are stored or returned.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders
{
	[DataContract()]
	[Serializable()]
	public class DocMgmtProviderCredential
	{
		#region Data Members

		[DataMember()]
		public virtual string UserName { get; set; }

		[DataMember()]
		public virtual string Password { get; set; }

		#endregion Data Members
	}
}
