// The tests read the panel's works, zoom window and drawing count, which only the panel itself uses.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Suite.Tests")]
