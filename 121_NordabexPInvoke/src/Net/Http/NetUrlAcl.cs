/*
 * Managed model of a URL reservation: a URL plus the list of SIDs that NetHttpApi turns into the
 * reservation's access list and reads back from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Principal;

namespace Nordabex.PInvoke.Net.Http
{
    public class NetUrlAcl
    {
        private string _url;
        /// <summary>
        /// Held by reference. The SecurityIdentifiers getter hands out this same list, so edits
        /// made through it change what CreateUrlAcl writes.
        /// </summary>
        private IList<SecurityIdentifier> _sids;

        public NetUrlAcl(string url) : this(url, new List<SecurityIdentifier>())
        {}

        public NetUrlAcl(string url, IList<SecurityIdentifier> sids)
        {
            _url = url;
            _sids = sids;
        }

        public ReadOnlyCollection<String> Users
        {
            // Resolves every SID to an account name on each read. Translate throws if a SID does
            // not map to an account.
            get { return _sids.Select(a => ((NTAccount)a.Translate(typeof(NTAccount))).Value).ToList().AsReadOnly(); }
        }

        public string Url
        {
            get { return _url; }
        }

        public IList<SecurityIdentifier> SecurityIdentifiers
        {
            get { return _sids; }
        }

        /// <summary>
        /// Resolves the name to a SID right away, so an unknown account throws here rather than
        /// later in CreateUrlAcl.
        /// </summary>
        public void AddUser(string user)
        {
            _sids.Add(user.ToSid());
        }
    }
}
