/*
 * Status of one request: the kind of change, request ID, detail texts and a read-only UMS status
 * ID.
 */
namespace NORDABEX.UMS.Common.Cityworks.Models
{
    public interface IRequestStatus
    {
        RequestStatusMode RequestStatusMode { get; set; }

        decimal RequestID { get; set; }
        string Detail { get; set; }
        string FullDetail { get; set; }
        int UmsStatusID { get; }
    }
}
