/*
 * Grid border line styles: none, single or double, each in plain or bold weight.
 */
namespace GoldPrinter
{
	public enum GridBorderFlag
	{
		None = 0,
		Single = 1,
		SingleBold = 2,
		Double = 3,
		DoubleBold = 4
	}
}
