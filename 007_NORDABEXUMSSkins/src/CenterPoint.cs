/*
 * Names the anchor point that PathGradientPainter uses as the gradient centre; Default,
 * AbsoluteMiddle and any unlisted value all resolve to the middle.
 */
using System;

namespace NORDABEX.UMS.Skins
{
	/// <summary>
	/// Summary description for CenterPoint.
	/// </summary>
	[Serializable]
	public enum CenterPoint
	{
		Default			= 1,
		TopLeft			= 2,
		TopRight		= 3,
		BottonLeft		= 4,
		BottomRight		= 5,
		AbsoluteMiddle	= 6,
		MiddleTop		= 7,
		MiddleBottom	= 8,
		MiddleLeft		= 9,
		MiddleRight		= 10,
	}
}
