using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Views
{
    /// <summary>
    /// A Windows Forms user control that is an IUmsFormsView: the hosting form (its Presenter) loads,
    /// validates and saves through it, and a new DataContext raises DataContextChanged. Views derive
    /// from it and override what they do.
    /// </summary>
    public class UmsViewBase : UserControl, IUmsFormsView
    {
        private object dataContext;

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get { return dataContext; }
            set
            {
                if (dataContext != value)
                {
                    dataContext = value;
                    OnDataContextChanged(EventArgs.Empty);
                }
            }
        }

        public IUmsViewPresenter Presenter { get; set; }

        public object ErrorContext { get; set; }

        public IWin32Window OwningWindow
        {
            get { return (IWin32Window)ParentForm ?? Presenter as IWin32Window; }
        }

        public virtual bool Initialize()
        {
            return true;
        }

        public virtual bool IsValidData()
        {
            return true;
        }

        public virtual bool Save()
        {
            return true;
        }

        public virtual bool RefreshView()
        {
            return true;
        }

        /// <summary>
        /// Passes the change on to the hosting form, which tracks the edit state.
        /// </summary>
        public virtual void NotifyStateChange()
        {
            var owner = ParentForm as IStateController;
            if (owner != null)
                owner.NotifyStateChange();
        }

        protected virtual void OnDataContextChanged(EventArgs e)
        {
            var handler = DataContextChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
