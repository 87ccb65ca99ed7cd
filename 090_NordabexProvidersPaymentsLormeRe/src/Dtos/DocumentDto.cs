/*
 * Describes an uploaded file tied to an account, with its purpose, contents, name, size, type,
 * creation stamp and an attached flag.
 */
using Nordabex.Providers.Payments.LormeRex.Enumerations;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class DocumentDto
    {
        public string id { get; set; }
        public string stripe_account_id { get; set; }
        public string stripe_file_id { get; set; }
        public string purpose { get; set; }
        /// <summary>
        /// contents is a string, so any binary file data has to be carried as text.
        /// </summary>
        public string contents { get; set; }
        public string name { get; set; }
        public int size { get; set; }
        public string type { get; set; }
        public int created { get; set; }

        public bool is_attached { get; set; }

        /// <summary>
        /// Defaults to the front disposition through the static property; set it to
        /// DocumentDisposition.back for the reverse side.
        /// </summary>
        public string disposition { get; set; } = Enumerations.DocumentDisposition.front;
    }
}
