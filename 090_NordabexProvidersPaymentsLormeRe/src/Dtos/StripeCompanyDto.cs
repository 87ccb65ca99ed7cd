/*
 * Describes the company behind an account: name, structure, address, verification, and flags for
 * whether owners, directors, executives and tax id were provided.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeCompanyDto
    {
        /// <summary>
        /// Creates address and verification up front, so their nested fields can be set directly.
        /// </summary>
        public StripeCompanyDto()
        {
            address = new AddressDto();
            verification = new VerificationDto();
        }
        public AddressDto address { get; set; }
        public bool directors_provided { get; set; }
        public bool executives_provided { get; set; }
        public string name { get; set; }
        public bool owners_provided { get; set; }
        public bool tax_id_provided { get; set; }
        public VerificationDto verification { get; set; }
        public string structure { get; set; }
  }
}
