/*
 * Code-behind whose constructor only loads the control's XAML-defined content, so the control
 * carries no logic of its own in C#.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Common.Controls.Information.Event
{
    public partial class EditEventUsersControl
    {
        public EditEventUsersControl()
        {
            InitializeComponent();
        }
    }
}
