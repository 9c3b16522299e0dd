/*
 * Hooks for an object's creation or update, receiving the session, import mode, current system
 * revision and save time.
 */
using System;

namespace DALDAREL.NH.Base
{
	public interface IStorageExtension
	{
		void OnCreateObject(Object session, IPersistentObject createdObject, Boolean isImportMode, Int32 currentSystemRevision, DateTime currentSaveTime);

		void OnUpdateObject(Object session, IPersistentObject updatedObject, Boolean isImportMode, Int32 currentSystemRevision, DateTime currentSaveTime);
	}
}
