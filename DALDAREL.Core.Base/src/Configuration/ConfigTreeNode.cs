/*
 * Represents one node of a configuration tree: an ID, an optional IConfig, and children kept both
 * in insertion order (SortedChildNodes) and in an ID-keyed Hashtable (ChildNodeIndex), which must
 * stay in step. A node whose parent is itself is the root. A change to a node's config, parent or
 * ID, or to its list of children, raises an event on that node and then the same call on each
 * ancestor up to the root, so a handler on the root hears about the whole tree. Each parent also
 * listens to its children's ID changes so it can rekey its index.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DALDAREL.Core.Base.Configuration
{
    #region ConfigTreeNode
    [Serializable]
    public class ConfigTreeNode
    {
        #region Fields

        private IConfig config;

        private string id = "";
        private ArrayList childNodes = new ArrayList();
        private Hashtable childNodeIndex = new Hashtable();
        private ConfigTreeNode parentNode;


        #endregion

        #region Ctor

        /// <summary>
        /// Default ctor
        /// </summary>

        public ConfigTreeNode() : this("") {}

        /// <summary>
        /// Configtree node with a special id
        /// </summary>
        /// <param name="id"></param>

        public ConfigTreeNode(string id) : this(id, null) {}

        /// <summary>
        /// ctor with a special parent node
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parent"></param>

        public ConfigTreeNode(string id, ConfigTreeNode parent)
        {
            // ID is assigned before parentNode, so the NodeIdChanged raised here sees a null
            // parent and does not bubble.
            ID = string.IsNullOrEmpty(id) ? "" : id;
            // A node made without a parent points at itself, which is what IsRoot tests.
            parentNode = parent == null ? this : parent;
        }
        #endregion

        #region Properties
        [Browsable(false)]
        public IConfig Config
        {
            get { return config; }
            set
            {
                // Setting Config raises Changed on this node and on every ancestor, even when the
                // same value is assigned again.
                config = value;
                OnConfigTreeNodeChanged(this, new ConfigTreeNodeEventArgs(this));
            }

        }

        [Browsable(false)]
        public ArrayList SortedChildNodes
        {
            // Exposes the live list; changing it directly bypasses ChildNodeIndex and the child
            // events.
            get { return childNodes; }
        }

        [Browsable(false)]
        public Hashtable ChildNodeIndex
        {
            get { return childNodeIndex; }
        }

        [Browsable(false)]
        public ConfigTreeNode Parent
        {
            get { return parentNode; }
        }


        [Browsable(false)]
        public bool IsRoot
        {
            // Reference comparison: true only when the parent is this node itself, as the
            // constructor sets for parentless nodes; a node whose parent was later set to null is
            // not root.
            get { return this == Parent; }
        }


        public string ID
        {
            get { return id; }
            set
            {
                string oldId = id;
                id = value;
                OnConfigTreeNodeIdChanged(this, new ConfigTreeNodeIdEventArgs(this, oldId));
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Raises Changed, which bubbles through the new parent up to the root.
        /// </summary>
        protected void SetParent(ConfigTreeNode parent)
        {
            parentNode = parent;
            OnConfigTreeNodeChanged(this, new ConfigTreeNodeEventArgs(this));
        }

        public void AddChildNode(ConfigTreeNode childNode)
        {
            if (childNode != null)
            {
                // Hashtable.Add throws ArgumentException for a duplicate ID before the list is
                // touched, so a rejected child leaves both collections unchanged; a null child is
                // ignored.
                childNodeIndex.Add(childNode.ID, childNode);
                childNodes.Add(childNode);
                childNode.SetParent(this);
                // Lets this node rekey ChildNodeIndex when the child's ID later changes.
                childNode.NodeIdChanged += childNode_NodeIdChanged;
                OnConfigTreeNodeChildAdded(this, new ConfigTreeNodeEventArgs(childNode));
            }
        }

        public void RemoveChildNode(ConfigTreeNode childNode)
        {
            if (childNode != null)
                if (childNodeIndex.Contains(childNode.ID) && childNodes.Contains(childNode))
                {
                    childNodes.Remove(childNode);
                    childNodeIndex.Remove(childNode.ID);
                    OnConfigTreeNodeChildRemoved(this, new ConfigTreeNodeEventArgs(childNode));
                }
        }

        public void RemoveChildNode(string childNodeId)
        {
            if (childNodeIndex.Contains(childNodeId))
            {
                RemoveChildNode(childNodeIndex[childNodeId] as ConfigTreeNode);
            }
        }
        #endregion

        #region Internals
        /// <summary>
        /// Bubbling pattern shared by the four On... methods: invoke this node's handlers, then
        /// repeat on the parent with the original sender and args. It stops at the root, whose
        /// Parent is itself and would otherwise recurse forever.
        /// </summary>
        protected virtual void OnConfigTreeNodeChildAdded(object sender, ConfigTreeNodeEventArgs args)
        {
            if (ChildNodeAdded != null)
                ChildNodeAdded(sender, args);
            if (!IsRoot)
            {
                if (Parent != null)
                {
                    Parent.OnConfigTreeNodeChildAdded(sender, args);
                }
            }
        }

        protected virtual void OnConfigTreeNodeChildRemoved(object sender, ConfigTreeNodeEventArgs args)
        {
            if (ChildNodeRemoved != null)
                ChildNodeRemoved(sender, args);
            if (!IsRoot)
            {
                if (Parent != null)
                {
                    Parent.OnConfigTreeNodeChildRemoved(sender, args);
                }
            }
        }

        protected virtual void OnConfigTreeNodeChanged(object sender, ConfigTreeNodeEventArgs args)
        {
            if (Changed != null)
                Changed(sender, args);
            if (!IsRoot)
            {
                if (Parent != null)
                {
                    Parent.OnConfigTreeNodeChanged(sender, args);
                }
            }
        }

        protected virtual void OnConfigTreeNodeIdChanged(object sender, ConfigTreeNodeIdEventArgs args)
        {
            if (NodeIdChanged != null)
                NodeIdChanged(sender, args);
            if (!IsRoot)
            {
                if (Parent != null)
                {
                    Parent.OnConfigTreeNodeIdChanged(sender, args);
                }
            }
        }

        private void childNode_NodeIdChanged(object sender, ConfigTreeNodeIdEventArgs args)
        {
            var child = args.Node;
            // The ID event bubbles, so ancestors further up also reach this handler through their
            // own subscriptions; the parent check lets only the direct parent rekey its index.
            if (child == null || child.parentNode != this)
                return;

			if ( childNodeIndex.ContainsKey( args.OldId ) )
			{
				childNodeIndex.Remove( args.OldId );
				// An ID that a sibling already holds throws, as in AddChildNode; the child
				// keeps its old ID and entry.
				try
				{
					childNodeIndex.Add( child.ID, child );
				}
				catch ( ArgumentException )
				{
					// Writes the field rather than the ID property, so restoring the old ID raises
					// no further NodeIdChanged.
					child.id = args.OldId;
					childNodeIndex.Add( args.OldId, child );
					throw;
				}
			}
        }
        #endregion

        #region Events
        /// <summary>
        /// Handler lists are left out of serialization, so a deserialized node has none, including
        /// the parent's rekeying subscription made in AddChildNode.
        /// </summary>
        [field: NonSerialized]
        public event ConfigTreeNodeEvent ChildNodeAdded;
        [field: NonSerialized]
        public event ConfigTreeNodeEvent ChildNodeRemoved;
        [field: NonSerialized]
        public event ConfigTreeNodeEvent Changed;
        [field: NonSerialized]
        public event ConfigTreeNodeIdEvent NodeIdChanged;
        #endregion
    }
    #endregion
}
