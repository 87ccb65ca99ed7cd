using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using NORDABEX.UMS.FCL.Utils;

namespace NORDABEX.UMS.FCL.DAL
{
	/// <summary>
	/// Helpers that append stored-procedure parameters with fixed names, so the names here must
	/// match the parameter names the procedures declare.
	/// </summary>
	public static class SQLHelperEXExtensions
	{
		/// <summary>
		/// Adds a RowVersion parameter with a default name for the provided direction.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddRowVersionParameter(
			this IList<SqlParameter> List,
			ParameterDirection Direction,
			byte[] Value)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			SqlParameter value = new SqlParameter();
			// The name prefix follows the direction: Input gives @i_, InputOutput gives @io_ and
			// Output gives @o_. ReturnValue is rejected because a row version is never the
			// procedure's return value.
			switch (Direction)
			{
				case ParameterDirection.Input:
					value.ParameterName = "@i_RowVersion";
					break;
				case ParameterDirection.InputOutput:
					value.ParameterName = "@io_RowVersion";
					break;
				case ParameterDirection.Output:
					value.ParameterName = "@o_RowVersion";
					break;
				case ParameterDirection.ReturnValue:
					throw new NotSupportedException(Direction.ToString());
			}

			value.Direction = Direction;
			// Timestamp is SQL Server's rowversion type, an 8-byte binary value that changes on
			// every row update, so callers pass back the value they read to detect conflicting
			// edits.
			value.SqlDbType = SqlDbType.Timestamp;
			value.Value = Value;

			List.Add(value);

			return value;
		}

		/// <summary>
		/// Adds a RowVersion parameter with a default name for the provided direction.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddRowVersionParameter(
			this IList<IDbDataParameter> List,
			ParameterDirection Direction,
			byte[] Value)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			SqlParameter value = new SqlParameter();
			// This overload matches the SqlParameter overload above, so a change to one set of
			// names must be made in both.
			switch (Direction)
			{
				case ParameterDirection.Input:
					value.ParameterName = "@i_RowVersion";
					break;
				case ParameterDirection.InputOutput:
					value.ParameterName = "@io_RowVersion";
					break;
				case ParameterDirection.Output:
					value.ParameterName = "@o_RowVersion";
					break;
				case ParameterDirection.ReturnValue:
					throw new NotSupportedException(Direction.ToString());
			}

			value.Direction = Direction;
			value.SqlDbType = SqlDbType.Timestamp;
			value.Value = Value;

			List.Add(value);

			return value;
		}

		/// <summary>
		/// Adds a ReturnCode out parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddReturnCodeParameter(
			this IList<IDbDataParameter> List)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			SqlParameter value = new SqlParameter("@o_ReturnCode", SqlDbType.Int);
			value.Direction = ParameterDirection.Output;
			List.Add(value);

			return value;
		}

		/// <summary>
		/// Adds an ErrorMessage out parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddErrorMessageParameter(
			this IList<IDbDataParameter> List)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			// This list type declares the message as NVarChar, while the SqlParameter overload
			// below uses VarChar; both are capped at 1024 characters, and longer messages come
			// back truncated.
			SqlParameter value = new SqlParameter("@o_ErrorMsg", SqlDbType.NVarChar, 1024);
			value.Direction = ParameterDirection.Output;
			List.Add(value);

			return value;
		}

		/// <summary>
		/// Adds a ReturnCode out parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddReturnCodeParameter(
			this IList<SqlParameter> List)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			// An Int output with no initial value; it reads as DBNull until the command has run.
			SqlParameter value = new SqlParameter("@o_ReturnCode", SqlDbType.Int);
			value.Direction = ParameterDirection.Output;
			List.Add(value);

			return value;
		}

		/// <summary>
		/// Adds an ErrorMessage out parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddErrorMessageParameter(
			this IList<SqlParameter> List)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			SqlParameter value = new SqlParameter("@o_ErrorMsg", SqlDbType.VarChar, 1024);
			value.Direction = ParameterDirection.Output;
			List.Add(value);

			return value;
		}

		/// <summary>
		/// Return NULL if data is 0 else return data.
		/// </summary>
		/// <param name="data">data</param>
		[DebuggerStepThrough]
		public static Int32? NullIfDefault(this Int32 data)
		{
			// Zero is treated as "not set", so a real value of 0 can't be sent through this and
			// arrives as SQL NULL.
			if (data == 0)
				return null;
			else
				return data;
		}

		/// <summary>
		/// Return NULL if data is 0 else return data.
		/// </summary>
		/// <param name="data">data</param>
		[DebuggerStepThrough]
		public static Int32? NullIfDefault(this Int32? data)
		{
			// A null input stays null, and only a value of 0 is turned into null.
			if (data == 0)
				return null;
			else
				return data;
		}

		/// <summary>
		/// Adds a MiscTranRowVersion parameter with a default name for the provided direction.
		/// </summary>
		[DebuggerStepThrough]
		public static IDbDataParameter AddMiscTranRowVersionParameter(
			this IList<IDbDataParameter> List,
			ParameterDirection Direction,
			byte[] Value)
		{
			if (List == null)
				throw new ArgumentNullException("List");

			SqlParameter value = new SqlParameter();
			// Only Input is supported here; every other direction throws, unlike the plain
			// row-version helper.
			switch (Direction)
			{
				case ParameterDirection.Input:
					value.ParameterName = InputParameter.MiscTranRowVersion;
					break;

				default:
					throw new NotSupportedException(Direction.ToString());
			}

			value.Direction = Direction;
			value.SqlDbType = SqlDbType.Timestamp;
			value.Value = Value;

			List.Add(value);

			return value;
		}

	}
}
