/*
 * Handler signature for value-changed events, taking PropertyValueChangedEventArgs.
 */
namespace RalneVo.Controls
{
	public delegate void PropertyValueChangedEventHandler(object sender, PropertyValueChangedEventArgs e);
}
