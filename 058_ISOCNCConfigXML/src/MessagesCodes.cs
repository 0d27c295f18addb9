namespace ISOCNC.ConfigXML
{
    /// <summary>
    /// The keys of this assembly's messages; the language add-ons (ISOCNC.ConfigXML.Messages_DEU)
    /// hold one text under each name.
    /// </summary>
    public enum MessagesCodes
    {
        axisNotDefined,
        explicitKineError,
        IPLEC01,
        IPLEC02,
        IVPEC001,
        IVPEC002,
        moduleNotDefined,
        selectorIndex,
        selectors2LoadError,
        selectorsLoadError,
        syntaxError
    }
}
