using System.Reflection;

// Form1 shows the entry assembly's version and copyright; the copyright text is not in the tree.
[assembly: AssemblyTitle("WscBenchMark")]
[assembly: AssemblyCopyright("")]
