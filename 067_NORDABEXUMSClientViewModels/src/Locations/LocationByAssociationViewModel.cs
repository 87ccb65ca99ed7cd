/*
 * Presents a location-by-association record as read-only street, location and account strings.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
	public class LocationByAssociationViewModel : ViewModelBase<LocationByAssociation>
	{
		LocationByAssociation p;

		public LocationByAssociationViewModel(LocationByAssociation p)
			: base(p)
		{
			this.p = p;
		}

		/// <summary>
		/// Goes through the base's parameterless constructor, then writes the four strings into
		/// Model; the properties have no setters, so their values come only from here or from a
		/// wrapped model.
		/// </summary>
		public LocationByAssociationViewModel(String streetNo, String streetName, String locationNo, String userAccountID)
		{
			this.Model.StreetNo = streetNo;
			this.Model.StreetName = streetName;
			this.Model.LocationNo = locationNo;
			this.Model.UserAccountID = userAccountID;
		}

		public String StreetNo { get { return this.Model.StreetNo; } }
		public String StreetName { get { return this.Model.StreetName; } }
		public String LocationNo { get { return this.Model.LocationNo; } }
		public String UserAccountID { get { return this.Model.UserAccountID; } }

	}
}
