/*
 * Holds the parts of a postal address as six plain string properties. None of them is checked, so
 * any may be null or empty. Person refers to one through its Address property.
 */
using Soltera.Utilities;

namespace Soltera.Data
{
    /// <summary>
    /// Represents an address.
    /// </summary>
    public class Address
    {
        public Address()
        {
        }

        public string StreetAddress1
        {
            get;
            set;
        }

        public string StreetAddress2
        {
            get;
            set;
        }

        public string City
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string Zip
        {
            get;
            set;
        }

        public string Country
        {
            get;
            set;
        }
    }
}
