/*
 * Chooses inner grid lines; Both's value 3 equals Horizontal 1 plus Vertical 2.
 */
namespace GoldPrinter
{
	public enum GridLineFlag
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		Both = 3
	}
}
