/*
 * Holds descriptive metadata and a single root ConfigTreeNode, and resolves slash-separated paths
 * to nodes under that root. Every path passes through ParsePath, whose first segment stands for
 * the root and is skipped rather than compared with the root's ID. Each later segment is then
 * looked up in the current node's ChildNodeIndex. GetNode and HasNode only read, CreateAllNodes
 * adds each missing node on the way, and Merge grafts another tree's nodes into this one.
 */
using System;
using System.ComponentModel;

namespace DALDAREL.Core.Base.Configuration
{
    [Serializable]
    public class ConfigTree
    {
        #region Fields
        private static readonly char[] pathDelimiters = { '/' };

        private string _filename = "";
        private string _name = "";
        private string _author = "";
        private string _copyright = "";
        private string _url = "";
        private string _description = "";
        private string _version = "";

        /// <summary>
        /// Created with an empty ID and no parent, so it is its own parent and reports IsRoot;
        /// being readonly, the root object never changes, only its children do.
        /// </summary>
        private readonly ConfigTreeNode rootNode = new ConfigTreeNode();
        #endregion


        #region Properties

        #region Meta Data
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public string Copyright
        {
            get { return _copyright; }
            set { _copyright = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        #endregion

        [Browsable(false)]
        public ConfigTreeNode RootNode
        {
            get { return rootNode; }
        }
        #endregion

        public ConfigTree()
        {
        }

        #region Tree Navigation
        /// <summary>
        /// A missing node gives false, but a path that ParsePath rejects still throws
        /// TreePathIncorrectException.
        /// </summary>
        public bool HasNode(string path)
        {
            return GetNode(path, false) != null;
        }

        public ConfigTreeNode GetNode(string path)
        {
            return GetNode(path, true);
        }

        /// <summary>
        /// Example: "root/a/b" splits into ["root","a","b"]; the loop starts at index 1 and moves
        /// from the root to its child a, then to a's child b. A path ending in "/" yields a last
        /// segment "" and looks for a child whose ID is empty. With throwException false, a missing
        /// segment makes the result null.
        /// </summary>
        public ConfigTreeNode GetNode(string path, bool throwException)
        {
            string[] ids = ParsePath(path);
            ConfigTreeNode currentNode = rootNode;
            for (int i = 1; i < ids.Length; i++)
            {
                string id = ids[i];
                if (currentNode.ChildNodeIndex.Contains(id))
                {
                    currentNode = (ConfigTreeNode)currentNode.ChildNodeIndex[id];
                }
                else
                {
                    if (throwException)
                        throw new TreePathNotFoundException(path);
                    currentNode = null;
                    break;
                }
            }
            return currentNode;
        }

        /// <summary>
        /// Walks the path the same way as GetNode but creates each absent segment: for "root/x/y"
        /// on an empty tree it adds x under the root, adds y under x and returns y. Nodes that
        /// already exist on the path are left untouched.
        /// </summary>
        public ConfigTreeNode CreateAllNodes(string path)
        {
            string[] ids = ParsePath(path);
            ConfigTreeNode currentNode = rootNode;
            for (int i = 1; i < ids.Length; i++)
            {
                string id = ids[i];
                if (currentNode.ChildNodeIndex.Contains(id))
                {
                    currentNode = (ConfigTreeNode)currentNode.ChildNodeIndex[id];
                }
                else
                {
                    ConfigTreeNode newNode = new ConfigTreeNode(id);
                    currentNode.AddChildNode(newNode);
                    currentNode = newNode;
                }
            }
            return currentNode;
        }
        #endregion

        #region Merge
        /// <summary>
        /// Only children are merged; the Config of this tree's root is not replaced by the Config
        /// of newTree's root.
        /// </summary>
        public void Merge(ConfigTree newTree)
        {
            MergeChildNodes(RootNode, newTree.RootNode);
        }

        private void MergeChildNodes(ConfigTreeNode node, ConfigTreeNode newNode)
        {
            // Nodes are matched by ID at each level. Where both trees have a node, the incoming
            // Config replaces the existing one, even when it is null, and the merge recurses into
            // it. Otherwise the incoming node object itself, with its whole subtree, is attached
            // here as a child rather than a copy.
            foreach (ConfigTreeNode child in newNode.SortedChildNodes)
            {
                if (node.ChildNodeIndex.ContainsKey(child.ID))
                {
                    ConfigTreeNode existingChildNode;
                    if ((existingChildNode = node.ChildNodeIndex[child.ID] as ConfigTreeNode) != null)
                    {
                        existingChildNode.Config = child.Config;
                        MergeChildNodes(existingChildNode, child);
                    }
                }
                else
                {
                    // The node also stays in the source node's SortedChildNodes, while its Parent
                    // now points into this tree.
                    node.AddChildNode(child);
                }
            }
        }
        #endregion

        #region Internals

        /// <summary>
        /// Examples: "root" throws because splitting gives one segment, while "root/a" and "/a"
        /// both pass with two segments.
        /// </summary>
        private string[] ParsePath(string path)
        {
            // 'path' should always contain the id of the rootnode at the beginning,
            // so at least one delimiter should be present
            if (string.IsNullOrEmpty(path))
            {
                throw new TreePathIncorrectException(path);
            }
            string[] ids = path.Split(pathDelimiters);

            if (ids.Length <= 1)
            {
                throw new TreePathIncorrectException(path);
            }
            return ids;
        }
        #endregion
    }
}
