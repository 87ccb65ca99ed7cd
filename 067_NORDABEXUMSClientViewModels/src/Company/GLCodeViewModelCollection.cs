/*
 * Observable collection of GL code view models. It can be built from ready view models or from raw
 * GLCode models, each of which is wrapped in a new GLCodeViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    [Serializable()]
    public class GLCodeViewModelCollection : DeepObservableCollection<GLCodeViewModel>
    {
        public GLCodeViewModelCollection(IEnumerable<GLCodeViewModel> list) : base(list) { }
        public GLCodeViewModelCollection(IEnumerable<GLCode> list) : this(list.Select(p => new GLCodeViewModel(p))) { }
    }
}
