using ParameterEditor;

namespace ISOCNC.Param
{
    public sealed partial class ToolsList
    {
        /// <summary>The number of tools: the instances of the tools editor's groups.</summary>
        public int Count
        {
            get { return InstanceCount(editor); }
        }

        internal static int InstanceCount(ParameterEditorControl editorControl)
        {
            int count = 0;
            foreach (Group group in editorControl.ParameterGroups)
                foreach (SubGroup subGroup in group.SubGroups)
                    count += subGroup.Instances.Count;
            return count;
        }
    }

    public sealed partial class ToolHoldersList
    {
        /// <summary>The number of tool holders: the instances of the tool holders editor's groups.</summary>
        public int Count
        {
            get { return ToolsList.InstanceCount(editor); }
        }
    }
}
