using System.Windows;

namespace NORDABEX.UMS.SDK.Common
{
    /// <summary>
    /// A Windows Forms control hosted inside WPF content, which knows the WPF element it sits in,
    /// so the parent form and key bindings can be found through it.
    /// </summary>
    public interface IWPFChildAware
    {
        UIElement ParentElement { get; set; }
    }
}
