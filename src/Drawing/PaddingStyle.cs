using System;

namespace GoldPrinter.Drawing
{
	/// <summary>
	/// 单元格的内边距
	/// </summary>
	public sealed class PaddingStyle
	{
		public PaddingStyle()
		{
		}
	}
}
