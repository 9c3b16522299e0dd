/*
 * Handler signatures for node events; the Id form also receives the previous ID.
 */
namespace DALDAREL.Core.Base.Configuration
{
    public delegate void ConfigTreeNodeEvent(object sender, ConfigTreeNodeEventArgs args);

    public delegate void ConfigTreeNodeIdEvent(object sender, ConfigTreeNodeIdEventArgs args);
}
