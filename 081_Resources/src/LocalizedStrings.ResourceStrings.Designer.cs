namespace Resources {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal partial class LocalizedStrings {
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal static string ResourceString0012 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38169), resourceCulture);
            }
        }
        internal static string ResourceString0022 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38252), resourceCulture);
            }
        }
        internal static string ResourceString0032 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38335), resourceCulture);
            }
        }
        internal static string ResourceString0042 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38418), resourceCulture);
            }
        }
        internal static string ResourceString0052 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38501), resourceCulture);
            }
        }
        internal static string ResourceString0062 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38584), resourceCulture);
            }
        }
        internal static string ResourceString0072 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38667), resourceCulture);
            }
        }
        internal static string ResourceString0082 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38750), resourceCulture);
            }
        }
        internal static string ResourceString0092 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38833), resourceCulture);
            }
        }
        internal static string ResourceString0102 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38916), resourceCulture);
            }
        }
        internal static string ResourceString0112 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(38999), resourceCulture);
            }
        }
        internal static string ResourceString0122 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39082), resourceCulture);
            }
        }
        internal static string ResourceString0132 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39165), resourceCulture);
            }
        }
        internal static string ResourceString0142 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39248), resourceCulture);
            }
        }
        internal static string ResourceString0152 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39331), resourceCulture);
            }
        }
        internal static string ResourceString0162 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39414), resourceCulture);
            }
        }
        internal static string ResourceString0172 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39497), resourceCulture);
            }
        }
        internal static string ResourceString0182 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39580), resourceCulture);
            }
        }
        internal static string ResourceString0192 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39663), resourceCulture);
            }
        }
        internal static string ResourceString0202 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39746), resourceCulture);
            }
        }
        internal static string ResourceString0212 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39829), resourceCulture);
            }
        }
        internal static string ResourceString0222 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39912), resourceCulture);
            }
        }
        internal static string ResourceString0232 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(39995), resourceCulture);
            }
        }
        internal static string ResourceString0242 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40078), resourceCulture);
            }
        }
        internal static string ResourceString0252 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40161), resourceCulture);
            }
        }
        internal static string ResourceString0262 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40244), resourceCulture);
            }
        }
        internal static string ResourceString0272 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40327), resourceCulture);
            }
        }
        internal static string ResourceString0282 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40410), resourceCulture);
            }
        }
        internal static string ResourceString0292 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40493), resourceCulture);
            }
        }
        internal static string ResourceString0302 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40576), resourceCulture);
            }
        }
        internal static string ResourceString0312 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40659), resourceCulture);
            }
        }
        internal static string ResourceString0322 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40742), resourceCulture);
            }
        }
        internal static string ResourceString0332 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40825), resourceCulture);
            }
        }
        internal static string ResourceString0342 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40908), resourceCulture);
            }
        }
        internal static string ResourceString0352 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(40991), resourceCulture);
            }
        }
        internal static string ResourceString0362 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41074), resourceCulture);
            }
        }
        internal static string ResourceString0372 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41157), resourceCulture);
            }
        }
        internal static string ResourceString0382 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41240), resourceCulture);
            }
        }
        internal static string ResourceString0392 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41323), resourceCulture);
            }
        }
        internal static string ResourceString0402 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41406), resourceCulture);
            }
        }
        internal static string ResourceString0412 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41489), resourceCulture);
            }
        }
        internal static string ResourceString0422 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41572), resourceCulture);
            }
        }
        internal static string ResourceString0432 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41655), resourceCulture);
            }
        }
        internal static string ResourceString0442 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41738), resourceCulture);
            }
        }
        internal static string ResourceString0452 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41821), resourceCulture);
            }
        }
        internal static string ResourceString0462 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41904), resourceCulture);
            }
        }
        internal static string ResourceString0472 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(41987), resourceCulture);
            }
        }
        internal static string ResourceString0482 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42070), resourceCulture);
            }
        }
        internal static string ResourceString0492 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42153), resourceCulture);
            }
        }
        internal static string ResourceString0502 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42236), resourceCulture);
            }
        }
        internal static string ResourceString0512 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42319), resourceCulture);
            }
        }
        internal static string ResourceString0522 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42402), resourceCulture);
            }
        }
        internal static string ResourceString0532 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42485), resourceCulture);
            }
        }
        internal static string ResourceString0542 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42568), resourceCulture);
            }
        }
        internal static string ResourceString0552 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42651), resourceCulture);
            }
        }
        internal static string ResourceString0562 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42734), resourceCulture);
            }
        }
        internal static string ResourceString0572 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42817), resourceCulture);
            }
        }
        internal static string ResourceString0582 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42900), resourceCulture);
            }
        }
        internal static string ResourceString0592 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(42983), resourceCulture);
            }
        }
        internal static string ResourceString0602 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43066), resourceCulture);
            }
        }
        internal static string ResourceString0612 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43149), resourceCulture);
            }
        }
        internal static string ResourceString0622 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43232), resourceCulture);
            }
        }
        internal static string ResourceString0632 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43315), resourceCulture);
            }
        }
        internal static string ResourceString0642 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43398), resourceCulture);
            }
        }
        internal static string ResourceString0652 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43481), resourceCulture);
            }
        }
        internal static string ResourceString0662 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43564), resourceCulture);
            }
        }
        internal static string ResourceString0672 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43647), resourceCulture);
            }
        }
        internal static string ResourceString0682 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43730), resourceCulture);
            }
        }
        internal static string ResourceString0692 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43813), resourceCulture);
            }
        }
        internal static string ResourceString0702 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43896), resourceCulture);
            }
        }
        internal static string ResourceString0712 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(43979), resourceCulture);
            }
        }
        internal static string ResourceString0722 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(44062), resourceCulture);
            }
        }
        internal static string ResourceString0732 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(44145), resourceCulture);
            }
        }
        internal static string ResourceString0742 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(44228), resourceCulture);
            }
        }
        internal static string ResourceString0752 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(44311), resourceCulture);
            }
        }
        internal static string ResourceString0762 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(44394), resourceCulture);
            }
        }
        internal static string ResourceString0772 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(44477), resourceCulture);
            }
        }
    }
}
