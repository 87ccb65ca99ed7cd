/*
 * Holds a date of birth as three nullable parts.
 */
using System;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class DobDto
    {
        /// <summary>
        /// Copies only day, month and year, dropping the time; e.g. 1990-04-07 14:00 gives day 7,
        /// month 4, year 1990.
        /// </summary>
        public DobDto(DateTime date)
        {
            day = date.Day;
            month = date.Month;
            year = date.Year;
        }

        /// <summary>
        /// Leaves all three parts null.
        /// </summary>
        public DobDto()
        {
        }

        public int? month { get; set; }
        public int? day { get; set; }
        public int? year { get; set; }
    }
}
