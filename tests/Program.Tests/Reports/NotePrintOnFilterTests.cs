/*
 * Applies the row filter from Utilities.GetRowFilterForNotePrintOn to a fixed table of print-on
 * choices and checks which PrintOnIDs each kind of note is offered.
 */
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.Common;
using Xunit;
using NoteFor = NORDABEX.UMS.Client.Utils.Enumerations.NoteFor;

namespace Program.Tests.Reports
{
    public class NotePrintOnFilterTests
    {
        // Print-on choices as the note forms list them: PrintOnFor is a mask (Customer 2,
        // Location 4, Misc 8); PrintOnID -1 is offered for every kind of note.
        private static DataTable PrintOnChoices()
        {
            var table = new DataTable("PrintOn");
            table.Columns.Add("PrintOnID", typeof(int));
            table.Columns.Add("PrintOnFor", typeof(int));
            table.Rows.Add(-1, 0);
            table.Rows.Add(1, 2);
            table.Rows.Add(2, 4);
            table.Rows.Add(3, 6);
            table.Rows.Add(4, 8);
            table.Rows.Add(10, 2);
            return table;
        }

        private static int[] Offered(NoteFor noteFor, int noteTypeID)
        {
            var view = PrintOnChoices().DefaultView;
            view.RowFilter = Utilities.GetRowFilterForNotePrintOn(noteFor, noteTypeID);
            // Ids come back in table order, since the view has a filter but no sort.
            return view.Cast<DataRowView>().Select(r => (int)r["PrintOnID"]).ToArray();
        }

        [Fact]
        public void EachNoteKindIsOfferedTheChoicesWhoseMaskHoldsItsBit()
        {
            // Location has bit 4, so PrintOnFor 4 and 6 (2|4) match, giving ids 2 and 3 beside -1.
            Assert.Equal(new[] { -1, 2, 3 }, Offered(NoteFor.Location, 1));
            Assert.Equal(new[] { -1, 4 }, Offered(NoteFor.Misc, 1));
        }

        [Fact]
        public void CustomerNotesLeaveOutChoiceTenUnlessTheNoteTypeIsTen()
        {
            // Customer has bit 2, which matches ids 1, 3 and 10; id 10 appears only when the note
            // type id is 10.
            Assert.Equal(new[] { -1, 1, 3 }, Offered(NoteFor.Customer, 1));
            Assert.Equal(new[] { -1, 1, 3, 10 }, Offered(NoteFor.Customer, 10));
        }
    }
}
