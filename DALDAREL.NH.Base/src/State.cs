/*
 * Lifecycle states of an object, including combined created-then-deleted states.
 */
namespace DALDAREL.NH.Base
{
	public enum State
	{
		None,
		Created,
		Changed,
		Deleted,
		ForceDeleted,
		CreatedDeleted,
		CreatedForceDeleted,
		Unchanged,
		Commited,
		Rolledback
	}
}
