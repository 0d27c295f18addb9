namespace Resources {
    /// <summary>
    ///   Klasa rezerwująca zasoby itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie przez klasę StronglyTypedResourceBuilder
    // za pomocą narzędzia, takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, wyedytuj plik pomocniczy .ResX, a następnie ponownie uruchom polecenie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    internal partial class LocalizedStrings {
        
        internal static string LocalizedString44560 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(44560), resourceCulture);
            }
        }
        
        internal static string LocalizedString44643 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(44643), resourceCulture);
            }
        }
        
        internal static string LocalizedString44726 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(44726), resourceCulture);
            }
        }
        
        internal static string LocalizedString44809 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(44809), resourceCulture);
            }
        }
        
        internal static string LocalizedString44892 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(44892), resourceCulture);
            }
        }
        
        internal static string LocalizedString44975 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(44975), resourceCulture);
            }
        }
        
        internal static string LocalizedString45058 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45058), resourceCulture);
            }
        }
        
        internal static string LocalizedString45141 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45141), resourceCulture);
            }
        }
        
        internal static string LocalizedString45224 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45224), resourceCulture);
            }
        }
        
        internal static string LocalizedString45307 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45307), resourceCulture);
            }
        }
        
        internal static string LocalizedString45390 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45390), resourceCulture);
            }
        }
        
        internal static string LocalizedString45473 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45473), resourceCulture);
            }
        }
        
        internal static string LocalizedString45556 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45556), resourceCulture);
            }
        }
        
        internal static string LocalizedString45639 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45639), resourceCulture);
            }
        }
        
        internal static string LocalizedString45722 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45722), resourceCulture);
            }
        }
        
        internal static string LocalizedString45805 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45805), resourceCulture);
            }
        }
        
        internal static string LocalizedString45888 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45888), resourceCulture);
            }
        }
        
        internal static string LocalizedString45971 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(45971), resourceCulture);
            }
        }
        
        internal static string LocalizedString46054 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46054), resourceCulture);
            }
        }
        
        internal static string LocalizedString46137 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46137), resourceCulture);
            }
        }
        
        internal static string LocalizedString46220 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46220), resourceCulture);
            }
        }
        
        internal static string LocalizedString46303 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46303), resourceCulture);
            }
        }
        
        internal static string LocalizedString46386 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46386), resourceCulture);
            }
        }
        
        internal static string LocalizedString46469 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46469), resourceCulture);
            }
        }
        
        internal static string LocalizedString46552 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46552), resourceCulture);
            }
        }
        
        internal static string LocalizedString46635 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46635), resourceCulture);
            }
        }
        
        internal static string LocalizedString46718 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46718), resourceCulture);
            }
        }
        
        internal static string LocalizedString46801 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46801), resourceCulture);
            }
        }
        
        internal static string LocalizedString46884 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46884), resourceCulture);
            }
        }
        
        internal static string LocalizedString46967 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(46967), resourceCulture);
            }
        }
        
        internal static string LocalizedString47050 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47050), resourceCulture);
            }
        }
        
        internal static string LocalizedString47133 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47133), resourceCulture);
            }
        }
        
        internal static string LocalizedString47216 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47216), resourceCulture);
            }
        }
        
        internal static string LocalizedString47299 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47299), resourceCulture);
            }
        }
        
        internal static string LocalizedString47382 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47382), resourceCulture);
            }
        }
        
        internal static string LocalizedString47465 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47465), resourceCulture);
            }
        }
        
        internal static string LocalizedString47548 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47548), resourceCulture);
            }
        }
        
        internal static string LocalizedString47631 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47631), resourceCulture);
            }
        }
        
        internal static string LocalizedString47714 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47714), resourceCulture);
            }
        }
        
        internal static string LocalizedString47797 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47797), resourceCulture);
            }
        }
        
        internal static string LocalizedString47880 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47880), resourceCulture);
            }
        }
        
        internal static string LocalizedString47963 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(47963), resourceCulture);
            }
        }
        
        internal static string LocalizedString48046 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48046), resourceCulture);
            }
        }
        
        internal static string LocalizedString48129 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48129), resourceCulture);
            }
        }
        
        internal static string LocalizedString48212 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48212), resourceCulture);
            }
        }
        
        internal static string LocalizedString48295 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48295), resourceCulture);
            }
        }
        
        internal static string LocalizedString48378 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48378), resourceCulture);
            }
        }
        
        internal static string LocalizedString48461 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48461), resourceCulture);
            }
        }
        
        internal static string LocalizedString48544 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48544), resourceCulture);
            }
        }
        
        internal static string LocalizedString48627 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48627), resourceCulture);
            }
        }
        
        internal static string LocalizedString48710 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48710), resourceCulture);
            }
        }
        
        internal static string LocalizedString48793 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48793), resourceCulture);
            }
        }
        
        internal static string LocalizedString48876 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48876), resourceCulture);
            }
        }
        
        internal static string LocalizedString48959 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(48959), resourceCulture);
            }
        }
        
        internal static string LocalizedString49042 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49042), resourceCulture);
            }
        }
        
        internal static string LocalizedString49125 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49125), resourceCulture);
            }
        }
        
        internal static string LocalizedString49208 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49208), resourceCulture);
            }
        }
        
        internal static string LocalizedString49291 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49291), resourceCulture);
            }
        }
        
        internal static string LocalizedString49374 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49374), resourceCulture);
            }
        }
        
        internal static string LocalizedString49457 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49457), resourceCulture);
            }
        }
        
        internal static string LocalizedString49540 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49540), resourceCulture);
            }
        }
        
        internal static string LocalizedString49623 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49623), resourceCulture);
            }
        }
        
        internal static string LocalizedString49706 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49706), resourceCulture);
            }
        }
        
        internal static string LocalizedString49789 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49789), resourceCulture);
            }
        }
        
        internal static string LocalizedString49872 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49872), resourceCulture);
            }
        }
        
        internal static string LocalizedString49955 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(49955), resourceCulture);
            }
        }
        
        internal static string LocalizedString50038 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50038), resourceCulture);
            }
        }
        
        internal static string LocalizedString50121 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50121), resourceCulture);
            }
        }
        
        internal static string LocalizedString50204 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50204), resourceCulture);
            }
        }
        
        internal static string LocalizedString50287 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50287), resourceCulture);
            }
        }
        
        internal static string LocalizedString50370 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50370), resourceCulture);
            }
        }
        
        internal static string LocalizedString50453 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50453), resourceCulture);
            }
        }
        
        internal static string LocalizedString50536 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50536), resourceCulture);
            }
        }
        
        internal static string LocalizedString50619 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50619), resourceCulture);
            }
        }
        
        internal static string LocalizedString50702 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50702), resourceCulture);
            }
        }
        
        internal static string LocalizedString50785 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50785), resourceCulture);
            }
        }
        
        internal static string LocalizedString50868 {
            get {
                return ResourceManagerProvider.GetResourceManager().GetString(ResourceKeys.GetKey(50868), resourceCulture);
            }
        }
    }
}
