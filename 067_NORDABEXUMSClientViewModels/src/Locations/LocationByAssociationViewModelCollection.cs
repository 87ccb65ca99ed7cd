/*
 * A serializable, observable collection of location-by-association view models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
	[Serializable]
	public class LocationByAssociationViewModelCollection : DeepObservableCollection<LocationByAssociationViewModel>
	{
		public LocationByAssociationViewModelCollection(IEnumerable<LocationByAssociationViewModel> list) : base(list) { }
		/// <summary>
		/// Wraps each model in its own new view model and passes the result to the other
		/// constructor, so the collection can be seeded from either models or ready-made view
		/// models.
		/// </summary>
		public LocationByAssociationViewModelCollection(IEnumerable<LocationByAssociation> list) : this(list.Select(p => new LocationByAssociationViewModel(p))) { }
	}
}
