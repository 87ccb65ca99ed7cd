/*
 * Null-aware typed reads from an IDataRecord by column ordinal. Each method checks IsDBNull first
 * and then calls the matching typed getter. A NULL column becomes either the type's default (the
 * OrDefault methods) or null (the Nullable methods and the string and binary readers). None of
 * them converts values, so the column must hold what the typed getter accepts.
 */
using System.Data;

namespace NORDABEX.UMS.FCL.DAL
{

  public static partial class DataStoreHelper
  {


    /// <summary>
    /// Checks for NULL twice, first with IsDBNull and then by comparing the fetched value with
    /// DBNull.Value. NULL gives null here, unlike GetSafeBinary, which gives an empty array; a
    /// non-binary value throws InvalidCastException at the cast.
    /// </summary>
    public static byte[] GetBinary(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return null;

      else
      {
        object x = r.GetValue(index);
        if (x == System.DBNull.Value)
          return null;

        else
          return (byte[])x;
      }
    }


    /// <summary>
    /// Despite the name, this returns null for NULL, exactly as GetStringOrNull below does.
    /// </summary>
    public static string GetStringOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return null;
      else
        return r.GetString(index);
    }

    public static string GetStringOrNull(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return null;
      else
        return r.GetString(index);
    }

    /// <summary>
    /// The OrDefault methods turn NULL into the type default, here false, so a NULL flag reads the
    /// same as a stored false; use GetNullableBoolean when the two must differ.
    /// </summary>
    public static bool GetBooleanOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(bool);
      else
        return r.GetBoolean(index);
    }

    public static bool? GetNullableBoolean(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(bool?);
      else
        return r.GetBoolean(index);
    }

    public static byte GetByteOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(byte);
      else
        return r.GetByte(index);
    }

    public static byte? GetNullableByte(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(byte?);
      else
        return r.GetByte(index);
    }




    /// <summary>
    /// NULL becomes default(char), the '\0' character.
    /// </summary>
    public static char GetCharOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(char);
      else
        return r.GetChar(index);
    }

    /// <summary>
    /// NULL becomes DateTime.MinValue.
    /// </summary>
    public static System.DateTime GetDateTimeOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(System.DateTime);
      else
        return r.GetDateTime(index);
    }

    public static System.DateTime? GetNullableDateTime(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(System.DateTime?);
      else
        return r.GetDateTime(index);
    }

    public static decimal GetDecimalOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(decimal);
      else
        return r.GetDecimal(index);
    }

    public static decimal? GetNullableDecimal(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(decimal?);
      else
        return r.GetDecimal(index);
    }

    public static double GetDoubleOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(double);
      else
        return r.GetDouble(index);
    }

    public static float GetFloatOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(float);
      else
        return r.GetFloat(index);
    }

    /// <summary>
    /// NULL becomes Guid.Empty.
    /// </summary>
    public static System.Guid GetGuidOrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(System.Guid);
      else
        return r.GetGuid(index);
    }

    public static short GetInt16OrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(short);
      else
        return r.GetInt16(index);
    }

    /// <summary>
    /// NULL becomes 0; the value comes straight from GetInt32, so use the Int64 or Int16 readers
    /// for columns of those widths.
    /// </summary>
    public static int GetInt32OrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(int);
      else
        return r.GetInt32(index);
    }
    public static long? GetNullableInt64(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(long?);
      else
        return r.GetInt64(index);
    }
    public static int? GetNullableInt32(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(int?);
      else
        return r.GetInt32(index);
    }

    public static short? GetNullableInt16(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(short?);
      return r.GetInt16(index);
    }

    /// <summary>
    /// Reads NULL as 0L; GetNullableInt64 above keeps NULL distinct from zero.
    /// </summary>
    public static long GetInt64OrDefault(this IDataRecord r, int index)
    {
      if (r.IsDBNull(index))
        return default(long);
      else
        return r.GetInt64(index);
    }
  }
}
