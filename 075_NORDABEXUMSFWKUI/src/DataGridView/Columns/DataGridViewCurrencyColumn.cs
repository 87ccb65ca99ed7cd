/*
 * Grid column whose cells are DataGridViewCurrencyCell instances; the parameterless constructor
 * installs a new such cell as the template, and the CellTemplate setter accepts nothing else.
 */
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    public class DataGridViewCurrencyColumn : System.Windows.Forms.DataGridViewColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {

                // The template is what the grid clones for new rows, so null or any other cell
                // type is refused before the base setter stores it.
                if (value == null)
                {
                    throw new ArgumentNullException("CellTemplate");
                }
                else if (!(value is DataGridViewCurrencyCell))
                {
                    throw new InvalidCastException("CellTemplate must be a DataGridViewCurrencyCell");
                }
                base.CellTemplate = value; 
                                
            }
        }

        public DataGridViewCurrencyColumn()
            : base(new DataGridViewCurrencyCell())
        { }

        public DataGridViewCurrencyColumn(DataGridViewCell Template)
            : base(Template)
        { }

    }
}
