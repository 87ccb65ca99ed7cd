namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// This interface adds one member; most of its contract comes from the many interfaces it
    /// inherits.
    /// </summary>
    public interface INordabexToolStripItem : IBindableComponent, IComponent, IDisposable, INordabexButtonControl, IButtonControl, IAccessManagement, IStateController, IResourceLabel
    {
        /// <summary>
        /// Indicates if the item should be enabled when the Available property is also true.
        /// </summary>
        bool AvailableSameAsEnabled { get; set; }
    }
}
