/*
 * Answers whether a BorderEdgeFlags value contains a given edge, with one public static test per
 * edge. Every test goes through IsIncluded, which masks the flags with the edge and compares the
 * result with the edge.
 */
namespace GoldPrinter
{
	/// <summary>
	/// 判断BorderEdgeFlags中是否含有某一边
	/// </summary>
	public sealed class BorderEdgeFlagsHelper
	{
		/// <summary>
		/// For a combined edge such as Left|Top, every bit of that edge must be set in flags;
		/// having only one of them is not enough.
		/// </summary>
		private static bool IsIncluded(BorderEdgeFlags flags,BorderEdgeFlags edge)
		{
			return (flags & edge)==edge;
		}
		/// <summary>
		/// If BorderEdgeFlags.None has the value 0, then flags &amp; 0 equals 0 and this returns
		/// true for every input.
		/// </summary>
		public static bool IsIncludedNone(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.None);}
		public static bool IsIncludedLeft(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.Left);}
		public static bool IsIncludedRight(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.Right);}
		public static bool IsIncludedTop(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.Top);}
		public static bool IsIncludedBottom(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.Bottom);}
		public static bool IsIncludedHorizontalCenter(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.HorizontalCenter);}
		public static bool IsIncludedVerticalCenter(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.VerticalCenter);}
		public static bool IsIncludedDiagonalDown(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.DiagonalDown);}
		public static bool IsIncludedDiagonalUp(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.DiagonalUp);}
		public static bool IsIncludedEllipse(BorderEdgeFlags flags){return IsIncluded(flags,BorderEdgeFlags.Ellipse);}
	}
}
