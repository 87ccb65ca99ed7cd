/*
 * Pairs two lists of field names: the alternative fields due and the original fields due.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class AlternativeRequirementsDto
    {
        /// <summary>
        /// Both lists start empty, so a new instance can be enumerated without null checks.
        /// </summary>
        public AlternativeRequirementsDto()
        {
            alternative_fields_due = new List<string>();
            original_fields_due = new List<string>();
        }

        public List<string> alternative_fields_due { get; set; }
        public List<string> original_fields_due { get; set; }
    }
}
