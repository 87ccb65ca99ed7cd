/*
 * Proxy voting page sections: None is 0, followed by three pages numbered 1 to 3.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
  public enum ProxyVotingPageType
  {
    None = 0,
    PrintBallots = 1,
    VotingList = 2,
    ResetVotes = 3,
  }
}
