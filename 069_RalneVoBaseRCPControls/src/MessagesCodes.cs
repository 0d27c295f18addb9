namespace RalneVo.Base.RCPControls
{
    /// <summary>
    /// this enum defines a list of well-known codes for messages displayed in a user interface.
    /// </summary>
    public enum MessagesCodes
    {
        folderChoice,
        insertFile,
        openFile,
        overwritePrompt,
        saveFile,
        saveInFolder
    }
}
