/*
 * Handler signature for validation events, taking PropertyValueValidateEventArgs.
 */
namespace RalneVo.Controls
{
	public delegate void PropertyValueValidateEventHandler(object sender, PropertyValueValidateEventArgs e);
}
