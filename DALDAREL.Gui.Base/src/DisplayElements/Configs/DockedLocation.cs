/*
 * Where a pad sits: floating (zero) or docked to one edge.
 */
namespace DALDAREL.Gui.Base.DisplayElements.Configs
{
	public enum DockedLocation
	{
		Floating = 0,
		DockedLeft,
		DockedRight,
		DockedBottom,
		DockedTop
	}
}
