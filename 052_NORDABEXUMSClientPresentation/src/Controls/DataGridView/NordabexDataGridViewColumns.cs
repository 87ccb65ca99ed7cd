/*
 * Lets WPF markup describe the columns of a Windows Forms DataGridView. Each column item is a
 * Freezable that keeps header text, header and cell alignment, read-only, visibility, cell format
 * and wrap mode as dependency properties, and mirrors them onto the WinForms column held in its
 * Column property. While no column is attached, changes are only stored. When a column is
 * assigned, AttachColumn copies every stored value onto it in one pass, and from then on each
 * property-changed callback writes its own value straight through. Replacing the column detaches
 * the old one, attaches the new one and then raises ColumnChanged; the collection type is an
 * observable list of these items with a lookup by data property name.
 */
using NORDABEX.UMS.Client.Presentation.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Wf = System.Windows.Forms;


namespace NORDABEX.UMS.Client.Presentation.Controls.DataGridView
{
    /// <summary>
    /// NordabexDataGridView列項目
    /// </summary>
    [System.Windows.Markup.ContentProperty("Column")]
    public class NordabexDataGridViewColumnItem : Freezable
    {
        /// <summary>
        /// DataGridView列三要素 - 標題
        /// </summary>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// DataGridView列三要素 - 標題
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register(
            "HeaderText", typeof(string), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(null, HeaderTextProperty_PropertyChanged));

        /// <summary>
        /// Runs on every HeaderText change. Both guards make it a no-op until a column is attached,
        /// which is harmless because AttachColumn copies the stored value later. Convert.ToString
        /// turns a null new value into an empty string before it reaches the column.
        /// </summary>
        private static void HeaderTextProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.HeaderText = Convert.ToString(e.NewValue);
        }

        /// <summary>
        /// DataGridView列三要素 - 標題對齊
        /// </summary>
        public Wf.DataGridViewContentAlignment HeaderAlignment
        {
            get { return (Wf.DataGridViewContentAlignment)GetValue(HeaderAlignmentProperty); }
            set { SetValue(HeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// DataGridView列三要素 - 標題對齊
        /// </summary>
        public static readonly DependencyProperty HeaderAlignmentProperty = DependencyProperty.Register(
            "HeaderAlignment", typeof(Wf.DataGridViewContentAlignment), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(Wf.DataGridViewContentAlignment.MiddleCenter, HeaderAlignmentProperty_PropertyChanged));

        /// <summary>
        /// Uses the same write-through pattern for the header cell's style. Because the metadata
        /// default is MiddleCenter and AttachColumn always copies it, an attached column gets
        /// centred headers unless the item sets another alignment.
        /// </summary>
        private static void HeaderAlignmentProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.HeaderCell.Style.Alignment = (Wf.DataGridViewContentAlignment)e.NewValue;
        }

        /// <summary>
        /// DataGridView列三要素 - 內容對齊
        /// </summary>
        public Wf.DataGridViewContentAlignment CellAlignment
        {
            get { return (Wf.DataGridViewContentAlignment)GetValue(CellAlignmentProperty); }
            set { SetValue(CellAlignmentProperty, value); }
        }

        /// <summary>
        /// DataGridView列三要素 - 內容對齊
        /// </summary>
        public static readonly DependencyProperty CellAlignmentProperty = DependencyProperty.Register(
            "CellAlignment", typeof(Wf.DataGridViewContentAlignment), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(Wf.DataGridViewContentAlignment.NotSet, CellAlignmentProperty_PropertyChanged));

        /// <summary>
        /// Private flag that records whether CellAlignment has changed at least once. The default
        /// NotSet never fires the callback, so the flag stays false until a different value is
        /// assigned, and until then AttachColumn leaves the column's own cell alignment untouched.
        /// Nothing resets the flag, so once true it stays true.
        /// </summary>
        private static readonly DependencyProperty HasCellAlignmentChangedProperty = DependencyProperty.Register(
            "HasCellAlignmentChanged", typeof(bool), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(false));

        /// <summary>
        /// 內容對齊是否曾被設定
        /// </summary>
        private bool HasCellAlignmentChanged
        {
            get { return (bool)GetValue(HasCellAlignmentChangedProperty); }
            set { SetValue(HasCellAlignmentChangedProperty, value); }
        }

        private static void CellAlignmentProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            // Set before the column guard, so the change is recorded even while no column is
            // attached; a later AttachColumn reads this flag to decide whether to copy
            // CellAlignment.
            @this.HasCellAlignmentChanged = true;
            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.DefaultCellStyle.Alignment = (Wf.DataGridViewContentAlignment)e.NewValue;
        }

        /// <summary>
        /// 判斷列是否不能被修改
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// 判斷列是否不能被修改
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(false, IsReadOnlyProperty_PropertyChanged));

