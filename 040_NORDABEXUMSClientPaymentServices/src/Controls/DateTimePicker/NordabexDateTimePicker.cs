using System.Windows.Forms.Integration;

namespace NORDABEX.UMS.Client.Presentation.Controls.DateTimePicker
{
    /// <summary>
    /// Date picker of the WPF views: hosts the Windows Forms picker of a DateTimePickerContainer.
    /// </summary>
    public class NordabexDateTimePicker : WindowsFormsHost
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public NordabexDateTimePicker()
        {
            this.Child = new DateTimePickerContainer();
        }
    }
}
