/*
 * Holds a person's name, contact strings and a nested Address, with no validation. The
 * two-argument constructor sets only the names. Address, Phone and Email stay null until they are
 * assigned.
 */
using Soltera.Utilities;

namespace Soltera.Data
{
    /// <summary>
    /// Represents a person.
    /// </summary>
    public class Person
    {
        public Person()
        {
        }

        public Person(string firstName, string lastName)
        {
            FirstName = firstName;
            LastName = lastName;
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public Address Address
        {
            get;
            set;
        }

        public string Phone
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }
    }
}
