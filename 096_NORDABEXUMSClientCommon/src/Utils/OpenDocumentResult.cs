/*
 * Result of opening a document: Success or NoPermission.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
  public enum OpenDocumentResult
  {
    Success,
    NoPermission
  }
}
