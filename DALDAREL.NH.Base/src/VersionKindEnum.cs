/*
 * Marks an object as no version, a snapshot, or a version.
 */
namespace DALDAREL.NH.Base
{
	public enum VersionKindEnum
	{
		VK_None,
		VK_Snapshot,
		VK_Version
	}
}
