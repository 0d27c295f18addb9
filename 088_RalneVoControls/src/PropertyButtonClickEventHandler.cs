/*
 * Handler signature for button-click events, receiving the sender and
 * PropertyButtonClickEventArgs.
 */
namespace RalneVo.Controls
{
	public delegate void PropertyButtonClickEventHandler(object sender, PropertyButtonClickEventArgs e);
}
