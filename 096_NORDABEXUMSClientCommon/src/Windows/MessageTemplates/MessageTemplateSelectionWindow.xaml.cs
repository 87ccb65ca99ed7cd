/*
 * Code-behind for a NordabexWindow for choosing a message template; the constructor only loads its
 * XAML layout, with no further logic here.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NORDABEX.UMS.Client.Common.Windows.MessageTemplates
{
    /// <summary>
    /// Interaction logic for MessageTemplateSelectionWindow.xaml
    /// </summary>
    public partial class MessageTemplateSelectionWindow : NordabexWindow
    {
        public MessageTemplateSelectionWindow()
        {
            InitializeComponent();
        }
    }
}
