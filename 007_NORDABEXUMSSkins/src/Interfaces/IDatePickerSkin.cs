/*
 * Date picker skin combining the control basics and IReadOnly colours with colours for the
 * drop-down calendar's text, month area, title and trailing days.
 */
using System.Drawing;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IDatePickerSkin.
	/// </summary>
	public interface IDatePickerSkin : IControlSkin, IReadOnly
	{
		Color CalendarForeColor { get; set; }
		Color CalendarMonthBackground { get; set; }
		Color CalendarTitleBackColor { get; set; }
		Color CalendarTitleForeColor { get; set; }
		Color CalendarTrailingForeColor { get; set; }
	}
}
