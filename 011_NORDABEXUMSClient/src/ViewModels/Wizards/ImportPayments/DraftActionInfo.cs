/*
 * Read-only wrapper around a constant entry that describes one draft processing action. The
 * constructor takes a numeric ID from the entry's value and the entry's activity list, and keeps
 * both. It exposes that ID as an auto-payment draft action enum, and passes the sort order and
 * name straight through from the entry.
 */
using System.Collections.Generic;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
	public class DraftActionInfo
	{
		/// <summary>
		/// Kept so that SortOrder and Name are read from the entry on demand rather than copied.
		/// </summary>
		private readonly NORDABEXConstantEntry NORDABEXConstantEntry;

        private readonly IEnumerable<UMSActivity> _ActivityIDs;
        private readonly int _ID;

        public int ID
        {
            get { return _ID; }
        }

        public ControlEnumerations.AutoPaymentDraftProcessAction AutoPaymentDraftProcessAction
        {
            // Converted on each access from the parsed ID; an ID of 0 from a failed parse converts
            // like any other value.
            get { return ID.ToEnum<ControlEnumerations.AutoPaymentDraftProcessAction>(); }
        }

        public int SortOrder
        {
            get { return NORDABEXConstantEntry.SORT_ORDER; }
        }

        public IEnumerable<UMSActivity> ActivityIDs
        {
            get { return _ActivityIDs; }
        }

        public string Name
        {
            get { return NORDABEXConstantEntry.CONST_NAME; }
        }

        public DraftActionInfo(NORDABEXConstantEntry NORDABEXConstantEntry)
        {
            this.NORDABEXConstantEntry = NORDABEXConstantEntry;

            // Fetched once at construction and cached, so ActivityIDs does not call GetUMSActivity
            // again.
            _ActivityIDs = NORDABEXConstantEntry.GetUMSActivity();

            // On a missing or non-numeric CONST_VAL, TryParse sets _ID to 0.
            int.TryParse(NORDABEXConstantEntry.CONST_VAL, out _ID);
        }
    }
}
