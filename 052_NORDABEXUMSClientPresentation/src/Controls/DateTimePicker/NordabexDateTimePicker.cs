using System.Windows.Forms.Integration;

namespace NORDABEX.UMS.Client.Presentation.Controls.DateTimePicker
{
    /// <summary>
    /// The date/time picker of the WPF views: a WindowsFormsHost around a <see cref="DateTimePickerContainer"/>,
    /// whose Windows Forms picker it shows.
    /// </summary>
    public class NordabexDateTimePicker : WindowsFormsHost
    {
        private readonly DateTimePickerContainer _Container;

        /// <summary>
        /// Initializes a new instance of the <see cref="NordabexDateTimePicker"/> class.
        /// </summary>
        public NordabexDateTimePicker()
        {
            _Container = new DateTimePickerContainer();
            Child = _Container;
        }

        /// <summary>
        /// Gets or sets the custom date/time format string of the hosted picker.
        /// </summary>
        public string CustomFormat
        {
            get { return _Container.CustomFormat; }
            set { _Container.CustomFormat = value; }
        }
    }
}
