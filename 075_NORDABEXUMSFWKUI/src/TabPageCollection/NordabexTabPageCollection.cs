/*
 * Types a TabControl's page collection to NordabexTabPage: the indexer casts each page on read,
 * and Add takes only NordabexTabPage.
 */
using System.Collections;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.TabPage;

namespace NORDABEX.UMS.FWK.UI.TabPageCollection
    {
    /// <summary>
    /// Tab page collection typed to NordabexTabPage.
    /// </summary>
    public class NordabexTabPageCollection: System.Windows.Forms.TabControl.TabPageCollection, IList
    {
        private System.Windows.Forms.TabControl owner;
        private Control.ControlCollection collection;
        public NordabexTabPageCollection(System.Windows.Forms.TabControl owner) : base (owner)
        {
            this.owner = owner;
            collection = owner.Controls;
        }
        public new NordabexTabPage this[int index]
        {
            get
            {
                // Throws InvalidCastException when the page at that index is not a
                // NordabexTabPage.
                return (NordabexTabPage)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
        /// <summary>
        /// Accepts only NordabexTabPage.
        /// </summary>
        public void Add(NordabexTabPage c)
        {
		    base.Add(c);
        }
}
}
