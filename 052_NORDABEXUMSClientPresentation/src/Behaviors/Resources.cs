/*
 * Attached properties here hold resource keys, and each property's change callback looks the key
 * up through ResourceHolder or AccessManager and writes the resulting text onto its element.
 * Label, message and column-header keys on ordinary elements go through GetContentProperty, which
 * picks the property to write from the element's type. They then go through SetContentProperty,
 * which keeps a value already given in XAML unless the lookup returns text. Tooltip keys overwrite
 * ToolTip directly, window titles combine a label key with a FormMode, and grid column headers are
 * written on DataGridColumn or GridViewColumn. Callbacks run only when the effective value
 * changes, so setting a property to its current value does nothing.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NORDABEX.UMS.Client.Presentation.Controls.Groups;
using NORDABEX.UMS.FWK.UI;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    #region 자원명 등록

    /// <summary>
    /// 리소스 리소스명 및 메시지명 처리를 위한 역할 수행
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// 메시지 처리를 위한 Key  
        /// </summary>
        public static DependencyProperty ClientLabelNameProperty = DependencyProperty.RegisterAttached(
            "ClientLabelName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(string.Empty,
                FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ClientLabelKey_PropertyChanged)));
        /// <summary>
        /// Resources -> <see cref="ClientLabelNameProperty"/>
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static string GetClientLabelName(FrameworkElement element)
        {
            // The value returned is the raw key string, not the looked-up text; the default is an
            // empty string, so setting an empty key on an element that has no key raises no
            // callback.
            return (string)element.GetValue(ClientLabelNameProperty);
        }
        /// <summary>
        /// Resources -> <see cref="ClientLabelNameProperty"/>
        /// </summary>
        /// <param name="element"></param>
        /// <param name="Value"></param>
        public static void SetClientLabelName(FrameworkElement element, string Value)
        {
            // Storing a new key runs ClientLabelKey_PropertyChanged during this call, which
            // resolves the text and writes it through SetContentProperty.
            element.SetValue(ClientLabelNameProperty, Value);
        }

        // ToolTip
        public static DependencyProperty ToolTipLabelNameProperty = DependencyProperty.RegisterAttached(
        "ToolTipLabelName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(string.Empty,
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ToolTipLabelKey_PropertyChanged)));
        /// <summary>
        /// Tooltip counterpart of the label key; its callback replaces element.ToolTip instead of
        /// writing the content property.
        /// </summary>
        public static string GetToolTipLabelName(FrameworkElement element)
        {
            return (string)element.GetValue(ToolTipLabelNameProperty);
        }
        public static void SetToolTipLabelName(FrameworkElement element, string Value)
        {
            element.SetValue(ToolTipLabelNameProperty, Value);
        }

        /// <summary>
        /// 메시지 처리를 위한 Key  
        /// </summary>
        public static DependencyProperty ClientMessageNameProperty = DependencyProperty.RegisterAttached(
            "ClientMessageName", typeof(ControlEnumerations.ClientExceptionName), typeof(Resources), new FrameworkPropertyMetadata(ControlEnumerations.ClientExceptionName.NOT_FOUND,
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ClientMessageKey_PropertyChanged)));
        /// <summary>
        /// Resources -> <see cref="ClientMessageNameProperty"/>
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static string GetClientMessageName(FrameworkElement element)
        {
            // The stored value is a ClientExceptionName member, so Convert.ToString returns the
            // member name, for example NOT_FOUND when nothing was set.
            return Convert.ToString(element.GetValue(ClientMessageNameProperty));
        }
        /// <summary>
        /// Resources -> <see cref="ClientMessageNameProperty"/>
        /// </summary>
        /// <param name="element"></param>
        /// <param name="Value"></param>
        public static void SetClientMessageName(FrameworkElement element, string Value)
        {
            // Enum.Parse here is case-sensitive and throws ArgumentException for a name that is
            // not a ClientExceptionName member, and ArgumentNullException for null, so nothing is
            // stored unless the exact member name is passed.
            element.SetValue(ClientMessageNameProperty, (ControlEnumerations.ClientExceptionName)Enum.Parse(typeof(ControlEnumerations.ClientExceptionName), Value));
        }

        // ToolTip
        public static DependencyProperty ToolTipMessageNameProperty = DependencyProperty.RegisterAttached("ToolTipMessageName", typeof(ControlEnumerations.ClientExceptionName), typeof(Resources),
            new FrameworkPropertyMetadata(ControlEnumerations.ClientExceptionName.NOT_FOUND, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ToolTipMessageKey_PropertyChanged)));
        /// <summary>
        /// Same name-string round trip as GetClientMessageName, but the change callback hands the
        /// enum value itself to ResourceHolder.GetMessage rather than its name.
        /// </summary>
        public static string GetToolTipMessageName(FrameworkElement element)
        {
            return Convert.ToString(element.GetValue(ToolTipMessageNameProperty));
        }
        public static void SetToolTipMessageName(FrameworkElement element, string Value)
        {
            // Same parsing rules as SetClientMessageName: an unknown or null name throws before
            // any value is stored.
            element.SetValue(ToolTipMessageNameProperty, (ControlEnumerations.ClientExceptionName)Enum.Parse(typeof(ControlEnumerations.ClientExceptionName), Value));
        }

        /// <summary>
        /// ColumnHeaderKey 처리를 위한 Key
        /// </summary>
        public static DependencyProperty ColumnHeaderNameProperty = DependencyProperty.RegisterAttached(
            "ColumnHeaderName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(null,
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ColumnHeaderKey_PropertyChanged)));
        /// <summary>
        /// Resources -> <see cref="ColumnHeaderNameProperty"/>
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static string GetColumnHeaderName(FrameworkElement element)
        {
            // Unlike the label key, the default here is null, so even a first empty key counts as
            // a change and runs the callback.
            return (string)element.GetValue(ColumnHeaderNameProperty);
        }
        /// <summary>
        /// Resources -> <see cref="ColumnHeaderNameProperty"/>
        /// </summary>
        /// <param name="element"></param>
        /// <param name="Value"></param>
        public static void SetColumnHeaderName(FrameworkElement element, string Value)
        {
            // The callback resolves the target through GetContentProperty, so only the element
            // types handled there receive the header text; on any other element the key is stored
            // but nothing is written.
            element.SetValue(ColumnHeaderNameProperty, Value);
        }

        // ToolTip
        public static DependencyProperty ToolTipColumnHeaderNameProperty = DependencyProperty.RegisterAttached(
        "ToolTipColumnHeaderName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(null,
        FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ToolTipColumnHeaderKey_PropertyChanged)));
        /// <summary>
        /// Tooltip variant of the column header key, resolved with ResourceHolder.GetGridHeaders
        /// and written straight to ToolTip.
        /// </summary>
        public static string GetToolTipColumnHeaderName(FrameworkElement element)
        {
            return (string)element.GetValue(ToolTipColumnHeaderNameProperty);
        }
        public static void SetToolTipColumnHeaderName(FrameworkElement element, string Value)
        {
            element.SetValue(ToolTipColumnHeaderNameProperty, Value);
        }

        /// <summary>
        /// Form에 사용하는 Title Text Key
        /// </summary>
        public static DependencyProperty ClientFormTextLabelNameProperty = DependencyProperty.RegisterAttached(
            "ClientFormTextLabelName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(string.Empty,
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ClientFormTextLabelName_PropertyChanged)));
        /// <summary>
        /// Resources -> ClientFormTextKey Attached Property Get
        /// </summary>
        /// <param name="element"></param>
        public static string GetClientFormTextLabelName(Window element)
        {
            // Only Window instances take this property; its callback throws ArgumentException for
            // any other object.
            return (string)element.GetValue(ClientFormTextLabelNameProperty);
        }
        /// <summary>
        /// Resources -> ClientFormTextKey Attached Property Set
        /// </summary>
        /// <param name="element"></param>
        /// <param name="Value"></param>
        public static void SetClientFormTextLabelName(Window element, string Value)
        {
            // Setting the label name reapplies the title using whatever ClientFormTextMode the
            // window holds at that moment, which is the default mode if none was set yet.
            element.SetValue(ClientFormTextLabelNameProperty, Value);
        }

        /// <summary>
        /// The mode shares ClientFormTextLabelName_PropertyChanged with the label name, so changing
        /// either one recomputes the title from both current values.
        /// </summary>
        public static DependencyProperty ClientFormTextModeProperty = DependencyProperty.RegisterAttached(
            "ClientFormTextMode", typeof(FormMode), typeof(Resources), new FrameworkPropertyMetadata(default(FormMode),
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ClientFormTextLabelName_PropertyChanged)));
        public static FormMode GetClientFormTextMode(Window element)
        {
            // Until a mode is set this returns default(FormMode), the enum's zero value.
            return (FormMode)element.GetValue(ClientFormTextModeProperty);
        }
        public static void SetClientFormTextMode(Window element, FormMode Value)
        {
            element.SetValue(ClientFormTextModeProperty, Value);
        }

        /// <summary>
        /// DataGridColumn Header 처리를 위한 Key
        /// </summary>
        public static DependencyProperty DataGridHeaderResourceNameProperty = DependencyProperty.RegisterAttached(
            "DataGridHeaderResourceName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(string.Empty,
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(GridColumnHeaderResourceName_PropertyChanged)));
        /// <summary>
        /// Resources -> DataGridHeaderResourceName Attached Property Get
        /// </summary>
        /// <param name="DataGridColumn"></param>
        /// <returns></returns>
        public static string GetDataGridHeaderResourceName(DataGridColumn DataGridColumn)
        {
            // The key is attached to a DataGridColumn, which is not a FrameworkElement, so it is
            // handled by GridColumnHeaderResourceName_PropertyChanged instead of the
            // content-property path.
            return (string)DataGridColumn.GetValue(DataGridHeaderResourceNameProperty);
        }
        /// <summary>
        /// Resources -> DataGridHeaderResourceName Attached Property Set
        /// </summary>
        /// <param name="DataGridColumn"></param>
        /// <param name="Value"></param>
        public static void SetDataGridHeaderResourceName(DataGridColumn DataGridColumn, string Value)
        {
            // Setting the key writes the resolved header to DataGridColumn.Header unless a header
            // is already present and the lookup returns nothing.
            DataGridColumn.SetValue(DataGridHeaderResourceNameProperty, Value);
        }
        /// <summary>
        /// GridViewColumnHeader 처리를 위한 Key
        /// </summary>
        public static DependencyProperty GridViewColumnHeaderResourceNameProperty = DependencyProperty.RegisterAttached(
            "GridViewColumnHeaderResourceName", typeof(string), typeof(Resources), new FrameworkPropertyMetadata(string.Empty,
            FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(GridColumnHeaderResourceName_PropertyChanged)));
        /// <summary>
        /// Resources -> GridViewColumnHeaderKey Attached Property Get
        /// </summary>
        /// <param name="gridViewColumn"></param>
        /// <returns></returns>
        public static string GetGridViewColumnHeaderResourceName(GridViewColumn gridViewColumn)
        {
            // GridViewColumn counterpart; it shares the same callback and the same rule for
            // keeping an existing header as the DataGridColumn key.
            return (string)gridViewColumn.GetValue(GridViewColumnHeaderResourceNameProperty);
        }
        /// <summary>
        /// Resources -> GridViewColumnHeaderKey Attached Property Set
        /// </summary>
        /// <param name="gridViewColumn"></param>
        /// <param name="Value"></param>
        public static void SetGridViewColumnHeaderResourceName(GridViewColumn gridViewColumn, string Value)
        {
            gridViewColumn.SetValue(GridViewColumnHeaderResourceNameProperty, Value);
        }

        // ClientLabel 을 위한 PropertyChanged 이벤트.
        private static void ClientLabelKey_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The cast result is used only after the type check below, which throws
            // ArgumentException instead of letting a null element reach GetContentProperty.
            FrameworkElement element = o as FrameworkElement;

            // checking type safety
            if (!(o is FrameworkElement))
            { throw new ArgumentException("Type mismatch", "o"); }

            // Chooses the property to write from the element's runtime type; the result may hold a
            // null property, which makes SetContentProperty do nothing.
            ContentPropertyInfo contentPropertyInfo = GetContentProperty(element);

            // 리소스에 등록되어있는 리소스를 가져와서 설정해준다.
            string cResourceValue = ResourceHolder.GetString(Convert.ToString(e.NewValue));
            // The lookup runs even in the designer, because the design-mode check sits inside
            // SetContentProperty rather than before the ResourceHolder call.
            SetContentProperty(element, contentPropertyInfo, cResourceValue);
        }

        // ToolTipLabel 을 위한 PropertyChanged 이벤트.
        private static void ToolTipLabelKey_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = o as FrameworkElement;
            if (element == null)
            { throw new ArgumentException("Type mismatch", "o"); }

            // Returns before the lookup in the designer, so any ToolTip set in XAML is left as it
            // is there.
            if (DesignerProperties.GetIsInDesignMode(element)) return;

            // Unlike the content path, this assigns unconditionally, so an empty or null lookup
            // result replaces any ToolTip set in XAML.
            element.ToolTip = ResourceHolder.GetString(Convert.ToString(e.NewValue));
        }

        /// <summary>
        /// Resources 처리를 위한 PropertyChanged 이벤트
        /// </summary>
        /// <param name="o"><see cref="ContentPropertyAttribute"/> 구현 컨드롤.</param>
        /// <param name="e"></param>
        private static void ClientMessageKey_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = o as FrameworkElement;

            // checking type safety
            if (!(o is FrameworkElement))
            { throw new ArgumentException("Type mismatch", "o"); }

            // Same flow as ClientLabelKey_PropertyChanged, except the key is the enum member name
            // produced by Convert.ToString and the text comes from ResourceHolder.GetMessage.
            ContentPropertyInfo contentPropertyInfo = GetContentProperty(element);

            // 리소스에 등록되어있는 리소스를 가져와서 설정해준다.
            string cResourceValue = ResourceHolder.GetMessage(Convert.ToString(e.NewValue));
            SetContentProperty(element, contentPropertyInfo, cResourceValue);
        }

        // ToolTipMessage 를 위한 PropertyChanged 이벤트.
        private static void ToolTipMessageKey_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = o as FrameworkElement;
            if (element == null)
            { throw new ArgumentException("Type mismatch", "o"); }

            if (DesignerProperties.GetIsInDesignMode(element)) return;

            // Passes the ClientExceptionName value itself, not its name as
            // ClientMessageKey_PropertyChanged does, and overwrites ToolTip whatever the result.
            element.ToolTip = ResourceHolder.GetMessage((ControlEnumerations.ClientExceptionName)e.NewValue);
        }

        /// <summary>
        /// Resources 의 데이터를 불러와서 각 컨트롤에 Binding하는 역할
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private static void ColumnHeaderKey_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = o as FrameworkElement;

            // checking type safety
            if (!(o is FrameworkElement))
            { throw new ArgumentException("Type mismatch", "o"); }

            // Column header keys on ordinary elements follow the content-property path, with text
            // resolved through ResourceHolder.GetGridHeaders.
            ContentPropertyInfo contentPropertyInfo = GetContentProperty(element);

            // 리소스에 등록되어있는 리소스를 가져와서 설정해준다.
            string cResourceValue = ResourceHolder.GetGridHeaders(Convert.ToString(e.NewValue));
            SetContentProperty(element, contentPropertyInfo, cResourceValue);
        }

        // ToolTipColumnHeader 을 위한 PropertyChanged 이벤트.
        private static void ToolTipColumnHeaderKey_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = o as FrameworkElement;
            if (element == null)
            { throw new ArgumentException("Type mismatch", "o"); }

            if (DesignerProperties.GetIsInDesignMode(element)) return;

            // Same unconditional overwrite as the other tooltip callbacks, with text from
            // GetGridHeaders.
            element.ToolTip = ResourceHolder.GetGridHeaders(Convert.ToString(e.NewValue));
        }

        /// <summary>
        /// Resources 의 데이터를 불러와서 each Control에 Binding하는 역할
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private static void ClientFormTextLabelName_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // checking type safety
            Window window = o as Window;
            // Either of the two title properties can trigger this, so it may run before the other
            // one has been set and then works with that property's default.
            if (window == null)
            { throw new ArgumentException("Type mismatch", "o"); }

            // Both values are read from the window instead of from e, because e carries only
            // whichever of the two properties changed.
            string controlId = GetClientFormTextLabelName(window);
            FormMode formMode = GetClientFormTextMode(window);
            // Captured before any assignment so a Title already present can be kept.
            string windowTitle = window.Title; // 만약 Xaml에서 Form의 title에 값을 준경우에는 표현하지 않도록 처리
            string resourceValue = AccessManager.GetFormText(controlId, formMode);

            // The existing title survives only when it is non-empty and the lookup is empty: Title
            // "Orders" with an empty lookup stays "Orders", while any non-empty lookup replaces
            // it. A title written by an earlier run counts as existing, so a later mode change
            // that finds no text leaves the previous title.
            if (string.IsNullOrEmpty(windowTitle) || !string.IsNullOrEmpty(resourceValue))
                window.Title = resourceValue;
        }

        /// <summary>
        /// GridViewColumnHeader를 셋팅해주는 역할
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private static void GridColumnHeaderResourceName_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // checking type safety
            if (!(o is DataGridColumn) && !(o is GridViewColumn))
            { throw new ArgumentException("Type mismatch", "o"); }

            // The check above guarantees exactly one of these casts succeeds, since the two column
            // types are unrelated classes; the other stays null.
            DataGridColumn dataGridColumn = o as DataGridColumn;
            GridViewColumn columnHeader = o as GridViewColumn;

            // Reads the header already on the column, which may have been set directly in XAML.
            object objHeaderControl = o is DataGridColumn ? dataGridColumn.Header : columnHeader.Header; // 컨트롤 기존에 등록된 값
            // A non-string header is compared through ToString, so it counts as existing unless
            // ToString returns an empty string.
            string headerControlValue = (objHeaderControl != null) ? objHeaderControl.ToString() : string.Empty;

            // 리소스에 등록되어있는 리소스를 가져와서 설정해준다.
            string resourceValue = ResourceHolder.GetGridHeaders(Convert.ToString(e.NewValue));

            // 만약 Xaml에서 Column Header에 직접 값을 주경우에는 표현하지 않도록 처리
            if (string.IsNullOrEmpty(headerControlValue) || !string.IsNullOrEmpty(resourceValue))
            {
                // The resource text goes into Header as it is, without the '&' to '_' replacement
                // or AccessText wrapping that SetContentProperty applies.
                if (dataGridColumn != null) dataGridColumn.Header = resourceValue;
                else if (columnHeader != null) columnHeader.Header = resourceValue;
            }
        }

        /// <summary>
        /// Get Content Property info
        /// </summary>
        /// <param name="Element"></param>
        /// <returns></returns>
        private static ContentPropertyInfo GetContentProperty(FrameworkElement Element)
        {
            // Stays false for every type except Button, where it follows the template's
            // ContentPresenter.
            bool bUseAccessText = false;
            PropertyInfo cContentProperty = null;

            Type cType = Element.GetType();

            // Branches are tried in order and the first match wins, so a Window gets Title, and a
            // Button gets the branch with access-key detection, before the generic
            // ContentPropertyAttribute branch that would otherwise choose their Content.
            if (cType.TypeIs(typeof(Window)))
            {
                cContentProperty = cType.GetProperty("Title", BindingFlags.Instance | BindingFlags.Public);
            }
            else if (
                cType.TypeIs(typeof(GroupBox))
                || cType.TypeIs(typeof(TabItem))
                || cType.TypeIs(typeof(System.Windows.Controls.MenuItem))
            ) {
                // These three controls take the text in Header.
                cContentProperty = cType.GetProperty("Header", BindingFlags.Instance | BindingFlags.Public);
            }
            else if (cType.TypeIs(typeof(TextBlock)))
            {
                // A TextBlock takes the text in Text.
                cContentProperty = cType.GetProperty("Text", BindingFlags.Instance | BindingFlags.Public);
            }
            else if (cType.TypeIs(typeof(Button)))
            {
                cContentProperty = cType.GetProperty("Content", BindingFlags.Instance | BindingFlags.Public);
                // Looks for a ContentPresenter in the button's visual tree; if none is found, the
                // plain string path is used.
                ContentPresenter contentPresenter = Element.FindVisualChild<ContentPresenter>();
                // When the presenter recognizes access keys, the text is later wrapped in
                // AccessText so an underscore marks the access key.
                bUseAccessText = contentPresenter != null && contentPresenter.RecognizesAccessKey;
            }
            else if (cType.TypeIs(typeof(ControlGroup)))
            {
                // A ControlGroup takes the text in LabelContent.
                cContentProperty = cType.GetProperty("LabelContent", BindingFlags.Instance | BindingFlags.Public);
            }
            else if (cType.IsDefined(typeof(ContentPropertyAttribute), true))
            {
                // Passing true makes inherited attributes count, so a type gets the
                // ContentProperty name declared on a base class, for example Content for a Label
                // through ContentControl.
                ContentPropertyAttribute contentPropAttr = Attribute.GetCustomAttribute(cType, typeof(ContentPropertyAttribute), true) as ContentPropertyAttribute;
                // NonPublic is included in the flags, so a non-public content property can also be
                // chosen.
                var pi = cType.GetProperty(contentPropAttr.Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                // Only a property that can be both read and written is used, because
                // SetContentProperty reads the existing value before writing.
                if (pi != null && pi.CanRead && pi.CanWrite)
                {
                    cContentProperty = pi;
                }
            }

            // ContentProperty stays null when no branch matched, which SetContentProperty treats
            // as nothing to do.
            return new ContentPropertyInfo()
            {
                ContentProperty = cContentProperty,
                UseAccessText = bUseAccessText
            };
        }

        /// <summary>
        /// Set Content Property.
        /// </summary>
        /// <param name="Element">Content 속성에 접근할 요소</param>
        /// <param name="ResourceValue">속성에 설정할 값</param>
        /// <param name="ContentPropertyInfo">Content 속성 정보</param>
        private static void SetContentProperty(FrameworkElement Element
            , ContentPropertyInfo ContentPropertyInfo
            , string ResourceValue)
        {
            // In the designer nothing is written, so the values given in XAML are shown unchanged.
            if (DesignerProperties.GetIsInDesignMode(Element)) return;

            // No writable property was found for this element type, so the resolved text is
            // dropped.
            if (ContentPropertyInfo.ContentProperty == null) return;

            // The current value is read by reflection to decide whether text already given in XAML
            // must be kept.
            object objHeaderControl = ContentPropertyInfo.ContentProperty.GetValue(Element, null); // 컨트롤 기존에 등록된 값
            string headerControlValue = (objHeaderControl != null) ? objHeaderControl.ToString() : string.Empty;

            // 만약 Xaml에서 Column Header에 직접 값을 주경우에는 표현하지 않도록 처리
            if (string.IsNullOrEmpty(headerControlValue) || !string.IsNullOrEmpty(ResourceValue))
            {
                // '&' becomes '_', WPF's access-key marker, so "&Save" is written as "_Save". With
                // an empty lookup and an empty current value, the current value is written back if
                // it is a string, or null if it is not.
                string sValue = !string.IsNullOrEmpty(ResourceValue) ? ResourceValue.Replace('&', '_') : objHeaderControl as string;

                // Without access-key handling the string is assigned straight to the chosen
                // property.
                if (!ContentPropertyInfo.UseAccessText)
                {
                    ContentPropertyInfo.ContentProperty.SetValue(Element, sValue, null);
                }
                else
                {
                    // AccessText hides the first underscore and uses the character after it as the
                    // access key, so "_Save" shows as "Save" with S as the key.
                    AccessText cAccessText = new AccessText();
                    cAccessText.Text = sValue;
                    ContentPropertyInfo.ContentProperty.SetValue(Element, cAccessText, null);
                }
            }
        }

        /// <summary>
        /// Content 속성 정보를 보관하는 역할
        /// </summary>
        public struct ContentPropertyInfo
        {
            /// <summary>
            /// 컨트롤의 Content속성
            /// </summary>
            public PropertyInfo ContentProperty;
            /// <summary>
            /// <see cref="AccessText"/> 사용 여부.
            /// </summary>
            public bool UseAccessText;
        }
    }
    #endregion
}
