/*
 * Code-behind for the WPF view; the constructor only loads the markup, and Controller.Show later
 * sets its Presenter and DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;

namespace Nordabex.Ums.SolvaVia.Client
{
    public partial class View : IUmsView
    {
        public View()
        {
            InitializeComponent();
        }
    }
}
