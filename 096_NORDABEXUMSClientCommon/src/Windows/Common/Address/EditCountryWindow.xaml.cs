/*
 * Code-behind for a country editing dialog that ties itself to an EditCountryViewModel through the
 * base window's manual-binding overrides. When bindings are set, the window registers itself as
 * the view model's owner and subscribes to its close request. Clearing the bindings undoes both
 * steps in the reverse order. When the view model requests a close, the handler copies the
 * requested dialog result onto the window and closes it. A nested column set describes one grid
 * text column for standard address fields, and a plain string property holds address layout text.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Windows.Common.Address
{
    /// <summary>
    /// Interaction logic for EditCountryWindow.xaml
    /// </summary>
    public partial class EditCountryWindow : NordabexWindow
    {
        #region Properties

        public StandardAddressFieldGridColumns GridColumns { get; private set; }
        private string _AddressLayoutText;

        public string AddressLayoutText
        {
            get { return _AddressLayoutText; }
            set { _AddressLayoutText = value; }
        }
        #endregion

        #region Constructors

        public EditCountryWindow()
        {
            InitializeComponent();

            // Created once per window; the private setter keeps callers from replacing it.
            GridColumns = new StandardAddressFieldGridColumns();
        }

        #endregion

        #region Overriden Methods

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            EditCountryViewModel editViewModel = ViewModel as EditCountryViewModel;
            // The as-cast above gives null for a wrong type. This check turns that case, and a
            // null argument, into an ArgumentException before editViewModel is used.
            if (!(ViewModel is EditCountryViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            editViewModel.OwnerWindow = this;
            editViewModel.RequestClose += new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            EditCountryViewModel editViewModel = ViewModel as EditCountryViewModel;
            if (!(ViewModel is EditCountryViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            // A newly built delegate still removes the earlier subscription, because delegates to
            // the same method on the same instance compare equal.
            editViewModel.RequestClose -= new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
            editViewModel.OwnerWindow = null;
            // Base cleanup runs last, the reverse of SetManualDataBindings, which calls the base
            // first.
            base.ClearManualDataBindings(ViewModel);
        }

        #endregion

        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            // Passes the result chosen by the view model on to the code that opened the dialog.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        #region EditColumnGrid Setup Class

        public class StandardAddressFieldGridColumns : DataGridViewColumns
        {
            public readonly DataGridViewTextBoxColumn StandardAddressFieldDisplayTextColumn;

            public StandardAddressFieldGridColumns()
            {
                StandardAddressFieldDisplayTextColumn = new DataGridViewTextBoxColumn();
                // The header is a fixed English string, not a value looked up from resources.
                StandardAddressFieldDisplayTextColumn.HeaderText = "Address Field";
                StandardAddressFieldDisplayTextColumn.DataPropertyName = "StandardAddressFieldDisplayText";
                StandardAddressFieldDisplayTextColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
        #endregion      
    }
}
