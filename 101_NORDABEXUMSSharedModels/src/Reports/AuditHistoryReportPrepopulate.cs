/*
 * Carries the lists a client needs to fill the audit history report's filters: audit areas and
 * users, both starting null.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models.Reports
{
	[Serializable]
	[DataContract]
	public class AuditHistoryReportPrepopulate
	{
		[DataMember]
		public List<AuditHistoryAreaFilter> AuditAreas { get; set; }

		[DataMember]
		public List<User> Users { get; set; }
	}
}
