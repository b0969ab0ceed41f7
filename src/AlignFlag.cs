/*
 * Names three alignment positions with implicit values Left 0, Center 1, Right 2.
 */
namespace GoldPrinter
{
	public enum AlignFlag
	{
		Left,
		Center,
		Right
	}
}