        /// <summary>
        /// Write-through for ReadOnly. The default is false and AttachColumn always copies it, so
        /// attaching clears a column's read-only setting unless IsReadOnly is set on the item.
        /// </summary>
        private static void IsReadOnlyProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.ReadOnly = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// 判斷列是否可視
        /// </summary>
        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// 判斷列是否可視
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register(
            "IsVisible", typeof(bool), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(true, IsVisibleProperty_PropertyChanged));

        /// <summary>
        /// The default here is true and AttachColumn always copies it, so an attached column
        /// becomes visible unless IsVisible was set to false.
        /// </summary>
        private static void IsVisibleProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.Visible = Convert.ToBoolean(e.NewValue);
        }

        /// <summary>
        /// 列內容預設格式
        /// </summary>
        public string DefaultCellFormat
        {
            get { return (string)GetValue(DefaultCellFormatProperty); }
            set { SetValue(DefaultCellFormatProperty, value); }
        }

        /// <summary>
        /// 列內容預設格式
        /// </summary>
        public static readonly DependencyProperty DefaultCellFormatProperty = DependencyProperty.Register(
            "DefaultCellFormat", typeof(string), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(null, DefaultCellFormatProperty_PropertyChanged));

        /// <summary>
        /// Writes the format string into the column's default cell style; a null value is passed
        /// through as null.
        /// </summary>
        private static void DefaultCellFormatProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.DefaultCellStyle.Format = (string)e.NewValue;
        }

        /// <summary>
        /// 判斷列如文字過長時如何處理
        /// </summary>
        public Wf.DataGridViewTriState WrapMode
        {
            get { return (Wf.DataGridViewTriState)GetValue(WrapModeProperty); }
            set { SetValue(WrapModeProperty, value); }
        }

        /// <summary>
        /// 判斷列如文字過長時如何處理
        /// </summary>
        public static readonly DependencyProperty WrapModeProperty = DependencyProperty.Register(
            "WrapMode", typeof(Wf.DataGridViewTriState), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(Wf.DataGridViewTriState.NotSet, WrapModeProperty_PropertyChanged));

        /// <summary>
        /// The default is NotSet, and AttachColumn copies it as well, so an attached column's wrap
        /// mode is replaced by NotSet unless the item sets WrapMode.
        /// </summary>
        private static void WrapModeProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (!(@this.Column is Wf.DataGridViewColumn Column))
            {
                return;
            }

            Column.DefaultCellStyle.WrapMode = (Wf.DataGridViewTriState)e.NewValue;
        }

        /// <summary>
        /// 對應的列
        /// </summary>
        public Wf.DataGridViewColumn Column
        {
            get { return (Wf.DataGridViewColumn)GetValue(ColumnProperty); }
            set { SetValue(ColumnProperty, value); }
        }

        /// <summary>
        /// 對應的列
        /// </summary>
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.Register(
            "Column", typeof(Wf.DataGridViewColumn), typeof(NordabexDataGridViewColumnItem), new PropertyMetadata(null, ColumnProperty_PropertyChanged));

        /// <summary>
        /// Reacts to Column being replaced. The old column is detached before the new one is
        /// attached, and ColumnChanged is raised last, so its handlers see the new column already
        /// carrying every item setting. Setting Column to null only detaches; the event still
        /// fires, with a null new value.
        /// </summary>
        private static void ColumnProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewColumnItem @this))
            {
                return;
            }

            if (e.OldValue is Wf.DataGridViewColumn oldColumn)
            {
                @this.DetachColumn(oldColumn);
            }

            if (e.NewValue is Wf.DataGridViewColumn newColumn)
            {
                @this.AttachColumn(newColumn);
            }

            // The handler is copied into a local before it is invoked, so a subscriber removed
            // between the check and the call cannot cause a null invocation.
            if (@this.ColumnChanged is EventHandler<DependencyPropertyChangedEventArgsEx> handler)
            {
                handler(@this, new DependencyPropertyChangedEventArgsEx(e.Property, e.OldValue, e.NewValue));
            }
        }

        /// <summary>
        /// 通知對應的列已更換
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgsEx> ColumnChanged;

        /// <summary>
        /// DataGridView列連接
        /// </summary>
        /// <param name="column"> 列 </param>
        protected virtual void AttachColumn(Wf.DataGridViewColumn column)
        {
            // Copies all stored settings onto a newly assigned column so that values set before
            // attachment are not lost. Every setting is written, defaults included, except cell
            // alignment, which is copied only when HasCellAlignmentChanged is true. Example: an
            // item with only HeaderText "Name" gives the column the header "Name", a MiddleCenter
            // header, ReadOnly false, Visible true, a null format and NotSet wrap mode, and leaves
            // its cell alignment as it was.
            if (column is null)
            {
                throw new ArgumentNullException(nameof(column));
            }

            column.HeaderText = HeaderText;
            column.HeaderCell.Style.Alignment = HeaderAlignment;
            column.ReadOnly = IsReadOnly;
            column.Visible = IsVisible;
            if (HasCellAlignmentChanged)
            {
                column.DefaultCellStyle.Alignment = CellAlignment;
            }

            column.DefaultCellStyle.Format = DefaultCellFormat;
            column.DefaultCellStyle.WrapMode = WrapMode;
        }

        /// <summary>
        /// DataGridView列斷開
        /// </summary>
        /// <param name="column"> 列 </param>
        protected virtual void DetachColumn(Wf.DataGridViewColumn column)
        {
            // Only checks for null; the detached column keeps whatever values were last written to
            // it. The method is virtual, so a derived item can add its own teardown here.
            if (column is null)
            {
                throw new ArgumentNullException(nameof(column));
            }
        }

        /// <summary>
        /// 建立新執行個體
        /// </summary>
        /// <returns> 執行個體 </returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable clones by creating an instance through this method and then copying
            // dependency property values onto it. Each derived item therefore overrides it to
            // return its own type, as the disable-button item does.
            return new NordabexDataGridViewColumnItem();
        }
    }

    /// <summary>
    /// NordabexDataGridView列集合
    /// </summary>
    public class NordabexDataGridViewColumnCollection : ObservableCollection<NordabexDataGridViewColumnItem>
    {
        /// <summary>
        /// 目前連接中的DataGridView
        /// </summary>
        internal NordabexDataGridView Owner
        {
            // Internal slot for the grid this collection is connected to; nothing in this type
            // sets or reads it.
            get; set;
        }

        /// <summary>
        /// 取得指定DataPropertyName的列項目
        /// </summary>
        /// <param name="dataPropertyName"> DataGridView中的DataBinding屬性名 </param>
        /// <returns> 列項目 </returns>
        public NordabexDataGridViewColumnItem this[string dataPropertyName] =>
            Items.Where(o => o.Column != null && string.Equals(o.Column.DataPropertyName, dataPropertyName)).FirstOrDefault();

        /// <summary>
        /// 初始化 NordabexDataGridView列集合 執行個體
        /// </summary>
        public NordabexDataGridViewColumnCollection() : base()
        {
        }

        /// <summary>
        /// 初始化 NordabexDataGridView列集合 執行個體
        /// </summary>
        /// <param name="list"> 列集合 </param>
        public NordabexDataGridViewColumnCollection(IList<NordabexDataGridViewColumnItem> list) : base(list)
        {
        }
    }
}
