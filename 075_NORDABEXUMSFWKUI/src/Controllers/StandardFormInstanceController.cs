/*
 * Creates a plain form of type T through its parameterless constructor, applying no settings and
 * reporting no custom name.
 */
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Controllers
{
    public class StandardFormInstanceController<T> : IFormInstanceController<T> where T : Form
    {
        public string CustomName { get { return null; } }
        public T CreateInstance()
        {
            return Activator.CreateInstance<T>();
        }
    }
}
