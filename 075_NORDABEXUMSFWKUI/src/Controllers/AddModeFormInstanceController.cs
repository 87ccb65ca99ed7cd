/*
 * Creates a new form of type T through its parameterless constructor and sets its FormMode to 1
 * before handing it back.
 */
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System;

namespace NORDABEX.UMS.FWK.UI.Controllers
{
    public class AddModeFormInstanceController<T> : IFormInstanceController<T> where T : NordabexBaseForm
    {
        public string CustomName { get { return null; } }

        public T CreateInstance()
        {
            T lNordabexBaseForm = Activator.CreateInstance<T>();
            lNordabexBaseForm.FormMode = 1;
            return lNordabexBaseForm;
        }
    }
}
