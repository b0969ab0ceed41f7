/*
 * Vertical alignment choices with implicit values Top 0, Middle 1, Bottom 2.
 */
namespace GoldPrinter
{
	public enum VAlignFlag
	{
		Top,
		Middle,
		Bottom
	}
}
