/*
 * Describes one entry of a grid's right-click menu for WPF markup. It is a Freezable carrying a
 * command and its parameter, a label, a bitmap, a visibility for when the command cannot execute,
 * and whether a separator goes before the entry. Unlike the column item, it never touches WinForms
 * objects itself. Every property-changed callback except CommandParameter's, which has none,
 * forwards to a private On...Changed method that raises a matching public event with the property,
 * old value and new value. The internal slots for the menu item, separator and handlers are only
 * holders that this class neither fills nor reads, and the collection type is an observable list
 * of these items with an internal owner slot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using Wf = System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Common;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGridView
{
    /// <summary>
    /// NordabexDataGridView快捷選單項目
    /// </summary>
    public class NordabexDataGridViewContextMenuItem : Freezable
    {
        /// <summary>
        /// DataGridView 自定義外在命令
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// DataGridView 自定義外在命令
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(NordabexDataGridViewContextMenuItem), new PropertyMetadata(null, CommandProperty_PropertyChanged));

        /// <summary>
        /// Fires only when a different command instance is assigned; the raw arguments are passed
        /// on so that the event can report both the old and the new command.
        /// </summary>
        private static void CommandProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewContextMenuItem @this))
            {
                return;
            }

            @this.OnCommandChanged(e);
        }

        /// <summary>
        /// 命令參數
        /// </summary>
        public object CommandParameter
        {
            // No change callback is registered for this property, so changing the parameter raises
            // no event and is seen only by code that reads the property.
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// 命令參數
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            "CommandParameter", typeof(object), typeof(NordabexDataGridViewContextMenuItem), new PropertyMetadata(null));

        /// <summary>
        /// 當命令無法執行時的顯示方式
        /// </summary>
        public Visibility CannotExecuteVisibility
        {
            get { return (Visibility)GetValue(CannotExecuteVisibilityProperty); }
            set { SetValue(CannotExecuteVisibilityProperty, value); }
        }

        /// <summary>
        /// 當命令無法執行時的顯示方式
        /// </summary>
        public static readonly DependencyProperty CannotExecuteVisibilityProperty = DependencyProperty.Register(
            "CannotExecuteVisibility", typeof(Visibility), typeof(NordabexDataGridViewContextMenuItem), new PropertyMetadata(Visibility.Visible, CannotExecuteVisibility_PropertyChanged));

        /// <summary>
        /// The default is Visible. The callback only relays the change through
        /// CannotExecuteVisibilityChanged and does not evaluate the command itself.
        /// </summary>
        private static void CannotExecuteVisibility_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewContextMenuItem @this))
            {
                return;
            }

            @this.OnCannotExecuteVisibilityChanged(e);
        }

        /// <summary>
        /// 快捷選單顯示圖片
        /// </summary>
        public Bitmap Image
        {
            // Holds a System.Drawing bitmap, the image type that WinForms menu items use, rather
            // than a WPF image source.
            get { return (Bitmap)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        /// <summary>
        /// 快捷選單顯示圖片
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image", typeof(Bitmap), typeof(NordabexDataGridViewContextMenuItem), new PropertyMetadata(null, ImageProperty_PropertyChanged));


        private static void ImageProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewContextMenuItem @this))
            {
                return;
            }

            @this.OnImageChanged(e);
        }

        /// <summary>
        /// 快捷選單顯示文字
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// 快捷選單顯示文字
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(NordabexDataGridViewContextMenuItem), new PropertyMetadata(null, LabelProperty_PropertyChanged));

        private static void LabelProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewContextMenuItem @this))
            {
                return;
            }

            @this.OnLabelChanged(e);
        }

        /// <summary>
        /// 是否在本快捷選單項目前插入分隔線
        /// </summary>
        public bool InsertSeparator
        {
            // The default is false. A change is relayed through InsertSeparatorChanged like the
            // other settings.
            get { return (bool)GetValue(InsertSeparatorProperty); }
            set { SetValue(InsertSeparatorProperty, value); }
        }

        /// <summary>
        /// 是否在本快捷選單項目前插入分隔線
        /// </summary>
        public static readonly DependencyProperty InsertSeparatorProperty = DependencyProperty.Register(
            "InsertSeparator", typeof(bool), typeof(NordabexDataGridViewContextMenuItem), new PropertyMetadata(false, InsertSeparatorProperty_PropertyChanged));

        private static void InsertSeparatorProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is NordabexDataGridViewContextMenuItem @this))
            {
                return;
            }

            @this.OnInsertSeparatorChanged(e);
        }

        /// <summary>
        /// 右鍵選單項目命令已更新
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgsEx> CommandChanged;

        /// <summary>
        /// 右鍵選單項目是否不能執行時 Visible 狀態已更新
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgsEx> CannotExecuteVisibilityChanged;

        /// <summary>
        /// 右鍵選單項目圖片已更新
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgsEx> ImageChanged;

        /// <summary>
        /// 右鍵選單項目文字已更新
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgsEx> LabelChanged;

        /// <summary>
        /// 右鍵選單項目是否插入分隔線已更新
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgsEx> InsertSeparatorChanged;

        /// <summary>
        /// 選單分隔線
        /// </summary>
        internal Wf.ToolStripSeparator Separator
        {
            // Separator, ToolStripMenuItem and the two handler slots below are plain internal
            // auto-properties. Nothing in this class assigns or reads them, so they only keep the
            // WinForms objects and delegates that other code stores against this item.
            get; set;
        }

        /// <summary>
        /// 選單功能
        /// </summary>
        internal Wf.ToolStripMenuItem ToolStripMenuItem
        {
            get; set;
        }

        /// <summary>
        /// 選單EventHandler
        /// </summary>
        internal EventHandler ClickEventHandler
        {
            get; set;
        }

        /// <summary>
        /// CanExecuteChangedHandler
        /// </summary>
        internal EventHandler CanExecuteChangedHandler
        {
            get; set;
        }

        /// <summary>
        /// 建立新執行個體
        /// </summary>
        /// <returns> Freezable </returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable calls this during cloning to get a bare instance and then copies
            // dependency property values onto it. Events and the internal auto-properties are
            // ordinary fields, not dependency properties, so a clone does not carry them.
            return new NordabexDataGridViewContextMenuItem();
        }

        /// <summary>
        /// Each On...Changed method copies its event delegate into a local before invoking it, so
        /// removing a subscriber between the check and the call cannot cause a null invocation. The
        /// arguments are repackaged from the same property, old value and new value. The callbacks
        /// run after WPF has stored the new value, so handlers that read the property see the
        /// updated value.
        /// </summary>
        private void OnCommandChanged(DependencyPropertyChangedEventArgs e)
        {
            if (CommandChanged is EventHandler<DependencyPropertyChangedEventArgsEx> handler)
            {
                handler(this, new DependencyPropertyChangedEventArgsEx(e.Property, e.OldValue, e.NewValue));
            }
        }

        private void OnCannotExecuteVisibilityChanged(DependencyPropertyChangedEventArgs e)
        {
            if (CannotExecuteVisibilityChanged is EventHandler<DependencyPropertyChangedEventArgsEx> handler)
            {
                handler(this, new DependencyPropertyChangedEventArgsEx(e.Property, e.OldValue, e.NewValue));
            }
        }

        private void OnImageChanged(DependencyPropertyChangedEventArgs e)
        {
            if (ImageChanged is EventHandler<DependencyPropertyChangedEventArgsEx> handler)
            {
                handler(this, new DependencyPropertyChangedEventArgsEx(e.Property, e.OldValue, e.NewValue));
            }
        }

        private void OnLabelChanged(DependencyPropertyChangedEventArgs e)
        {
            if (LabelChanged is EventHandler<DependencyPropertyChangedEventArgsEx> handler)
            {
                handler(this, new DependencyPropertyChangedEventArgsEx(e.Property, e.OldValue, e.NewValue));
            }
        }

        private void OnInsertSeparatorChanged(DependencyPropertyChangedEventArgs e)
        {
            if (InsertSeparatorChanged is EventHandler<DependencyPropertyChangedEventArgsEx> handler)
            {
                handler(this, new DependencyPropertyChangedEventArgsEx(e.Property, e.OldValue, e.NewValue));
            }
        }
    }

    /// <summary>
    /// NordabexDataGridView快捷選單項目集合
    /// </summary>
    public class NordabexDataGridViewContextMenuItemCollection : ObservableCollection<NordabexDataGridViewContextMenuItem>
    {
        /// <summary>
        /// 目前連接中的DataGridView
        /// </summary>
        internal NordabexDataGridView Owner
        {
            // Internal slot for the connected grid; this collection neither sets nor reads it.
            get; set;
        }

        /// <summary>
        /// 初始化 NordabexDataGridView快捷選單項目集合 執行個體
        /// </summary>
        public NordabexDataGridViewContextMenuItemCollection() : base()
        {
        }

        /// <summary>
        /// 初始化 NordabexDataGridView快捷選單項目集合 執行個體
        /// </summary>
        /// <param name="Items"> 快捷選單項目集合 </param>
        public NordabexDataGridViewContextMenuItemCollection(IList<NordabexDataGridViewContextMenuItem> Items) : base(Items)
        {
        }
    }
}
