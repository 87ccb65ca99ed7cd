using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;
using System;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps the <see cref="NORDABEXConstantEntry"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    [Serializable]
    public class NORDABEXConstantEntryViewModel : ViewModelBase<NORDABEXConstantEntry>, IComparable
    {
        public string CONST_TYPE
        {
            get { return Model.CONST_TYPE; }
        }

        public string CONST_VAL
        {
            get { return Model.CONST_VAL; }
        }

        public string CONST_NAME
        {
            get { return Model.CONST_NAME; }
        }

        /// <summary>
        /// Stored as a byte, so values can range only from 0 to 255.
        /// </summary>
        public byte SORT_ORDER
        {
            get { return Model.SORT_ORDER; }
        }

        public NORDABEXConstantEntryViewModel(NORDABEXConstantEntry Model) : base(Model)
        {
        }

        public int CompareTo(object obj)
        {
            // Sorting uses ordinal comparison of CONST_VAL and ignores the culture, so "10" sorts
            // before "9". An object that is null or not this type gives null here, and
            // String.Compare places null first.
            return String.Compare(CONST_VAL, (obj as NORDABEXConstantEntryViewModel)?.CONST_VAL, StringComparison.Ordinal);
        }
    }


    /// <summary>
    /// Represents the collection of <see cref="NORDABEXConstantEntry"/> wrapped in <see cref="NORDABEXConstantEntryViewModel"/> objects.
    /// </summary>
    [Serializable]
    public class NORDABEXConstantsEntryViewModelCollection : DeepObservableCollection<NORDABEXConstantEntryViewModel>
    {
        public NORDABEXConstantsEntryViewModelCollection(IEnumerable<NORDABEXConstantEntryViewModel> list) : base(list) {}
        /// <summary>
        /// Chains to the wrapper constructor after wrapping each entry in a new view model.
        /// </summary>
        public NORDABEXConstantsEntryViewModelCollection(IEnumerable<NORDABEXConstantEntry> list) :
            this(list.Select(m => new NORDABEXConstantEntryViewModel(m))) {}
    }
}
