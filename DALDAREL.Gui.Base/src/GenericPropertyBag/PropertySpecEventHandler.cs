/*
 * Event handler signature that receives the sender and a PropertySpecEventArgs instance.
 */
namespace DALDAREL.Gui.Base.GenericPropertyBag
{
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
}
