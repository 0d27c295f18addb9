/*
 * Checks the result of BackupRestore.StartAlbatros(), then either runs a backup or restore named
 * by a single command-line argument or opens Form1. It returns exit code 1 when that result is
 * null, its AccessLevel is below 1, or the command yields false.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace GlobVarBackup {
[StandardModule()]
sealed class Program {
	[STAThread()]
	public static int Main(string[] cmdArgs) {
		int returnValue = 0;
		object testedAL = RuntimeHelpers.GetObjectValue(BackupRestore.StartAlbatros());
		bool? noForm = default;
		if (testedAL is null) {
			returnValue = 1;
		}
		else if (Operators.ConditionalCompareObjectLess(NewLateBinding.LateGet(testedAL, (Type)null, "AccessLevel", new object[] {
	}, (string[])null, (Type[])null, (bool[])null), 1, false)) {
			Interaction.MsgBox("Access forbidden, password level too low");
			returnValue = 1;
		}
		else {
			if (cmdArgs.Count() == 1) {
				// The argument is lowercased, so "Backup" and "BACKUP" both match; any other word
				// or argument count leaves noForm unset.
				string cmdArgValue = Strings.StrConv(cmdArgs[0], VbStrConv.Lowercase, 0);
				if (Operators.CompareString(cmdArgValue, "backup", false) == 0) {
					noForm = BackupRestore.BackupAllValues(false);
				}
				else if (Operators.CompareString(cmdArgValue, "restore", false) == 0) {
					noForm = BackupRestore.RestoreAllValues();
				}
			}

			// Still unset means no command ran, so the form opens, and closing it counts as
			// success.
			if (!noForm.HasValue) {
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new Form1());
				noForm = true;
			}
			// A null value cannot reach here, so only a false command result gives exit code 1.
			if (noForm ?? default) {
				returnValue = 0;
			}
			else {
				returnValue = 1;
			}
		}

		return returnValue;
	}
}
}
