using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    /// <summary>
    /// Base of a grid's column set: a derived class declares each column as a public field and
    /// builds it in its constructor; the grid takes them all at once from AllColumns.
    /// </summary>
    public abstract class DataGridViewColumns
    {
        /// <summary>
        /// The column fields the derived set declares and has built, in the order reflection gives
        /// them.
        /// </summary>
        public virtual DataGridViewColumn[] AllColumns
        {
            get
            {
                return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Where(f => f.FieldType.TypeIs(typeof(DataGridViewColumn)))
                    .Select(f => f.GetValue(this) as DataGridViewColumn)
                    .Where(c => c != null)
                    .ToArray();
            }
        }

        /// <summary>
        /// Disposes the columns of the set, once a grid no longer shows them.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (var column in AllColumns)
            {
                column.Dispose();
            }
        }
    }
}
