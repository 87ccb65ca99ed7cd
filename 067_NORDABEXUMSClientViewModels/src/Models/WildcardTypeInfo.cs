/*
 * Pairs each search wildcard mode with a localized display name, for use as items a user can pick.
 */
namespace NORDABEX.UMS.Client.ViewModels.Models
{
	using System;
	using System.Collections.Generic;
	using NORDABEX.UMS.Shared.Models;
	using NORDABEX.UMS.FWK.UI;

	public class WildcardTypeInfo : ModelBase
	{
		private readonly String _Name;
		private readonly ControlEnumerations.SearchWildcard _SearchWildcard;

		/// <summary>
		/// Returns a new array on each call with four entries in the order Matches, StartsWith,
		/// EndsWith, Contains, each name fetched from ResourceHolder by its resource key.
		/// </summary>
		public static IEnumerable<WildcardTypeInfo> CreateItems()
		{
			return new WildcardTypeInfo[] {
				new WildcardTypeInfo(ControlEnumerations.SearchWildcard.Matches, ResourceHolder.GetString("srchMatches")),
				new WildcardTypeInfo(ControlEnumerations.SearchWildcard.StartsWith, ResourceHolder.GetString("srchStartsWith")),
				new WildcardTypeInfo(ControlEnumerations.SearchWildcard.EndsWith, ResourceHolder.GetString("srchEndsWith")),
				new WildcardTypeInfo(ControlEnumerations.SearchWildcard.Contains, ResourceHolder.GetString("srchContains"))
			};
		}

		public ControlEnumerations.SearchWildcard SearchWildcard { get { return this._SearchWildcard; } }
		/// <summary>
		/// Gives the wildcard's underlying numeric enum value, so the ID changes if the enum values
		/// are renumbered.
		/// </summary>
		public Int32 ID { get { return (Int32)SearchWildcard; } }
		public String Name { get { return _Name; } }

		public WildcardTypeInfo(ControlEnumerations.SearchWildcard SearchWildcard, String Name)
		{
			this._SearchWildcard = SearchWildcard;
			this._Name = Name;
		}

		/// <summary>
		/// Returns the display name, so lists that render items through ToString show the localized
		/// text.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}


	}
}
