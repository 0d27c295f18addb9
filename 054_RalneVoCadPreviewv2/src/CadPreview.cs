namespace RalneVo.CadPreview.v2
{
	/// <summary>On/off switch of the preview's display options.</summary>
	public enum enOnOff { enMyOff = 0, enMyOn = 1 }

	/// <summary>Where the toolbar is docked.</summary>
	public enum enDockStyle { enTop = 0, enLeft, enBottom, enRight }

	/// <summary>How the depth of the tool is shown.</summary>
	public enum enDepthTool { enNormal = 0, enBack, enFrontBack }

	/// <summary>
	/// The public preview control its hosts create (016's Preview): the toolbar and drawing panel
	/// of CadPreviewCnt with the program reading.
	/// </summary>
	public class CadPreview : CadPreviewCnt
	{
	}
}
