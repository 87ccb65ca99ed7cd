/*
 * Holds the state the view binds to: the chosen CSV path, the preview flag and the accumulated
 * results text. Each property raises a change notification only when its value actually changes.
 * Fixed instructions describe the CSV columns the controller expects.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient
{
    public class ViewModel : ViewModelBase
    {
        private string _filename;
        private bool _isPreview;
        private string _results;

        public ViewModel()
        {
            // Runs start in preview mode, so a new window only tests updates until IsPreview is
            // set to false.
            _isPreview = true;
        }


        [NordabexRequired("Filename")]
        public string Filename
        {
            get { return _filename; }
            set
            {
                if (_filename != value)
                {
                    _filename = value;
                    OnPropertyChanged(nameof(Filename));
                }
            }
        }

        public bool IsPreview
        {
            get { return _isPreview; }
            set
            {
                if (_isPreview != value)
                {
                    _isPreview = value;
                    OnPropertyChanged(nameof(IsPreview));
                }
            }
        }

        /// <summary>
        /// The controller rewrites this whole string with progress text and appends server results
        /// to it, so each change notifies the view.
        /// </summary>
        public string Results
        {
            get { return _results; }
            set
            {
                if (_results != value)
                {
                    _results = value;
                    OnPropertyChanged(nameof(Results));
                }
            }
        }

        /// <summary>
        /// The column order here matches the positions GetModelFromLine reads, so a change to one
        /// needs the same change to the other.
        /// </summary>
        public string Instructions
        {
            get
            {
                return
@"
A CSV file containing UDC filters should be organized in the following format with a header row:
UdcType, UdcTypeId, UdcName, UdcId, UdcValue, UdcValId, NewAdjustmentFactor

- UDC type must be included either by name in UdcType column or by ID in UdcTypeID column.
- UDC must be included either by UDC caption in the UdcName column or by ID in the UdcId column.
- UDC value must be included either by UDC value in the UdcValue column or by ID in the UdcValId column.
- New adjustment factor.  A numeric value allowing up to 5 decimal places.
";
            }
        }
    }
}
