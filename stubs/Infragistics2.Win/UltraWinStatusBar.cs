// Stand-in for the Infragistics NetAdvantage WinForms status bar (Infragistics2.Win, namespace
// Infragistics.Win.UltraWinStatusBar). Part 091 only names the namespace in a using directive and
// uses none of its types, so the namespace holds nothing public.
namespace Infragistics.Win.UltraWinStatusBar
{
    internal static class StatusBarNamespace
    {
    }
}
