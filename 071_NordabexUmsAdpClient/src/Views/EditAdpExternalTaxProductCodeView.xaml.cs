/*
 * Code-behind that ties the product code grid to whichever AdpExternalTaxProductCodeController is
 * its DataContext. When the DataContext changes, it detaches the old controller and clears the
 * RevenueClass and Service combo column sources. It then attaches the new controller and binds
 * those columns to its AllRevenueClasses and AllServices lists. A RequestEndEdit raised by the
 * controller commits any cell still being edited.
 */
using System;
using System.Windows;
using NORDABEX.UMS.Client.Presentation;
using Nordabex.Ums.Adp.Client.Controllers;

namespace Nordabex.Ums.Adp.Client.Views
{
    /// <summary>
    /// Interaction logic for EditAdpExternalTaxProductCodeView.xaml
    /// </summary>
    public partial class EditAdpExternalTaxProductCodeView : NordabexUserControl
    {
        public EditAdpExternalTaxProductCodeView()
        {
            InitializeComponent();
            // Hooked in the constructor so that every later DataContext swap rewires the grid
            // columns.
            DataContextChanged += EditAdpExternalTaxProductCodeView_DataContextChanged;
        }

        void EditAdpExternalTaxProductCodeView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old controller is unhooked first so that it no longer drives this grid or keeps
            // its lists bound.
            if (e.OldValue is AdpExternalTaxProductCodeController)
            {
                var controller = e.OldValue as AdpExternalTaxProductCodeController;
                controller.RequestEndEdit -= Controller_RequestEndEdit;

                ((System.Windows.Forms.DataGridViewComboBoxColumn)ProductCodeGrid.GridColumnsEx["RevenueClass"].Column).DataSource = null;
                ((System.Windows.Forms.DataGridViewComboBoxColumn)ProductCodeGrid.GridColumnsEx["Service"].Column).DataSource = null;
            }

            if (e.NewValue is AdpExternalTaxProductCodeController)
            {
                var controller = e.NewValue as AdpExternalTaxProductCodeController;
                controller.RequestEndEdit += Controller_RequestEndEdit;

                ((System.Windows.Forms.DataGridViewComboBoxColumn)ProductCodeGrid.GridColumnsEx["RevenueClass"].Column).DataSource = controller.AllRevenueClasses;
                ((System.Windows.Forms.DataGridViewComboBoxColumn)ProductCodeGrid.GridColumnsEx["Service"].Column).DataSource = controller.AllServices;
            }
        }

        private void Controller_RequestEndEdit(object sender, EventArgs e)
        {
            // Committing only while a cell is in edit mode pushes a pending typed value into the
            // grid's data source when the controller asks for it.
            if (ProductCodeGrid.DataGridView.IsCurrentCellInEditMode)
            {
                ProductCodeGrid.DataGridView.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
