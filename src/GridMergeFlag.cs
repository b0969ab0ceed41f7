/*
 * Six grid cell merge modes with sequential values 0 to 5.
 */
namespace GoldPrinter
{
	public enum GridMergeFlag
	{
		None				= 0,
		Row					= 1,
		Col					= 2,
		ColDependOnBeforeGroup	= 3 ,
		Both				= 4,
		Any					= 5

	}
}
