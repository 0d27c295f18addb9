// Stand-in for the program's hidden string table, whose data is not in the tree (BUILD.md,
// "Hidden strings"): every accessor answers "S" + key, never a plain text and never a decoder.
global using hsnLdkMtt9W3LiVovy;

namespace App.Bootstrap
{
    /// <summary>Initialiser of the hidden string table; the table is absent, so there is nothing to load.</summary>
    internal static class Initializer
    {
        internal static void Initialize() { }
    }
}

namespace hsnLdkMtt9W3LiVovy
{
    internal static class StringTable
    {
        internal static string Get(int key) => "S" + key.ToString();

        internal static string GetString(int key) => Get(key);

        internal static string U43RJ2rilf(int key) => Get(key);
    }
}

namespace RalneVo.RenraDexDev.Resources
{
    using hsnLdkMtt9W3LiVovy;

    /// <summary>The hidden language texts message_NNNNN: "S" + number, like the string table.</summary>
    internal static class Language
    {
        internal static string message_00140 => StringTable.Get(140);
        internal static string message_00143 => StringTable.Get(143);
        internal static string message_00166 => StringTable.Get(166);
        internal static string message_00167 => StringTable.Get(167);
        internal static string message_00169 => StringTable.Get(169);
        internal static string message_00174 => StringTable.Get(174);
        internal static string message_00175 => StringTable.Get(175);
        internal static string message_00176 => StringTable.Get(176);
        internal static string message_00180 => StringTable.Get(180);
        internal static string message_00182 => StringTable.Get(182);
        internal static string message_00188 => StringTable.Get(188);
        internal static string message_00189 => StringTable.Get(189);
        internal static string message_00191 => StringTable.Get(191);
        internal static string message_00192 => StringTable.Get(192);
        internal static string message_00193 => StringTable.Get(193);
        internal static string message_00194 => StringTable.Get(194);
        internal static string message_00195 => StringTable.Get(195);
        internal static string message_00196 => StringTable.Get(196);
        internal static string message_00197 => StringTable.Get(197);
        internal static string message_00198 => StringTable.Get(198);
        internal static string message_00199 => StringTable.Get(199);
        internal static string message_00200 => StringTable.Get(200);
        internal static string message_00201 => StringTable.Get(201);
        internal static string message_00202 => StringTable.Get(202);
        internal static string message_00203 => StringTable.Get(203);
        internal static string message_00204 => StringTable.Get(204);
        internal static string message_00205 => StringTable.Get(205);
        internal static string message_00206 => StringTable.Get(206);
        internal static string message_00207 => StringTable.Get(207);
        internal static string message_00208 => StringTable.Get(208);
        internal static string message_00209 => StringTable.Get(209);
        internal static string message_00210 => StringTable.Get(210);
        internal static string message_00211 => StringTable.Get(211);
        internal static string message_00213 => StringTable.Get(213);
        internal static string message_00215 => StringTable.Get(215);
        internal static string message_00216 => StringTable.Get(216);
        internal static string message_00217 => StringTable.Get(217);
        internal static string message_00218 => StringTable.Get(218);
    }
}
