using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    /// <summary>
    /// Base of the column sets that the client's grids take: a set declares one public field per
    /// column and fills it in its constructor, and AllColumns hands the grid those columns.
    /// </summary>
    public abstract class DataGridViewColumns
    {
        /// <summary>
        /// Every public instance field of a DataGridViewColumn type, in declaration order; a field
        /// the constructor leaves null is left out. A set that builds its columns otherwise
        /// overrides this.
        /// </summary>
        public virtual DataGridViewColumn[] AllColumns
        {
            get
            {
                return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Where(f => typeof(DataGridViewColumn).IsAssignableFrom(f.FieldType))
                    .OrderBy(f => f.MetadataToken)
                    .Select(f => f.GetValue(this) as DataGridViewColumn)
                    .Where(c => c != null)
                    .ToArray();
            }
        }
    }
}
