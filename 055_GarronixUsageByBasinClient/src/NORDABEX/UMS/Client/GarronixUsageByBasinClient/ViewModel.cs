/*
 * Holds the report's inputs: the date range, the header option and the required output file name.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.GarronixUsageByBasinClient
{
   public class ViewModel : ViewModelBase
   {
      public DateTime FromDate { get; set; }
      public DateTime ToDate { get; set; }
      public bool ExportHeaders { get; set; }
      /// <summary>
      /// The export file name, without the ".csv" extension that Controller adds.
      /// </summary>
      [NordabexRequired("Filename")]
      public string Filename { get; set; }
      
      #region Constructor
      public ViewModel()
      {
         // By default the range runs from one month before today to today, both at midnight.
         FromDate = DateTime.Now.AddMonths(-1).Date;
         ToDate = DateTime.Now.Date;
      }
      #endregion Constructor
   }
}
