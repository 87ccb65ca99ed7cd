using System;
using System.Linq;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// This is generic class that can be used to encapsulate any query used
    /// by the GUI .The applcationitself has a query that is built using this 
    /// class.
    /// </summary>

    public class Query
    {
        private string strQueryName;
        private string strQueryParams;

        /// <summary>
        ///    Constructor.
        /// </summary>
        public Query() { }

        /// <summary>
        /// This method is used to encapsulate any query used by the GUI and then it serializes the 
        /// query.The serialized appplication query is used by the data access layer to build
        /// the actual query.
        /// </summary>
        /// <param name="QueryName">Name of the query.</param>
        /// <param name="QueryParams">List of parameters of the query.</param>        
        public Query(String QueryName, string[] QueryParams)
        {
            strQueryName = QueryName;
            // Parameters are stored joined by commas, so a parameter that itself contains a comma
            // cannot be separated again.
            strQueryParams = string.Join(",", QueryParams);
        }
        /// <summary>
        /// Gets or sets the name of the query.
        /// </summary>
        /// <value>The name of the query.</value>
        public string QueryName
        {
            get { return strQueryName; }
            set { strQueryName = value; }
        }
        /// <summary>
        /// Gets or sets the query params.
        /// </summary>
        /// <value>The query params.</value>
        public string[] QueryParams
        {
            // Returns one element holding the whole comma-joined string, not the original array.
            // XML serialization round-trips through this shape.
            get { return new string[] { strQueryParams }; }
            set { strQueryParams = string.Join(",", value); }
        }
    }
}
