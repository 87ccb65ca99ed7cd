/*
 * Carries a request to merge routes into one, giving the cycle, the number and description of the
 * resulting route, and the routes to combine.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class CombineRoutesRequest : ModelBase
    {
        /// <summary>
        /// Starts RoutesToCombine as an empty collection so callers can add routes at once; the
        /// public setter can still replace it, including with null.
        /// </summary>
        public CombineRoutesRequest()
        {
            RoutesToCombine = new ModelCollection<Route>();
        }

        [DataMember]
        public int CycleID { get; set; }

        [DataMember]
        public string RouteNo { get; set; }

        [DataMember]
        public string RouteDesc { get; set; }

        [DataMember]
        public ModelCollection<Route> RoutesToCombine { get; set; }

       }

    }
