/*
 * View model contract for moving items between a left list and a right list. Commands move items
 * one way or the other, singly or all at once. CanMove and Moving carry
 * CancelMoveLeftRightEventArgs. Requests to focus either side's filter are raised as events for
 * the view to handle.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
  public interface IMoveLeftRightViewModel : IUmsViewModel
  {
    event EventHandler RequestLeftSideItemsFilterFocus;

    event EventHandler RequestRightSideItemsFilterFocus;

    event EventHandler<CancelMoveLeftRightEventArgs> CanMove;

    event EventHandler<CancelMoveLeftRightEventArgs> Moving;

    #region Commands

    ICommand RequestLeftSideItemsFocusFilterFocusCommand { get; }

    ICommand RequestRightSideItemsFocusFilterFocusCommand { get; }

    ICommand MoveAllRightCommand { get; }

    ICommand MoveRightCommand { get; }

    ICommand MoveLeftCommand { get; }

    ICommand MoveAllLeftCommand { get; }

    bool IsMovingItems { get; }


    #endregion Commands

    void ClearAllItems();
  }
}
