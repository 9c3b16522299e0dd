/*
 * Synchronization settings holding the current system revision number.
 */
namespace DALDAREL.NH.Base
{
	public interface ISynchSettings
	{
		int CurrentSystemRevision { get; set; }
	}
}
