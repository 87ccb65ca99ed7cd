/*
 * Code-behind for the endorsement setup view. The constructor loads the XAML, then builds a nested
 * set of Windows Forms DataGridView column definitions and exposes it through GridColumns. The
 * nested set holds one text column bound to EndorsementDefinitionName, whose header text is looked
 * up by key through ResourceHolder.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for SetupEndorsementControl.xaml
    /// </summary>
    public partial class SetupEndorsementControl : NordabexUserControl
    {
        #region Constructors and Destructors

        public SetupEndorsementControl()
        {
            this.InitializeComponent();
            // Created right after InitializeComponent. The private setter makes this the only
            // place GridColumns is assigned.
            this.GridColumns = new SetupEndorsementGridColumns();
        }

        #endregion

        #region Public Properties

        public SetupEndorsementGridColumns GridColumns { get; private set; }

        #endregion


        /// <summary>
        /// DataGridViewColumns used for Endorsement Setup
        /// </summary>
        public class SetupEndorsementGridColumns : DataGridViewColumns
        {
            #region Constructors

            public SetupEndorsementGridColumns()
            {
                // DataPropertyName binds each cell to the EndorsementDefinitionName property of
                // the row's data item.
                this.EndorsementDefinitionNameColumn = new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceHolder.GetGridHeaders("SetupEndorsement.Name"),
                    DataPropertyName = "EndorsementDefinitionName"
                };
                // Centres only the header cell's text; the data cells keep their default
                // alignment.
                this.EndorsementDefinitionNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            #endregion

            #region Public Fields

            public readonly DataGridViewTextBoxColumn EndorsementDefinitionNameColumn;

            #endregion
        }
    }
}
