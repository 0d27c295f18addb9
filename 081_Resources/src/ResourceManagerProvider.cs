// Stand-in for the hidden-resource accessors of this string table (ResourceManagerProvider,
// ResourceKeys): their classes and data are not in the tree. Per the suite's hidden-string rule the
// keys are not decoded: a text reads as "S" followed by the key's number.
using System.Globalization;

namespace Resources {
    internal static class ResourceKeys {
        internal static string DecodeKey(int key) {
            return key.ToString(CultureInfo.InvariantCulture);
        }

        internal static string GetKey(int key) {
            return key.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal static class ResourceManagerProvider {
        private static readonly HiddenStrings strings = new HiddenStrings();

        internal static HiddenStrings GetEncoding() {
            return strings;
        }

        internal static HiddenStrings GetResourceManager() {
            return strings;
        }

        internal sealed class HiddenStrings {
            internal string GetString(string key, CultureInfo culture) {
                return "S" + key;
            }
        }
    }
}
