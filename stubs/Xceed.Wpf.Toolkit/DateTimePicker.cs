using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A control for picking a date and time (declared by AutomaticUpdates.xaml as ScheduleDtp); nothing sets or reads
    /// any of its members yet.
    /// </summary>
    public class DateTimePicker : Control
    {
    }
}
