/*
 * Builds a user control that, once constructed, carries three text columns for a data grid. Each
 * column takes its header from a resource lookup by key and is bound to a named property of the
 * row objects.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Controls.Company
{
    public partial class SetupACHControl : NordabexUserControl
    {
        #region Properties
        /// <summary>
        /// Gets or sets the grid columns.
        /// </summary>
        /// <value>
        /// The grid columns.
        /// </value>
        public SetupACHControlGridColumns GridColumns { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupACHControl"/> class.
        /// </summary>
        public SetupACHControl()
        {
            InitializeComponent();
            // Created once per control, after the designer setup. The setter is private, so every
            // caller reads this same column set.
            GridColumns = new SetupACHControlGridColumns();
        }
        #endregion

        #region Nested Classes

        /// <summary>
        /// Holds the column for the DataGridViewColumns
        /// </summary>
        public class SetupACHControlGridColumns : DataGridViewColumns
        {
            /// <summary>
            /// Read-only fields, assigned only in the nested constructor below.
            /// </summary>
            public readonly DataGridViewTextBoxColumn ACHTypeColumn;
            public readonly DataGridViewTextBoxColumn ProfileNameColumn;
            public readonly DataGridViewTextBoxColumn CommunityNameColumn;

            public SetupACHControlGridColumns()
            {

                

                // DataPropertyName must match a property name on the bound row objects, or the
                // column stays empty.
                ACHTypeColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = UMS.FWK.UI.ResourceHolder.GetGridHeaders("SetupACH.ACHType"),
                    DataPropertyName = "ACHTypeName"
                };
                               

                // Unlike the other two columns, the resource key suffix and the bound property
                // share one name.
                ProfileNameColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = UMS.FWK.UI.ResourceHolder.GetGridHeaders("SetupACH.DisplayProfileName"),
                    DataPropertyName = "DisplayProfileName"
                };


                CommunityNameColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = UMS.FWK.UI.ResourceHolder.GetGridHeaders("SetupACH.CommunityName"),
                    DataPropertyName = "CommunityName"
                };
            

            }
        }


        #endregion
    }
}
