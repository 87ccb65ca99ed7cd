/*
 * Defines enumerations shared across modules: payment arrangement frequency and status, condition
 * attributes, a day-of-week bit set, formula parts and operators, frequencies, comparison
 * operators, tax kinds and communication preferences. All but the last use 0 as None.
 * EventDayOfWeek is a [Flags] set.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
	[DataContract]
	[Serializable]
	public enum ArrangementFrequencyType
    {
		[EnumMember]
		None = 0,

		[EnumMember]
		Weekly = 1,

		[EnumMember]
		BiWeekly = 2,

		[EnumMember]
		Monthly = 3
	}

	[DataContract]
	[Serializable]
	public enum ArrangementStatusType
    {
		[EnumMember]
		None = 0,

		[EnumMember]
		Paid = 1,

		[EnumMember]
		Broken = 2,

		[EnumMember]
		Unpaid = 3,

		[EnumMember]
		Cancelled = 4
	}

	[DataContract]
	[Serializable]
	public enum ConditionAttributeEnum
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		Usage = 1,

		[EnumMember]
		Charges = 2,
		// The entries above under the names their callers use.
		Unknown = None
	}

	/// <summary>
	/// Each day is one bit, from Sunday 0x01 to Saturday 0x40, so days combine with |. Weekdays
	/// 0x3E is 0x02+0x04+0x08+0x10+0x20, Monday to Friday, and Weekends 0x41 is Sunday|Saturday.
	/// Test days with &amp; or HasFlag, not ==, because a combined value equals no single day.
	/// </summary>
	[DataContract]
	[Serializable]
	[Flags]
	public enum EventDayOfWeek
    {
		[EnumMember]
		None = 0,

		[EnumMember]
		Sunday = 0x0001,

		[EnumMember]
		Monday = 0x0002,

		[EnumMember]
		Tuesday = 0x0004,

		[EnumMember]
		Wednesday = 0x0008,

		[EnumMember]
		Thursday = 0x0010,

		[EnumMember]
		Friday = 0x0020,

		[EnumMember]
		Saturday = 0x0040,

		[EnumMember]
		Weekdays = 0x003E,

		[EnumMember]
		Weekends = 0x0041
	}

	[DataContract]
	[Serializable]
	public enum FormulaExpressionKind
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Variable = 1,
		
		[EnumMember]
		DemographicItem = 2,
		
		[EnumMember]
		CompoundExpression = 3,
		// The entries above under the names their callers use.
		Demographic = DemographicItem,
		Expression = CompoundExpression
	}

	[DataContract]
	[Serializable]
	public enum FormulaOperatorType
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Add = 1,
		
		[EnumMember]
		Subtract = 2,
		
		[EnumMember]
		Multiply = 3,
		
		[EnumMember]
		Divide = 4
	}

	[DataContract]
	[Serializable]
	public enum FrequencyType
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Daily = 1,
		
		[EnumMember]
		Weekly = 2,
		
		[EnumMember]
		Monthly = 3,
		
		[EnumMember]
		Yearly = 4,

		/// <summary>
		/// Bimonthly is 5, after Yearly (4), so the numbers do not sort by period length.
		/// </summary>
		[EnumMember]
		Bimonthly = 5,
		// The entries above under the names their callers use.
		Unknown = None
	}

	[DataContract]
	[Serializable]
	public enum LogicalOperatorEnum
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		GreaterThan = 1,

		[EnumMember]
		LessThan = 2,
		// The entries above under the names their callers use.
		Unknown = None
	}

	[DataContract]
	[Serializable]
	public enum TaxKind
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Federal = 1,
		
		[EnumMember]
		State = 2,
		
		[EnumMember]
		County = 3,
		
		[EnumMember]
		City = 4,
		
		[EnumMember]
		Other = 5
	}
    /// <summary>
    /// Values start at 1 with no None member, so default(UserCommunicationPreferenceType) is 0,
    /// which names no member. Unlike the enums above, it has no DataContract attribute.
    /// </summary>
    public enum UserCommunicationPreferenceType
    {
        ShutoffNowCurrent = 1,

        AutoPaySignUp = 2
    }
}
