/*
 * Horizontal alignment choices with implicit values Left 0, Center 1, Right 2.
 */
namespace GoldPrinter
{
	public enum HAlignFlag
	{
		Left,
		Center,
		Right
	}
}
