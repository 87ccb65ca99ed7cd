/*
 * Extends the column item for a disable-button column by adding an IsEnabled dependency property.
 * Its value is pushed onto the column's Enabled flag both when it changes and when a column is
 * attached.
 */
using NORDABEX.UMS.Client.Presentation;
using Wf = System.Windows.Forms;
using System;
using System.Windows;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGridView
{
    /// <summary>
    /// NordabexDataGridView禁用按鈕列項目
    /// </summary>
    /// <seealso cref="NordabexDataGridViewColumnItem" />
    public class NordabexDataGridViewDisableButtonColumnItem : NordabexDataGridViewColumnItem
    {
        /// <summary>
        /// 是否啟用
        /// </summary>
        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        /// <summary>
        /// 是否啟用 DP
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(
            "IsEnabled", typeof(bool), typeof(NordabexDataGridViewDisableButtonColumnItem), new PropertyMetadata(true, IsEnabledProperty_PropertyChanged));

        /// <summary>
        /// The cast is to the base item type, so the real filter is the column check. A change is
        /// ignored while no column is attached or when the attached column is not a
        /// DataGridViewDisableButtonColumn.
        /// </summary>
        private static void IsEnabledProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is DataGridViewDisableButtonColumn column))
            {
                return;
            }

            column.Enabled = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// 建立新執行個體
        /// </summary>
        /// <returns> 執行個體 </returns>
        protected override Freezable CreateInstanceCore()
        {
            return new NordabexDataGridViewDisableButtonColumnItem();
        }

        /// <summary>
        /// DataGridView列連接
        /// </summary>
        /// <param name="column"> 列 </param>
        protected override void AttachColumn(Wf.DataGridViewColumn column)
        {
            // The base settings are copied first. The column must then be a
            // DataGridViewDisableButtonColumn, or an ArgumentException is thrown. Only after that
            // check is IsEnabled copied; its default is true.
            base.AttachColumn(column);

            if (!(column is DataGridViewDisableButtonColumn))
            {
                throw new ArgumentException("Type mismatch", nameof(column));
            }

            var @this=(DataGridViewDisableButtonColumn)column;
            @this.Enabled = IsEnabled;
        }
    }
}
