/*
 * Exposes 77 read-only static string properties, each of which produces its text on demand by
 * passing two values to the GetString method of the object returned by
 * ResourceManagerProvider.GetEncoding(): the result of ResourceKeys.DecodeKey for a fixed integer,
 * and the class's resourceCulture field. Every getter runs the same expression, so the properties
 * differ only in the integer literal they pass. That literal starts at 25387 and rises by exactly
 * 83 from each property to the next. No result is stored, so each read repeats the whole call
 * chain and uses whatever resourceCulture holds at that moment. The getters add no checks or
 * fallbacks, so whatever GetString returns or throws reaches the caller unchanged.
 */
namespace Resources {
    internal partial class LocalizedStrings {
        
        /// <summary>
        /// First property and the base of the sequence. The literal in property ResourceTextNN
        /// equals 25387 + 83 × (NN − 1), so this one passes 25387 + 83 × 0.
        /// </summary>
        internal static string ResourceText01 {
            get {
                // C# evaluates the receiver before the arguments, so GetEncoding() runs first,
                // then DecodeKey, then resourceCulture is read, and GetString is called last with
                // both values. There is no backing field, so two reads of this property perform
                // two complete lookups rather than reusing the first result.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25387), resourceCulture);
            }
        }
        
        /// <summary>
        /// Second entry: 25387 + 83 × 1 = 25470. This is the first use of the fixed step of 83 that
        /// separates every neighbouring pair in this class.
        /// </summary>
        internal static string ResourceText02 {
            get {
                // Only the integer literal differs from the getter above. If the shape of this
                // call is changed, the same change has to be made in all 77 getters, or they will
                // no longer behave alike.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25470), resourceCulture);
            }
        }
        
