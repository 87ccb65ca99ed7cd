using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DocMgmt
{
    /// <summary>
    /// Each document is addressed by company ID together with document ID.
    /// </summary>
    public interface IDocumentStorageProvider
    {
        /// <summary>
        /// Caches the document from the request in the provider
        /// cache.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="documentId"></param>
        /// <param name="filename"></param>
        /// <param name="document"></param>
        void Create(int companyId, long documentId, string filename, byte[] document);
        /// <summary>
        /// Reads a cached document from the provider cache.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="documentId"></param>
		/// <remarks>
		/// Project specific providers can override this in the case where the public URL is different from the
		/// internal file path.
		/// </remarks>
        /// <returns></returns>
		Document Read(int companyId, long documentId);
        /// <summary>
        /// Updates the provider cache for a document.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="documentId"></param>
        /// <param name="oldFilename"></param>
        /// <param name="newFilename"></param>
		/// <param name="document"></param>
        void Update(int companyId, long documentId, string oldFilename, string newFilename, byte[] document);
        /// <summary>
        /// Deletes a document from the provider cache.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="documentId"></param>
        void Delete(int companyId, long documentId);
        /// <summary>
        /// Renames a document file in the provider cache.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="documentId"></param>
        /// <param name="oldFilename"></param>
        /// <param name="newFilename"></param>
        void Rename(int companyId, long documentId, string oldFilename, string newFilename);
    }
}
