// The engine reads its own file version (Optimize.Version); the tree holds no assembly information.
[assembly: System.Reflection.AssemblyFileVersion("1.0.0.0")]
