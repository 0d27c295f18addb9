/*
 * Wraps shell file copy and delete in boolean helpers. Each helper builds a SHFILEOPSTRUCT from
 * its arguments and maps the caller's booleans to operation flags. It then passes the function
 * code, paths and flags to WinApi.Shell32.SHFileOperation and reports success when that returns
 * zero. Static fields also hold a shared password level and a language object.
 */
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
namespace ArcManag
{
	internal sealed class modGlobals
	{
		public static short mPswLevel;
		public static RalneVo.ClassLibraries.PrinefenLanguage mLang;
		public enum enOperationMode : int
		{
			enModeProgram = 0,
			enModeSubProgram = 1,
			enModeList = 2
		}
		private enum EFILEOPS : int
		{
			FO_COPY = 0x2,
			FO_DELETE = 0x3,
			FO_MOVE = 0x1,
			FO_RENAME = 0x4,
			FOF_ALLOWUNDO = 0x40,
			FOF_CONFIRMMOUSE = 0x2,
			FOF_COPYFLAGS = 0x3dd,
			FOF_DELETEFLAGS = 0x154,
			FOF_FILESONLY = 0x80,
			FOF_MOVEFLAGS = 0x3dd,
			FOF_MULTIDESTFILES = 0x1,
			FOF_NOCONFIRMATION = 0x10,
			FOF_NOCONFIRMMKDIR = 0x200,
			FOF_RENAMEFLAGS = 0x3dd,
			FOF_RENAMEONCOLLISION = 0x8,
			FOF_SILENT = 0x4,
			FOF_SIMPLEPROGRESS = 0x100,
			FOF_WANTMAPPINGHANDLE = 0x20,
			PO_DELETE = 0x13,
			PO_PORTCHANGE = 0x20,
			PO_REN_PORT = 0x34,
			PO_RENAME = 0x14
		}
		private struct SHFILEOPSTRUCT
		{
			public int hwnd;
			public int wFunc;
			public string pFrom;
			public string pTo;
			public short fFlags;
			public bool fAborted;
			public int hNameMaps;
			public string sProgress;
		}
		/// <summary>
		/// shell32's SHFileOperation, through its managed replacement in WinApi.
		/// </summary>
		private static int SHFileOperation(ref modGlobals.SHFILEOPSTRUCT lpFileOp)
		{
			// Only wFunc, pFrom, pTo and fFlags are passed on; the other struct fields never reach
			// the call.
			return WinApi.Shell32.SHFileOperation(lpFileOp.wFunc, lpFileOp.pFrom, lpFileOp.pTo, lpFileOp.fFlags);
		}
		public static bool CopyFile(ref int hwnd, ref string Source, ref string Dest, ref bool AskOverwrite, ref bool Visib)
		{
			bool result = false;
			modGlobals.SHFILEOPSTRUCT fileOp = default(modGlobals.SHFILEOPSTRUCT);
			fileOp.hwnd = hwnd;
			// 2 is FO_COPY.
			fileOp.wFunc = 2;
			fileOp.pFrom = Source;
			fileOp.pTo = Dest;
			// With AskOverwrite false, flags start at 16 (FOF_NOCONFIRMATION); otherwise they
			// start at zero.
			if (!AskOverwrite)
			{
				fileOp.fFlags = 16;
			}
			if (!Visib)
			{
				fileOp.fFlags = checked((short)(fileOp.fFlags | 4));
			}
			// FOF_MULTIDESTFILES is always added, so AskOverwrite and Visib both false give 16|4|1
			// = 21.
			fileOp.fFlags = checked((short)(fileOp.fFlags | 1));
			result = (ArcManag.modGlobals.SHFileOperation(ref fileOp) == 0);
			return result;
		}
		public static bool DeleteFile(ref int hwnd, ref string Source, ref bool Visib)
		{
			bool result = false;
			modGlobals.SHFILEOPSTRUCT fileOp = default(modGlobals.SHFILEOPSTRUCT);
			fileOp.hwnd = hwnd;
			// 3 is FO_DELETE; only FOF_SILENT (4) can be set here, so the flags are 0 or 4.
			fileOp.wFunc = 3;
			fileOp.pFrom = Source;
			fileOp.pTo = "\0\0";
			if (!Visib)
			{
				fileOp.fFlags = checked((short)(fileOp.fFlags | 4));
			}
			result = (ArcManag.modGlobals.SHFileOperation(ref fileOp) == 0);
			return result;
		}
	}
}
