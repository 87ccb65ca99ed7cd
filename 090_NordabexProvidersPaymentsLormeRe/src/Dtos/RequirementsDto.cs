/*
 * Lists the fields an account or person still owes, split into currently due, eventually due, past
 * due and pending verification, along with errors, alternatives and an optional deadline.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class RequirementsDto
    {
        /// <summary>
        /// Every list starts empty, so a new instance can be iterated or counted without null
        /// checks; current_deadline and disabled_reason stay null.
        /// </summary>
        public RequirementsDto()
        {
            alternatives = new List<AlternativeRequirementsDto>();
            currently_due = new List<string>();
            errors = new List<RequirementErrorDto>();
            eventually_due = new List<string>();
            past_due = new List<string>();
            pending_verification = new List<string>();
        }
        public List<AlternativeRequirementsDto> alternatives { get; set; }
        /// <summary>
        /// Nullable int; null means no deadline was set.
        /// </summary>
        public int? current_deadline { get; set; }
        public List<string> currently_due { get; set; }
        public string disabled_reason { get; set; }
        public List<RequirementErrorDto> errors { get; set; }
        public List<string> eventually_due { get; set; }
        public List<string> past_due { get; set; }
        public List<string> pending_verification { get; set; }
    }
}
