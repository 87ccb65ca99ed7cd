/*
 * Extends a simple read with the reading taken after a register reset, and converts to and from
 * the shared RegisterReset through AutoMapper.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
  public class RegisterResetViewModel : SimpleReadViewModel
  {
    private decimal readingAfterReset;
    [NordabexRequired("reading after reset")]
    public decimal ReadingAfterReset
    {
      get { return readingAfterReset; }
      set
      {
        if (readingAfterReset != value)
        {
          OnPropertyChanging(() => ReadingAfterReset);
          readingAfterReset = value;
          OnPropertyChanged(() => ReadingAfterReset);
        }
      }
    }
    /// <summary>
    /// Declared with new, so it hides the inherited ToModel. A call through a SimpleReadViewModel
    /// reference runs the base version instead of this one.
    /// </summary>
    public new  RegisterReset ToModel()
    {
      return Mapper.Map<RegisterResetViewModel, RegisterReset>(this);
    }
    public static RegisterResetViewModel FromModel(RegisterReset model)
    {
      return Mapper.Map<RegisterReset, RegisterResetViewModel>(model);
    }
  }
}
