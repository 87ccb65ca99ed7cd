/*
 * Holds one context-menu entry for binding: its display text, the command it runs and an arbitrary
 * tag object. Each setter stores the value and raises a change notification only when the value
 * differs, so assigning the same value again is silent.
 */
using System;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class ContextMenuViewModel : ViewModelBase
    {
        #region Fields

        String _name;
        ICommand _command;
        Object _tag;

        #endregion

        #region Properties

        public String DisplayName
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }


        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                if (_command != value)
                {
                    _command = value;
                    OnPropertyChanged(() => Command);
                }
            }
        }


        public Object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                // With Object operands this is a reference comparison, so two distinct boxed
                // values that are equal, such as two boxed 5s, still count as a change and notify.
                if (_tag != value)
                {
                    _tag = value;
                    OnPropertyChanged(() => Tag);
                }
            }
        }

        #endregion

    }
}
