using System;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Addin.BraraLin
{
    /// <summary>
    /// The export's inputs: the date range of the finaled accounts' deposit refunds and the name of
    /// the workbook written to the chosen folder (".xlsx" is added).
    /// </summary>
    public class ViewModel : ViewModelBase
    {
        private DateTime _FromDate;
        private DateTime _ToDate;
        private string _Filename;

        public ViewModel()
        {
            FromDate = DateTime.Today;
            ToDate = DateTime.Today;
            Filename = string.Empty;
        }

        public DateTime FromDate
        {
            get { return _FromDate; }
            set
            {
                if (_FromDate != value)
                {
                    _FromDate = value;
                    OnPropertyChanged(() => FromDate);
                }
            }
        }

        public DateTime ToDate
        {
            get { return _ToDate; }
            set
            {
                if (_ToDate != value)
                {
                    _ToDate = value;
                    OnPropertyChanged(() => ToDate);
                }
            }
        }

        public string Filename
        {
            get { return _Filename; }
            set
            {
                if (_Filename != value)
                {
                    _Filename = value;
                    OnPropertyChanged(() => Filename);
                }
            }
        }
    }
}
