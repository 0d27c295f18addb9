// FormMain's resource reader of its own texts (LocRM), which FormMain.NestingCompute uses and no file declares.
// It reads the form's resources "RalneVo.TaltaNo.FormMain" (keys InputAvailable, IterationComplete,
// IterationCountResult, IterationSheet, MenuCommand, MenuCommandExec, NestUpdatePiece, ParamNesting,
// ResultCommandErr, ResultCommandExec, TableCaptionVar, TableOrderColumnDisk, TableRow, TitleAttention).
using System.Resources;

namespace RalneVo.TaltaNo
{
	partial class FormMain
	{
		private static readonly ResourceManager LocRM = new ResourceManager(typeof(FormMain));
	}
}
