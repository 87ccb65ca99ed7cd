using System;
using Nordabex.Extensions;

namespace Nordabex.Providers.Payments.LormeRex
{
    /// <summary>
    /// Unix seconds from the back end as UTC dates.
    /// </summary>
    internal static class DateTimeHelper
    {
        public static DateTime FromUnixDate(int value) => value.ToDate();
    }
}
