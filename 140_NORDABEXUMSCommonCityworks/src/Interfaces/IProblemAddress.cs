/*
 * Describes a problem address by street, city, zip and address type, tied to a company and
 * customer location.
 */
namespace NORDABEX.UMS.Common.Cityworks.Interfaces
{
    public interface IProblemAddress
    {
        string ProbAddress { get; set; }
        string ProbCity { get; set; }
        string ProbZip { get; set; }
        string ProbAddType { get; set; }

        int CompanyID { get; set; }
        int LocationID { get; set; }
        string LocationNo { get; set; }
    }
}
