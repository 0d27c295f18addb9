/*
 * Handler signature for property list events, receiving the sender and PropertyListEventArgs.
 */
namespace RalneVo.Controls
{
	public delegate void PropertyListEventHandler(object sender, PropertyListEventArgs e);
}
