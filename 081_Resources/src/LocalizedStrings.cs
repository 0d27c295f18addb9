/*
 * Provides 77 read-only static string properties. Each one rebuilds its text on every read. The
 * getter passes a fixed integer to ResourceKeys.DecodeKey, then calls GetString on the object
 * returned by ResourceManagerProvider.GetEncoding(), giving it the decoded key and the class's
 * resourceCulture. Nothing is cached, and no property reads another, so they can be read in any
 * order. The only shared state they touch is resourceCulture, which they read at call time and
 * never assign. The integer arguments start at 6214 and rise by exactly 83 from each property to
 * the next, ending at 12522.
 */
namespace Resources {
  internal partial class LocalizedStrings {
    /// <summary>
    /// With no setter, callers cannot replace the text. Every access repeats the full GetEncoding,
    /// DecodeKey and GetString chain instead of returning a stored value.
    /// </summary>
    internal static string LocalizedText001 {
      get {
        // C# evaluates GetEncoding() first, then DecodeKey(6214), then reads resourceCulture, and
        // only then calls GetString. A null result from GetEncoding therefore throws
        // NullReferenceException after DecodeKey has already run. No exception is caught here, so
        // any failure in these calls reaches the caller of the property. Whatever GetString
        // returns is handed back unchanged, including null.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6214), resourceCulture);
      }
    }
    internal static string LocalizedText002 {
      get {
        // The argument here is 6297, which is 6214 + 1 × 83. Property number n receives 6214 + (n
        // − 1) × 83.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6297), resourceCulture);
      }
    }
    internal static string LocalizedText003 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6380), resourceCulture);
      }
    }
    internal static string LocalizedText004 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6463), resourceCulture);
      }
    }
    internal static string LocalizedText005 {
      get {
        // Each property is tied to its integer literal, not to its position in the class. Moving a
        // property block leaves its text unchanged. Editing the literal, or swapping it with
        // another property's, changes which text comes back.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6546), resourceCulture);
      }
    }
    internal static string LocalizedText006 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6629), resourceCulture);
      }
    }
    internal static string LocalizedText007 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6712), resourceCulture);
      }
    }
    internal static string LocalizedText008 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6795), resourceCulture);
      }
    }
    internal static string LocalizedText009 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6878), resourceCulture);
      }
    }
    internal static string LocalizedText010 {
      get {
        // Tracing the step rule for the tenth property gives 6214 + 9 × 83 = 6214 + 747 = 6961,
        // which matches the literal passed here.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(6961), resourceCulture);
      }
    }
    internal static string LocalizedText011 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7044), resourceCulture);
      }
    }
    internal static string LocalizedText012 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7127), resourceCulture);
      }
    }
    internal static string LocalizedText013 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7210), resourceCulture);
      }
    }
    internal static string LocalizedText014 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7293), resourceCulture);
      }
    }
    internal static string LocalizedText015 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7376), resourceCulture);
      }
    }
    internal static string LocalizedText016 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7459), resourceCulture);
      }
    }
    internal static string LocalizedText017 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7542), resourceCulture);
      }
    }
    internal static string LocalizedText018 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7625), resourceCulture);
      }
    }
    internal static string LocalizedText019 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7708), resourceCulture);
      }
    }
    internal static string LocalizedText020 {
      get {
        // The twentieth property follows the same rule: 6214 + 19 × 83 = 6214 + 1577 = 7791.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7791), resourceCulture);
      }
    }
    internal static string LocalizedText021 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7874), resourceCulture);
      }
    }
    internal static string LocalizedText022 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(7957), resourceCulture);
      }
    }
    internal static string LocalizedText023 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8040), resourceCulture);
      }
    }
    internal static string LocalizedText024 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8123), resourceCulture);
      }
    }
    internal static string LocalizedText025 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8206), resourceCulture);
      }
    }
    internal static string LocalizedText026 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8289), resourceCulture);
      }
    }
    internal static string LocalizedText027 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8372), resourceCulture);
      }
    }
    internal static string LocalizedText028 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8455), resourceCulture);
      }
    }
    internal static string LocalizedText029 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8538), resourceCulture);
      }
    }
    internal static string LocalizedText030 {
      get {
        // Every literal in this class is larger than the one before it, so no two properties pass
        // the same argument to DecodeKey. Within this class, duplicate keys cannot arise.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8621), resourceCulture);
      }
    }
    internal static string LocalizedText031 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8704), resourceCulture);
      }
    }
    internal static string LocalizedText032 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8787), resourceCulture);
      }
    }
    internal static string LocalizedText033 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8870), resourceCulture);
      }
    }
    internal static string LocalizedText034 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(8953), resourceCulture);
      }
    }
    internal static string LocalizedText035 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9036), resourceCulture);
      }
    }
    internal static string LocalizedText036 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9119), resourceCulture);
      }
    }
    internal static string LocalizedText037 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9202), resourceCulture);
      }
    }
    internal static string LocalizedText038 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9285), resourceCulture);
      }
    }
    internal static string LocalizedText039 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9368), resourceCulture);
      }
    }
    internal static string LocalizedText040 {
      get {
        // For the fortieth property the rule gives 6214 + 39 × 83 = 6214 + 3237 = 9451, the value
        // used here.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9451), resourceCulture);
      }
    }
    internal static string LocalizedText041 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9534), resourceCulture);
      }
    }
    internal static string LocalizedText042 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9617), resourceCulture);
      }
    }
    internal static string LocalizedText043 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9700), resourceCulture);
      }
    }
    internal static string LocalizedText044 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9783), resourceCulture);
      }
    }
    internal static string LocalizedText045 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9866), resourceCulture);
      }
    }
    internal static string LocalizedText046 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(9949), resourceCulture);
      }
    }
    internal static string LocalizedText047 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10032), resourceCulture);
      }
    }
    internal static string LocalizedText048 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10115), resourceCulture);
      }
    }
    internal static string LocalizedText049 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10198), resourceCulture);
      }
    }
    internal static string LocalizedText050 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10281), resourceCulture);
      }
    }
    internal static string LocalizedText051 {
      get {
        // resourceCulture is read on each access rather than captured once. Reading this property
        // twice can return different text if resourceCulture changes between the two reads.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10364), resourceCulture);
      }
    }
    internal static string LocalizedText052 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10447), resourceCulture);
      }
    }
    internal static string LocalizedText053 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10530), resourceCulture);
      }
    }
    internal static string LocalizedText054 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10613), resourceCulture);
      }
    }
    internal static string LocalizedText055 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10696), resourceCulture);
      }
    }
    internal static string LocalizedText056 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10779), resourceCulture);
      }
    }
    internal static string LocalizedText057 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10862), resourceCulture);
      }
    }
    internal static string LocalizedText058 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(10945), resourceCulture);
      }
    }
    internal static string LocalizedText059 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11028), resourceCulture);
      }
    }
    internal static string LocalizedText060 {
      get {
        // The sixtieth property's argument works out as 6214 + 59 × 83 = 6214 + 4897 = 11111.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11111), resourceCulture);
      }
    }
    internal static string LocalizedText061 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11194), resourceCulture);
      }
    }
    internal static string LocalizedText062 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11277), resourceCulture);
      }
    }
    internal static string LocalizedText063 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11360), resourceCulture);
      }
    }
    internal static string LocalizedText064 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11443), resourceCulture);
      }
    }
    internal static string LocalizedText065 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11526), resourceCulture);
      }
    }
    internal static string LocalizedText066 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11609), resourceCulture);
      }
    }
    internal static string LocalizedText067 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11692), resourceCulture);
      }
    }
    internal static string LocalizedText068 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11775), resourceCulture);
      }
    }
    internal static string LocalizedText069 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11858), resourceCulture);
      }
    }
    internal static string LocalizedText070 {
      get {
        // Each getter calls GetEncoding and DecodeKey on its own. A failure while reading one
        // property does not stop later reads of other properties, since none of them shares a
        // result with another.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(11941), resourceCulture);
      }
    }
    internal static string LocalizedText071 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12024), resourceCulture);
      }
    }
    internal static string LocalizedText072 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12107), resourceCulture);
      }
    }
    internal static string LocalizedText073 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12190), resourceCulture);
      }
    }
    internal static string LocalizedText074 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12273), resourceCulture);
      }
    }
    internal static string LocalizedText075 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12356), resourceCulture);
      }
    }
    internal static string LocalizedText076 {
      get {
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12439), resourceCulture);
      }
    }
    internal static string LocalizedText077 {
      get {
        // This is the last and largest argument in the class: 6214 + 76 × 83 = 6214 + 6308 =
        // 12522. Across all 77 properties, the literals cover the range 6214 to 12522 in steps of
        // 83.
        return ResourceManagerProvider.GetEncoding().GetString(ResourceKeys.DecodeKey(12522), resourceCulture);
      }
    }
  }
}
