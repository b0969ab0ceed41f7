/*
 * Bit flags for border edges, center lines, diagonals and an ellipse; each member holds its own
 * distinct bit, so values combine with bitwise OR.
 */
using System;

namespace GoldPrinter
{
	[Flags]
	public enum BorderEdgeFlags
	{
		None				= 0x0001,
		Left				= 0x0002,
		Right				= 0x0004,
		Top					= 0x0008,
		Bottom				= 0x0010,
		HorizontalCenter	= 0x0020,
		VerticalCenter		= 0x0040,
		DiagonalDown		= 0x0080,
		DiagonalUp			= 0x0100,
		Ellipse				= 0x0200


	}
}
