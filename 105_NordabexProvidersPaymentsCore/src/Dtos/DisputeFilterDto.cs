using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    /// <summary>
    /// Criteria for listing disputes; closed disputes are left out unless IncludeClosed is set.
    /// </summary>
    public class DisputeFilterDto
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public bool IncludeClosed { get; set; }
    }
}
