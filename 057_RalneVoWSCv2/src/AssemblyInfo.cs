// The tests make the main window and run its start steps (Program), as Program.Main does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Suite.Tests")]
