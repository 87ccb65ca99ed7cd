/*
 * Holds the provider name, the Cartegraph field names of a service order, and URL paths for the
 * API and web pages. Paths containing {0} are format strings for one value; ServiceOrderEndpoint
 * uses it twice, so formatting with "123" matches tasks whose cgServiceLocations or
 * cgWaterMeters\ServiceLocation equals "123".
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NORDABEX.UMS.Cartegraph.Shared
{
    public static class CartegraphUtils
    {
        public const string ProviderName = "Cartegraph";

        public static readonly List<string> ServiceOrderParams = new List<string> 
        {
            "Oid", "IDField", "cgAssetTypeField", "ActivityField", 
            "StatusField", "StartDateEstimatedField", "StartDateActualField", 
            "StopDateActualField", "PriorityField", "EnteredByField" };

        /// <summary>
        /// Starts with an ampersand, so it must follow a URL that already has a query string, such
        /// as ServiceOrderEndpoint; unlike ServiceOrderParams it omits Oid.
        /// </summary>
        public const string ParamFields = "&fields=IDField,cgAssetTypeField,ActivityField,StatusField,StartDateEstimatedField,StartDateActualField,StopDateActualField,PriorityField,EnteredByField";
        public const string AuthenticationEndpoint = "/api/v1/authenticate";
        public const string FetchLocationOidEndpoint = "/api/v1/classes/ServiceLocationsClass?filter=(([ID] is equal to \"{0}\"))&fields=Oid,IDField";
        public const string LocationPageEndpont = "/#FlexUI/Edit/ServiceLocationsClass/{0}?tab=Components";
        public const string LogInEndpoint = "Account/ShowSignIn";
        public const string LogOutEndpoint = "api/v1/authenticate/signout";
        public const string OpenServiceOrderEndpoint = "/#FlexUI/Edit/cgTasksClass/{0}";
        public const string ServiceOrderEndpoint = "/api/v1/classes/cgTasksClass?filter=(([cgServiceLocations] is equal to \"{0}\") OR ([cgWaterMeters\\ServiceLocation] is equal to \"{0}\"))";
    }
}
