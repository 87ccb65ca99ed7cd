/*
 * ReleaseNotes is 1 and UserGuide is 2, so zero matches neither.
 */
namespace NORDABEX.UMS.Client.Common.Help
{
  public enum WebDocsType
  {
    ReleaseNotes = 1,
    UserGuide
  }
}
