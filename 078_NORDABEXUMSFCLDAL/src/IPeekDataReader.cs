using System.Data.SqlClient;
using System.Data;

using NORDABEX.UMS.FCL.Utils;
namespace NORDABEX.UMS.FCL.DAL
{
    /// <summary>
    /// A standard <see cref="SqlDataReader"/> that can peek records without
    /// advancing the internal record cursor.
    /// 
    /// The sequence of calls is a bit the reverse of the standard "read-move" approach,
    /// needed to peek the first record:
    /// <code>
    ///  IPeekDataReader reader = GetReader();
    ///  while (reader.Peek()) // is the first row available
    ///  {
    ///     ... //any action required
    ///     reader.Read(); // need to advance the record indicator
    ///  }
    /// </code>
    /// </summary>
    public interface IPeekDataReader : IDataReader
    {
        /// <summary>
        /// Returns true if the reader contains rows. Does not move the internal record cursor.
        /// </summary>
        /// <returns>true if the cursor is set to a valid row</returns>
        bool Peek();

        /// <summary>
        /// Returns true if a peek operation has been done earlier and the reader is
        /// still positioned before the first row
        /// </summary>
        bool IsPeeked
        {
            // Becomes true after Peek and stays true only until Read moves the cursor off the
            // position before the first row.
            get;
        }
    }
}
