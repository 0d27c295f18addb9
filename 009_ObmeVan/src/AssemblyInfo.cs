// The tests open the program's internal forms and read its shared state (mGlobals), as its start does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Suite.Tests")]
