/*
 * Contract for elements that draw themselves into a rectangle on a Graphics.
 */
using System.Drawing;
using System.Resources;

namespace GoldPrinter.Element
{
	public interface IGoldPrinterElement
	{
		bool Draw(Graphics g,Rectangle rec);
	}
}
