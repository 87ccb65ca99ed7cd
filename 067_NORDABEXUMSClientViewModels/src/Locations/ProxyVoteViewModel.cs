/*
 * Exposes a ProxyVoteModel's ID and description as notifying properties. The constructor keeps the
 * model in _proxyVoteChanging, the same object passed to the base class, so reads and writes here
 * act on that model directly.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class ProxyVoteViewModel : ViewModelBase<ProxyVoteModel>
    {
        private readonly ProxyVoteModel _proxyVoteChanging;

        public int ProxyVoteID
        {
            get { return _proxyVoteChanging.ProxyVoteID; }
            set
            {
                // Only a real change writes the value and notifies, so setting the current ID does
                // nothing.
                if (_proxyVoteChanging.ProxyVoteID != value)
                {
                    _proxyVoteChanging.ProxyVoteID = value;

                    OnPropertyChanged(() => ProxyVoteID);
                }
            }
        }

        public String ProxyVoteDesc
        {
            get { return _proxyVoteChanging.ProxyVoteDesc; }
            set
            {
                if (_proxyVoteChanging.ProxyVoteDesc != value)
                {
                    _proxyVoteChanging.ProxyVoteDesc = value;

                    OnPropertyChanged(() => ProxyVoteDesc);
                }
            }
        }

        public ProxyVoteViewModel(ProxyVoteModel model)
            : base(model)
        {
            _proxyVoteChanging = model;
        }
    }
}
