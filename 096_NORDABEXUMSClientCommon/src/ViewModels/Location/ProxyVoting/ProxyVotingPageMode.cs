namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
  /// <summary>
  /// describes how we handle the page with relation to the current object.
  /// </summary>
  public enum ProxyVotingPageMode
  {
    /// <summary>
    /// None, the zero value, is the default before list or edit is chosen.
    /// </summary>
    None = 0,
    List = 1,
    Edit = 2
  }
}
