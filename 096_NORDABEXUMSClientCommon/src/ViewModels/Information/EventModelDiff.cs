/*
 * Holds two Note references, Model and CacheModel, side by side.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
  internal struct EventModelDiff
  {
    public Note Model;
    public Note CacheModel;
  }
}
