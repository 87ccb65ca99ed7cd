/*
 * Carries Cartegraph service order data: Newtonsoft.Json maps each Cartegraph field name onto a C#
 * property through JsonProperty, while DataMember exposes the same properties to data contract
 * serialization under their C# names. CartegraphServiceOrderMember is the outer wrapper whose
 * arrays receive the records under the cgTasksClass or ServiceLocationsClass keys, both typed as
 * this one model.
 */
using NORDABEX.UMS.Shared.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Cartegraph.Shared
{
	[DataContract(IsReference = false)]
	public class CartegraphServiceOrderModel
		: NonReferenceModelBase
	{
		// Class Representing Service Order Objects from Cartegraph
		// Currently C# is not compatible with the Cartegraph property names,
		// so we have to use JsonProperty to map them to C# properties

		[DataMember]
		[JsonProperty("Oid")]
		public string OID { get; set; }

		[DataMember]
		[JsonProperty("IDField")]
		public string LocationNumber { get; set; }

		[DataMember]
		[JsonProperty("cgAssetTypeField")]
		public string AssetType { get; set; }

		[DataMember]
		[JsonProperty("ActivityField")]
		public string Activity { get; set; }

		[DataMember]
		[JsonProperty("StatusField")]
		public string Status { get; set; }

		/// <summary>
		/// Nullable, so a null or absent date in the JSON leaves the property null rather than
		/// DateTime.MinValue.
		/// </summary>
		[DataMember]
		[JsonProperty("StartDateEstimatedField")]
		public DateTime? EstimatedStartTime { get; set; }

		[DataMember]
		[JsonProperty("StartDateActualField")]
		public DateTime? ActualStartTime { get; set; }

		[DataMember]
		[JsonProperty("StopDateActualField")]
		public DateTime? ActualStopTime { get; set; }

		[DataMember]
		[JsonProperty("PriorityField")]
		public string Priority { get; set; }

		[DataMember]
		[JsonProperty("EnteredByField")]
		public string EnteredBy { get; set; }
	}

	public class CartegraphServiceOrderMember
	{
		[JsonProperty("cgTasksClass")]
		public CartegraphServiceOrderModel[] Members { get; set; }

		/// <summary>
		/// Location records reuse the service order model; properties with no matching key in a
		/// record stay null.
		/// </summary>
		[JsonProperty("ServiceLocationsClass")]
		public CartegraphServiceOrderModel[] LocationMembers { get; set; }
	}
}
