using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// The part of StateController that reads the mode of the form a control sits on.
    /// </summary>
    public static partial class StateController
    {
        /// <summary>
        /// The enabled state a control may take in its form's mode: in View mode only a
        /// control marked ViewEnabled stays enabled; in any other mode, or outside a framework form,
        /// isEnabled is kept.
        /// </summary>
        public static bool CheckFormMode(Control ctl, bool isEnabled, bool viewEnabled)
        {
            IFormModeOwner form = FindForm(ctl);
            if (form == null)
            {
                return isEnabled;
            }
            if (form.FormMode == (int)FormMode.View)
            {
                return isEnabled && viewEnabled;
            }
            return isEnabled;
        }


        private static IFormModeOwner FindForm(Control ctl)
        {
            while (ctl != null)
            {
                IFormModeOwner form = ctl as IFormModeOwner;
                if (form != null)
                {
                    return form;
                }
                ctl = ctl.Parent;
            }
            return null;
        }
    }
}
