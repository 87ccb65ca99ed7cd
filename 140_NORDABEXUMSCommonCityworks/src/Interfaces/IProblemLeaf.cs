/*
 * Describes a problem leaf by decimal ID, code and description, together with its domain and
 * category IDs and category texts.
 */
namespace NORDABEX.UMS.Common.Cityworks.Interfaces
{
    public interface IProblemLeaf
    {
        decimal ProblemLeafSID { get; set; }
        string ProblemLeafCode { get; set; }
        string ProblemLeafDesc { get; set; }

        decimal DomainId { get; set; }
        decimal CategoryId { get; set; }
        string Category { get; set; }
        string CatDesc { get; set; }
    }
}
