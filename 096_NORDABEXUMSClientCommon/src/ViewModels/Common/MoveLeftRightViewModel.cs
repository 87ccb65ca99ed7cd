/*
 * Moves items between the left and right lists of a two-list picker. Each move adds the items to
 * one side's AllItems, removes them from the other side and clears IsSelected, then returns the
 * same array. A null array throws ArgumentNullException; an empty one moves nothing.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels.Interfaces;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
  #region MoveLeftRightViewModel

  public class MoveLeftRightViewModel<T> : MoveLeftRightViewModelBase<T>
    where T : class, IDataErrorInfo, INotifyPropertyChanged, ISelectable
  {
    public MoveLeftRightViewModel()
      : base()
    {
    }

    protected override T[] MoveLeftCore(T[] movingItems)
    {
      if (movingItems == null)
      {
        throw new ArgumentNullException("movingItems");
      }

      foreach (var m in movingItems)
      {
        LeftSideItemsFilterConditions.AllItems.Add(m);
        RightSideItemsFilterConditions.AllItems.Remove(m);
        m.IsSelected = false;
      }

      return movingItems;
    }

    protected override T[] MoveRightCore(T[] movingItems)
    {
      if (movingItems == null)
      {
        throw new ArgumentNullException("movingItems");
      }

      foreach (var m in movingItems)
      {
        RightSideItemsFilterConditions.AllItems.Add(m);
        LeftSideItemsFilterConditions.AllItems.Remove(m);
        m.IsSelected = false;
      }

      return movingItems;
    }
  }

  #endregion
}
