/*
 * Holds a padding direction and pad character read from a configuration node, and uses them to pad
 * values to a field size.
 */
using System;
using System.Xml;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public class Padding : IPadding
	{
		#region Fields

		PaddingDirection padDirection;
		char chrPadChar;

		#endregion

		#region Constructor

		public Padding() { }

		public Padding(XmlNode padding) : this()
		{
			LoadPadding(padding);
		}

		#endregion

		#region I-Padding Implementation

		public PaddingDirection Direction
		{
			get { return padDirection; }
		}

		public char PadChar
		{
			get { return chrPadChar; }
		}

		public void LoadPadding(XmlNode padding)
		{
			padDirection = ParseDirection(padding.Attributes["Direction"]);

			// The Value attribute is read only for a recognised direction, and it must be a single
			// character for Convert.ToChar.
			if( padDirection != PaddingDirection.None )
				chrPadChar = Convert.ToChar(padding.Attributes["Value"].Value);
		}

		public string ApplyPadding(string value, int size)
		{
			// Left with '0' turns "42" at size 5 into "00042". A value already at least size long
			// is returned unchanged, and Custom or None also return the value untouched.
			if (Direction == PaddingDirection.Left)
				return value.PadLeft(size, chrPadChar);
			else if (Direction == PaddingDirection.Right)
				return value.PadRight(size, chrPadChar);

			return value;
		}

		#endregion

		#region Private Methods

		private PaddingDirection ParseDirection(XmlAttribute direction)
		{
			if (direction == null)
				return PaddingDirection.None;

			// Names are matched exactly against the enum names, case included.
			if (direction.Value == PaddingDirection.Left.ToString())
				return PaddingDirection.Left;

			if (direction.Value == PaddingDirection.Right.ToString())
				return PaddingDirection.Right;

			if (direction.Value == PaddingDirection.Custom.ToString())
				return PaddingDirection.Custom;

			return PaddingDirection.None;
		}
		#endregion
	}
}
