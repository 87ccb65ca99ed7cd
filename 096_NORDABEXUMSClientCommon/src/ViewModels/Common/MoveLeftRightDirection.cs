namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
  /// <summary>
  /// Single moves act on selected items, All moves act on every item on that side.
  /// </summary>
  public enum MoveLeftRightDirection
  {
    Left = 0,
    AllLeft,
    Right,
    AllRight,
    // The assign-user-reports wizard's names for the same moves.
    MoveLeft = Left,
    MoveLeftAll = AllLeft,
    MoveRight = Right,
    MoveRightAll = AllRight
  }
}
