namespace GoldPrinter.Element
{
	/// <summary>
	/// Enumerates GraphControls supported shape types.
	/// </summary>
	public enum ShapeTypes
	{
		Dot,
		Line,
		Rectangle,
		Circle,
		Ellipse,
		Label,
		TextBox,
		Table
	}
}
