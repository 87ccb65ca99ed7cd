/*
 * Extends DataGridTableStyle with a list of TableHighlighter rules that pick a colour for each
 * cell. GetHighLightColor runs the rules for one row and column, keeps the strongest HighlightType
 * found and maps it to a skin colour through NordabexDataGridBase. Normal, a non-DataRowView row
 * or another grid type gives Color.Empty. IsCoulmnHeaderFromResource is a plain flag hidden from
 * the designer.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.FWK.UI.DataGrid;
using System.Xml.Serialization;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.FWK.UI.TableStyle
{
    public class NordabexDataGridTableStyle : DataGridTableStyle
    {
        #region Constructor
        public NordabexDataGridTableStyle()
        {
            lstTableHighlighters = new List<TableHighlighter>();
        }
        #endregion

        #region Properties and Variables

        private List<TableHighlighter> lstTableHighlighters;
        /// <summary>
        /// Returns the live list, so callers add rules to it directly.
        /// </summary>
        public List<TableHighlighter> TableHilighters
        {
            get { return lstTableHighlighters; }
        }

        private bool blnIsCoulmnHeaderFromResource;
        [Browsable(false)]
        public bool IsCoulmnHeaderFromResource
        {
            get { return blnIsCoulmnHeaderFromResource; }
            set { blnIsCoulmnHeaderFromResource = value; }
        }
        #endregion

        #region Methods
        public bool HasHighlighters
        {
            // Highlighters only take effect on a NordabexDataGridBase, since that grid supplies
            // the skin colours.
            get { return (lstTableHighlighters.Count > 0 && (this.DataGrid is NordabexDataGridBase)); }
        }

        /// <summary>
        /// Cell-type rules apply only to the column named by CellHighLightMappingName, and rules
        /// whose MappingName is not a column of the row's table are skipped. The loop stops as soon
        /// as Error is reached.
        /// </summary>
        public Color GetHighLightColor(object current, string strMappingName)
        {
            if (!(current is DataRowView) || !(this.DataGrid is NordabexDataGridBase))
                return Color.Empty;
            DataRowView drvCurrent = (DataRowView)current;
            HighlightType highLightType = HighlightType.Normal;

            foreach (TableHighlighter th in lstTableHighlighters)
            {
                if (th.Type == TableHighLightType.Cell && !th.CellHighLightMappingName.Equals(strMappingName))
                    continue;
                if (!drvCurrent.Row.Table.Columns.Contains(th.MappingName))
                    continue;
                HighlightType type = th.GetHiglightType(drvCurrent);
                // HighlightType values are compared by enum order, so the highest one among the
                // matching rules wins.
                if (type > highLightType)
                    highLightType = type;
                if (highLightType == HighlightType.Error)
                    break;
            }
            if (highLightType == HighlightType.Normal)
                return Color.Empty;
            return NordabexDataGridBase.GetSkinColorForHighLightType(highLightType);
        }
        #endregion

    }
}
