/*
 * Exposes a MeasureUnit through bindable properties that read and write Model directly, with no
 * fields of their own. Every edit lands on Model at once, and notifications fire only when a value
 * actually differs.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
  public class MeasureUnitViewModel : ViewModelBase<MeasureUnit>
  {
    /// <summary>
    /// Hands the model to the base class, and the properties reach it through Model.
    /// </summary>
    public MeasureUnitViewModel(MeasureUnit model) : base(model)
    {
    }

    public int MeasureUnitID
    {
      get { return Model.MeasureUnitID; }
      set
      {
        if (Model.MeasureUnitID != value)
        {
          OnPropertyChanging(nameof(MeasureUnitID));
          Model.MeasureUnitID = value;
          OnPropertyChanged(nameof(MeasureUnitID));
        }
      }
    }
    public string Code
    {
      get { return Model.Code; }
      set
      {
        if (Model.Code != value)
        {
          OnPropertyChanging(nameof(Code));
          Model.Code = value;
          OnPropertyChanged(nameof(Code));
        }
      }
    }
    public string Description
    {
      get { return Model.Description; }
      set
      {
        if (Model.Description != value)
        {
          OnPropertyChanging(nameof(Description));
          Model.Description = value;
          OnPropertyChanged(nameof(Description));
        }
      }
    }
  }
}
