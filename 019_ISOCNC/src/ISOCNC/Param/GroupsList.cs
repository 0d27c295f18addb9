using System.Collections.Generic;

namespace ISOCNC.Param
{
    /// <summary>
    /// The groups of one parameter definition file, keyed by their ID, in file order; GPLTarget
    /// names the controller object the file's values belong to.
    /// </summary>
    public class GroupsList : IEnumerable<Group>
    {
        private readonly List<Group> groups = new List<Group>();
        private string gplTarget;

        public GroupsList() : this("")
        {
        }

        public GroupsList(string gplTarget)
        {
            this.gplTarget = gplTarget;
        }

        public string GPLTarget
        {
            get { return gplTarget; }
            set { gplTarget = value; }
        }

        public int Count
        {
            get { return groups.Count; }
        }

        /// <summary>The group with this ID, or null.</summary>
        public Group this[string id]
        {
            get { return groups.Find(g => g.ID == id); }
        }

        /// <summary>A group whose ID is already present is not added again.</summary>
        public void Add(Group group)
        {
            if (this[group.ID] == null)
                groups.Add(group);
        }

        /// <summary>The instance with this ID in the named subgroup, or null.</summary>
        public Instance GetInstance(string groupID, string subGroupID, int instanceID)
        {
            Group group = this[groupID];
            SubGroup subGroup = group == null ? null : group.SubGroups[subGroupID];
            return subGroup == null ? null : subGroup.Instances[instanceID];
        }

        public IEnumerator<Group> GetEnumerator()
        {
            return groups.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A group of the parameter files: its subgroups, description and icon.</summary>
    public class Group
    {
        private readonly string id;
        private readonly bool enabled;
        private readonly DetailedDescription detailedDescription;
        private readonly string imageFilePath;
        private readonly SubGroupsList subGroups = new SubGroupsList();

        public Group(string id, bool enabled, DetailedDescription detailedDescription, string imageFilePath)
        {
            this.id = id;
            this.enabled = enabled;
            this.detailedDescription = detailedDescription;
            this.imageFilePath = imageFilePath;
        }

        public string ID { get { return id; } }
        public bool Enabled { get { return enabled; } }
        public DetailedDescription DetailedDescription { get { return detailedDescription; } }
        public string ImageFilePath { get { return imageFilePath; } }
        public SubGroupsList SubGroups { get { return subGroups; } }

        public void AddSubGroup(SubGroup subGroup)
        {
            subGroups.Add(subGroup);
        }
    }

    /// <summary>The message (by its ID in the language file) that describes a group or subgroup.</summary>
    public class DetailedDescription
    {
        private readonly uint msgID;
        private readonly string text;

        public DetailedDescription(uint msgID, string text)
        {
            this.msgID = msgID;
            this.text = text;
        }

        public uint MsgID { get { return msgID; } }
        public string Text { get { return text; } }
    }

    /// <summary>The three kinds of outfit element, in the order of the editor's tabs.</summary>
    public enum OutfitElement
    {
        Head,
        ToolHolder,
        Tool,
        Undefined
    }
}
