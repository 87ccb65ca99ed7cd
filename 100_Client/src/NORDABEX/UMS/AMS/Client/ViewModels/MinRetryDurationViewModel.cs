/*
 * Wraps a MinRetryDuration model for display, exposing its numeric value, that value cast to
 * MinimumRetryDuration, and a name with a space inserted before its unit word.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.AMS.Client.ViewModels
{
  public class MinRetryDurationViewModel : ViewModelBase<MinRetryDuration>
  {
    #region Properties

    public int MinRetryDurationValue
    {
      get { return base.Model.MinRetryDurationValue; }
    }

    public MinimumRetryDuration MinimumRetryDuration
    {
      get { return (MinimumRetryDuration)MinRetryDurationValue; }
    }

    public string MinRetryDurationName
    {
      get
      {
        // Finds where the unit word starts, trying Minutes, then Hours, then Hour; for example
        // "2Hours" gives index 1 and returns "2 Hours".
        int index = base.Model.MinRetryDurationName.IndexOf("Minutes");
        if (index < 0)
          index = base.Model.MinRetryDurationName.IndexOf("Hours");

        if (index < 0)
          index = base.Model.MinRetryDurationName.IndexOf("Hour");

        return base.Model.MinRetryDurationName.Substring(0, index) + " " + base.Model.MinRetryDurationName.Substring(index, base.Model.MinRetryDurationName.Length - index);
      }
    }
    #endregion

    #region Constructor

    public MinRetryDurationViewModel(MinRetryDuration MinRetryDuration)
      : base(MinRetryDuration)
    {

    }

    #endregion
  }
}
