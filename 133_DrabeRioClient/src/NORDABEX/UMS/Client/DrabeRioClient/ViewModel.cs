/*
 * Holds the two dates the screen sends to the DrabeRio service, and raises property-change
 * notifications so bound controls refresh.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.DrabeRioClient
{
    public class ViewModel : ViewModelBase
    {

        private DateTime _dueBeforeDate;
        [NordabexRequiredProperty("LienFeeDate", "Lien fee date", AllowEmptyStrings = false)]
        public DateTime DueBeforeDate
        {
            get { return _dueBeforeDate; }
            set
            {
                // Notification fires only on a real change, so setting the same date twice raises
                // nothing.
                if (_dueBeforeDate != value)
                {
                    _dueBeforeDate = value;
                    OnPropertyChanged("DueBeforeDate");
                }
            }
        }

        private DateTime _lienFeeDate;
        [NordabexRequiredProperty("LienFeeDate", "Lien fee date", AllowEmptyStrings = false)]
        public DateTime LienFeeDate
        {
            get { return _lienFeeDate; }
            set
            {
                if (_lienFeeDate != value)
                {
                    _lienFeeDate = value;
                    OnPropertyChanged("LienFeeDate");
                }
            }
        }

        public ViewModel() : base() 
        {
            // Defaults are midnight one month ago and midnight today; for example, run on 31 March
            // they become 28 or 29 February and 31 March, because AddMonths clamps to the month's
            // last day.
            this.DueBeforeDate = DateTime.Now.AddMonths(-1).Date;
            this.LienFeeDate = DateTime.Now.Date;
        }
    }
}
