namespace Bratelix.Services.v2.My
{
    /// <summary>The My objects the library's files use: the computer (its registry).</summary>
    internal static class MyProject
    {
        internal static readonly MyComputer Computer = new MyComputer();
    }
}
