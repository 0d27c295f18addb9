// Stands in for DevComponents DotNetBar: namespaces of the library that the parts import with
// `using` but take no type from. Each holds one internal marker so that the namespace exists.
namespace DevComponents.DotNetBar.Rendering { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Ribbon { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Metro { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Metro.ColorTables { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Schedule { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Layout { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Data { internal static class NamespaceMarker { } }
namespace DevComponents.AdvTree.Display { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.DateTimeAdv { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar2 { internal static class NamespaceMarker { } }
