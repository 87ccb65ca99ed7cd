using System;
using System.Globalization;
using NORDABEX.UMS.FCL.Resource.Utils;
using Xunit;

namespace Program.Tests.Foundation
{
    public class DateTimeFormatSpecifierTests
    {
        // CFilter writes SQL date literals with DateMask and DateTimeMask; the meter-read picker
        // of ResequenceRoute takes FullDateTime24HourPattern as its custom format.
        [Fact]
        public void TheMasksFormatADateAsTheFiltersAndThePickerWriteIt()
        {
            var when = new DateTime(2024, 3, 5, 14, 7, 9);

            Assert.Equal("20240305", when.ToString(DateTimeFormatSpecifier.DateMask.ToFormatSpecifierString(), CultureInfo.InvariantCulture));
            Assert.Equal("20240305 14:07:09", when.ToString(DateTimeFormatSpecifier.DateTimeMask.ToFormatSpecifierString(), CultureInfo.InvariantCulture));
            Assert.Equal("03/05/2024 14:07:09", when.ToString(DateTimeFormatSpecifier.FullDateTime24HourPattern.ToFormatSpecifierString(), CultureInfo.InvariantCulture));
        }
    }
}