        internal static string ResourceText03 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25553), resourceCulture);
            }
        }
        
        internal static string ResourceText04 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25636), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 4 = 25387 + 332 = 25719, which matches the literal below.
        /// </summary>
        internal static string ResourceText05 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25719), resourceCulture);
            }
        }
        
        internal static string ResourceText06 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25802), resourceCulture);
            }
        }
        
        internal static string ResourceText07 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25885), resourceCulture);
            }
        }
        
        internal static string ResourceText08 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(25968), resourceCulture);
            }
        }
        
        internal static string ResourceText09 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26051), resourceCulture);
            }
        }
        
        /// <summary>
        /// The two digits in the name are not used by any code. Only the literal in the getter
        /// selects what is fetched, so renaming a property leaves its text unchanged, while editing
        /// the literal changes it. Here 25387 + 83 × 9 = 26134.
        /// </summary>
        internal static string ResourceText10 {
            get {
                // resourceCulture is read on every call rather than captured once. If it is
                // reassigned between two reads, the second GetString call receives the new culture
                // argument.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26134), resourceCulture);
            }
        }
        
        internal static string ResourceText11 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26217), resourceCulture);
            }
        }
        
        internal static string ResourceText12 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26300), resourceCulture);
            }
        }
        
        internal static string ResourceText13 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26383), resourceCulture);
            }
        }
        
        internal static string ResourceText14 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26466), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 14 = 25387 + 1162 = 26549.
        /// </summary>
        internal static string ResourceText15 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26549), resourceCulture);
            }
        }
        
        internal static string ResourceText16 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26632), resourceCulture);
            }
        }
        
        internal static string ResourceText17 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26715), resourceCulture);
            }
        }
        
        internal static string ResourceText18 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26798), resourceCulture);
            }
        }
        
        internal static string ResourceText19 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26881), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 19 = 25387 + 1577 = 26964.
        /// </summary>
        internal static string ResourceText20 {
            get {
                // No null check or default is applied. If GetString returns null, callers of this
                // property get null and have to handle it themselves.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(26964), resourceCulture);
            }
        }
        
        internal static string ResourceText21 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27047), resourceCulture);
            }
        }
        
        internal static string ResourceText22 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27130), resourceCulture);
            }
        }
        
        internal static string ResourceText23 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27213), resourceCulture);
            }
        }
        
        internal static string ResourceText24 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27296), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 24 = 25387 + 1992 = 27379. This is the midpoint of the first
        /// fifty properties.
        /// </summary>
        internal static string ResourceText25 {
            get {
                // An exception thrown by GetEncoding, DecodeKey or GetString is not caught here.
                // It propagates out of the property getter to whoever read it.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27379), resourceCulture);
            }
        }
        
        internal static string ResourceText26 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27462), resourceCulture);
            }
        }
        
        internal static string ResourceText27 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27545), resourceCulture);
            }
        }
        
        internal static string ResourceText28 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27628), resourceCulture);
            }
        }
        
        internal static string ResourceText29 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27711), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 29 = 25387 + 2407 = 27794.
        /// </summary>
        internal static string ResourceText30 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27794), resourceCulture);
            }
        }
        
        internal static string ResourceText31 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27877), resourceCulture);
            }
        }
        
        internal static string ResourceText32 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(27960), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 32 = 25387 + 2656 = 28043.
        /// </summary>
        internal static string ResourceText33 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28043), resourceCulture);
            }
        }
        
        internal static string ResourceText34 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28126), resourceCulture);
            }
        }
        
        internal static string ResourceText35 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28209), resourceCulture);
            }
        }
        
        internal static string ResourceText36 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28292), resourceCulture);
            }
        }
        
        internal static string ResourceText37 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28375), resourceCulture);
            }
        }
        
        internal static string ResourceText38 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28458), resourceCulture);
            }
        }
        
        internal static string ResourceText39 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28541), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 39 = 25387 + 3237 = 28624.
        /// </summary>
        internal static string ResourceText40 {
            get {
                // The property is static, so every caller and every thread reads through the same
                // expression without needing an instance. The getter itself holds no lock and
                // keeps no state.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28624), resourceCulture);
            }
        }
        
        internal static string ResourceText41 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28707), resourceCulture);
            }
        }
        
        internal static string ResourceText42 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28790), resourceCulture);
            }
        }
        
        internal static string ResourceText43 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28873), resourceCulture);
            }
        }
        
        internal static string ResourceText44 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(28956), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 44 = 25387 + 3652 = 29039.
        /// </summary>
        internal static string ResourceText45 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29039), resourceCulture);
            }
        }
        
        internal static string ResourceText46 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29122), resourceCulture);
            }
        }
        
        internal static string ResourceText47 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29205), resourceCulture);
            }
        }
        
        internal static string ResourceText48 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29288), resourceCulture);
            }
        }
        
        internal static string ResourceText49 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29371), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 49 = 25387 + 4067 = 29454.
        /// </summary>
        internal static string ResourceText50 {
            get {
                // The argument is a plain int literal, and DecodeKey receives it exactly as
                // written. No arithmetic is done on it in this getter.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29454), resourceCulture);
            }
        }
        
        internal static string ResourceText51 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29537), resourceCulture);
            }
        }
        
        internal static string ResourceText52 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29620), resourceCulture);
            }
        }
        
        internal static string ResourceText53 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29703), resourceCulture);
            }
        }
        
        internal static string ResourceText54 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29786), resourceCulture);
            }
        }
        
        internal static string ResourceText55 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29869), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 55 = 25387 + 4565 = 29952.
        /// </summary>
        internal static string ResourceText56 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(29952), resourceCulture);
            }
        }
        
        internal static string ResourceText57 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30035), resourceCulture);
            }
        }
        
        internal static string ResourceText58 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30118), resourceCulture);
            }
        }
        
        internal static string ResourceText59 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30201), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 59 = 25387 + 4897 = 30284.
        /// </summary>
        internal static string ResourceText60 {
            get {
                // The properties are internal, so only code in the same assembly can read them.
                // External callers cannot reach these texts through this class.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30284), resourceCulture);
            }
        }
        
        internal static string ResourceText61 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30367), resourceCulture);
            }
        }
        
        internal static string ResourceText62 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30450), resourceCulture);
            }
        }
        
        internal static string ResourceText63 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30533), resourceCulture);
            }
        }
        
        internal static string ResourceText64 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30616), resourceCulture);
            }
        }
        
        internal static string ResourceText65 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30699), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 65 = 25387 + 5395 = 30782.
        /// </summary>
        internal static string ResourceText66 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30782), resourceCulture);
            }
        }
        
        internal static string ResourceText67 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30865), resourceCulture);
            }
        }
        
        internal static string ResourceText68 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(30948), resourceCulture);
            }
        }
        
        internal static string ResourceText69 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31031), resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked value: 25387 + 83 × 69 = 25387 + 5727 = 31114.
        /// </summary>
        internal static string ResourceText70 {
            get {
                // As in every getter here, the lookup is repeated on each read. A caller that
                // needs the same text many times in a loop can read it once into a local variable.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31114), resourceCulture);
            }
        }
        
        internal static string ResourceText71 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31197), resourceCulture);
            }
        }
        
        internal static string ResourceText72 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31280), resourceCulture);
            }
        }
        
        internal static string ResourceText73 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31363), resourceCulture);
            }
        }
        
        internal static string ResourceText74 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31446), resourceCulture);
            }
        }
        
        internal static string ResourceText75 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31529), resourceCulture);
            }
        }
        
        internal static string ResourceText76 {
            get {
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31612), resourceCulture);
            }
        }
        
        /// <summary>
        /// Last and highest entry: 25387 + 83 × 76 = 25387 + 6308 = 31695. A property added after
        /// it that keeps the same step would pass 31695 + 83 = 31778.
        /// </summary>
        internal static string ResourceText77 {
            get {
                // Same call shape as all 76 getters above. The only value that differs is the
                // literal passed to DecodeKey.
                return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(31695), resourceCulture);
            }
        }
    }
}
