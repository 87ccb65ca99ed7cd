/*
 * A generic contract that creates Form instances of T and exposes a custom name.
 */
namespace NORDABEX.UMS.FWK.UI.Controllers
{
    using System.Windows.Forms;

    public interface IFormInstanceController<T> where T : Form
    {
        string CustomName { get; }

        T CreateInstance();
    }
}
