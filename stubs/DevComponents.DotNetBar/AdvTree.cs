// Stands in for DevComponents DotNetBar's tree (DevComponents.AdvTree) on a WinForms TreeView: nodes
// are TreeNodes, the tree's events are told in the library's terms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eTreeAction { Code, Mouse, Keyboard, Expand, Collapse }

    /// <summary>The nodes of a tree or of a node, as Node.</summary>
    public class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection nodes;

        internal NodeCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

        /// <summary>A node added to a tree shows its image and check box.</summary>
        private static Node Shown(Node node)
        {
            (node.TreeView as AdvTree)?.ShowNode(node);
            return node;
        }

        public int Count => nodes.Count;
        public Node this[int index] => (Node)nodes[index];
        public Node this[string name] => (Node)nodes[name];

        public int Add(Node node)
        {
            int i = nodes.Add(node);
            Shown(node);
            return i;
        }

        public void Insert(int index, Node node)
        {
            nodes.Insert(index, node);
            Shown(node);
        }
        public void Remove(Node node) => nodes.Remove(node);
        public void Clear() => nodes.Clear();
        public int IndexOf(Node node) => nodes.IndexOf(node);

        /// <summary>Nodes whose Name is key, in this level or (searchAllChildren) below it.</summary>
        public Node[] Find(string key, bool searchAllChildren) => Array.ConvertAll(nodes.Find(key, searchAllChildren), n => (Node)n);

        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }

    public class Node : TreeNode
    {
        private Image image;
        private bool checkBoxVisible;

        public Node() { }
        public Node(string text) : base(text) { }

        public new Node Parent => (Node)base.Parent;
        public new NodeCollection Nodes => new NodeCollection(base.Nodes);
        public string TagString { get; set; }
        public ElementStyle Style { get; set; }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        /// <summary>Shown before the text (through the tree's image list).</summary>
        public Image Image
        {
            get { return image; }
            set { image = value; (TreeView as AdvTree)?.ShowImage(this); }
        }

        /// <summary>A tree shows check boxes once one of its nodes asks for one.</summary>
        public bool CheckBoxVisible
        {
            get { return checkBoxVisible; }
            set
            {
                checkBoxVisible = value;
                if (value && TreeView != null) TreeView.CheckBoxes = true;
            }
        }
    }

    /// <summary>The cell of a node (its text and check box).</summary>
    public class Cell
    {
        internal Cell(Node parent) { Parent = parent; }

        public Node Parent { get; }
        public bool Checked => Parent.Checked;
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node) { Node = node; }

        public Node Node { get; }
    }

    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);

    public class AdvTreeCellEventArgs : EventArgs
    {
        public AdvTreeCellEventArgs(eTreeAction action, Cell cell)
        {
            Action = action;
            Cell = cell;
        }

        public eTreeAction Action { get; }
        public Cell Cell { get; }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(Node node) { Node = node; }

        public Node Node { get; }
    }

    public class TreeCellCancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void AdvTreeCellBeforeCheckEventHandler(object sender, AdvTreeCellBeforeCheckEventArgs e);

    public class AdvTreeCellBeforeCheckEventArgs : TreeCellCancelEventArgs
    {
        public AdvTreeCellBeforeCheckEventArgs(Cell cell, CheckState newCheckState)
        {
            Cell = cell;
            NewCheckState = newCheckState;
        }

        public Cell Cell { get; }
        public CheckState NewCheckState { get; }
    }

    /// <summary>A tree of Nodes on a WinForms TreeView.</summary>
    public class AdvTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        private readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public AdvTree()
        {
            ImageList = images;
        }

        public new NodeCollection Nodes => new NodeCollection(base.Nodes);

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        public new Node SelectedNode
        {
            get { return (Node)base.SelectedNode; }
            set { base.SelectedNode = value; }
        }

        /// <summary>Index of the selected node among all nodes in display order.</summary>
        public int SelectedIndex
        {
            get { return All().IndexOf(SelectedNode); }
            set
            {
                List<Node> all = All();
                SelectedNode = value >= 0 && value < all.Count ? all[value] : null;
            }
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public string LicenseKey { get; set; }
        public bool ColumnsVisible { get; set; }
        public bool GridColumnLines { get; set; }
        public bool HScrollBarVisible { get; set; } = true;
        public bool DragDropEnabled { get; set; }
        public bool DragDropNodeCopyEnabled { get; set; }
        public int NodeSpacing { get; set; }

        public event EventHandler SelectedIndexChanged;
        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public new event AdvTreeCellEventHandler AfterCheck;
        public new event AdvTreeCellBeforeCheckEventHandler BeforeCheck;
        public new event AdvTreeNodeEventHandler AfterCollapse;

        private List<Node> All()
        {
            List<Node> l = new List<Node>();
            foreach (Node n in Nodes) Walk(n, l);
            return l;
        }

        private static void Walk(Node n, List<Node> l)
        {
            l.Add(n);
            foreach (Node c in n.Nodes) Walk(c, l);
        }

        internal void ShowImage(Node n)
        {
            if (n.Image == null) { n.ImageKey = n.SelectedImageKey = ""; return; }
            string key = n.Image.GetHashCode().ToString();
            if (!images.Images.ContainsKey(key)) images.Images.Add(key, n.Image);
            n.ImageKey = n.SelectedImageKey = key;
        }

        /// <summary>Shows the image and check box of n and of the nodes under it.</summary>
        internal void ShowNode(Node n)
        {
            if (n.Image != null) ShowImage(n);
            if (n.CheckBoxVisible) CheckBoxes = true;
            foreach (Node c in n.Nodes) ShowNode(c);
        }

        private static eTreeAction ActionOf(TreeViewAction a) =>
            a == TreeViewAction.ByMouse ? eTreeAction.Mouse : a == TreeViewAction.ByKeyboard ? eTreeAction.Keyboard
            : a == TreeViewAction.Expand ? eTreeAction.Expand : a == TreeViewAction.Collapse ? eTreeAction.Collapse : eTreeAction.Code;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnNodeMouseClick(System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(e.Node as Node));
        }

        protected override void OnNodeMouseDoubleClick(System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(e.Node as Node));
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            Node n = e.Node as Node;
            if (BeforeCheck == null || n == null) return;
            AdvTreeCellBeforeCheckEventArgs a = new AdvTreeCellBeforeCheckEventArgs(new Cell(n), n.Checked ? CheckState.Unchecked : CheckState.Checked);
            BeforeCheck(this, a);
            e.Cancel = a.Cancel;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Node is Node n) AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(ActionOf(e.Action), new Cell(n)));
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node is Node n) AfterCollapse?.Invoke(this, new AdvTreeNodeEventArgs(n));
        }
    }
}
