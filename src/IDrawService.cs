/*
 * Contract for a drawing service: settable Graphics and Rectangle properties plus a bool-returning
 * Draw.
 */
using System;
using System.Drawing;

namespace GoldPrinter
{
	public interface IDrawService
	{
		Graphics Graphics
		{
			set;
			get;
		}
		Rectangle Rectangle
		{
			set;
			get;
		}
		System.Boolean Draw();
	}
}
