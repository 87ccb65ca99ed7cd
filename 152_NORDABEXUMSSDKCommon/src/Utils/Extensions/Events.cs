using System;
using System.ComponentModel;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class Events
    {
        #region EventHandler

        /// <summary>
        /// Raises the event by reference with extended event args containing a value.
        /// </summary>
        public static void RaiseEvent(this object o, EventHandler Handler)
        {
            // A null handler means there are no subscribers, and nothing is raised.
            EventHandler tmp = Handler;
            if (tmp != null)
            {
                tmp.Invoke(o, System.EventArgs.Empty);
            }
        }

        #endregion

        #region EventHandler<EventArgs<T>>

        /// <summary>
        /// Raises the event by reference with extended event args containing a value.
        /// </summary>
        public static void RaiseEvent<T>(this object o, EventHandler<EventArgs<T>> Handler, T args)
        {
            RaiseEvent(o, Handler, new EventArgs<T>(args));
        }
        /// <summary>
        /// Raises the event by reference with extended event args containing a value.
        /// </summary>
        public static void RaiseEvent<T>(this object o, EventHandler<EventArgs<T>> Handler, EventArgs<T> e)
        {
            EventHandler<EventArgs<T>> tmp = Handler;
            if (tmp != null)
            {
                tmp.Invoke(o, e);
            }
        }

        #endregion

        #region CancelEventHandler

        /// <summary>
        /// Raises the event by reference with cancel event args containing a boolean value.
        /// </summary>
        public static CancelEventArgs RaiseCancelEvent(this object o, CancelEventHandler Handler, bool Cancel)
        {
            // Cancel is the starting value. Every handler shares these args and may overwrite
            // Cancel, so the caller reads the last handler's choice from the returned args.
            CancelEventArgs e = new CancelEventArgs(Cancel);
            CancelEventHandler tmp = Handler;
            if (tmp != null)
            {
                tmp.Invoke(o, e);
            }
            return e;
        }

        /// <summary>
        /// Raises the event by reference with cancel event args containing a boolean value.
        /// </summary>
        public static CancelEventArgs RaiseCancelEvent(this object o, CancelEventHandler Handler)
        {
            return RaiseCancelEvent(o, Handler, false);
        }

        #endregion

        #region CancelEventHandler<CancelEventArgs<T>>

        /// <summary>
        /// Raises the event by reference with cancel event args containing a boolean value and an object.
        /// </summary>
        public static CancelEventArgs<T> RaiseCancelEvent<T>(this object o, EventHandler<CancelEventArgs<T>> Handler, T args, bool Cancel)
        {
            // The initial cancel state goes into the args; the returned args carry whatever the
            // handlers set.
            CancelEventArgs<T> e = new CancelEventArgs<T>(Cancel, args);
            return RaiseCancelEvent<T>(o, Handler, e, Cancel);
        }
        /// <summary>
        /// Raises the event by reference with cancel event args containing a boolean value and an object.
        /// </summary>
        public static CancelEventArgs<T> RaiseCancelEvent<T>(this object o, EventHandler<CancelEventArgs<T>> Handler, CancelEventArgs<T> e, bool Cancel)
        {
            EventHandler<CancelEventArgs<T>> tmp = Handler;
            if (tmp != null)
            {
                tmp.Invoke(o, e);
            }
            return e;
        }


        /// <summary>
        /// Raises the event by reference with cancel event args containing a boolean value and an object.
        /// </summary>
        public static CancelEventArgs<T> RaiseCancelEvent<T>(this object o, EventHandler<CancelEventArgs<T>> Handler, T args)
        {
            return RaiseCancelEvent<T>(o, Handler, args, false);
        }

        /// <summary>
        /// Raises the event by reference with cancel event args containing a boolean value and an object.
        /// </summary>
        public static CancelEventArgs<T> RaiseCancelEvent<T>(this object o, EventHandler<CancelEventArgs<T>> Handler, CancelEventArgs<T> e)
        {
            return RaiseCancelEvent<T>(o, Handler, e, false);
        }

        #endregion

        #region Action

        /// <summary>
        /// Raises the action by reference.
        /// </summary>
        public static void RaiseAction(this object o, Action Action)
        {
            // A null action is ignored.
            if (Action != null)
            {
                Action();
            }
        }

        #endregion
    }
}
