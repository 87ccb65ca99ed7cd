/*
 * A date-filter choice whose ID aliases ModelID. ServiceRequestProcessParameter stores the nested
 * DateType values, ServiceDate 1 and SubmittedDate 2, as its filter ID.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
	[Serializable]
	[DataContract]
	public class ServiceRequestDateFilter:DescriptionBase
	{
		public enum DateType
		{
			ServiceDate = 1,
			SubmittedDate

		}

		[DataMember]
		public virtual int DateFilterID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

	}
}
