/*
 * Simulator is an ActionsConsumer that keeps the base state and event handling unchanged and only
 * passes its actions pipe to the base constructor.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.Instructions.Gs;
using ISOCNC.ISO.Instructions.Gs.Motion;
using ISOCNC.ISO.Instructions.Ms;
using RalneVo.CadGeos;
using RalneVo.Base;
using ISOCNC.TRC;

namespace ISOCNC.ISO
{
	public sealed class Simulator : ActionsConsumer
	{
    #region Constructor

		/// <summary>
		/// The base constructor throws ArgumentNullException when pipe is null.
		/// </summary>
		public Simulator(ActionsPipe pipe) : base(pipe) { }

    #endregion

    #region General

    public override string ToString()
    {
      // Defers entirely to the base result.
      return base.ToString();
    }

    #endregion    		    
  }
}
