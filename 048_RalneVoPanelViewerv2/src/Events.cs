/*
 * Delegate signatures for the viewer's events: mouse presses and moves pass a button code and/or
 * double coordinates, selections pass a face index and optional keys, and the click and
 * view-switch handlers take no arguments.
 */
namespace RalneVo.PanelViewer.v2 
{
	public delegate void MouseDownEventHandler(int Button, double xPos, double yPos);
	public delegate void MouseUpEventHandler(int Button, double xPos, double yPos);
	public delegate void CoordMouseMoveEventHandler(double xPos, double yPos);
	public delegate void OnSelectFaceEventHandler(int nFace);
	public delegate void OnSelectWorkIn3dViewEventHandler(int nFace, int primaryKey, int secondaryKey);
	public delegate void ClickEventHandler();
	public delegate void DblClickEventHandler();
	public delegate void Notify(double x, double y, System.Windows.Forms.MouseEventArgs e, int action);
	public delegate void OnFacesViewSelectEventHandler();
	public delegate void On3DViewSelectEventHandler();
	public delegate void OnGeneralViewSelectEventHandler();
	public delegate void LeftMouseButtonDownEventHandler(double xPos, double yPos);
}
