namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Column header texts of the notes grids (SetupNotes). Each value is the text the grid
    /// shows for its column.
    /// </summary>
    public class MsgList
    {
        public const string LABEL_ACCOUNTNO_STRING = "Account No";
        public const string LABEL_LOCATIONACCNT_STRING = "Location Account";
        public const string LABEL_NOTETYPE_STRING = "Note Type";
        public const string LABEL_SUBJECT_STRING = "Subject";
        public const string COL_ISGRACE_STRING = "IsGrace";
        public const string COL_PRINTON_STRING = "PrintOn";

        private MsgList()
        {
        }
    }
}
