/*
 * Represents a calendar month as a selectable option whose ID is the month number and whose
 * description is the month name in the current culture. It can be compared directly with Month
 * enum values, and ListMonthOptions builds one option per Month member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class MonthOption : DescriptionBase
    {
        /// <summary>
        /// Defaults to month 1 so that Description has a valid month to look up before a caller
        /// sets MonthID.
        /// </summary>
        public MonthOption()
        {
            MonthID = 1;
        }

        public int MonthID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// The name is computed on each read from the current culture; for example, MonthID 1 gives
        /// January under an English culture. GetMonthName accepts only 1 to 13, so other IDs throw.
        /// </summary>
        public override string Description
        {
            get { return DateTimeFormatInfo.CurrentInfo.GetMonthName(MonthID); }
        }

        public static bool operator ==(MonthOption m1, Month m2)
        {
            if ((object)m1 == null)
                return false;
            return (m1.MonthID == (int)m2);
        }

        /// <summary>
        /// Negates ==, so comparing a null option with != against any month gives true.
        /// </summary>
        public static bool operator !=(MonthOption m1, Month m2)
        {
            return (!(m1 == m2));
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Builds options in the order Enum.GetValues returns them, sorted by the members' values,
        /// using each member's integer as MonthID.
        /// </summary>
        public static ModelCollection<MonthOption> ListMonthOptions()
        {
            var months = Enum.GetValues(typeof(Month));
            var l = new List<MonthOption>();
            foreach (Month e in months)
            {
                l.Add(new MonthOption() { MonthID = (int)e });
            }
            return new ModelCollection<MonthOption>(l);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
