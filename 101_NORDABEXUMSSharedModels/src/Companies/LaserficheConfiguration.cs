/*
 * Holds a company's document repository settings (server, repository name and base document path)
 * as plain settable properties with no validation.
 */
namespace NORDABEX.UMS.Shared.Models.Companies
{
    public class LaserficheConfiguration : ModelBase
    {
        public int CompanyId { get; set; }

        public string BaseDocumentPath { get; set; }

        public string RepositoryName { get; set; }

        public string Server { get; set; }
    }
}
