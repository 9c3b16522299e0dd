/*
 * Event payloads carrying the node an event concerns, plus its previous ID for renames.
 */
namespace DALDAREL.Core.Base.Configuration
{
    #region ConfigurationNodeIdEventArgs
    public class ConfigTreeNodeIdEventArgs : ConfigTreeNodeEventArgs
    {
        public ConfigTreeNodeIdEventArgs(ConfigTreeNode node, string oldId)
            : base(node)
        {
            OldId = oldId;
        }

        /// <summary>
        /// The value the node's ID held before the assignment that raised the event.
        /// </summary>
        public string OldId { get; }
    }
    #endregion

    #region ConfigurationNodeEventArgs
    public class ConfigTreeNodeEventArgs
    {
        public ConfigTreeNodeEventArgs(ConfigTreeNode node)
        {
            Node = node;
        }

        public ConfigTreeNode Node { get; }
    }
    #endregion
}
